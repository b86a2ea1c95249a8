/*
 * Hosts a trigger-condition page inside a one-column table and shows or hides that page according
 * to the presenter's SPI trigger condition. On load, the page is added once and registered with
 * the presenter. A full view refresh then runs. Later, the presenter pushes changes through
 * UpdateView by property name. Reflection maps each name to a private method tagged with
 * UpdatePropertyAttribute. After every condition change, the control's height is resized to fit
 * the table.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.SPI
{
    [ToolboxItem(false)]
    public class SPITriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        private TableLayoutPanel TlpPanel;

        /// <summary>
        /// A single page instance is kept for the control's lifetime; Init adds it to the table and
        /// registers it with the presenter only the first time.
        /// </summary>
        private readonly TriggerConditionPage _TriggerCondition = new TriggerConditionPage();

        private IContainer components = null;

        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        public SPITrigSerialPrsnt Presenter { get; set; }

        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => Presenter;
            // The cast throws if the assigned presenter is not an SPITrigSerialPrsnt, so this
            // interface path accepts only that type.
            set => Presenter = (SPITrigSerialPrsnt)value;
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [Description("是否风格化"), Browsable(true), DefaultValue(typeof(bool)), Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public SPITriggerSetControl()
        {
            InitializeComponent();
            DefaultStyleManager.Instance.RegisterControl(this,
                StyleFlag.Default);
        }

        public void ReLoadSource()
        {
            _TriggerCondition.ReLoadSource();
        }

        public void UpdateView(object presenter, string propertyName)
        {
            // Updates that arrive before the window handle exists are dropped; OnLoad later runs a
            // full refresh, so the view still catches up.
            if (!Created)
                return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }

            // Finds the private method whose UpdatePropertyAttribute names this property and calls
            // only the first match, e.g. "Condition" runs SetCondition; an unknown name does
            // nothing.
            var mi = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x =>
                {
                    var att = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return att != null && att.PropertyName == propertyName;
                }).FirstOrDefault();
            mi?.Invoke(this, null);
        }

        private void UpdateView()
        {
            // A full refresh calls every tagged private method, then repaints.
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x =>
                {
                    x?.Invoke(this, null);
                });
            Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
            UpdateView();
        }

        /// <summary>
        /// Presenter must be assigned before the control loads, because it is read here and in
        /// SetCondition.
        /// </summary>
        private void Init()
        {
            // This guard keeps a repeated load from adding the page twice or registering it with
            // the presenter again.
            if (TlpPanel.Controls.Count == 0)
            {
                _TriggerCondition.Presenter = Presenter;
                TlpPanel.Controls.Add(_TriggerCondition, 0, 0);
                TlpPanel.Controls.Cast<Control>().ToList().ForEach(x =>
                {
                    x.Visible = true;
                    x.Dock = DockStyle.Fill;
                });


                Presenter.TryAddView(_TriggerCondition);
            }

            SetCondition();
        }


        [UpdateProperty("Condition")]
        private void SetCondition()
        {
            // Start shows the page and Timeout hides it; any other value leaves visibility
            // unchanged.
            switch (Presenter.Condition)
            {
                case ComModel.ProtocolSPI.Condition.Start:
                    _TriggerCondition.Visible = true;
                    break;
                case ComModel.ProtocolSPI.Condition.Timeout:
                    _TriggerCondition.Visible = false;
                    break;
            }

            // Height follows the table's preferred height, so hiding the page shrinks the control.
            Height = TlpPanel.PreferredSize.Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TlpPanel = new TableLayoutPanel();
            SuspendLayout();
            // 
            // TlpPanel
            // 
            TlpPanel.ColumnCount = 1;
            TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TlpPanel.Location = new Point(0, 0);
            TlpPanel.Margin = new Padding(0);
            TlpPanel.Name = "TlpPanel";
            TlpPanel.RowCount = 2;
            TlpPanel.RowStyles.Add(new RowStyle());
            TlpPanel.RowStyles.Add(new RowStyle());
            TlpPanel.RowStyles.Add(new RowStyle());
            TlpPanel.Size = new Size(640, 671);
            TlpPanel.TabIndex = 0;
            // 
            // SPITriggerSetControl
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(TlpPanel);
            Margin = new Padding(0);
            Name = "SPITriggerSetControl";
            Size = new Size(640, 671);
            ResumeLayout(false);
        }
    }
}
