using static GarviMex.ComModel.ProtocolSPI;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
using static System.Reflection.BindingFlags;

namespace GarviMex.Protocol.SPI
{
    [ToolboxItem(false)]
    public class TriggerConditionPage : UserControl, ITriggerSerialView, IStylize
    {
        #region Members

        GarviMexLabel LblFrameCount;

        GarviMexIconButton BtnFrameCount;

        GarviMexLabel LblFrameData;

        GarviMexIconButton BtnFrameData;

        GarviMexIconButton BtnTimeOut;

        GarviMexLabel LblOutTime;

        GarviMexIconButton BtnFrameBitCount;

        GarviMexLabel LblFrameBitCount;

		GarviMexLabel LblMode;

		UIRadioButtonGroup RbgTrigModel;

		GarviMexIconButton BtnFrameDataHigh;

		GarviMexLabel LblFrameDataHigh;

		#endregion
		public SPITrigSerialPrsnt Presenter { get; set; }

        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
		{
			get => Presenter;
			set => Presenter = (SPITrigSerialPrsnt)value;
		}

		protected bool DesignMode
		{
			get
			{
				var result = false;
				result = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
				return result;
			}
		}
		#region Property
		[Browsable(false)]
		public StyleFlag StyleFlags { get; set; } = StyleFlag.Style1;
		[Description("是否风格化")]
		[Browsable(true)]
		[DefaultValue(typeof(bool))]
		[Category("RalvoDor")]
		public bool StylizeFlag { get; set; } = true;
		#endregion

		public TriggerConditionPage()
        {
            InitializeComponent();
			ReloadLang();
			Init();
			DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Style1);
        }

