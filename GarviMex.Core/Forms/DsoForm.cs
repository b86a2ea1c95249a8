using System.Reflection;
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex
{
    /// <summary>
    /// The main window: a bar of menus on top (style, language, keyboards, directory browser), the
    /// waveform area (window 0 of <see cref="MultiWindowManager"/>), and a bar of channel badges
    /// with the timebase and frame count below. It runs the presenter's acquisition loop while open
    /// and shows the presenter's channels, timebase and frames as their views.
    /// </summary>
    public partial class DsoForm : Form, IView<DsoPrsnt>, IChnlView
    {
        private readonly Panel _TopBar;
        private readonly Panel _BottomBar;
        private readonly Panel _WaveArea;
        private readonly GarviMexIconButton _BtnStyle;
        private readonly GarviMexIconButton _BtnLanguage;
        private readonly GarviMexIconButton _BtnKeyboard;
        private readonly GarviMexIconButton _BtnDirectory;
        private readonly GarviMexIconButton _BtnTools;
        private readonly GarviMexLabel _LblTimebase;
        private readonly GarviMexLabel _LblFrames;
        private readonly Dictionary<ChannelId, GarviMexIconButton> _ChannelBadges = new Dictionary<ChannelId, GarviMexIconButton>();
        private readonly GarviMexContextMenuStrip _StyleMenu = new GarviMexContextMenuStrip();
        private readonly GarviMexContextMenuStrip _LanguageMenu = new GarviMexContextMenuStrip();
        private readonly GarviMexContextMenuStrip _KeyboardMenu = new GarviMexContextMenuStrip();
        private readonly GarviMexContextMenuStrip _ToolMenu = new GarviMexContextMenuStrip();
        private readonly List<(string Key, Action Open)> _Tools = new List<(string, Action)>();
        private DsoPrsnt _Presenter;

        public DsoForm(DsoPrsnt presenter)
        {
            Size = new Size(1280, 800);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = DefaultStyleConfig.DefaultAreaBackColor;

            _WaveArea = new Panel { Dock = DockStyle.Fill, BackColor = Color.Black };
            _TopBar = new Panel { Dock = DockStyle.Top, Height = 44, Padding = new Padding(6) };
            _BottomBar = new Panel { Dock = DockStyle.Bottom, Height = 44, Padding = new Padding(6) };
            Controls.Add(_WaveArea);
            Controls.Add(_TopBar);
            Controls.Add(_BottomBar);
            MultiWindowManager.Add(new WaveWindow(0, true, _WaveArea));

            _BtnStyle = CreateButton(_TopBar, 120);
            _BtnLanguage = CreateButton(_TopBar, 120);
            _BtnKeyboard = CreateButton(_TopBar, 120);
            _BtnDirectory = CreateButton(_TopBar, 160);
            _BtnStyle.Click += (s, e) => ShowMenu(_StyleMenu, _BtnStyle, FillStyleMenu);
            _BtnLanguage.Click += (s, e) => ShowMenu(_LanguageMenu, _BtnLanguage, FillLanguageMenu);
            _BtnKeyboard.Click += (s, e) => ShowMenu(_KeyboardMenu, _BtnKeyboard, FillKeyboardMenu);
            _BtnDirectory.Click += (s, e) => ShowDirectoryBrowser();
            _BtnTools = CreateButton(_TopBar, 120);
            _BtnTools.Click += (s, e) => ShowMenu(_ToolMenu, _BtnTools, FillToolMenu);

            _LblFrames = new GarviMexLabel { Dock = DockStyle.Right, Width = 200, StylizeFlag = true, TextAlign = ContentAlignment.MiddleRight };
            _LblTimebase = new GarviMexLabel { Dock = DockStyle.Right, Width = 160, StylizeFlag = true, TextAlign = ContentAlignment.MiddleCenter };
            _BottomBar.Controls.Add(_LblTimebase);
            _BottomBar.Controls.Add(_LblFrames);

            Presenter = presenter;
            InitDecode();
            InitMeasure();
        }

        public MultiWindowManager MultiWindowManager { get; } = new MultiWindowManager();

        /// <summary>
        /// The main presenter; setting it makes this window the view of it, its timebase and its
        /// channels (one badge per channel).
        /// </summary>
        public DsoPrsnt Presenter
        {
            get => _Presenter;
            set
            {
                DetachPresenter();
                _Presenter = value;
                if (value == null) return;
                value.TryAddView(this);
                value.Timebase.TryAddView(this);
                foreach (var chnl in value.GetAllChnls())
                {
                    (chnl as MulticastPrsnt<IChnlView>)?.TryAddView(this);
                    var badge = CreateButton(_BottomBar, 70);
                    badge.Text = chnl.Label;
                    badge.Tag = chnl.Id;
                    badge.Click += (s, e) => chnl.Active = !chnl.Active;
                    DefaultStyleManager.Instance.RegisterControl(badge);
                    _ChannelBadges[chnl.Id] = badge;
                }
                UpdateView(value, string.Empty);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
            DefaultStyleManager.Instance.StyleChanged += StyleManager_StyleChanged;
            LanguageManger.Instance.LanguageChanged += LanguageManger_LanguageChanged;
            ApplyStyle();
            ApplyLanguage();
            Presenter?.Acquisition.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Presenter?.Acquisition.Stop();
            DefaultStyleManager.Instance.StyleChanged -= StyleManager_StyleChanged;
            LanguageManger.Instance.LanguageChanged -= LanguageManger_LanguageChanged;
            DetachPresenter();
            base.OnFormClosed(e);
        }

        #region View

        public void UpdateView(object presenter, string propertyName)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                // Frames arrive from the acquisition thread; they are shown without holding it up.
                if (IsHandleCreated) this.BeginInvokeIfOpen(new Action<object, string>(UpdateView), presenter, propertyName);
                return;
            }
            // Every [UpdateProperty] method for an empty name, else the one for the property.
            foreach (var method in GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (method.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute u
                    && (string.IsNullOrEmpty(propertyName) || u.PropertyName == propertyName))
                {
                    method.Invoke(this, null);
                }
            }
        }

        [UpdateProperty(nameof(DsoPrsnt.FrameCount))]
        private void ShowFrameCount()
        {
            _LblFrames.Text = $"{LanguageManger.Instance.GetIDMessage("ZhenShu")}: {Presenter?.FrameCount}";
        }

        [UpdateProperty(nameof(SamplingPrsnt.Scale))]
        private void ShowTimebase()
        {
            if (Presenter == null) return;
            _LblTimebase.Text = new Quantity(Presenter.Timebase.Scale, Prefix.None, "s/div").ToString("0.###", true);
        }

        [UpdateProperty(nameof(IChnlPrsnt.Active))]
        private void ShowChannels()
        {
            if (Presenter == null) return;
            foreach (var chnl in Presenter.GetAllChnls())
            {
                if (!_ChannelBadges.TryGetValue(chnl.Id, out var badge)) continue;
                badge.Text = chnl.Label;
                badge.IsChoosed = chnl.Active;
                badge.IsIndicatorShow = chnl.Active;
                badge.IndicatorColor = chnl.DrawColor;
            }
        }

        #endregion

        #region Style and language

        private void StyleManager_StyleChanged(object sender, EventArgs e) => ApplyStyle();

        private void LanguageManger_LanguageChanged(object sender, ILanguage e)
        {
            if (InvokeRequired) this.BeginInvokeIfOpen(new Action(ApplyLanguage));
            else ApplyLanguage();
        }

        /// <summary>
        /// The bars, which the style engine does not map, take the header colour of the floating
        /// windows from the current style.
        /// </summary>
        private void ApplyStyle()
        {
            var config = DefaultStyleManager.Instance.StyleConfig;
            if (config?.GetStyleFiledValue(DefaultStyleFiled.FloatForm_HeadBackColor.ToString()) is Color head) _TopBar.BackColor = _BottomBar.BackColor = head;
            // A restyle clears the buttons' chosen state; the badges show their channels again.
            ShowChannels();
        }

        private void ApplyLanguage()
        {
            var lang = LanguageManger.Instance;
            Text = lang.GetIDMessage("ShiBoQi");
            _BtnStyle.Text = lang.GetIDMessage("YangShi");
            _BtnLanguage.Text = lang.GetIDMessage("YuYan");
            _BtnKeyboard.Text = lang.GetIDMessage("JianPan");
            _BtnDirectory.Text = lang.GetIDMessage("WenJianJiaLiuLan");
            _BtnTools.Text = lang.GetIDMessage("GongJu");
            ShowFrameCount();
        }

        /// <summary>
        /// The styles to choose from: the built-in one and, when its file is there, the user's.
        /// </summary>
        public IEnumerable<(string Name, IStyleConfig Config)> GetStyles()
        {
            yield return (LanguageManger.Instance.GetIDMessage("MoRenYangShi"), DefaultStyleConfig.Singleton);
            if (UserStyleConfig.Singleton is UserStyleConfig user) yield return (LanguageManger.Instance.GetIDMessage("YongHuYangShi"), user);
        }

        /// <summary>
        /// The language files shipped with the program (Resources/*.xml), each with its own name.
        /// </summary>
        public IEnumerable<(string Name, string File)> GetLanguages()
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            if (!Directory.Exists(dir)) yield break;
            foreach (var file in Directory.GetFiles(dir, "*.xml").Select(Path.GetFileName).OrderBy(x => x))
            {
                yield return (new XMLLanguage(file).Get("YuYanMingCheng") ?? Path.GetFileNameWithoutExtension(file), file);
            }
        }

        public void ChooseStyle(IStyleConfig config) => DefaultStyleManager.Instance.StyleConfig = config;

        public void ChooseLanguage(string file) => LanguageManger.Instance.Language = new XMLLanguage(file);

        #endregion

        #region Menus

        private void FillStyleMenu(ContextMenuStrip menu)
        {
            foreach (var style in GetStyles())
            {
                var item = new ToolStripMenuItem(style.Name) { Checked = DefaultStyleManager.Instance.StyleConfig == style.Config };
                var config = style.Config;
                item.Click += (s, e) => ChooseStyle(config);
                menu.Items.Add(item);
            }
        }

        private void FillLanguageMenu(ContextMenuStrip menu)
        {
            var current = (LanguageManger.Instance.Language as XMLLanguage)?.XmlFileName;
            foreach (var language in GetLanguages())
            {
                var item = new ToolStripMenuItem(language.Name) { Checked = language.File == current };
                var file = language.File;
                item.Click += (s, e) => ChooseLanguage(file);
                menu.Items.Add(item);
            }
        }

        private void FillKeyboardMenu(ContextMenuStrip menu)
        {
            var lang = LanguageManger.Instance;
            menu.Items.Add(lang.GetIDMessage("ShiLiuJinZhiJianPan"), null, (s, e) =>
                _BtnKeyboard.ShowHexNumberKeyboard(lang.GetIDMessage("ShiLiuJinZhiJianPan"), 0, 0xFFFF, 0, HexValueType.Hex));
            menu.Items.Add(lang.GetIDMessage("ShuZiJianPan"), null, (s, e) =>
                _BtnKeyboard.ShowNumberKeyboard(lang.GetIDMessage("ShuZiJianPan"), "V", 0, 10, -10));
            menu.Items.Add(lang.GetIDMessage("YingWenJianPan"), null, (s, e) =>
            {
                using var keyboard = KeyboardForm.CreateInstance("", null, _BtnKeyboard);
                keyboard.ShowDialog(this);
            });
        }

        /// <summary>
        /// Adds a window of a part above this one (which this part cannot reference) to the tools
        /// menu: its title is the text of the language key, a click opens it.
        /// </summary>
        public void AddTool(string languageKey, Action open) => _Tools.Add((languageKey, open));

        private void FillToolMenu(ContextMenuStrip menu)
        {
            foreach (var tool in _Tools)
            {
                var open = tool.Open;
                menu.Items.Add(LanguageManger.Instance.GetIDMessage(tool.Key), null, (s, e) => open());
            }
        }

        private void ShowDirectoryBrowser()
        {
            using var browser = new DirectoryBrowserForm(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            browser.ShowDialog(this);
        }

        private static void ShowMenu(ContextMenuStrip menu, Control owner, Action<ContextMenuStrip> fill)
        {
            menu.Items.Clear();
            fill(menu);
            menu.Show(owner, new Point(0, owner.Height));
        }

        private static GarviMexIconButton CreateButton(Panel bar, int width)
        {
            var button = new GarviMexIconButton { Dock = DockStyle.Left, Width = width, StylizeFlag = true, TextAlign = ContentAlignment.MiddleCenter };
            bar.Controls.Add(button);
            button.BringToFront();
            return button;
        }

        #endregion

        private void DetachPresenter()
        {
            if (_Presenter == null) return;
            _Presenter.TryRemoveView(this);
            _Presenter.Timebase.TryRemoveView(this);
            foreach (var chnl in _Presenter.GetAllChnls()) (chnl as MulticastPrsnt<IChnlView>)?.TryRemoveView(this);
            foreach (var badge in _ChannelBadges.Values)
            {
                _BottomBar.Controls.Remove(badge);
                badge.Dispose();
            }
            _ChannelBadges.Clear();
        }
    }
}
