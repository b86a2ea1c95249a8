/*
 * Builds an on-screen English keyboard on a KeyboardForm and keeps its buttons in step with
 * physical key presses on that form. The static Init creates the single page. The page lays out
 * five rows of ImageButtons through an ImageButtonControl, switches Caps Lock off if it is on, and
 * routes the buttons' SendKey events to KeyButtonClicked. KeyDown and KeyUp on the form find the
 * matching button, show it pressed or released, and invoke its OnClick. KeyButtonClicked updates
 * Caps or Shift state across the button set, sharing IsShift between the two, or passes other keys
 * to the form's EnterChar.
 */
using GarviMex.Controls.Common.APIs;

namespace GarviMex.UserControls.Forms.Keybord
{
    /// <summary>
    /// Reached through the static Init and Context members. The constructor is private, so Init is
    /// the only way to obtain an instance.
    /// </summary>
    internal class EnglishKeyboardPage
    {
        /// <summary>
        /// The form that hosts the keyboard. It supplies the fonts and colours for every key label,
        /// receives typed characters through EnterChar and caret updates through SetCaratState, and
        /// raises the KeyDown and KeyUp events the page listens to.
        /// </summary>
        private KeyboardForm _Parent;
        /// <summary>
        /// Owns the created buttons (ButtonList), the set of key codes treated as Shift
        /// (_ShiftKeys), the layout metrics Spacing and KeyWidth, and the Caps and Shift state
        /// setters. Every lookup and state change in this class goes through it.
        /// </summary>
        private ImageButtonControl<KeyboardForm> _ImageButtonControl;
        /// <summary>
        /// Holds the instance most recently built by Init. It stays null until Init has run at
        /// least once.
        /// </summary>
        private static EnglishKeyboardPage? _Context;
        
        /// <summary>
        /// True while a Shift key is down, as reported through KeyButtonClicked. It is passed to
        /// SetCapsState so that a Caps change can take the current Shift state into account.
        /// </summary>
        public bool IsShift;

        /// <summary>
        /// Order matters here: the button control must exist before InitKeyButton adds buttons to
        /// it, and the buttons exist before the key hooks are attached, so a key event never
        /// searches an empty ButtonList.
        /// </summary>
        private EnglishKeyboardPage(KeyboardForm parent, int topoffset = 0)
        {
            _Parent = parent;
            _ImageButtonControl = new ImageButtonControl<KeyboardForm>(parent);
            
            InitKeyButton();
            // Both hooks depend on the parent raising KeyDown and KeyUp for the keys typed while
            // it is focused. They stay attached for the parent's lifetime, because nothing in this
            // class removes them.
            _Parent.KeyDown += Hook_KeyDownEvent;
            _Parent.KeyUp += Hook_KeyUpEvent;
        }
        