		private void ReloadLang()
		{
			LblMode.Text = LanguageManger.Instance.GetIDMessage("MoShi", "text");
			LblFrameCount.Text = LanguageManger.Instance.GetIDMessage("Decode_ZhengChang", "text");
			LblOutTime.Text = LanguageManger.Instance.GetIDMessage("ChaoShiShiJian", "text");
			LblFrameBitCount.Text = LanguageManger.Instance.GetIDMessage("ShuJuWeiKuan", "text");
			if (Presenter != null && Presenter.LongDataEnable)
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJuDiBaZiJie", "text");
				LblFrameDataHigh.Text = LanguageManger.Instance.GetIDMessage("ShuJuGaoBaZiJie", "text");
			}
			else
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
			}
		}

		public void ReLoadSource()
        {
			ReloadLang();
		}

		#region Updateview
		public void UpdateView(object presenter, string propertyName)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
			}
			else
			{
				Update(presenter, propertyName);
			}
		}

		private void Update(object presenter, string propertyName)
		{
			if (!Created) return;

			if (string.IsNullOrEmpty(propertyName))
			{
				UpdateView();
				return;
			}

			GetType().GetMethods(Instance | NonPublic)
				.Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>()?.PropertyName == propertyName)
				.FirstOrDefault()?.Invoke(this, null);
		}

		private void UpdateView()
		{
			GetType().GetMethods(Instance | NonPublic)
				.Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)
				.ToList().ForEach(x => x?.Invoke(this, null));
			Refresh();
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LblMode.Text = LanguageManger.Instance.GetIDMessage("MoShi", "text");
			LblFrameCount.Text = LanguageManger.Instance.GetIDMessage("Decode_ZhengChang", "text");
			LblOutTime.Text = LanguageManger.Instance.GetIDMessage("ChaoShiShiJian", "text");
			LblFrameBitCount.Text = LanguageManger.Instance.GetIDMessage("ShuJuWeiKuan", "text");
			if (Presenter != null && Presenter.LongDataEnable)
			{			
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJuDiBaZiJie", "text");
				LblFrameDataHigh.Text = LanguageManger.Instance.GetIDMessage("ShuJuGaoBaZiJie", "text");
			}
			else
            {
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
			}
		
			UpdateView();
		}
		private void Init()
		{
			InitDataSource();
			InitFrameCount();
			InitFrameData();
			InitFrameBitCount();
			InitTimeOut();
			InitTrigModel();
		}

		private void InitDataSource()
		{
		}

		private void InitFrameCount()
		{
			BtnFrameCount.Click += (_, _) =>
			{
				Presenter.FrameCount = (int)KeyboardToolkit.ShowNumberKeyboard(this,
										LanguageManger.Instance.GetIDMessage("Decode_ZhengChang", "text"),
										"",
										Presenter.FrameCount,
										Presenter.MaxFrameCount,
										Presenter.MinFrameCount,
										2);
				SetFrameCount();
			};
		}

		private void InitTimeOut()
		{
			BtnTimeOut.Click += (_, _) =>
			{
				Presenter.TimeOutByNs = (int)KeyboardToolkit.ShowNumberKeyboard(this,
										LanguageManger.Instance.GetIDMessage("ChaoShiShiJian", "text"),
										"",
										Presenter.TimeOutByNs,
										Presenter.MaxTimeOutByNs,
										Presenter.MinTimeOutByNs,
										2);
				SetTimeOut();
			};
		}

		private void InitFrameBitCount()
		{
			BtnFrameBitCount.Click += (_, _) =>
			{
				Presenter.DataBitWidth = (int)KeyboardToolkit.ShowNumberKeyboard(this,
										LanguageManger.Instance.GetIDMessage("ShuJuWeiKuan", "text"),
										"",
										Presenter.DataBitWidth,
										Presenter.MaxDataBitWidth,
										Presenter.MinDataBitWidth,
										2);
				SetFrameDataBitWidth();
			};
		}
		
		private void InitFrameData()
		{
			BtnFrameData.Click += (_, _) =>
			{
				Presenter.FrameData = KeyboardToolkit.ShowHexNumberKeyboard(this,
										LanguageManger.Instance.GetIDMessage("ShuJu", "text"),
										Presenter.FrameData,
										Presenter.MaxFrameData,
										Presenter.MinFrameData,
										GarviMex.Controls.Common.Structs.HexValueType._4Bits);
				SetFrameData();
			};

			BtnFrameDataHigh.Click += (_, _) =>
			{
				Presenter.FrameDataHigh = KeyboardToolkit.ShowHexNumberKeyboard(this,																
										LanguageManger.Instance.GetIDMessage("ShuJu", "text"),
										Presenter.FrameDataHigh,
										Presenter.MaxFrameDataHigh,
										Presenter.MinFrameData,
										GarviMex.Controls.Common.Structs.HexValueType._4Bits);
				SetFrameDataHigh();
			};
		}

		[UpdateProperty("DataBitWidth")]
		private void SetFrameDataBitWidth()
        {
			BtnFrameBitCount.Text = Presenter.DataBitWidth.ToString();
			BtnFrameCount.Text = Presenter.FrameCount.ToString();
			LblFrameDataHigh.Visible = Presenter.LongDataEnable;
			BtnFrameDataHigh.Visible = Presenter.LongDataEnable;
			if (Presenter != null && Presenter.LongDataEnable)
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJuDiBaZiJie", "text");
				LblFrameDataHigh.Text = LanguageManger.Instance.GetIDMessage("ShuJuGaoBaZiJie", "text");
				SetFrameData();
				SetFrameDataHigh();
			}
			else
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
				Presenter.FrameDataHigh = 0;
				SetFrameData();
			}
		}

		[UpdateProperty("FrameCount")]
		private void SetFrameCount()
        {
			BtnFrameCount.Text = Presenter.FrameCount.ToString();
			BtnFrameBitCount.Text = Presenter.DataBitWidth.ToString();
			LblFrameDataHigh.Visible = Presenter.LongDataEnable;
			BtnFrameDataHigh.Visible = Presenter.LongDataEnable;
			if (Presenter != null && Presenter.LongDataEnable)
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJuDiBaZiJie", "text");
				LblFrameDataHigh.Text = LanguageManger.Instance.GetIDMessage("ShuJuGaoBaZiJie", "text");
				SetFrameData();
			}
			else
			{
				LblFrameData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
				SetFrameData();
				Presenter.FrameDataHigh = 0;
			}
		}

		[UpdateProperty("FrameData")]
		private void SetFrameData()
        {
			var totalBitWidth = Presenter.DataBitWidth * Presenter.FrameCount;
			if (totalBitWidth <= 8)
			{
				BtnFrameData.Text = Convert.ToString(Presenter.FrameData, 16).ToUpper();
			}
			else
            {
				int maxLen = totalBitWidth / 4;
				BtnFrameData.Text = Convert.ToString(Presenter.FrameData, 16).ToUpper().PadLeft(maxLen, '0');
			}
		}

		[UpdateProperty("FrameDataHigh")]
		private void SetFrameDataHigh()
		{
			if (Presenter.DataBitWidth <= 64)
			{
				BtnFrameDataHigh.Text = $"0x0";
			}
			else
			{
				int maxLen = Presenter.DataBitWidth > 64 ? (Presenter.DataBitWidth - 64) / 4 : 0;
				BtnFrameDataHigh.Text = $"0x{Convert.ToString(Presenter.FrameDataHigh, 16).ToUpper().PadLeft(maxLen, '0')}";
			}
		}

		[UpdateProperty("TimeOutByNs")]
		private void SetTimeOut()
		{
			BtnTimeOut.Text = Presenter.TimeOutByNs.ToString("F2");
		}

		private void InitTrigModel()
        {
			RbgTrigModel.IndexChanged -= RbgTrigModel_IndexChanged;
			RbgTrigModel.ButtonItems = Enum.GetValues<FramingMode>().Select(x =>
			{
				var esKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
				var esTrans = LanguageManger.Instance.GetIDMessage(esKey, "text");
				var strValue = esKey == esTrans ? Properties.Resources.ResourceManager.GetString(esKey) : esTrans;
				if (string.IsNullOrEmpty(strValue))
				{
					strValue = x.ToString();
				}
				return new RadioButtonItem { Tag = x, Text = strValue };
			}).ToArray();

			RbgTrigModel.IndexChanged += RbgTrigModel_IndexChanged;
		}

		[UpdateProperty("SpiTrigMode")]
		private void SetTrigModel()
        {
			RbgTrigModel.ChoosedButtonIndex = Enum.GetValues<FramingMode>().ToList().FindIndex(x => x == Presenter.SpiTrigMode);
        }

		private void RbgTrigModel_IndexChanged(object sender, EventArgs e)
		{
			Presenter.SpiTrigMode = (FramingMode)RbgTrigModel.ButtonItems[RbgTrigModel.ChoosedButtonIndex].Tag;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			Presenter?.TryRemoveView(this);
			base.Dispose(disposing);
		}

		private IContainer components = null;

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			LblFrameCount = new GarviMexLabel();
			BtnFrameCount = new GarviMexIconButton();
			LblFrameData = new GarviMexLabel();
			BtnFrameData = new GarviMexIconButton();
			BtnTimeOut = new GarviMexIconButton();
			LblOutTime = new GarviMexLabel();
			BtnFrameBitCount = new GarviMexIconButton();
			LblFrameBitCount = new GarviMexLabel();
			LblMode = new GarviMexLabel();
			RbgTrigModel = new UIRadioButtonGroup();
			BtnFrameDataHigh = new GarviMexIconButton();
			LblFrameDataHigh = new GarviMexLabel();
			SuspendLayout();
			// 
			// LblFrameCount
			// 
			LblFrameCount.BackColor = Color.Empty;
			LblFrameCount.BorderColor = Color.Black;
			LblFrameCount.BorderThickness = 0;
			LblFrameCount.CornerRadius = 0;
			LblFrameCount.Font = new Font("Microsoft YaHei UI", 9F);
			LblFrameCount.HighlightPrompt = new DefaultHighlightPrompt();
			LblFrameCount.IsOmittext = true;
			LblFrameCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblFrameCount.Location = new Point(4, 69);
			LblFrameCount.Margin = new Padding(0);
			LblFrameCount.MultyLineFlag = false;
			LblFrameCount.Name = "LblFrameCount";
			LblFrameCount.Size = new Size(116, 23);
			LblFrameCount.StyleFlags = StyleFlag.Style1;
			LblFrameCount.StylizeFlag = true;
			LblFrameCount.TabIndex = 4;
			LblFrameCount.Text = "LblFrameCount";
			LblFrameCount.TextAlign = ContentAlignment.MiddleLeft;
			LblFrameCount.Token = null;
			LblFrameCount.ToolTip = false;
			// 
			// BtnFrameCount
			// 
			BtnFrameCount.Adjustable = false;
			BtnFrameCount.BackColor = Color.Transparent;
			BtnFrameCount.BorderColor = Color.Black;
			BtnFrameCount.BorderThickness = 1;
			BtnFrameCount.ChoosedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameCount.ChoosedForeColor = Color.FromArgb(192, 192, 192);
			BtnFrameCount.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameCount.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameCount.CornerRadius = 0;
			BtnFrameCount.Cursor = Cursors.Hand;
			BtnFrameCount.DaskArray = null;
			BtnFrameCount.DoubleClickEnable = true;
			BtnFrameCount.DropKey = Keys.Space;
			BtnFrameCount.FineEnable = true;
			BtnFrameCount.FocusedBorderColor = Color.DeepSkyBlue;
			BtnFrameCount.ForeColor = SystemColors.ActiveCaptionText;
			BtnFrameCount.Height = 32;
			BtnFrameCount.Icon = null;
			BtnFrameCount.IconOffset = 10;
			BtnFrameCount.IconSize = new Size(24, 24);
			BtnFrameCount.IndicatorColor = Color.FromArgb(40, 71, 193);
			BtnFrameCount.IsChoosed = false;
			BtnFrameCount.IsIndicatorShow = false;
			BtnFrameCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			BtnFrameCount.Location = new Point(4, 95);
			BtnFrameCount.Margin = new Padding(0);
			BtnFrameCount.MouseinBackColor = Color.Transparent;
			BtnFrameCount.MouseinBorderColor = Color.Blue;
			BtnFrameCount.MouseInBorderThickness = 1;
			BtnFrameCount.MouseinForeColor = Color.Blue;
			BtnFrameCount.MouseinSvgForeColor = Color.Blue;
			BtnFrameCount.Name = "BtnFrameCount";
			BtnFrameCount.PressedBackColor = Color.Gray;
			BtnFrameCount.PressedBorderColor = Color.Blue;
			BtnFrameCount.PressedBorderThickness = 1;
			BtnFrameCount.PressedForeColor = Color.Blue;
			BtnFrameCount.PressedSvgForeColor = Color.Blue;
			BtnFrameCount.Size = new Size(116, 32);
			BtnFrameCount.StyleFlags = StyleFlag.Style1;
			BtnFrameCount.StylizeFlag = true;
			BtnFrameCount.SVGForeColor = Color.Black;
			BtnFrameCount.SVGPath = "";
			BtnFrameCount.TabIndex = 2;
			BtnFrameCount.Text = "BtnFrameCount";
			BtnFrameCount.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// LblFrameData
			// 
			LblFrameData.BackColor = Color.Empty;
			LblFrameData.BorderColor = Color.Black;
			LblFrameData.BorderThickness = 0;
			LblFrameData.CornerRadius = 0;
			LblFrameData.Font = new Font("Microsoft YaHei UI", 9F);
			LblFrameData.HighlightPrompt = new DefaultHighlightPrompt();
			LblFrameData.IsOmittext = true;
			LblFrameData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblFrameData.Location = new Point(3, 139);
			LblFrameData.Margin = new Padding(0);
			LblFrameData.MultyLineFlag = false;
			LblFrameData.Name = "LblFrameData";
			LblFrameData.Size = new Size(197, 23);
			LblFrameData.StyleFlags = StyleFlag.Style1;
			LblFrameData.StylizeFlag = true;
			LblFrameData.TabIndex = 4;
			LblFrameData.Text = "LblFrameData";
			LblFrameData.TextAlign = ContentAlignment.MiddleLeft;
			LblFrameData.Token = null;
			LblFrameData.ToolTip = false;
			// 
			// BtnFrameData
			// 
			BtnFrameData.Adjustable = false;
			BtnFrameData.BackColor = Color.Transparent;
			BtnFrameData.BorderColor = Color.Black;
			BtnFrameData.BorderThickness = 1;
			BtnFrameData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
			BtnFrameData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameData.CornerRadius = 0;
			BtnFrameData.Cursor = Cursors.Hand;
			BtnFrameData.DaskArray = null;
			BtnFrameData.DoubleClickEnable = true;
			BtnFrameData.DropKey = Keys.Space;
			BtnFrameData.FineEnable = true;
			BtnFrameData.FocusedBorderColor = Color.DeepSkyBlue;
			BtnFrameData.ForeColor = SystemColors.ActiveCaptionText;
			BtnFrameData.Height = 32;
			BtnFrameData.Icon = null;
			BtnFrameData.IconOffset = 10;
			BtnFrameData.IconSize = new Size(24, 24);
			BtnFrameData.IndicatorColor = Color.FromArgb(40, 71, 193);
			BtnFrameData.IsChoosed = false;
			BtnFrameData.IsIndicatorShow = false;
			BtnFrameData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			BtnFrameData.Location = new Point(3, 165);
			BtnFrameData.MouseinBackColor = Color.Transparent;
			BtnFrameData.MouseinBorderColor = Color.Blue;
			BtnFrameData.MouseInBorderThickness = 1;
			BtnFrameData.MouseinForeColor = Color.Blue;
			BtnFrameData.MouseinSvgForeColor = Color.Blue;
			BtnFrameData.Name = "BtnFrameData";
			BtnFrameData.PressedBackColor = Color.Gray;
			BtnFrameData.PressedBorderColor = Color.Blue;
			BtnFrameData.PressedBorderThickness = 1;
			BtnFrameData.PressedForeColor = Color.Blue;
			BtnFrameData.PressedSvgForeColor = Color.Blue;
			BtnFrameData.Size = new Size(338, 32);
			BtnFrameData.StyleFlags = StyleFlag.Style1;
			BtnFrameData.StylizeFlag = true;
			BtnFrameData.SVGForeColor = Color.Black;
			BtnFrameData.SVGPath = "";
			BtnFrameData.TabIndex = 4;
			BtnFrameData.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// BtnTimeOut
			// 
			BtnTimeOut.Adjustable = false;
			BtnTimeOut.BackColor = Color.Transparent;
			BtnTimeOut.BorderColor = Color.Black;
			BtnTimeOut.BorderThickness = 1;
			BtnTimeOut.ChoosedBackColor = Color.FromArgb(40, 71, 193);
			BtnTimeOut.ChoosedForeColor = Color.FromArgb(192, 192, 192);
			BtnTimeOut.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
			BtnTimeOut.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
			BtnTimeOut.CornerRadius = 0;
			BtnTimeOut.Cursor = Cursors.Hand;
			BtnTimeOut.DaskArray = null;
			BtnTimeOut.DoubleClickEnable = true;
			BtnTimeOut.DropKey = Keys.Space;
			BtnTimeOut.FineEnable = true;
			BtnTimeOut.FocusedBorderColor = Color.DeepSkyBlue;
			BtnTimeOut.ForeColor = SystemColors.ActiveCaptionText;
			BtnTimeOut.Height = 32;
			BtnTimeOut.Icon = null;
			BtnTimeOut.IconOffset = 10;
			BtnTimeOut.IconSize = new Size(24, 24);
			BtnTimeOut.IndicatorColor = Color.FromArgb(40, 71, 193);
			BtnTimeOut.IsChoosed = false;
			BtnTimeOut.IsIndicatorShow = false;
			BtnTimeOut.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			BtnTimeOut.Location = new Point(183, 28);
			BtnTimeOut.Margin = new Padding(0);
			BtnTimeOut.MouseinBackColor = Color.Transparent;
			BtnTimeOut.MouseinBorderColor = Color.Blue;
			BtnTimeOut.MouseInBorderThickness = 1;
			BtnTimeOut.MouseinForeColor = Color.Blue;
			BtnTimeOut.MouseinSvgForeColor = Color.Blue;
			BtnTimeOut.Name = "BtnTimeOut";
			BtnTimeOut.PressedBackColor = Color.Gray;
			BtnTimeOut.PressedBorderColor = Color.Blue;
			BtnTimeOut.PressedBorderThickness = 1;
			BtnTimeOut.PressedForeColor = Color.Blue;
			BtnTimeOut.PressedSvgForeColor = Color.Blue;
			BtnTimeOut.Size = new Size(116, 32);
			BtnTimeOut.StyleFlags = StyleFlag.Style1;
			BtnTimeOut.StylizeFlag = true;
			BtnTimeOut.SVGForeColor = Color.Black;
			BtnTimeOut.SVGPath = "";
			BtnTimeOut.TabIndex = 5;
			BtnTimeOut.Text = "BtnOutTime";
			BtnTimeOut.TextAlign = ContentAlignment.MiddleCenter;
			BtnTimeOut.Visible = false;
			// 
			// LblOutTime
			// 
			LblOutTime.BackColor = Color.Empty;
			LblOutTime.BorderColor = Color.Black;
			LblOutTime.BorderThickness = 0;
			LblOutTime.CornerRadius = 0;
			LblOutTime.Font = new Font("Microsoft YaHei UI", 9F);
			LblOutTime.HighlightPrompt = new DefaultHighlightPrompt();
			LblOutTime.IsOmittext = true;
			LblOutTime.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblOutTime.Location = new Point(183, 2);
			LblOutTime.Margin = new Padding(0);
			LblOutTime.MultyLineFlag = false;
			LblOutTime.Name = "LblOutTime";
			LblOutTime.Size = new Size(116, 23);
			LblOutTime.StyleFlags = StyleFlag.Style1;
			LblOutTime.StylizeFlag = true;
			LblOutTime.TabIndex = 6;
			LblOutTime.Text = "LblOutTime";
			LblOutTime.TextAlign = ContentAlignment.MiddleLeft;
			LblOutTime.Token = null;
			LblOutTime.ToolTip = false;
			LblOutTime.Visible = false;
			// 
			// BtnFrameBitCount
			// 
			BtnFrameBitCount.Adjustable = false;
			BtnFrameBitCount.BackColor = Color.Transparent;
			BtnFrameBitCount.BorderColor = Color.Black;
			BtnFrameBitCount.BorderThickness = 1;
			BtnFrameBitCount.ChoosedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameBitCount.ChoosedForeColor = Color.FromArgb(192, 192, 192);
			BtnFrameBitCount.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameBitCount.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameBitCount.CornerRadius = 0;
			BtnFrameBitCount.Cursor = Cursors.Hand;
			BtnFrameBitCount.DaskArray = null;
			BtnFrameBitCount.DoubleClickEnable = true;
			BtnFrameBitCount.DropKey = Keys.Space;
			BtnFrameBitCount.FineEnable = true;
			BtnFrameBitCount.FocusedBorderColor = Color.DeepSkyBlue;
			BtnFrameBitCount.ForeColor = SystemColors.ActiveCaptionText;
			BtnFrameBitCount.Height = 32;
			BtnFrameBitCount.Icon = null;
			BtnFrameBitCount.IconOffset = 10;
			BtnFrameBitCount.IconSize = new Size(24, 24);
			BtnFrameBitCount.IndicatorColor = Color.FromArgb(40, 71, 193);
			BtnFrameBitCount.IsChoosed = false;
			BtnFrameBitCount.IsIndicatorShow = false;
			BtnFrameBitCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			BtnFrameBitCount.Location = new Point(183, 95);
			BtnFrameBitCount.Margin = new Padding(0);
			BtnFrameBitCount.MouseinBackColor = Color.Transparent;
			BtnFrameBitCount.MouseinBorderColor = Color.Blue;
			BtnFrameBitCount.MouseInBorderThickness = 1;
			BtnFrameBitCount.MouseinForeColor = Color.Blue;
			BtnFrameBitCount.MouseinSvgForeColor = Color.Blue;
			BtnFrameBitCount.Name = "BtnFrameBitCount";
			BtnFrameBitCount.PressedBackColor = Color.Gray;
			BtnFrameBitCount.PressedBorderColor = Color.Blue;
			BtnFrameBitCount.PressedBorderThickness = 1;
			BtnFrameBitCount.PressedForeColor = Color.Blue;
			BtnFrameBitCount.PressedSvgForeColor = Color.Blue;
			BtnFrameBitCount.Size = new Size(116, 32);
			BtnFrameBitCount.StyleFlags = StyleFlag.Style1;
			BtnFrameBitCount.StylizeFlag = true;
			BtnFrameBitCount.SVGForeColor = Color.Black;
			BtnFrameBitCount.SVGPath = "";
			BtnFrameBitCount.TabIndex = 7;
			BtnFrameBitCount.Text = "BtnFrameBitCount";
			BtnFrameBitCount.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// LblFrameBitCount
			// 
			LblFrameBitCount.BackColor = Color.Empty;
			LblFrameBitCount.BorderColor = Color.Black;
			LblFrameBitCount.BorderThickness = 0;
			LblFrameBitCount.CornerRadius = 0;
			LblFrameBitCount.Font = new Font("Microsoft YaHei UI", 9F);
			LblFrameBitCount.HighlightPrompt = new DefaultHighlightPrompt();
			LblFrameBitCount.IsOmittext = true;
			LblFrameBitCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblFrameBitCount.Location = new Point(183, 69);
			LblFrameBitCount.Margin = new Padding(0);
			LblFrameBitCount.MultyLineFlag = false;
			LblFrameBitCount.Name = "LblFrameBitCount";
			LblFrameBitCount.Size = new Size(196, 23);
			LblFrameBitCount.StyleFlags = StyleFlag.Style1;
			LblFrameBitCount.StylizeFlag = true;
			LblFrameBitCount.TabIndex = 8;
			LblFrameBitCount.Text = "LblFrameBitCount";
			LblFrameBitCount.TextAlign = ContentAlignment.MiddleLeft;
			LblFrameBitCount.Token = null;
			LblFrameBitCount.ToolTip = false;
			// 
			// LblMode
			// 
			LblMode.BackColor = Color.Empty;
			LblMode.BorderColor = Color.Black;
			LblMode.BorderThickness = 0;
			LblMode.CornerRadius = 0;
			LblMode.Font = new Font("Microsoft YaHei UI", 9F);
			LblMode.HighlightPrompt = new DefaultHighlightPrompt();
			LblMode.IsOmittext = true;
			LblMode.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblMode.Location = new Point(4, 2);
			LblMode.Margin = new Padding(0);
			LblMode.MultyLineFlag = false;
			LblMode.Name = "LblMode";
			LblMode.Size = new Size(116, 23);
			LblMode.StyleFlags = StyleFlag.Style1;
			LblMode.StylizeFlag = true;
			LblMode.TabIndex = 9;
			LblMode.Text = "LblMode";
			LblMode.TextAlign = ContentAlignment.MiddleLeft;
			LblMode.Token = null;
			LblMode.ToolTip = false;
			LblMode.Visible = false;
			// 
			// RbgTrigModel
			// 
			RbgTrigModel.BorderColor = Color.Empty;
			RbgTrigModel.BorderThickness = 0;
			RbgTrigModel.ButtonBackColor = Color.DarkGray;
			RbgTrigModel.ButtonFont = null;
			RbgTrigModel.ButtonItems = new RadioButtonItem[]
    {
        new RadioButtonItem() { Icon = null, Padding = new Padding(0), Tag = null, Text = "TOut" },
        new RadioButtonItem() { Icon = null, Padding = new Padding(0), Tag = null, Text = "CS" }
    };
			RbgTrigModel.ButtonOffset = 0;
			RbgTrigModel.ButtonTextColor = Color.Empty;
			RbgTrigModel.ChoosedButtonColor = Color.DeepSkyBlue;
			RbgTrigModel.ChoosedButtonIndex = 0;
			RbgTrigModel.ChoosedButtonTextColor = Color.Empty;
			RbgTrigModel.ContentBackColor = SystemColors.Control;
			RbgTrigModel.ContentPadding = new Padding(0);
			RbgTrigModel.FocusBorderColor = Color.White;
			RbgTrigModel.Height = 32;
			RbgTrigModel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			RbgTrigModel.Location = new Point(4, 28);
			RbgTrigModel.Margin = new Padding(4);
			RbgTrigModel.Name = "RbgTrigModel";
			RbgTrigModel.Size = new Size(144, 32);
			RbgTrigModel.StyleFlags = StyleFlag.Style1;
			RbgTrigModel.StylizeFlag = true;
			RbgTrigModel.TabIndex = 10;
			RbgTrigModel.Visible = false;
			// 
			// BtnFrameDataHigh
			// 
			BtnFrameDataHigh.Adjustable = false;
			BtnFrameDataHigh.BackColor = Color.Transparent;
			BtnFrameDataHigh.BorderColor = Color.Black;
			BtnFrameDataHigh.BorderThickness = 1;
			BtnFrameDataHigh.ChoosedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameDataHigh.ChoosedForeColor = Color.FromArgb(192, 192, 192);
			BtnFrameDataHigh.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameDataHigh.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
			BtnFrameDataHigh.CornerRadius = 0;
			BtnFrameDataHigh.Cursor = Cursors.Hand;
			BtnFrameDataHigh.DaskArray = null;
			BtnFrameDataHigh.DoubleClickEnable = true;
			BtnFrameDataHigh.DropKey = Keys.Space;
			BtnFrameDataHigh.FineEnable = true;
			BtnFrameDataHigh.FocusedBorderColor = Color.DeepSkyBlue;
			BtnFrameDataHigh.ForeColor = SystemColors.ActiveCaptionText;
			BtnFrameDataHigh.Height = 32;
			BtnFrameDataHigh.Icon = null;
			BtnFrameDataHigh.IconOffset = 10;
			BtnFrameDataHigh.IconSize = new Size(24, 24);
			BtnFrameDataHigh.IndicatorColor = Color.FromArgb(40, 71, 193);
			BtnFrameDataHigh.IsChoosed = false;
			BtnFrameDataHigh.IsIndicatorShow = false;
			BtnFrameDataHigh.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			BtnFrameDataHigh.Location = new Point(4, 233);
			BtnFrameDataHigh.MouseinBackColor = Color.Transparent;
			BtnFrameDataHigh.MouseinBorderColor = Color.Blue;
			BtnFrameDataHigh.MouseInBorderThickness = 1;
			BtnFrameDataHigh.MouseinForeColor = Color.Blue;
			BtnFrameDataHigh.MouseinSvgForeColor = Color.Blue;
			BtnFrameDataHigh.Name = "BtnFrameDataHigh";
			BtnFrameDataHigh.PressedBackColor = Color.Gray;
			BtnFrameDataHigh.PressedBorderColor = Color.Blue;
			BtnFrameDataHigh.PressedBorderThickness = 1;
			BtnFrameDataHigh.PressedForeColor = Color.Blue;
			BtnFrameDataHigh.PressedSvgForeColor = Color.Blue;
			BtnFrameDataHigh.Size = new Size(338, 32);
			BtnFrameDataHigh.StyleFlags = StyleFlag.Style1;
			BtnFrameDataHigh.StylizeFlag = true;
			BtnFrameDataHigh.SVGForeColor = Color.Black;
			BtnFrameDataHigh.SVGPath = "";
			BtnFrameDataHigh.TabIndex = 11;
			BtnFrameDataHigh.TextAlign = ContentAlignment.MiddleCenter;
			BtnFrameDataHigh.Visible = false;
			// 
			// LblFrameDataHigh
			// 
			LblFrameDataHigh.BackColor = Color.Empty;
			LblFrameDataHigh.BorderColor = Color.Black;
			LblFrameDataHigh.BorderThickness = 0;
			LblFrameDataHigh.CornerRadius = 0;
			LblFrameDataHigh.Font = new Font("Microsoft YaHei UI", 9F);
			LblFrameDataHigh.HighlightPrompt = new DefaultHighlightPrompt();
			LblFrameDataHigh.IsOmittext = true;
			LblFrameDataHigh.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
			LblFrameDataHigh.Location = new Point(4, 207);
			LblFrameDataHigh.Margin = new Padding(0);
			LblFrameDataHigh.MultyLineFlag = false;
			LblFrameDataHigh.Name = "LblFrameDataHigh";
			LblFrameDataHigh.Size = new Size(197, 23);
			LblFrameDataHigh.StyleFlags = StyleFlag.Style1;
			LblFrameDataHigh.StylizeFlag = true;
			LblFrameDataHigh.TabIndex = 12;
			LblFrameDataHigh.Text = "LblFrameDataHigh";
			LblFrameDataHigh.TextAlign = ContentAlignment.MiddleLeft;
			LblFrameDataHigh.Token = null;
			LblFrameDataHigh.ToolTip = false;
			LblFrameDataHigh.Visible = false;
			// 
			// TriggerConditionPage
			// 
			AutoScaleDimensions = new SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(BtnFrameDataHigh);
			Controls.Add(LblFrameDataHigh);
			Controls.Add(RbgTrigModel);
			Controls.Add(LblMode);
			Controls.Add(BtnFrameBitCount);
			Controls.Add(LblFrameBitCount);
			Controls.Add(BtnTimeOut);
			Controls.Add(LblOutTime);
			Controls.Add(BtnFrameData);
			Controls.Add(LblFrameData);
			Controls.Add(BtnFrameCount);
			Controls.Add(LblFrameCount);
			Margin = new Padding(0);
			Name = "TriggerConditionPage";
			Size = new Size(498, 268);
			ResumeLayout(false);
		}
		#endregion
	}
}
