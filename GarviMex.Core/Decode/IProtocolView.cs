using GarviMex.ComModel;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// A decode-settings panel of one protocol, shown for the decode channel <see cref="Id"/> and
    /// bound to that channel's decode presenter.
    /// </summary>
    public interface IProtocolView : IView<IProtocolPrsnt>
    {
        /// <summary>The decode channel the panel sets up.</summary>
        ChannelId Id { get; set; }

        /// <summary>Reloads the texts and source lists (after a language or channel change).</summary>
        void ReLoadSource();

        /// <summary>Reloads the texts and source lists and shows the presenter again.</summary>
        void Reload();

        /// <summary>Shows the thresholds in the unit of their source channels again.</summary>
        void UpdateThresholdUnit();
    }

    /// <summary>
    /// A serial-trigger panel (or one of its condition pages) of one protocol, bound to that
    /// protocol's serial-trigger presenter.
    /// </summary>
    public interface ITriggerSerialView : IView<ITriggerPrsnt>
    {
        /// <summary>Reloads the texts and lists (after a language change).</summary>
        void ReLoadSource();
    }

    /// <summary>
    /// A decode presenter as its panels reach it: its views, and the decode presenters of the
    /// other decode channels it mirrors its settings with.
    /// </summary>
    public interface IProtocolPrsnt
    {
        bool TryAddView(IProtocolView view);

        bool TryRemoveView(IProtocolView view);

        /// <summary>The decode presenter in use on each decode channel.</summary>
        IEnumerable<IProtocolPrsnt> GetChannlesDecodePrsnt();

        /// <summary>The decode presenter in use on the decode channel <paramref name="id"/>; null if none.</summary>
        IProtocolPrsnt GetDecodePrsnt(ChannelId id);
    }
}
