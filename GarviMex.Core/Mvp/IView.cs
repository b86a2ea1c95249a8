namespace GarviMex.Core
{
    /// <summary>
    /// A view of a presenter: told the name of each property that changed (empty: all of them).
    /// </summary>
    public interface IView
    {
        void UpdateView(object presenter, string propertyName);
    }

    /// <summary>
    /// A view that knows its presenter.
    /// </summary>
    public interface IView<TPresenter> : IView
    {
        TPresenter Presenter { get; set; }
    }

    /// <summary>
    /// A view of channel presenters.
    /// </summary>
    public interface IChnlView : IView
    {
    }

    /// <summary>
    /// A presenter of a trigger type.
    /// </summary>
    public interface ITriggerPrsnt
    {
    }

    /// <summary>
    /// A view of a trigger presenter.
    /// </summary>
    public interface ITriggerView : IView<ITriggerPrsnt>
    {
    }

    /// <summary>
    /// Something shown as a channel badge: it has a channel id.
    /// </summary>
    public interface IBadge
    {
        GarviMex.ComModel.ChannelId Id { get; }
        Color DrawColor { get; }
    }

    /// <summary>
    /// A view of a channel badge.
    /// </summary>
    public interface IBadgeView : IView<IBadge>
    {
    }
}