        /// <summary>
        /// Mirror of Hook_KeyDownEvent for a key being released. It finds the same button by the
        /// same rule, clears its pressed look for ordinary keys, and always ends by turning the
        /// caret state off. It does not call OnClick, so releasing a key produces no input by
        /// itself.
        /// </summary>
        private async void Hook_KeyUpEvent(object? sender, KeyEventArgs e)
        {
            ImageButton? button;

            // Every code in _ShiftKeys, for example the left and right Shift codes, collapses onto
            // the one on-screen button whose KeyChar is Keys.ShiftKey. Any other code is matched
            // to the first button whose RelationalKeys contain it, and if none does, button stays
            // null.
            if (_ImageButtonControl._ShiftKeys.Any(x => x == e.KeyCode))
                button = _ImageButtonControl.ButtonList.FirstOrDefault(x => x.KeyChar == Keys.ShiftKey);
            else
                button = _ImageButtonControl.ButtonList.FirstOrDefault(x => (x.RelationalKeys.Contains(e.KeyCode)));

            if (button is not null)
            {
                // Caps and combination buttons keep their checked state, which is managed
                // elsewhere, so only ordinary keys lose their pressed look when the physical key
                // goes up.
                if (!button.IsCaps && !button.IsCombination)
                {
                    button.IsChecked = false;
                    button.Refresh();

                    // Awaited only for ordinary keys. Because SetCaratState(false) comes after
                    // this block, the caret is turned off about 10 ms after the repaint for those
                    // keys and straight away otherwise. The async void handler returns to the
                    // caller at this await.
                    await Task.Delay(10);
                }
            }

            // Runs even when no button matched the released key. A release of an unmapped key
            // therefore also clears the caret state that a mapped key press had set.
            _Parent.SetCaratState(false);
        }
        /// <summary>
        /// Handles a physical key press on the parent form. It resolves the key to an on-screen
        /// button using the same Shift-collapsing rule as the release hook, shows it pressed, then
        /// invokes its OnClick. If no button matches, nothing happens at all, including no caret
        /// change.
        /// </summary>
        private async void Hook_KeyDownEvent(object? sender, KeyEventArgs e)
        {
            ImageButton? button;
            
            // The lookup must match Hook_KeyUpEvent exactly. Otherwise a press and its release
            // could resolve to different buttons, leaving one of them drawn as pressed.
            if (_ImageButtonControl._ShiftKeys.Any(x => x == e.KeyCode))
                button = _ImageButtonControl.ButtonList.FirstOrDefault(x => x.KeyChar == Keys.ShiftKey);
            else
                button = _ImageButtonControl.ButtonList.FirstOrDefault(x => (x.RelationalKeys.Contains(e.KeyCode)));

            if (button is not null)
            {
                // Only ordinary keys are drawn as held while the physical key is down. Caps and
                // combination buttons skip this step and rely on OnClick and the state setters
                // instead.
                if (!button.IsCaps && !button.IsCombination)
                {
                    button.IsChecked = true;
                    button.Refresh();
                }
                
                // Called for every matched button, including Caps and combination keys, so those
                // still react to the physical press even though their checked state is not set
                // here.
                button.OnClick();
                // Set only after a matched key, and after OnClick. Unmatched keys leave the caret
                // state untouched on press.
                _Parent.SetCaratState(true);
                // The last statement of the handler, so nothing waits on this delay. Its only
                // effect is to end the async method about 10 ms later.
                await Task.Delay(10);
            }

        }

        /// <summary>
        /// Each call builds a completely new page with its own ImageButtonControl and button set,
        /// then replaces the value returned by Context. topoffset is handed to the constructor.
        /// </summary>
        public static void Init(KeyboardForm parent, int topoffset = 0) => _Context = new EnglishKeyboardPage(parent, topoffset);
        /// <summary>
        /// Null until Init has been called. Callers must check it before use.
        /// </summary>
        public static EnglishKeyboardPage? Context => _Context;

        /// <summary>
        /// Forwards to the button control so that every key is redrawn, for example after state
        /// changes made outside a key event.
        /// </summary>
        public void Refresh() => _ImageButtonControl.Refresh();


        #region IKeyboard

