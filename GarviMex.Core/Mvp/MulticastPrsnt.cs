using System.Runtime.CompilerServices;

namespace GarviMex.Core
{
    /// <summary>
    /// A presenter shown by any number of views. Setting one of its properties tells every view
    /// (<see cref="IView.UpdateView"/> with the property's name) and raises <see cref="PublisherChanged"/>.
    /// </summary>
    public abstract class MulticastPrsnt<TView> where TView : IView
    {
        private readonly List<TView> _Views = new List<TView>();

        /// <summary>
        /// Raised after a property changed; the argument's Message is the property's name.
        /// </summary>
        public event EventHandler<CustomEventArg> PublisherChanged;

        public bool TryAddView(TView view)
        {
            if (view == null) return false;
            lock (_Views)
            {
                if (_Views.Contains(view)) return false;
                _Views.Add(view);
            }
            return true;
        }

        public bool TryRemoveView(TView view)
        {
            lock (_Views)
            {
                return _Views.Remove(view);
            }
        }

        protected IReadOnlyList<TView> Views
        {
            get { lock (_Views) return _Views.ToList(); }
        }

        /// <summary>
        /// Tells every view and listener that <paramref name="propertyName"/> changed.
        /// </summary>
        protected void UpdateView(string propertyName)
        {
            foreach (var view in Views)
            {
                view.UpdateView(this, propertyName);
            }
            PublisherChanged?.Invoke(this, new CustomEventArg(propertyName));
        }

        /// <summary>
        /// Stores <paramref name="value"/> and, when it differs from the old value, tells the views.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            UpdateView(propertyName);
            return true;
        }
    }
}
