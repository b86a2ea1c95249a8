/*
 * Builds a small panel that edits two fields of an ARINC429 serial trigger presenter: the SDI,
 * through a hex keypad opened from a button, and the data relation, through a combo box. User
 * edits are written straight into the presenter. Change notifications go the other way: UpdateView
 * moves them onto the UI thread, and reflection routes each property name to the private method
 * tagged with a matching UpdateProperty attribute. An empty name, or loading the control, runs
 * every tagged method.
 */
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.ARINC429.Properties;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Protocol.ARINC429
{
    [ToolboxItem(false)]
    public partial class ARINC429SDIPage : UserControl, ITriggerSerialView, IStylize
    {
        public ARINC429TrigSerialPrsnt Presenter { get; set; }

        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => Presenter;
            // Assigning a presenter of any other type through the interface throws an
            // InvalidCastException at this cast.
            set => Presenter = (ARINC429TrigSerialPrsnt)value;
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.GarviMex;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        protected bool DesignMode
        {
            get
            {
                bool designMode = false;
                designMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
                return designMode;
            }
        }
        public ARINC429SDIPage()
        {
            // The designer controls must exist before ReloadLang and InitView touch them.
            // Presenter is not read here, only later inside the event handlers.
            InitializeComponent();
            ReloadLang();
            InitView();
        }

        private void ReloadLang()
        {
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu", "text");
            LblSDI.Text = "SDI";
        }

        public void ReLoadSource()
        {
            ReloadLang();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReloadLang();
            // Every tagged update method reads Presenter, so it must be assigned before the
            // control loads.
            UpdateView();
        }
        private void InitView()
        {
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.GarviMex);
            ReloadLang();
            InitSDI();
            InitDataRelation();
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            if (InvokeRequired)
            {
                // BeginInvoke only queues the update, so the caller returns before the controls
                // change.
                BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the handle exists are dropped; the full refresh in
            // OnLoad shows the current values later.
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // For example, "SDI" selects UpdateSDI. An unknown name matches nothing, and nothing
            // runs.
            var operateAction = GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute u && u.PropertyName == propertyName)
                .FirstOrDefault();
            operateAction?.Invoke(this, null);
        }

        private void UpdateView()
        {
            // Runs every tagged method in whatever order reflection returns them.
            var methodInfos = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList();
            methodInfos.ForEach(x => x?.Invoke(this, null));
            this.Refresh();
        }

        private void InitSDI()
        {
            BtnSDI.Click += (_, _) =>
            {
                SetSDI();
            };
        }

        private void InitDataRelation()
        {
            CbxDataRelation.DataSource = Enum.GetValues<DataRelation>().Select(x =>
            {
                string display = string.Empty;
                // ReflectedType here is the type that contains the DataRelation enum. The key is
                // that type's full name, the enum's name and the value's name.
                string key = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string re = LanguageManger.Instance.GetIDMessage(key, "text");
                // A result equal to the key is treated as an untranslated entry, so the lookup
                // falls back to the assembly resources and then to the enum name itself.
                if (key == re)
                {
                    display = Resources.ResourceManager.GetString(key);
                }
                else
                {
                    display = re;
                }
                if (string.IsNullOrEmpty(display))
                {
                    display = x.ToString();
                }
                return new KeyValuePair<string, object>(display, x);
            }).ToList();

            CbxDataRelation.SelectedIndexChanged += (_, _) =>
            {
                // SelectValue holds the enum value stored as the object half of each pair, so it
                // casts back directly.
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectValue;
            };
        }

        private void SetSDI()
        {
            // The keypad opens on the current SDI and is bounded by MinSDI and MaxSDI. Its result
            // is narrowed to a byte.
            Presenter.SDI = (byte)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiSDI", "text"), Presenter.SDI, Presenter.MaxSDI, Presenter.MinSDI);
        }

        [UpdateProperty("SDI")]
        private void UpdateSDI()
        {
            // Shows two uppercase hex digits, so SDI 2 displays as 0x02.
            BtnSDI.Text = $"0x{Presenter.SDI:X2}";
        }

        [UpdateProperty("DataRelation")]
        private void UpdateDataRelation()
        {
            CbxDataRelation.SelectValue = Presenter.DataRelation;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the presenter first, so it no longer holds this view once the control
            // is disposed.
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
