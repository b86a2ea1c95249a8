using System.Reflection;
using GarviMex.UserControls;

namespace GarviMex.Core
{
    /// <summary>
    /// The instrument's hot knob. Panels mark their knob-adjustable controls
    /// (<see cref="InitHotKnob"/>) and, when one is clicked, bind the knob to a presenter property
    /// by name (<see cref="SetHotKnob"/>); each knob click (<see cref="Turn"/>, from the front-panel
    /// knob or the mouse wheel of the main window) then adds the step to that property, a tenth of
    /// it while the control is set to fine steps. The binding ends when the control loses the knob.
    /// </summary>
    public class ControlsHotKnob
    {
        private readonly object _Lock = new object();
        private object _Presenter;
        private PropertyInfo _Property;
        private double _Step;

        public static ControlsHotKnob Default { get; } = new ControlsHotKnob();

        /// <summary>The control the knob adjusts now; null when the knob is free.</summary>
        public IKnob Current { get; private set; }

        /// <summary>The presenter property the knob adjusts now; null when the knob is free.</summary>
        public string PropertyName => _Property?.Name;

        /// <summary>Marks <paramref name="knobs"/> as adjustable by the knob.</summary>
        public void InitHotKnob(params IKnob[] knobs)
        {
            foreach (var knob in knobs)
            {
                if (knob != null) knob.Adjustable = true;
            }
        }

        /// <summary>
        /// Binds the knob to the property <paramref name="propertyName"/> of
        /// <paramref name="presenter"/>, adjusted from <paramref name="ctl"/> by
        /// <paramref name="step"/> per click. A name the presenter has no read/write property of
        /// frees the knob.
        /// </summary>
        public void SetHotKnob(object presenter, IKnob ctl, string propertyName, double step = 1)
        {
            var property = presenter?.GetType().GetProperty(propertyName ?? string.Empty, BindingFlags.Public | BindingFlags.Instance);
            lock (_Lock)
            {
                if (Current != null) Current.OnLostKnobEvent -= Release;
                bool bound = property != null && property.CanRead && property.CanWrite && ctl != null;
                _Presenter = bound ? presenter : null;
                _Property = bound ? property : null;
                _Step = step;
                Current = bound ? ctl : null;
                if (bound) ctl.OnLostKnobEvent += Release;
            }
        }

        /// <summary>Frees the knob.</summary>
        public void Release()
        {
            lock (_Lock)
            {
                if (Current != null) Current.OnLostKnobEvent -= Release;
                Current = null;
                _Presenter = null;
                _Property = null;
            }
        }

        /// <summary>
        /// Turns the knob by <paramref name="clicks"/> (negative: to the left): the bound property
        /// changes by clicks × step, in the property's own type (whole numbers rounded). False when
        /// the knob is free.
        /// </summary>
        public bool Turn(int clicks)
        {
            object presenter;
            PropertyInfo property;
            double step;
            lock (_Lock)
            {
                presenter = _Presenter;
                property = _Property;
                step = Current != null && Current.FineEnable ? _Step / 10 : _Step;
            }
            if (property == null) return false;

            var type = property.PropertyType;
            double value = Convert.ToDouble(property.GetValue(presenter)) + clicks * step;
            object result = type == typeof(double) || type == typeof(float) || type == typeof(decimal)
                ? Convert.ChangeType(value, type)
                : Convert.ChangeType(Math.Round(value), type);
            property.SetValue(presenter, result);
            return true;
        }
    }
}