        /// <summary>
        /// Sets the page up in three steps: it creates all five rows of buttons, forces Caps Lock
        /// off on the system if it is currently on, and then connects the buttons' SendKey event to
        /// KeyButtonClicked.
        /// </summary>
        private void InitKeyButton()
        {
            // Rows are created top to bottom. Row 2 holds the Caps button and row 3 the Shift
            // button, which KeyButtonClicked and the key hooks later find in ButtonList.
            InitRow0();
            InitRow1();
            InitRow2();
            InitRow3();
            InitRow4();

            // Only when the system reports Caps Lock as on, a press and release of the key with
            // code 0x14 are synthesised. That is the same value as Keys.CapsLock, so Caps Lock is
            // switched off and the lowercase labels match what the user types.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                APIsUser32.keybd_event(0x14, 0, 0, 0);        //KeyDown
                // Leaves a 1 ms gap on the UI thread between the synthesised press and release, so
                // the two are sent as separate events.
                Thread.Sleep(1);
                APIsUser32.keybd_event(0x14, 0, 0x2, 0);      //KeyUp
            }
            // Attached after all buttons exist, so it covers every key created above. SendKey
            // events raised before this line would not reach KeyButtonClicked.
            _ImageButtonControl.SendKey += (sender, args) =>
            {
                KeyButtonClicked(sender, args);
            };
        }
        /// <summary>
        /// Receives SendKey from the button control and sorts the event three ways: Caps events
        /// change the Caps state, Shift keys change the Shift state, and anything else is sent to
        /// the form as text through EnterChar with the button's Text. For that last case, sender
        /// must be an ImageButton, because its Text is read unconditionally.
        /// </summary>
        private void KeyButtonClicked(object sender, ImageButton.SendKeysArgs args)
        {
            if (args.IsCaps)
            {
                // !args.IsUp turns the event into "pressed". For example, a down event (IsUp
                // false) passes true together with the current IsShift, so the control can combine
                // Caps with a Shift that is being held.
                _ImageButtonControl.SetCapsState(!args.IsUp, IsShift);
            }
            else if (_ImageButtonControl._ShiftKeys.Any(x => x == args.KeyChar))
            {
                // The Caps button's checked state is needed to set Shift state correctly. If no
                // button has IsCaps, the method returns before IsShift is updated, so Shift events
                // are ignored entirely.
                var cap = _ImageButtonControl.ButtonList.FirstOrDefault(x => x.IsCaps);
                if (cap == null) return;
                // Updated before SetShiftKeyState, so the Caps path sees the same pressed value on
                // its next call.
                IsShift = !args.IsUp;
                // Passes the pressed value together with whether Caps is currently checked. For
                // example, Shift down while Caps is checked gives (true, true).
                _ImageButtonControl.SetShiftKeyState(!args.IsUp, cap.IsChecked);
            }
            else _Parent.EnterChar(args.KeyChar, (sender as ImageButton)!.Text);
        }
        /// <summary>
        /// Top row, columns 0 to 14: Esc, the backtick key, the digits 1 to 0, minus, equals and
        /// Backspace. Symbol keys carry two labels: the shifted symbol at the top left in
        /// UnSelectedForeColor with IsKeyChar false, and the unshifted character at the bottom
        /// centre in ForeColor.
        /// </summary>
        private void InitRow0()
        {
            // Esc has a single non-character label and allowbatter false. Its width and skipwidth
            // keep their defaults of 1 and 0.
            CreatKeyButton(Keys.Escape, 0, 0, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Esc",
                    IsKeyChar = false
                }
            }), allowbatter: false);
            CreatKeyButton(Keys.Oemtilde, 0, 1, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "~",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "`"
                }
            }), allowbatter: true);
            // Each digit key also passes its numeric-keypad code as extendkeys, here NumPad1 for
            // D1. The same pattern runs from D1 through D0.
            CreatKeyButton(Keys.D1, 0, 2, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "!",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "1"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad1 });
            CreatKeyButton(Keys.D2, 0, 3, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "@",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "2"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad2 });
            CreatKeyButton(Keys.D3, 0, 4, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "#",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "3"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad3 });
            CreatKeyButton(Keys.D4, 0, 5, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "$",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "4"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad4 });
            CreatKeyButton(Keys.D5, 0, 6, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "%",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "5"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad5 });
            CreatKeyButton(Keys.D6, 0, 7, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "^",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "6"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad6 });
            CreatKeyButton(Keys.D7, 0, 8, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "&",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "7"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad7 });
            CreatKeyButton(Keys.D8, 0, 9, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "*",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "8"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad8 });
            CreatKeyButton(Keys.D9, 0, 10, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "(",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "9"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad9 });
            CreatKeyButton(Keys.D0, 0, 11, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = ")",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "0"
                }
            }), allowbatter: true, extendkeys: new() { Keys.NumPad0 });
            // Minus pairs with the keypad Subtract code, and the plus/equals key further on pairs
            // with the keypad Add code.
            CreatKeyButton(Keys.OemMinus, 0, 12, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "_",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "-"
                }
            }), allowbatter: true, extendkeys: new() { Keys.Subtract });
            CreatKeyButton(Keys.Oemplus, 0, 13, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "+",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "="
                }
            }), allowbatter: true, extendkeys: new() { Keys.Add });
            // Backspace is drawn from an SVG path instead of text and is 1.5 key widths wide.
            // allowbatter is not passed, so it takes the default of true.
            CreatKeyButton(Keys.Back, 0, 14, new List<BaseInfo>(new PathInfo[] {
                new PathInfo
                {
                    // The icon is filled and stroked in the form's ForeColor at full opacity, with
                    // stroke width 0. Height 26 and Width 42 are passed with the path.
                    FillColor = _Parent.ForeColor,
                    FillOpacity = 1,
                    Height = 26,
                    Width = 42,
                    Poisition = ContentAlignment.MiddleCenter,
                    StrokeColor = _Parent.ForeColor,
                    StrokeOpacity = 1,
                    StrokeWidth = 0,
                    SvgText = "M928 192H352c-9.6 0-19.2 3.2-22.4 9.6l-256 288c-9.6 12.8-9.6 32 0 41.6l256 288c6.4 6.4 16 9.6 22.4 9.6h576c19.2 0 32-12.8 32-32V224c0-19.2-12.8-32-32-32z m-32 576H364.8l-227.2-256 227.2-256H896v512z M489.6 662.4c6.4 6.4 16 9.6 22.4 9.6s16-3.2 22.4-9.6l105.6-105.6 105.6 105.6c6.4 6.4 16 9.6 22.4 9.6s16-3.2 22.4-9.6c12.8-12.8 12.8-32 0-44.8L684.8 512l105.6-105.6c12.8-12.8 12.8-32 0-44.8s-32-12.8-44.8 0L640 467.2l-105.6-105.6c-12.8-12.8-32-12.8-44.8 0s-12.8 32 0 44.8l105.6 105.6-105.6 105.6c-12.8 12.8-12.8 32 0 44.8z"
                }
            }), width: 1.5);
        }
        /// <summary>
        /// Second row, columns 1 to 14. Column 0 is left unused here, and Q carries a skipwidth of
        /// 0.5, which offsets this row from the one above. Letter keys carry a single lowercase
        /// label centred on the key.
        /// </summary>
        private void InitRow1()
        {
            // skipwidth 0.5 is set only on the first key of the row. Every later key in the row
            // uses the default of 0.
            CreatKeyButton(Keys.Q, 1, 1, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "q"
                }
            }), skipwidth: 0.5, allowbatter: true);
            CreatKeyButton(Keys.W, 1, 2, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "w"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.E, 1, 3, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "e"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.R, 1, 4, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "r"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.T, 1, 5, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "t"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.Y, 1, 6, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "y"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.U, 1, 7, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "u"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.I, 1, 8, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "i"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.O, 1, 9, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "o"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.P, 1, 10, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "p"
                }
            }), allowbatter: true);
            // Bracket and backslash keys use the same two-label layout as the top row: the shifted
            // symbol at the top left and the plain character at the bottom centre.
            CreatKeyButton(Keys.OemOpenBrackets, 1, 11, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "{",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "["
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemCloseBrackets, 1, 12, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "}",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "]"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemPipe, 1, 13, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "|",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "\\"
                }
            }), allowbatter: true);
            // Del sits at the end of this row, in the same column index, 14, as Backspace in row
            // 0. Its label is not a character.
            CreatKeyButton(Keys.Delete, 1, 14, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Del",
                    IsKeyChar = false
                }
            }), allowbatter: true);
        }
        /// <summary>
        /// Third row: Caps Lock in column 0, the letters A to L in columns 1 to 9, the semicolon
        /// and quote keys, and Enter in column 12.
        /// </summary>
        private void InitRow2()
        {
            // Caps is 1.5 key widths plus Spacing expressed in key widths, and has skipwidth 0.5.
            // allowbatter is false.
            CreatKeyButton(Keys.CapsLock, 2, 0, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Caps",
                    IsKeyChar = false
                }
            }), width: 1.5 + (_ImageButtonControl.Spacing / _ImageButtonControl.KeyWidth), skipwidth: 0.5, allowbatter: false);
            CreatKeyButton(Keys.A, 2, 1, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "a"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.S, 2, 2, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "s"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.D, 2, 3, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "d"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.F, 2, 4, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "f"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.G, 2, 5, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "g"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.H, 2, 6, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "h"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.J, 2, 7, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "j"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.K, 2, 8, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "k"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.L, 2, 9, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "l"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemSemicolon, 2, 10, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = ":",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = ";"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemQuotes, 2, 11, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "\"",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "'"
                }
            }), allowbatter: true);
            // Enter is drawn from an SVG path, like Backspace. It is 1.5 key widths wide with
            // allowbatter false.
            CreatKeyButton(Keys.Enter, 2, 12, new List<BaseInfo>(new PathInfo[]
            {
                new PathInfo
                {
                    FillColor = _Parent.ForeColor,
                    FillOpacity = 1,
                    Height = 26,
                    Width = 42,
                    Poisition = ContentAlignment.MiddleCenter,
                    StrokeColor = _Parent.ForeColor,
                    StrokeOpacity = 1,
                    StrokeWidth = 0,
                    SvgText = "M793.3 191.8h-185c-17.7 0-32 14.3-32 32s14.3 32 32 32h184.9c4.6 0 8.4 3.8 8.4 8.4v303.1c0 4.6-3.8 8.4-8.4 8.4h-507L458 403.9c12.5-12.5 12.5-32.8 0-45.3s-32.8-12.5-45.3 0L213.2 558.3c-13.1 13.1-20.3 30.5-20.3 49s7.2 35.9 20.3 49l201.4 201.4c6.2 6.2 14.4 9.4 22.6 9.4 8.2 0 16.4-3.1 22.6-9.4 12.5-12.5 12.5-32.8 0-45.3L287.2 639.7h506.1c39.9 0 72.4-32.5 72.4-72.4V264.2c0-39.9-32.5-72.4-72.4-72.4z"
                }
            }), width: 1.5, allowbatter: false);
        }
        /// <summary>
        /// Fourth row: Shift, the letters Z to M, comma, period, slash, and the Left and Right
        /// arrow keys in columns 11 and 12.
        /// </summary>
        private void InitRow3()
        {
            // Created with KeyChar Keys.ShiftKey, which is the single button both key hooks look
            // up for any code in _ShiftKeys. It is 1.5 wide with skipwidth 1 and allowbatter
            // false.
            CreatKeyButton(Keys.ShiftKey, 3, 0, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Shift",
                    IsKeyChar = false
                }
            }), width: 1.5, skipwidth: 1, allowbatter: false);
            CreatKeyButton(Keys.Z, 3, 1, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "z"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.X, 3, 2, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "x"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.C, 3, 3, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "c"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.V, 3, 4, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "v"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.B, 3, 5, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "b"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.N, 3, 6, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "n"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.M, 3, 7, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = "m"
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.Oemcomma, 3, 8, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "<",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = ","
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemPeriod, 3, 9, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = ">",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "."
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.OemQuestion, 3, 10, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.UnSelectedForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "?",
                    IsKeyChar = false
                },
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.BottomCenter,
                    Text = "/"
                }
            }), allowbatter: true);
            // The arrow keys show an arrow glyph as a non-character label, and allowbatter is
            // true.
            CreatKeyButton(Keys.Left, 3, 11, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "←",
                    IsKeyChar = false
                }
            }), allowbatter: true);
            CreatKeyButton(Keys.Right, 3, 12, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "→",
                    IsKeyChar = false
                }
            }), allowbatter: true);
        }
        /// <summary>
        /// Bottom row: Ctrl in column 0, Alt in column 1, Space in column 4 and Down in column 6.
        /// Columns 2, 3 and 5 are not used.
        /// </summary>
        private void InitRow4()
        {
            // Ctrl uses Keys.ControlKey and Alt uses Keys.Menu, the generic modifier codes. Both
            // have allowbatter false.
            CreatKeyButton(Keys.ControlKey, 4, 0, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Ctrl",
                    IsKeyChar = false
                }
            }), allowbatter: false);
            CreatKeyButton(Keys.Menu, 4, 1, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "Alt",
                    IsKeyChar = false
                }
            }), allowbatter: false);
            // Space casts both metrics to float so the spacing ratio keeps its fraction. For
            // example, with Spacing 6 and KeyWidth 60 the ratio is 0.1, so width = 6.5 + 0.2 = 6.7
            // and skipwidth = 2 + 0.2 = 2.2.
            CreatKeyButton(Keys.Space, 4, 4, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    // Keys.Space has the value 32, so the cast gives the space character, and
                    // appending "" turns it into a one-character string.
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.MiddleCenter,
                    Text = (char)Keys.Space + ""
                }
            }), width: 6.5f + ((float)_ImageButtonControl.Spacing / (float)_ImageButtonControl.KeyWidth * 2), skipwidth: 2f + ((float)_ImageButtonControl.Spacing / (float)_ImageButtonControl.KeyWidth * 2), allowbatter: true);
            // Down is the only arrow key on this row.
            CreatKeyButton(Keys.Down, 4, 6, new List<BaseInfo>(new TextInfo[] {
                new TextInfo
                {
                    Font = _Parent.Font,
                    ForeColor = _Parent.ForeColor,
                    Poisition = ContentAlignment.TopLeft,
                    Text = "↓",
                    IsKeyChar = false
                }
            }), allowbatter: true);
        }

        /// <summary>
        /// Thin wrapper that gives every row initialiser the same defaults: width 1, skipwidth 0,
        /// allowbatter true and no extended keys. Rows pass only the values that differ.
        /// </summary>
        private void CreatKeyButton(Keys keys, int row, int col, List<BaseInfo> infos, double width = 1, double skipwidth = 0, bool allowbatter = true, List<Keys>? extendkeys = null)
        {
            // The arguments are forwarded unchanged, so row, col, width and skipwidth mean
            // whatever CreatButton uses them for. This class adds no layout logic of its own.
            _ImageButtonControl.CreatButton(keys, row, col, infos, width, skipwidth, allowbatter, extendkeys);
        }
        #endregion
    }
}
