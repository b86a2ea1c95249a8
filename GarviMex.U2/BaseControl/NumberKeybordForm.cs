using GarviMex.Controls.KeyboardEx;
using GarviMex.UserControls;

namespace GarviMex.U2.BaseControl
{
    /// <summary>
    /// A number pad in a floating window beside the control being edited: set up with
    /// <see cref="UniformInitKeyBoard"/> and <see cref="SetKeyBoardValue"/>, shown with
    /// ShowDialogByPosition; OK hands the value entered (base units) to the action given.
    /// </summary>
    public class NumberKeybordForm : FloatForm
    {
        private readonly NumberKeyboard _Pad = new NumberKeyboard();
        private Action<double> _OnValue;

        public NumberKeybordForm()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            IsShowHelp = false;
            Controls.Add(_Pad);
            _Pad.OkClick += (s, e) =>
            {
                _OnValue?.Invoke(e.Value);
                DialogResult = DialogResult.OK;
            };
            _Pad.CancelClick += (s, e) => DialogResult = DialogResult.Cancel;
            LostFocusClick += (s, e) => Close();
            LayoutPad();
        }

        /// <summary>Places the pad beside <paramref name="editor"/> (within <paramref name="owner"/>'s screen).</summary>
        public NumberKeybordForm UniformInitKeyBoard(Form owner, Control editor)
        {
            Owner = owner;
            var anchor = editor ?? (Control)owner;
            if (anchor != null && anchor.IsHandleCreated) Location = anchor.PointToScreen(new Point(anchor.Width, 0));
            else if (owner != null) Location = owner.Location;
            return this;
        }

        /// <summary>
        /// The title, the unit and decimals of the value, what to do with the value entered, and
        /// the value now with its range (base units); <paramref name="useSI"/>: enter with SI
        /// prefixes; <paramref name="isAwg"/>: the generator pad (amplitude units).
        /// </summary>
        public void SetKeyBoardValue(string title, string unit, int decimals, Action<double> onValue, double value, double max, double min, bool useSI, bool isAwg)
        {
            Title = title ?? "";
            _OnValue = onValue;
            _Pad.SetValue(value, max, min, decimals, unit, useSI);
            LayoutPad();
        }

        private void LayoutPad()
        {
            ClientSize = new Size(_Pad.Width + 2 * BorderThickness, _Pad.Height + HeadHeight + 2 * BorderThickness);
            _Pad.Location = new Point(BorderThickness, HeadHeight + BorderThickness);
        }
    }
}
