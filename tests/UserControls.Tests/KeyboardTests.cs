using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.KeyboardEx;
using GarviMex.UserControls;
using GarviMex.UserControls.Forms.Keybord;
using Xunit;
using GarviMex.Tests.Shared;

namespace UserControls.Tests
{
    public class KeyboardTests
    {
        private static void Press(HexNumberKeyboard pad, params string[] buttons)
        {
            foreach (var name in buttons) Ui.Click(Ui.Field<Control>(pad, name));
        }

        private static void Press(NumberKeyboard pad, params ControlCommand[] keys)
        {
            var map = Ui.Field<Dictionary<ControlCommand, Control>>(pad, "_keys");
            foreach (var key in keys) Ui.Click(map[key]);
        }

        [Fact]
        public void HexPadReturnsTheTypedHexValue()
        {
            long result = -1;
            Ui.Run(() =>
            {
                Ui.WhenIdle(() =>
                {
                    var pad = Ui.OpenForm<FloatForm>().Controls.OfType<HexNumberKeyboard>().Single();
                    Press(pad, "BtnOne", "BtnA", "BtnOk");
                });
                result = KeyboardToolkit.ShowHexNumberKeyboard(new Panel(), "hex", 0, 255, 0, HexValueType.Byte);
            });
            Assert.Equal(0x1A, result);
        }

        [Fact]
        public void HexPadRefusesAValueOutOfRangeAndCancelKeepsTheOldValue()
        {
            long result = -1;
            bool stayedOpen = false;
            Ui.Run(() =>
            {
                Ui.WhenIdle(() =>
                {
                    var form = Ui.OpenForm<FloatForm>();
                    var pad = form.Controls.OfType<HexNumberKeyboard>().Single();
                    Press(pad, "BtnClear", "BtnOne", "BtnTwo", "BtnC", "BtnOk"); // 0x12C = 300 > 255
                    stayedOpen = form.Visible && Ui.Field<Control>(pad, "LblMsg").Visible;
                    Press(pad, "BtnCancel");
                });
                result = KeyboardToolkit.ShowHexNumberKeyboard(new Panel(), "hex", 5, 255, 0, HexValueType.Byte);
            });
            Assert.True(stayedOpen);
            Assert.Equal(5, result);
        }

        [Fact]
        public void UnsignedHexPadShowsTheCappedValueWhenTypingPastItsLimit()
        {
            long result = 0;
            string shown = null;
            Ui.Run(() =>
            {
                Ui.WhenIdle(() =>
                {
                    var pad = Ui.OpenForm<FloatForm>().Controls.OfType<HexNumberKeyboard>().Single();
                    // 1 followed by 16 zeros in hex is past the largest 64-bit value.
                    Press(pad, "BtnClear", "BtnOne");
                    Press(pad, Enumerable.Repeat("BtnZero", 16).ToArray());
                    shown = Ui.Field<Control>(pad, "LblValue").Text;
                    Press(pad, "BtnOk");
                });
                result = KeyboardToolkit.ShowHexNumberKeyboard(new Panel(), "hex", 0, -1, 0, HexValueType.UINT64);
            });
            Assert.Equal("FFFF FFFF FFFF FFFF", shown);
            Assert.Equal(ulong.MaxValue, unchecked((ulong)result));
        }

        [Fact]
        public void NumberPadReturnsTheTypedValueWithItsSiPrefix()
        {
            double result = double.NaN;
            Ui.Run(() =>
            {
                Ui.WhenIdle(() =>
                {
                    var pad = Ui.OpenForm<FloatForm>().Controls.OfType<NumberKeyboard>().Single();
                    // "2.5" then the "m" prefix key: 2.5 mV.
                    Press(pad, ControlCommand.Two, ControlCommand.Point, ControlCommand.Five, ControlCommand.Unit1);
                    Assert.Equal("mV", Ui.Field<Control>(pad, "_lblUnit").Text);
                    Ui.Click(Ui.Field<Control>(pad, "_btnOk"));
                });
                result = KeyboardToolkit.ShowNumberKeyboard(new Panel(), "volts", "V", 1, 10, -10, 2, true);
            });
            Assert.Equal(0.0025, result, 12);
        }

        [Fact]
        public void NumberPadRefusesAValueOutOfRangeAndCancelKeepsTheOldValue()
        {
            double result = double.NaN;
            string message = null;
            Ui.Run(() =>
            {
                Ui.WhenIdle(() =>
                {
                    var pad = Ui.OpenForm<FloatForm>().Controls.OfType<NumberKeyboard>().Single();
                    Press(pad, ControlCommand.Two, ControlCommand.Zero); // 20 V > 10 V
                    Ui.Click(Ui.Field<Control>(pad, "_btnOk"));
                    message = Ui.Field<Control>(pad, "_lblMsg").Text;
                    Ui.Click(Ui.Field<Control>(pad, "_btnCancel"));
                });
                result = KeyboardToolkit.ShowNumberKeyboard(new Panel(), "volts", "V", 1, 10, -10, 2, true);
            });
            Assert.Equal(1, result);
            Assert.Equal("有效范围:-10.00V~10.00V", message);
        }

        [Fact]
        public void ClickOnTextBoxOpensTheEnglishKeyboardWhoseKeysTypeIntoTheBox()
        {
            string text = null;
            Ui.Run(() =>
            {
                using var host = new Form { ClientSize = new Size(300, 100) };
                var box = new GarviMexTextBox { Location = new Point(10, 10), Size = new Size(200, 30) };
                host.Controls.Add(box);
                host.Show();
                Ui.WhenIdle(() =>
                {
                    var keyboard = Ui.OpenForm<KeyboardForm>();
                    var keys = Ui.Field<ImageButtonControl<KeyboardForm>>(EnglishKeyboardPage.Context, "_ImageButtonControl").ButtonList;
                    foreach (var key in new[] { Keys.H, Keys.I, Keys.Back, Keys.CapsLock, Keys.I, Keys.Enter })
                    {
                        var b = keys.Single(x => x.KeyChar == key).Bounds;
                        var p = new Point((int)(b.X + b.Width / 2), (int)(b.Y + b.Height / 2));
                        Ui.MouseDown(keyboard, p);
                        Ui.MouseUp(keyboard, p);
                    }
                });
                Ui.Click(box);
                text = box.Text;
            });
            Assert.Equal("hI", text);
        }
    }
}
