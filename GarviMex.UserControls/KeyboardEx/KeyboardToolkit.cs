using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.KeyboardEx;
using GarviMex.UserControls;

namespace GarviMex.Controls.Common.Helper
{
    /// <summary>
    /// Opens a number pad in a floating window for the owner control and returns what was entered;
    /// on cancel (Cancel, Esc, the close icon, a click outside) the value given. Lives with the
    /// pads (GarviMex.UserControls) under the namespace its callers import.
    /// </summary>
    public static class KeyboardToolkit
    {
        /// <summary>
        /// Decimal pad for a value between min and max with decimals places in unit (useSI: with
        /// SI prefixes).
        /// </summary>
        public static double ShowNumberKeyboard<T>(this T owner, string title, string unit, double value, double max, double min, int decimals = 2, bool useSI = true) where T : Control
        {
            var pad = new NumberKeyboard();
            pad.SetValue(value, max, min, decimals, unit, useSI);
            double result = value;
            using var form = CreateHost(owner, title, pad);
            pad.OkClick += (_, e) =>
            {
                result = e.Value;
                form.DialogResult = DialogResult.OK;
            };
            pad.CancelClick += (_, _) => form.DialogResult = DialogResult.Cancel;
            form.ShowDialogByPosition();
            return result;
        }

        /// <summary>
        /// Hex / decimal / octal / binary pad for a value between min and max. A radix type
        /// (Hex, Dec, Oct, Bin) opens the pad in that radix, the width types in hex; UINT64 edits
        /// the value as an unsigned 64-bit number (value, max and min read as ulong).
        /// </summary>
        public static long ShowHexNumberKeyboard<T>(this T owner, string title, long value, long max, long min, HexValueType type = default) where T : Control
        {
            bool isUInt64 = type == HexValueType.UINT64;
            var pad = new HexNumberKeyboard(isUInt64);
            if (isUInt64)
            {
                pad.UIntMaxValue = unchecked((ulong)max);
                pad.UIntMinValue = unchecked((ulong)min);
                pad.UIntValue = unchecked((ulong)value);
            }
            else
            {
                pad.MaxValue = max;
                pad.MinValue = min;
                pad.Value = value;
            }
            pad.ValueType = type is HexValueType.Hex or HexValueType.Dec or HexValueType.Oct or HexValueType.Bin ? type : HexValueType.Hex;
            long result = value;
            using var form = CreateHost(owner, title, pad);
            pad.OkClick += (_, e) =>
            {
                result = e.Value;
                form.DialogResult = DialogResult.OK;
            };
            pad.UOkClick += (_, e) =>
            {
                result = unchecked((long)e.Value);
                form.DialogResult = DialogResult.OK;
            };
            pad.CancelClick += (_, _) => form.DialogResult = DialogResult.Cancel;
            form.ShowDialogByPosition();
            return result;
        }

        /// <summary>
        /// A floating window holding the pad under its header, next to the owner control.
        /// </summary>
        private static FloatForm CreateHost(Control owner, string title, Control pad)
        {
            var form = new FloatForm
            {
                Title = title ?? "",
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
            };
            form.IsShowHelp = false;
            form.ClientSize = new Size(pad.Width + 2 * form.BorderThickness, pad.Height + form.HeadHeight + 2 * form.BorderThickness);
            pad.Location = new Point(form.BorderThickness, form.HeadHeight + form.BorderThickness);
            form.Controls.Add(pad);
            form.LostFocusClick += (_, _) => form.Close();
            if (owner != null && owner.IsHandleCreated)
            {
                var p = owner.PointToScreen(new Point(owner.Width, 0));
                form.Location = p;
            }
            else
            {
                var area = Screen.PrimaryScreen.WorkingArea;
                form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
            }
            return form;
        }
    }
}
