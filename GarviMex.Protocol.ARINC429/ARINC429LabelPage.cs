/*
 * Lets the user edit an ARINC429 trigger's label and data relation, keeping both in sync with a
 * presenter. User input goes one way: the button opens a hex keyboard and the combo box selection
 * both write presenter properties. Changes come back through UpdateView with a property name,
 * which runs the matching method marked with UpdatePropertyAttribute. An empty name, or OnLoad,
 * runs all such methods. The handlers and update methods read Presenter directly, so it is
 * expected to be assigned before the control loads or is clicked.
 */
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Protocol.ARINC429
{
    [ToolboxItem(false)]
    public partial class ARINC429LabelPage : UserControl, ITriggerSerialView, IStylize
    {
        public ARINC429TrigSerialPrsnt? Presenter { get; set; }
        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        /// <summary>
        /// Casts on set, so assigning an ITriggerPrsnt of another type throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt? IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt?)value; }
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.DefaultStyle;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public ARINC429LabelPage()
        {
            InitializeComponent();
            ReloadLang();
            DefaultStyleManager.Instance.RegisterControlRecursion(this);

            InitView();
        }

        private void ReloadLang()
        {
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu", "text");
            LblLabel.Text = LanguageManger.Instance.GetIDMessage("BiaoQian", "text");
        }

        public void ReLoadSource()
        {
            ReloadLang();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateView();
        }

        private void InitView()
        {
            InitLabel();
            InitDataRelation();
        }

        /// <summary>
        /// The presenter may call from a worker thread, so the update is posted to the UI thread;
        /// BeginInvoke returns before the update runs.
        /// </summary>
        public void UpdateView(object prsnt, string propertyName)
        {
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }
        public void Update(object presenter, string propertyName)
        {
            // Updates before the handle exists are dropped; OnLoad later refreshes every property,
            // so nothing is lost.
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }

            // Finds the first method whose attribute names this property and invokes it; a name
            // with no match does nothing.
            this.GetType()
            .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { } e && e.PropertyName == propertyName)
            .FirstOrDefault()?.Invoke(this, null);
        }

        /// <summary>
        /// Runs every attributed update method (reflection gives no fixed order), then repaints.
        /// </summary>
        private void UpdateView()
        {
            (this.GetType()
            .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList()).ForEach(x =>
            {
                x?.Invoke(this, null);
            });
            this.Refresh();
        }

        private void InitLabel()
        {
            BtnLabel.Click += (_, _) =>
            {
                SetLabel();
            };
        }

        private void InitDataRelation()
        {
            CbxDataRelation.DataSource = Enum.GetValues<DataRelation>().Select(x =>
            {
                var text = string.Empty;
                // The key has the form "<declaring type full name>.<enum name>.<member>", with the
                // enum's containing type reflected in the first part.
                var key = (x.GetType().ReflectedType).FullName + "." + x.GetType().Name + "." + x.ToString();
                var value = LanguageManger.Instance.GetIDMessage(key);
                // GetIDMessage echoing the key back means no translation, so the lookup falls back
                // to project resources and finally to the bare member name.
                if (value == key)
                {
                    text = Properties.Resources.ResourceManager.GetString(key) ?? string.Empty;
                }
                else
                {
                    text = value;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                // Each item pairs display text with the enum value, which SelectValue later hands
                // back.
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxDataRelation.SelectedIndexChanged += (_, _) =>
            {
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectValue;
            };
        }

        private void SetLabel()
        {
            // The keyboard is bounded by the presenter's MinLabel and MaxLabel, and the result is
            // narrowed to a byte.
            Presenter.Label = (byte)KeyboardToolkit.ShowHexNumberKeyboard(this,
                LanguageManger.Instance.GetIDMessage("SheZhiBiaoQian", "text"),
                Presenter.Label, Presenter.MaxLabel, Presenter.MinLabel, HexValueType.Label);
        }
        [UpdatePropertyAttribute("DataRelation")]
        private void UpdateDataRelation()
        {
            CbxDataRelation.SelectValue = Presenter.DataRelation;
        }

        [UpdatePropertyAttribute("Label")]
        private void UpdateLabel()
        {
            // Shows two uppercase hex digits, e.g. label 10 becomes "0x0A".
            BtnLabel.Text = $"0x{Presenter.Label:X2}";
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the presenter first so it stops sending updates to a disposed control.
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
