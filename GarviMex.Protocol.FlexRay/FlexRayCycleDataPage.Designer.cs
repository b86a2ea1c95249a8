using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolFlexRay;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.FlexRay
{
    public class FlexRayCycleDataPage : UserControl, ITriggerSerialView, IStylize
    {
        private GarviMexIconButton BtnCycleData;
        private GarviMexLabel LblCycleData;
        private SelectComboBox CbxCycleDataRelation;
        private GarviMexLabel LblCycleDataRelation;
        public FlexRayTrigSerialPrsnt Presenter { get; set; }


        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (FlexRayTrigSerialPrsnt)value; }

        protected bool DesignMode
        {
            get
            {
                var DesignMode = false;
                DesignMode = DesignTimeHelper.InDesignMode(this);
                return DesignMode;
            }
        }
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.SkinForeColor;
        [Browsable(true)]
        [DefaultValue(typeof(bool))]

        [Category("RalvoDor")]
        [Description("是否风格化")]
        public bool StylizeFlag { get; set; } = true;
        public FlexRayCycleDataPage()
        {
            InitializeComponent();
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.SkinForeColor);
            InitView();


        }

        public void ReLoadSource()
        {
            LblCycleDataRelation.Text = LanguageManger.Instance.GetIDMessage("XunHuanXianDingFu", "text", null);
            LblCycleData.Text = LanguageManger.Instance.GetIDMessage("XunHuanShuJu", "text", null);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LblCycleDataRelation.Text = LanguageManger.Instance.GetIDMessage("XunHuanXianDingFu", "text", null);
            LblCycleData.Text = LanguageManger.Instance.GetIDMessage("XunHuanShuJu", "text", null);
            UpdateView();
        }
        private void InitView()
        {

            InitCycleDataRelation();
            InitCycleData();
        }
        public void UpdateView(object presenter, string? propertyName)
        {

            if (Presenter.Condition != Condition.Cycl) { return; }

            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { Update(presenter, propertyName); }));
            }
            else Update(presenter, propertyName);
        }

        public void Update(object presenter, string? propertyName)
        {
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => { UpdatePropertyAttribute attr = x.GetCustomAttribute<UpdatePropertyAttribute>(); return attr is not null && attr.PropertyName == propertyName; }).FirstOrDefault()?.Invoke(this, null);
        }

        private void UpdateView()
        {
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList().ForEach(x => { x?.Invoke(this, null); });
            this.Refresh();

        }
        private void InitCycleDataRelation()
        {
            CbxCycleDataRelation.DataSource = Enum.GetValues<Realtion>().Select(x => {
                var strMessage = string.Empty;
                var key = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();

                var r = LanguageManger.Instance.GetIDMessage(key, "text", null);
                if (key == r)
                {
                    strMessage = Properties.Resources.ResourceManager.GetString(key);
                }
                else
                {
                    strMessage = r;
                }
                if (string.IsNullOrEmpty(strMessage))
                {
                    strMessage = x.ToString();
                }
                return new KeyValuePair<string, object>(strMessage, x); }).ToList();

            CbxCycleDataRelation.SelectedIndexChanged += (_, _) =>
            {
                if (Presenter.Relation != (Realtion)CbxCycleDataRelation.SelectValue)
                {
                    Presenter.Relation = (Realtion)CbxCycleDataRelation.SelectValue;
                    UpdateCycleRelation();
                }
            };
        }
        private void InitCycleData()
        {
            BtnCycleData.Click += (_, _) =>
            {
                SetCycleData();
            };
        }
        private void SetCycleData()
        {
            Presenter.CycleData = (byte)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiShuJu", "text", null), Presenter.CycleData, Presenter.MaxCycleData, Presenter.MinCycleData, HexValueType.Byte);
            UpdateCycleData();
        }
        [UpdateProperty(nameof(FlexRayTrigSerialPrsnt.Relation))]
        private void UpdateCycleRelation()
        {
            if ((Realtion)CbxCycleDataRelation.SelectValue != Presenter.Relation)
            {
                CbxCycleDataRelation.SelectValue = Presenter.Relation;
            }
        }
        [UpdateProperty(nameof(FlexRayTrigSerialPrsnt.CycleData))]
        private void UpdateCycleData()
        {
            BtnCycleData.Text = $"{Presenter.CycleData:X2}h";
        }

        protected override void Dispose(bool disposing)
        {
            // 移除视图
            Presenter?.TryRemoveView(this);
            // 释放子控件
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
            BtnCycleData = new GarviMexIconButton();
            LblCycleData = new GarviMexLabel();
            CbxCycleDataRelation = new SelectComboBox();
            LblCycleDataRelation = new GarviMexLabel();
            SuspendLayout();
            // 
            // BtnCycleData
            // 
            BtnCycleData.BackColor = System.Drawing.Color.Transparent;
            BtnCycleData.BorderColor = System.Drawing.Color.Black;
            BtnCycleData.BorderThickness = 1;
            BtnCycleData.CornerRadius = 0;
            BtnCycleData.DaskArray = null;
            BtnCycleData.DropKey = System.Windows.Forms.Keys.Space;
            BtnCycleData.ForeColor = System.Drawing.Color.Black;
            BtnCycleData.Height = 36;
            BtnCycleData.Icon = null;
            BtnCycleData.IconOffset = 10;
            BtnCycleData.IconSize = new System.Drawing.Size(24, 24);
            BtnCycleData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnCycleData.IsChoosed = false;
            BtnCycleData.IsIndicatorShow = false;
            BtnCycleData.LanguagePattern = LanguagePattern.Text;
            BtnCycleData.Location = new System.Drawing.Point(10, 29);
            BtnCycleData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            BtnCycleData.MouseinBackColor = System.Drawing.Color.Transparent;
            BtnCycleData.MouseinBorderColor = System.Drawing.Color.Blue;
            BtnCycleData.MouseInBorderThickness = 1;
            BtnCycleData.MouseinForeColor = System.Drawing.Color.Blue;
            BtnCycleData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            BtnCycleData.Name = "BtnCycleData";
            BtnCycleData.PressedBackColor = System.Drawing.Color.Gray;
            BtnCycleData.PressedBorderColor = System.Drawing.Color.Blue;
            BtnCycleData.PressedBorderThickness = 1;
            BtnCycleData.PressedForeColor = System.Drawing.Color.Blue;
            BtnCycleData.PressedSvgForeColor = System.Drawing.Color.Blue;
            BtnCycleData.Size = new System.Drawing.Size(106, 36);
            BtnCycleData.StyleFlags = StyleFlag.SkinForeColor;
            BtnCycleData.StylizeFlag = true;
            BtnCycleData.SVGForeColor = System.Drawing.Color.Black;
            BtnCycleData.SVGPath = "";
            BtnCycleData.TabIndex = 16;
            BtnCycleData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblCycleData
            // 
            LblCycleData.BackColor = System.Drawing.Color.Empty;
            LblCycleData.BorderColor = System.Drawing.Color.Black;
            LblCycleData.BorderThickness = 0;
            LblCycleData.CornerRadius = 0;
            LblCycleData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblCycleData.HighlightPrompt = defaultHighlightPrompt1;
            LblCycleData.LanguagePattern = LanguagePattern.Text;
            LblCycleData.Location = new System.Drawing.Point(10, 0);
            LblCycleData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            LblCycleData.MultyLineFlag = false;
            LblCycleData.Name = "LblCycleData";
            LblCycleData.Size = new System.Drawing.Size(106, 25);
            LblCycleData.StyleFlags = StyleFlag.SkinForeColor;
            LblCycleData.StylizeFlag = true;
            LblCycleData.TabIndex = 15;
            LblCycleData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblCycleData.Token = null;
            // 
            // CbxCycleDataRelation
            // 
            CbxCycleDataRelation.AutoSize = true;
            CbxCycleDataRelation.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxCycleDataRelation.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxCycleDataRelation.ComBorderColor = System.Drawing.Color.Blue;
            CbxCycleDataRelation.DataSource = null;
            CbxCycleDataRelation.ExtText = "";
            CbxCycleDataRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CbxCycleDataRelation.ForeColor = System.Drawing.Color.White;
            CbxCycleDataRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxCycleDataRelation.Location = new System.Drawing.Point(251, 29);
            CbxCycleDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            CbxCycleDataRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxCycleDataRelation.Name = "CbxCycleDataRelation";
            CbxCycleDataRelation.SelectIndex = -1;
            CbxCycleDataRelation.SelectValue = null;
            CbxCycleDataRelation.Size = new System.Drawing.Size(108, 36);
            CbxCycleDataRelation.StyleFlags = StyleFlag.SkinForeColor;
            CbxCycleDataRelation.StylizeFlag = true;
            CbxCycleDataRelation.TabIndex = 14;
            CbxCycleDataRelation.Visible = false;
            // 
            // LblCycleDataRelation
            // 
            LblCycleDataRelation.BackColor = System.Drawing.Color.Empty;
            LblCycleDataRelation.BorderColor = System.Drawing.Color.Black;
            LblCycleDataRelation.BorderThickness = 0;
            LblCycleDataRelation.CornerRadius = 0;
            LblCycleDataRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblCycleDataRelation.HighlightPrompt = defaultHighlightPrompt2;
            LblCycleDataRelation.LanguagePattern = LanguagePattern.Text;
            LblCycleDataRelation.Location = new System.Drawing.Point(251, 0);
            LblCycleDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            LblCycleDataRelation.MultyLineFlag = false;
            LblCycleDataRelation.Name = "LblCycleDataRelation";
            LblCycleDataRelation.Size = new System.Drawing.Size(108, 25);
            LblCycleDataRelation.StyleFlags = StyleFlag.SkinForeColor;
            LblCycleDataRelation.StylizeFlag = true;
            LblCycleDataRelation.TabIndex = 13;
            LblCycleDataRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblCycleDataRelation.Token = null;
            LblCycleDataRelation.Visible = false;
            // 
            // FlexRayCycleDataPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(BtnCycleData);
            Controls.Add(LblCycleData);
            Controls.Add(CbxCycleDataRelation);
            Controls.Add(LblCycleDataRelation);
            Name = "FlexRayCycleDataPage";
            Size = new System.Drawing.Size(424, 66);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
