using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// A serial-trigger presenter whose data condition compares <see cref="Data"/> over
    /// <see cref="ByteCount"/> bytes (CAN, I2C).
    /// </summary>
    public interface ITriggerDataPrsnt : ITriggerPrsnt
    {
        ulong Data { get; set; }
        ulong MaxData { get; }
        ulong MinData { get; }
        int ByteCount { get; set; }
        int MaxByteCount { get; }
        int MinByteCount { get; }
    }

    /// <summary>
    /// Data condition page of a serial trigger: the data bytes (hex) and their count. Each
    /// protocol part names its own page after this one (CANDataPage, I2CDataPage).
    /// </summary>
    [ToolboxItem(false)]
    public abstract class TriggerDataPage<TPrsnt> : UserControl, ITriggerSerialView, IStylize
        where TPrsnt : TrigSerialPrsnt, ITriggerDataPrsnt
    {
        private GarviMexLabel LblData;
        private GarviMexIconButton BtnData;
        private GarviMexLabel LblByteCount;
        private GarviMexIconButton BtnByteCount;

        protected TriggerDataPage()
        {
            InitializeComponent();
            BtnData.Click += BtnData_Click;
            BtnByteCount.Click += BtnByteCount_Click;
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
        }

        public TPrsnt Presenter { get; set; }

        /// <summary>
        /// Assigning a presenter that is not a <typeparamref name="TPrsnt"/> throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (TPrsnt)value; }

        protected new bool DesignMode => DesignTimeHelper.InDesignMode(this);

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReLoadSource();
            UpdateView();
        }

        public void ReLoadSource()
        {
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJuHex", "text");
            LblByteCount.Text = LanguageManger.Instance.GetIDMessage("ShuJuZiJieShu", "text");
        }

        private void BtnData_Click(object sender, EventArgs e)
        {
            Presenter.Data = (ulong)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiShuJu", "text"),
                (long)Presenter.Data, (long)Presenter.MaxData, (long)Presenter.MinData);
        }

        private void BtnByteCount_Click(object sender, EventArgs e)
        {
            Presenter.ByteCount = (int)KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiShuJuZiJieShu", "text"),
                "", Presenter.ByteCount, Presenter.MaxByteCount, Presenter.MinByteCount, 0, true);
            // Data keeps only as many bytes as are compared.
            Presenter.Data = BitHelper.GetRealDataFromByteCount(Presenter.Data, Presenter.ByteCount);
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            if (InvokeRequired)
                this.BeginInvokeIfOpen(new Action<object, string>(Update), prsnt, propertyName);
            else
                Update(prsnt, propertyName);
        }

        // The [UpdateProperty] methods are protected: GetType().GetMethods on the protocol's page
        // does not list the private methods of this base class.
        private void Update(object presenter, string propertyName)
        {
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(x => x.GetCustomAttribute<UpdatePropertyAttribute>()?.PropertyName == propertyName)
                ?.Invoke(this, null);
        }

        private void UpdateView()
        {
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList()
                .ForEach(x => x.Invoke(this, null));
            Refresh();
        }

        [UpdateProperty(nameof(ITriggerDataPrsnt.ByteCount))]
        protected void UpdateByteCount()
        {
            BtnByteCount.Text = Convert.ToString(Presenter.ByteCount);
            UpdateData();
        }

        [UpdateProperty(nameof(ITriggerDataPrsnt.Data))]
        protected void UpdateData()
        {
            // Two hex digits per compared byte, e.g. ByteCount 2 and Data 0x1F shows "0x001F".
            BtnData.Text = "0x" + Presenter.Data.ToString("X").PadLeft(2 * Presenter.ByteCount, '0');
        }

        protected override void Dispose(bool disposing)
        {
            Presenter?.TryRemoveView(this);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            LblByteCount = new GarviMexLabel();
            BtnByteCount = new GarviMexIconButton();
            LblData = new GarviMexLabel();
            BtnData = new GarviMexIconButton();
            SuspendLayout();
            LblByteCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblByteCount.HighlightPrompt = new DefaultHighlightPrompt();
            LblByteCount.Location = new System.Drawing.Point(3, 3);
            LblByteCount.Name = "LblByteCount";
            LblByteCount.Size = new System.Drawing.Size(120, 23);
            LblByteCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BtnByteCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            BtnByteCount.Location = new System.Drawing.Point(3, 30);
            BtnByteCount.Name = "BtnByteCount";
            BtnByteCount.Size = new System.Drawing.Size(120, 36);
            BtnByteCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblData.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblData.HighlightPrompt = new DefaultHighlightPrompt();
            LblData.Location = new System.Drawing.Point(244, 3);
            LblData.Name = "LblData";
            LblData.Size = new System.Drawing.Size(120, 23);
            LblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BtnData.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            BtnData.Location = new System.Drawing.Point(244, 30);
            BtnData.Name = "BtnData";
            BtnData.Size = new System.Drawing.Size(240, 36);
            BtnData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(LblByteCount);
            Controls.Add(BtnByteCount);
            Controls.Add(LblData);
            Controls.Add(BtnData);
            Name = GetType().Name;
            Size = new System.Drawing.Size(504, 72);
            ResumeLayout(false);
        }
    }
}
