/*
 * A panel that shows and edits the RS232 serial trigger settings held by an RS232TrigSerialPrsnt
 * presenter, with a layout chosen by Presenter.Conditions. 开始 and 停止 collapse it, EOP shows the
 * end-of-packet character, and 数据 shows the data byte. The shared BtnValue runs whichever edit
 * routine the current layout stored in the Action field, and that routine writes the keyboard
 * result back to the presenter. Presenter changes arrive through UpdateView(object, string), which
 * moves the work onto the UI thread and then refreshes only the text tied to the changed property.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolRS232;
using GarviMex.Controls.Language;

namespace GarviMex.Protocol.RS232
{
    [ToolboxItem(false)]
    public partial class RS232TriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// The edit routine for the current layout, run when BtnValue is clicked. It is null while
        /// the panel is collapsed, so a click then does nothing.
        /// </summary>
        private Action Action = null;

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// Row pitch used by SetControlPosition to stack label and control pairs in rows.
        /// </summary>
        private int _RowHeight = 76;

        public RS232TriggerSetControl()
        {
            InitializeComponent();
            // Re-applies the layout on every resize once a presenter exists. The layouts change
            // Height, which raises this event again only when the value differs, so the second
            // pass settles.
            this.SizeChanged += (_, _) =>
            {
                if(Presenter == null)
                {
                    return;
                }
                SetControl(Presenter.Conditions);
            };
            // Forwards the click to Action. The designer also wires BtnValue_Click, which has an
            // empty body.
            BtnValue.Click += (_, _) =>
            {
                Action?.Invoke();
            };
            InitView();
            Init();
            // UpdateView() reads Presenter.Conditions without a null check, so Presenter must be
            // assigned before the control loads.
            Load += (_, _) =>
            {
                UpdateView();
            };
        }

        private void InitView()
        {
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
        }

        /// <summary>
        /// Hides the inherited DesignMode and asks DesignTimeHelper instead.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool inDesignMode = false;
                inDesignMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
                return inDesignMode;
            }
        }

        /// <summary>
        /// 设置控件
        /// </summary>
        private void SetControl(Conditions conditions)
        {
            // 开始 and 停止 collapse the panel. Any condition not listed leaves the current layout
            // as it is.
            switch (conditions)
            {
                case Conditions.开始:
                case Conditions.停止:
                    {
                        StartAutoLayout();
                    }
                    break;
                case Conditions.EOP:
                    {
                        EOPAutoLayout();
                    }
                    break;
                case Conditions.数据:
                    {
                        DataAutoLayout();
                    }
                    break;

            }
        }

        /// <summary>
        /// 编辑数据
        /// </summary>
        private void EditData()
        {
            // The keyboard starts at the current Data value and is bounded by MinData and MaxData.
            // The result is stored as UInt16, but the button shows only its low byte through the
            // (byte) cast.
            this.Presenter.Data = (UInt16)KeyboardToolkit.ShowHexNumberKeyboard(this,
                            LanguageManger.Instance.GetIDMessage("SheZhiShuJu"),
                           this.Presenter.Data, this.Presenter.MaxData, this.Presenter.MinData
                           , GarviMex.Controls.Common.Structs.HexValueType.Byte);
        }

        /// <summary>
        /// 编辑 EOP
        /// </summary>
        private void EditEOP()
        {
            // Same flow as EditData, with the EOP bounds. The returned number is stored as a char
            // code.
            this.Presenter.EOPChar = (char)KeyboardToolkit.ShowHexNumberKeyboard(this,
                           LanguageManger.Instance.GetIDMessage("SheZhiEOP"),
                          this.Presenter.EOPChar, this.Presenter.MaxEOP, this.Presenter.MinEOP
                          , GarviMex.Controls.Common.Structs.HexValueType.Byte);
        }

        private void Init()
        {
            // Pairs each PulseCondition member with a display name from the resources, keyed
            // "<enum full type name>.<member>". When the lookup returns null or empty, the member
            // name itself is used.
            CbxCompare.DataSource = Enum.GetValues(typeof(PulseCondition)).OfType<PulseCondition>().Select
                 (x =>
                 {
                     string name = string.Empty;
                     name = RS232.Properties.Resources.ResourceManager.GetString(x.GetType().UnderlyingSystemType.FullName + "." + x.ToString());
                     if (string.IsNullOrEmpty(name))
                     {
                         name = x.ToString();
                     }
                     return new KeyValuePair<string, PulseCondition>(name, x);
                 }
                 ).ToList();
            CbxCompare.DisplayMember = "Key";
            CbxCompare.ValueMember = "Value";
            // Selections made while the control has no parent form are not written to the
            // presenter.
            CbxCompare.SelectedValueChanged += (object sender, EventArgs args) =>
            {
                if (this.ParentForm == null)
                {
                    return;
                }
                this.Presenter.Compare = (PulseCondition)CbxCompare.SelectedValue;
            };
        }

        public RS232TrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// Assigning a presenter of any other ITriggerPrsnt type through the interface throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get=> Presenter; set=>Presenter = (RS232TrigSerialPrsnt)value; }

        /// <summary>
        /// 显示EOP
        /// </summary>
        private void EOPAutoLayout()
        {
            LblValue.Text = LanguageManger.Instance.GetIDMessage("JieShuBiaoZhi");
            // The button shows the char code as two or more hex digits and appends the converter's
            // text in parentheses when it is non-empty. For example, code 13 gives text starting
            // "0x0D".
            string asciiStr = ASCIIConverter.GetASCIIStr(Presenter.EOPChar);
            if (string.IsNullOrEmpty(asciiStr))
                BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}";
            else
                BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}({asciiStr})";

            LblValue.Visible = true;
            BtnValue.Visible = true;
            LblCompare.Visible = false;
            CbxCompare.Visible = false;
            // Trims the panel to end at the button's lower edge. With the designer values this is
            // 34 + 36 = 70.
            this.Height = BtnValue.Bottom;
            this.Visible = true;
            Action = new Action(() => EditEOP());
        }
        /// <summary>
        /// 开始
        /// </summary>
        private void StartAutoLayout()
        {
            LblValue.Visible = false;
            BtnValue.Visible = false;
            CbxCompare.Visible = false;
            LblCompare.Visible = false;
            // Zero height and hidden, so the panel takes no space in its parent.
            Height = 0;
            this.Visible = false;
            Action = null;
        }

        /// <summary>
        /// 数值 比较方式 
        /// </summary>
        private void DataAutoLayout()
        {
            LblDataByte.Text = LanguageManger.Instance.GetIDMessage("ShuJuZiJie");
            LblValue.Text = LanguageManger.Instance.GetIDMessage("ShuJu_Hex_");
            BtnValue.Text = $"0x{(byte)this.Presenter.Data:X2}";
            BtnValue.Visible = true;
            LblValue.Visible = true;

            // The compare caption is translated here, but the compare row stays hidden.
            LblCompare.Text = LanguageManger.Instance.GetIDMessage("BiJiaoFangShi");
            CbxCompare.Visible = false;
            LblCompare.Visible = false;
            this.Height = BtnValue.Bottom;
            this.Visible = true;
            Action = new Action(() => EditData());
        }

        /// <summary>
        /// 设置控件显示位置
        /// </summary>
        /// <typeparam name="TControl"></typeparam>
        /// <param name="control"></param>
        /// <param name="label"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        private void SetControlPosition<TControl>(TControl control, GarviMex.UserControls.GarviMexLabel label, int row = 0, int col = 0) where TControl : Control
        {
            // The label takes its font's height, and the pair is centred vertically in its row.
            // For example, with Width 561 and col 1, Left is 561 / 2 * 1 + 10 = 290. With row 0, a
            // 36-high control and a 20-high label, Top is (76 - 56) / 2 = 10, and the control sits
            // 6 pixels below the label.
            label.Height = label.Font.Height;
            int heigh = control.Height + label.Height;
            label.Left = this.Width / 2 * col + 10;
            label.Top = row * _RowHeight + (_RowHeight - heigh) / 2;
            control.Left = label.Left;
            control.Top = label.Bottom + 6;
        }

        public void ReLoadSource()
        {
      
        }
        /// <summary>
        /// Off the UI thread, BeginInvoke only queues Update, so this returns before the view
        /// changes.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object,string>(Update), presenter,propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Before the window handle exists, only the layout is applied and per-property text
            // updates are skipped.
            if (!Created)
            {
                if(Presenter != null)
                    SetControl(Presenter.Conditions);
                return;
            }
            // A null or empty property name asks for a full refresh.
            if (propertyName == string.Empty || propertyName == null)
            {
                UpdateView();
                return;
            }
            switch (propertyName)
            {
                // Each case checks the condition first because Data and EOPChar share BtnValue. A
                // Data change while in EOP mode must not overwrite the EOP text.
                case nameof(RS232TrigSerialPrsnt.Compare):
                    {
                        if (Presenter.Conditions == Conditions.数据)
                            CbxCompare.SelectedValue = Presenter.Compare;
                    }
                    break;
                case nameof(RS232TrigSerialPrsnt.Data):
                    {
                        if (Presenter.Conditions == Conditions.数据)
                            BtnValue.Text = $"0x{(byte)Presenter.Data:X2}";
                    }
                    break;
                case nameof(RS232TrigSerialPrsnt.EOPChar):
                    {
                        if (Presenter.Conditions == Conditions.EOP)
                        {
                            string asciiStr = ASCIIConverter.GetASCIIStr(Presenter.EOPChar);
                            if (string.IsNullOrEmpty(asciiStr))
                                BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}";
                            else
                                BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}({asciiStr})";
                        }
                    }
                    break;
                case nameof(RS232TrigSerialPrsnt.Conditions):
                    {
                        SetControl(Presenter.Conditions);
                    }
                    break;
                // Unlike the cases above, DataLength refreshes BtnDataByte whatever the condition.
                case nameof(RS232TrigSerialPrsnt.DataLength):
                    {
                        UpdateDataLengthCount();
                    }
                    break;
            }
        }

        /// <summary>
        /// Full refresh: applies the layout, then writes every value the current condition
        /// displays.
        /// </summary>
        void UpdateView()
        {
            SetControl(Presenter.Conditions);
            if (Presenter.Conditions == Conditions.数据)
                CbxCompare.SelectedValue = Presenter.Compare;
            if (Presenter.Conditions == Conditions.数据)
                BtnValue.Text = $"0x{(byte)Presenter.Data:X2}";
            if (Presenter.Conditions == Conditions.EOP)
            {
                string asciiStr = ASCIIConverter.GetASCIIStr(Presenter.EOPChar);
                if (string.IsNullOrEmpty(asciiStr))
                    BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}";
                else
                    BtnValue.Text = $"0x{(int)Presenter.EOPChar:X2}({asciiStr})";
            }
        }

        [UpdateProperty(nameof(RS232TrigSerialPrsnt.DataLength))]
        private void UpdateDataLengthCount()
        {
            BtnDataByte.Text = Presenter.DataLength.ToString();
        }



        #region 设置数据个数
        private void BtnDataByte_Click(object sender, EventArgs e) => SetDataByte();

        private void SetDataByte()
        {
            // Number keyboard started at the current DataLength and bounded by MaxDataLength and
            // MinDataLength. The result is stored as uint.
            this.Presenter.DataLength = (uint)KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiMeiShengDaoShiZhongShu"), "", Presenter.DataLength, Presenter.MaxDataLength, Presenter.MinDataLength);
        }
        #endregion

        private void BtnValue_Click(object sender, EventArgs e)
        {
        }
    }
}
