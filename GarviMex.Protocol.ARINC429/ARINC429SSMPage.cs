/*
 * Shows and edits two ARINC429 trigger settings held by the presenter: the SSM value and the data
 * relation. The presenter pushes changes through UpdateView with a property name, and reflection
 * routes that name to the private method tagged with a matching UpdateProperty attribute. A button
 * click opens a hex keyboard to set SSM, and a combo box change writes DataRelation back.
 * Presenter must be assigned before the control loads or the user interacts, because those paths
 * dereference it unchecked.
 */
using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using static GarviMex.ComModel.ProtocolARINC429;
using System.Reflection;
using GarviMex.Protocol.ARINC429.Properties;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.ARINC429
{
    [ToolboxItem(false)]
    public partial class ARINC429SSMPage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// Answers through DesignTimeHelper rather than the inherited component flag.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var returnValue = false;
                returnValue = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);

                return returnValue;
            }
        }

        public ARINC429TrigSerialPrsnt Presenter
        {
            get;
            set;
        }
        /// <summary>
        /// A non-null presenter of any other type throws InvalidCastException on assignment.
        /// </summary>
        ITriggerPrsnt? IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt)value; }

        //window 风格标签
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.DefaultStyle;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        /// <summary>
        /// InitializeComponent must run first because the later steps use the child controls it
        /// creates.
        /// </summary>
        public ARINC429SSMPage()
        {
            InitializeComponent();
            ReloadLang();
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.DefaultStyle);
            InitView();
        }
        private void ReloadLang()
        {
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu");
            LblSSM.Text = "SSM";
        }
        public void ReLoadSource() => ReloadLang();
        /// <summary>
        /// Pulls every tagged value from the presenter once the control is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReloadLang();
            UpdateView();
        }
        private void InitView()
        {
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.DefaultStyle);
            ReloadLang();
            InitSSM();
            InitDataRelation();
        }
        /// <summary>
        /// BeginInvoke queues the update on the UI thread without waiting, so calls from other
        /// threads return at once.
        /// </summary>
        public void UpdateView(object? prsnt, string propertyName)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<object?, string>(Update), prsnt, propertyName);
            else
                Update(prsnt, propertyName);
        }
        /// <summary>
        /// Nothing happens until the window handle exists. An empty name refreshes everything;
        /// otherwise only the first matching method runs, so "SSM" calls UpdateSSM and an unknown
        /// name does nothing.
        /// </summary>
        public void Update(object? presenter, string? propertyName)
        {
            if (!Created)
            {
                return;
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            GetType()
                .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { } attr && attr.PropertyName == propertyName)
                .FirstOrDefault()?.Invoke(this, null);
        }
        private void UpdateView()
        {
            // Calls every tagged update method, then repaints the whole control.
            GetType()
                .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { })
                .ToList()
                .ForEach(x => x?.Invoke(this, null));
            Refresh();
        }

        /// <summary>
        /// SSM的事件控件绑定
        /// </summary>
        private void InitSSM()
        {
            BtnSSM.Click += (_, _) =>
            {
                SetSSM();
            };
        }
        private void InitDataRelation()
        {

            var dataSource = Enum.GetValues<DataRelation>().Select(x =>
           {
               string retString = string.Empty;
               // The key joins the declaring type's full name, the enum type name and the member
               // name.
               string key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
               string msg = LanguageManger.Instance.GetIDMessage(key);
               #region 先从语言库里面找得，如果找不到从资源中找 如再找不到后序用枚举代替
               // A lookup result equal to the key counts as not found, so Resources is tried; an
               // empty or null result then falls back to the enum member name.
               if (key == msg)
               {
                   retString = Resources.ResourceManager.GetString(key);
               }
               else
               {
                   retString = msg;
               }

               #endregion
               if (string.IsNullOrEmpty(retString))
               {
                   retString = x.ToString();
               }
               return new KeyValuePair<string, object>(retString, x);
           }).ToList();
            CbxDataRelation.DataSource = dataSource;
            CbxDataRelation.SelectedIndexChanged += (_, _) =>
            {
                // SelectValue holds the enum boxed as the pair's value, so it casts straight back.
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectValue;
            };
        }
        private void SetSSM()
        {
            // The keyboard opens at the current SSM within the presenter's bounds; the cast
            // through byte keeps only the low 8 bits.
            Presenter.SSM = (uint)(byte)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiSSM"), Presenter.SSM, Presenter.MaxSSM, Presenter.MinSSM, HexValueType.Byte);
        }
        [UpdateProperty("SSM")]
        private void UpdateSSM()
        {
            // Two uppercase hex digits, so 3 shows as "0x03" and 171 as "0xAB".
            BtnSSM.Text = $"0x{Presenter.SSM:X2}";
        }
        [UpdateProperty("DataRelation")]
        private void UpdateDataRelation()
        {
            CbxDataRelation.SelectValue = Presenter.DataRelation;
        }
        protected override void Dispose(bool disposing)
        {
            // The view is detached from the presenter before its components are disposed.
            Presenter?.TryRemoveView(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
