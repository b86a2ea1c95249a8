/*
 * Binds a settings panel for MIL decoding (source channel, signal rate, custom rate, high and low
 * thresholds, polarity) to a MILDecodePrsnt presenter. User edits flow through change handlers
 * into the presenter. Presenter notifications arrive through the public UpdateView, which copies
 * the change into a second MIL presenter chosen by GetDestinPrsnt and then runs the methods tagged
 * with UpdateProperty to redraw the controls. The _ArgToCtrl flag is shared by all these paths and
 * stops writes into the controls from being echoed back into the presenter. InitSource and the
 * Update methods read DecodePrsnt without a null check, so Presenter has to hold a MILDecodePrsnt
 * before the control loads or Reload is called.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.ComModel.ProtocolMIL;
using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.MIL.Properties;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Language;

namespace GarviMex.Protocol.MIL;

/// <summary>
/// ToolboxItem(false) keeps the panel out of the designer toolbox.
/// </summary>
[ToolboxItem(false)]
public class MILSetControl : UserControl, IProtocolView, IView<IProtocolPrsnt>, IView, IStylize
{
	/// <summary>
	/// This is the second presenter that this presenter's values are copied to. Null means there is
	/// nothing to mirror.
	/// </summary>
	private MILDecodePrsnt _DestinDecodePrsnt;

	private GarviMexLabel LblSource;

	private SelectComboBox CbxSource;

	private GarviMexLabel LblHThreshold;

	private GarviMexIconButton BtnHThreshold;

	private GarviMexLabel LblPolarity;

	private UIRadioButtonGroup RbgPolarity;

	private GarviMexLabel LblBitRate;

	private SelectComboBox CbxBitRate;

	private GarviMexLabel LblRealBitRate;

	private GarviMexIconButton BtnRealBitRate;

	private GarviMexIconButton BtnLThreshold;

	private GarviMexLabel LblLThreshold;

	public ChannelId Id { get; set; }

	protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

	/// <summary>
	/// The check is on reference equality, so assigning the current instance again does nothing.
	/// Assigning null only clears the target and copies nothing.
	/// </summary>
	public MILDecodePrsnt DestinDecodePrsnt
	{
		get
		{
			return _DestinDecodePrsnt;
		}
		set
		{
			if (_DestinDecodePrsnt != value)
			{
				_DestinDecodePrsnt = value;
				if (DecodePrsnt != null && value != null)
				{
					// Copies the opposite way from DecodeSynchronization: every writable public
					// property of the new target is pulled into this control's presenter.
					typeof(MILDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(delegate(PropertyInfo x)
					{
						PropertyInfo propertyInfo = x;
						return propertyInfo.CanWrite;
					})
						.ToList()
						.ForEach(delegate(PropertyInfo x)
						{
							x.SetValue(DecodePrsnt, x.GetValue(value));
						});
				}
			}
		}
	}

	/// <summary>
	/// This is null when Presenter is unset or is some other protocol's presenter. GetDestinPrsnt
	/// checks for that, but most other members dereference it directly.
	/// </summary>
	private MILDecodePrsnt DecodePrsnt => Presenter as MILDecodePrsnt;

	public IProtocolPrsnt Presenter { get; set; }

	/// <summary>
	/// This is true only inside ReLoadSource, so CbxSource_SelectedIndexChanged ignores the
	/// rebinding of the source list.
	/// </summary>
	private bool _ReLoadSource = false;

	/// <summary>
	/// This is true while code writes presenter values into the controls. Every handler that writes
	/// back to the presenter or opens a keyboard checks it and does nothing while it is set.
	/// </summary>
	private bool _ArgToCtrl = false;

	[Browsable(false)]
	public StyleFlag StyleFlags { get; set; } = StyleFlag.Normal;
	[Description("是否风格化")]
	[Browsable(true)]
	[DefaultValue(typeof(bool))]
	[Category("RalvoDor")]
	public bool StylizeFlag { get; set; } = true;

	/// <summary>
	/// Dispose only releases this container when it is non-null. Nothing in this class assigns it.
	/// </summary>
	private IContainer components = null;

	public MILSetControl()
	{
		InitializeComponent();
		// This has to follow InitializeComponent, so that the child controls exist when the
		// control tree is registered with the shared style manager.
		DefaultStyleManager.Instance.RegisterControlRecursion(this);
	}

	/// <summary>
	/// 加载SouceChannel
	/// </summary>
	public void ReLoadSource()
	{
		_ReLoadSource = true;
		// Label texts are looked up by language ID on each call, so calling this after a language
		// change relabels the panel.
		LblSource.Text = LanguageManger.Instance.GetIDMessage("Yuan");
		LblBitRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv");
		LblRealBitRate.Text = LanguageManger.Instance.GetIDMessage("ZiDingYiSuLv");
		LblHThreshold.Text = LanguageManger.Instance.GetIDMessage("GaoYuZhi");
		LblLThreshold.Text = LanguageManger.Instance.GetIDMessage("DiYuZhi");
		LblPolarity.Text = LanguageManger.Instance.GetIDMessage("JiXing");
		// The source list is rebuilt from the currently active decode channels. The flag set above
		// keeps the resulting selection change from being written into Source.
		CbxSource.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels();
		_ReLoadSource = false;
	}

	/// <summary>
	/// Refreshes the labels and the source list, then runs the whole Init sequence again, including
	/// the mirror lookup and a full redraw.
	/// </summary>
	public void Reload()
	{
		ReLoadSource();
		Init();
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// Init runs after base.OnLoad, so the handle exists by then and Update no longer drops
		// notifications.
		Init();
	}

	private void Init()
	{
		if (!DesignMode)
		{
			// This guards the handlers against events raised while data sources and selections are
			// first assigned.
			_ArgToCtrl = true;
			// The mirror target is resolved before the controls are filled, because assigning
			// DestinDecodePrsnt copies its values into this presenter, so the view shows the
			// mirrored settings.
			GetDestinPrsnt();
			Presenter?.TryAddView(this);
			InitHotKnob();
			InitPolarity();
			InitRealBiteRate();
			InitSignalRate();
			InitSource();
			InitHThreshold();
			InitLThreshold();
			UpdateView();
			_ArgToCtrl = false;
		}
	}

	#region Source
	private void InitSource()
	{
		// The same channel list as ReLoadSource. The handler is attached after binding, and
		// binding runs while Init holds _ArgToCtrl.
		CbxSource.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels();
		CbxSource.SelectedIndexChanged += CbxSource_SelectedIndexChanged;
	}

	private void CbxSource_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			// ReLoadSource replaces the data source outside the _ArgToCtrl guard, so this flag
			// keeps the rebind from overwriting Source.
			if (_ReLoadSource)
				return;
			// SelectValue holds the ChannelId of the chosen entry, so the cast depends on
			// GetDecodeChannels supplying ChannelId values.
			DecodePrsnt.Source = (ChannelId)CbxSource.SelectValue;
			// The threshold unit follows the source channel, so both threshold texts are redrawn.
			UpdateThresholdUnit();
		}
	}
	#endregion
	#region LowThreshold
	private void InitLThreshold()
	{

	}

	private void SetLThreshold()
	{
		// The keyboard is seeded with the current low threshold, the presenter's unit and the
		// MaxThreshold and MinThreshold limits. Whatever it returns is written directly to
		// LowThreshold.
		DecodePrsnt.LowThreshold = KeyboardToolkit.ShowNumberKeyboard<MILSetControl>(this, LanguageManger.Instance.GetIDMessage("YuZhi"), DecodePrsnt.Unit, DecodePrsnt.LowThreshold, DecodePrsnt.MaxThreshold, DecodePrsnt.MinThreshold);
	}
	#endregion
	#region 热旋钮设置

	private void InitHotKnob()
	{
		// A single click makes a button the knob target, with step 0.02 for thresholds and 20.0
		// for the custom rate. A double click opens the number keyboard.
		ControlsHotKnob.Default.InitHotKnob(new IKnob[] { BtnHThreshold, BtnLThreshold, BtnRealBitRate });
		BtnHThreshold.Click += delegate
		{
			// The string names the presenter property the knob adjusts, so renaming HighThreshold,
			// LowThreshold or RealSignalRate needs these strings changed as well.
			ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnHThreshold, "HighThreshold", 0.02);
		};
		BtnLThreshold.Click += delegate
		{
			ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnLThreshold, "LowThreshold", 0.02);
		};
		BtnRealBitRate.Click += delegate
		{
			ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnRealBitRate, "RealSignalRate", 20.0);
		};

	}
	#endregion
	#region Threshold

	private void InitHThreshold()
	{
	}

	private void SetHThreshold()
	{
		DecodePrsnt.HighThreshold = KeyboardToolkit.ShowNumberKeyboard<MILSetControl>(this, LanguageManger.Instance.GetIDMessage("YuZhi"), DecodePrsnt.Unit, DecodePrsnt.HighThreshold, DecodePrsnt.MaxThreshold, DecodePrsnt.MinThreshold);
	}
	#endregion
	#region 信号极性

	private void InitPolarity()
	{
		RbgPolarity.ButtonItems = Enum.GetValues<Polarity>().Select((Polarity x) =>
		{
			string name = string.Empty;
			// The key is the enum's declaring type's full name, the enum name and the member name,
			// joined with dots. ReflectedType is read without a null check, so this relies on
			// Polarity being declared inside another type.
			string tempKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
			string tempValue = LanguageManger.Instance.GetIDMessage(tempKey);
			// A lookup that returns its own key counts as untranslated. The resource file is tried
			// next, and the enum member name is the last fallback.
			if (tempKey == tempValue)
			{
				name = Resources.ResourceManager.GetString(tempKey);
			}
			else
			{
				name = tempValue;
			}

			if (string.IsNullOrEmpty(name))
			{
				name = x.ToString();
			}
			// Tag carries the enum value, which RbgPolarity_IndexChanged casts back. These items
			// replace the two placeholder items set in InitializeComponent.
			return new RadioButtonItem
			{
				Tag = x,
				Text = name
			};
		}).ToArray();
		RbgPolarity.IndexChanged += RbgPolarity_IndexChanged;
	}

	private void RbgPolarity_IndexChanged(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			DecodePrsnt.Polarity = (Polarity)RbgPolarity.ButtonItems[RbgPolarity.ChoosedButtonIndex].Tag;
		}
	}
	#endregion
	#region 信号速率
	private void InitSignalRate()
	{
		// Each entry pairs display text with the SignalRate value that
		// CbxBitRate_SelectedIndexChanged reads back. Only Customize is localized, through its
		// enum description. Any member not listed in the switch is shown as "1Mbps".
		CbxBitRate.DataSource = (from x in Enum.GetValues<SignalRate>()
								 select new KeyValuePair<string, object>(x switch
								 {
									 SignalRate.Customize => LanguageManger.Instance.GetIDMessage(x.GetEnumDescription()),
									 SignalRate.Mbps10 => "10Mbps",
									 SignalRate.Mbps1 => "1Mbps",
									 _ => "1Mbps",
								 }, x)).ToList();
		CbxBitRate.SelectedIndexChanged += CbxBitRate_SelectedIndexChanged;
	}

	private void CbxBitRate_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			DecodePrsnt.SignalRate = (SignalRate)CbxBitRate.SelectValue;
			// The custom-rate label and button are shown only for Customize. UpdateRate applies
			// the same rule.
			LblRealBitRate.Visible = DecodePrsnt.SignalRate == SignalRate.Customize;
			BtnRealBitRate.Visible = LblRealBitRate.Visible;
		}
	}
	#endregion
	#region 自定义速率
	private void InitRealBiteRate()
	{
	}

	private void SetBitRate()
	{
		// The keyboard result is truncated to an integer. It is limited by MaxSignalRate and
		// MinSignalRate.
		DecodePrsnt.RealSignalRate = (int)KeyboardToolkit.ShowNumberKeyboard<MILSetControl>(this, LanguageManger.Instance.GetIDMessage("ZiDingYiSuLv"), "bps", DecodePrsnt.RealSignalRate, DecodePrsnt.MaxSignalRate, DecodePrsnt.MinSignalRate);
	}
	#endregion

	#region 数据同步
	/// <summary>
	/// Picks the presenter to mirror. In trigger mode it is the first MIL decode presenter among
	/// the channels, marked as trigger. Otherwise, with more than one MIL decode presenter, the one
	/// for Id is used only if it shares this Source. With one or none, the one for Id is used
	/// unless it is this control's own presenter. In every other case the target is null.
	/// </summary>
	private void GetDestinPrsnt()
	{
		// Without a MIL presenter the previous target is kept unchanged.
		if (DecodePrsnt == null) return;
		if (DecodePrsnt.IsTrigger)
		{
			MILDecodePrsnt mILDecodePrsnt = Presenter.GetChannlesDecodePrsnt().Where(delegate (IProtocolPrsnt x)
			{
				return x is MILDecodePrsnt;
			}).Cast<MILDecodePrsnt>()
				.FirstOrDefault();
			// IsTrigger is set on the target before it is assigned. When IsTrigger is among the
			// writable properties, the setter's pull into this presenter therefore brings back a
			// matching flag.
			if (mILDecodePrsnt != null) mILDecodePrsnt.IsTrigger = true;
			this.DestinDecodePrsnt = mILDecodePrsnt;
		}
		else
		{
			// The number of MIL presenters across all channels decides whether the target must
			// also share this presenter's Source.
			if (Presenter.GetChannlesDecodePrsnt().Where(delegate (IProtocolPrsnt x)
			{
				return x is MILDecodePrsnt;
			}).Cast<MILDecodePrsnt>()
				.ToList().Count > 1)
			{
				MILDecodePrsnt mILDecodePrsnt = Presenter.GetDecodePrsnt(Id) as MILDecodePrsnt;
				if (mILDecodePrsnt != null && mILDecodePrsnt.Source == DecodePrsnt.Source)
				{
					mILDecodePrsnt.IsTrigger = false;
					this.DestinDecodePrsnt = mILDecodePrsnt;
				}
				else this.DestinDecodePrsnt = null;
			}
			else
			{
				MILDecodePrsnt mILDecodePrsnt = Presenter.GetDecodePrsnt(Id) as MILDecodePrsnt;
				if (mILDecodePrsnt != null)
				{
					mILDecodePrsnt.IsTrigger = false;
					// Mirroring this presenter onto itself is avoided by clearing the target.
					if (mILDecodePrsnt == DecodePrsnt) this.DestinDecodePrsnt = null;
					else this.DestinDecodePrsnt = mILDecodePrsnt;
				}
				else this.DestinDecodePrsnt = null;
			}
		}
	}
	/// <summary>
	/// An empty name copies all writable public properties to the target. A named property is
	/// copied only if it can be both read and written.
	/// </summary>
	private void DecodeSynchronization(string propertyName)
	{
		// The target is resolved again on each call because Source or trigger mode may have
		// changed since the last call.
		this.GetDestinPrsnt();
		if (DestinDecodePrsnt == null) return;

		if (string.IsNullOrEmpty(propertyName))
		{
			typeof(MILDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(delegate (PropertyInfo x)
			{
				PropertyInfo propertyInfo2 = x;
				return propertyInfo2.CanWrite;
			})
				.ToList()
				.ForEach(delegate (PropertyInfo x)
				{
					// The copy runs from this presenter to the target, the opposite direction to
					// the DestinDecodePrsnt setter.
					x.SetValue(DestinDecodePrsnt, x.GetValue(DecodePrsnt));
				});
		}
		else
		{
			// The lookup also includes non-public properties. An unknown name yields null, and
			// then nothing is copied.
			PropertyInfo property = typeof(MILDecodePrsnt).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
			if (property != null && property.CanWrite && property.CanRead) property.SetValue(DestinDecodePrsnt, property.GetValue(DecodePrsnt));
		}
	}

	public void UpdateView(object presenter, string propertyName)
	{
		// Presenter notifications may arrive off the UI thread, so they are posted to it.
		if (InvokeRequired)
		{
			// BeginInvoke returns at once, so the caller continues before the controls change.
			BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
		}
		else
		{
			Update(presenter, propertyName);
		}
	}

	private void Update(object presenter, string propertyName)
	{
		// Updates that arrive before the handle exists are dropped. OnLoad runs Init, which
		// refreshes everything.
		if (!this.Created) return;
		// This stays set while the Update methods write to the controls, so the change events they
		// raise do not write back into the presenter. Its previous value is restored at the end
		// of either path.
		bool argToCtrl = this._ArgToCtrl;
		this._ArgToCtrl = true;
		// The mirror copy runs while _ArgToCtrl is set and before any control is redrawn.
		DecodeSynchronization(propertyName);
		if (string.IsNullOrEmpty(propertyName))
		{
			UpdateView();
			_ArgToCtrl = argToCtrl;
		}
		else
		{
			// Only methods whose UpdateProperty name exactly equals the changed presenter property
			// are run.
			GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(delegate (MethodInfo x)
			{
				bool result = false;
				if (x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
				{
					// For example, "HighThreshold" runs only UpdateHighThreshold. A property with
					// no tagged method is still mirrored but leaves the screen unchanged.
					if (x.GetCustomAttribute<UpdatePropertyAttribute>().PropertyName == propertyName)
					{
						result = true;
					}
				}
				return result;
			})
				.ToList()
				.ForEach(delegate (MethodInfo x)
				{
					x?.Invoke(this, null);
				});
			_ArgToCtrl = argToCtrl;
		}
	}
	public void UpdateThresholdUnit()
	{
		// Both threshold texts are re-rendered with DecodePrsnt.Unit, which may have changed with
		// the source channel.
		UpdateHighThreshold();
		UpdateLowThreshold();
	}
	private void UpdateView()
	{
		if (!DesignMode)
		{
			_ArgToCtrl = true;
			// Every UpdateProperty method runs, in the order reflection returns them. This
			// includes UpdateSource, so a full redraw also re-resolves the mirror target.
			var methodInfo = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where<MethodInfo>((Func<MethodInfo, bool>)delegate (MethodInfo x)
			{
				return ((MemberInfo)x).GetCustomAttribute<UpdatePropertyAttribute>() != null;
			});
			methodInfo.ToList<MethodInfo>().ForEach((Action<MethodInfo>)delegate (MethodInfo x)
			{
				x?.Invoke(this, null);
			});
			Refresh();
			// This resets the flag to false rather than to its earlier value. Update restores its
			// own saved value afterwards.
			_ArgToCtrl = false;
		}
	}

	/// <summary>
	/// 更新信号速率
	/// </summary>
	[UpdateProperty("SignalRate")]
	private void UpdateRate()
	{
		// This is called while _ArgToCtrl is set, so any selection change it causes is not written
		// back to SignalRate.
		CbxBitRate.SelectValue = DecodePrsnt.SignalRate;
		LblRealBitRate.Visible = DecodePrsnt.SignalRate == SignalRate.Customize;
		BtnRealBitRate.Visible = LblRealBitRate.Visible;
	}

	/// <summary>
	/// 更新用户自定义速率
	/// </summary>
	[UpdateProperty("RealSignalRate")]
	private void UpdateRealRate()
	{
		BtnRealBitRate.Text = SIHelper.ValueChangeToSI(DecodePrsnt.RealSignalRate, 2, "bps");
	}

	/// <summary>
	/// 更新高阈值
	/// </summary>
	[UpdateProperty("HighThreshold")]
	private void UpdateHighThreshold()
	{
		// The unit comes from the presenter on each redraw, which is why UpdateThresholdUnit only
		// has to rerun these two methods.
		BtnHThreshold.Text = SIHelper.ValueChangeToSI(DecodePrsnt.HighThreshold, 2, DecodePrsnt.Unit);
	}

	/// <summary>
	/// 更新低阈值
	/// </summary>
	[UpdateProperty("LowThreshold")]
	private void UpdateLowThreshold()
	{
		BtnLThreshold.Text = SIHelper.ValueChangeToSI(DecodePrsnt.LowThreshold, 2, DecodePrsnt.Unit);
	}

	/// <summary>
	/// 更新信号极性
	/// </summary>
	[UpdateProperty("Polarity")]
	private void UpdatePolarity()
	{
		// This relies on the buttons having been built in Enum.GetValues order in InitPolarity. An
		// unknown value gives index -1.
		RbgPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(delegate (Polarity x)
		{
			return x == DecodePrsnt.Polarity;
		});
	}

	/// <summary>
	/// 更新Source
	/// </summary>
	[UpdateProperty("Source")]
	private void UpdateSource()
	{
		CbxSource.SelectValue = DecodePrsnt.Source;
		// A new source can change which presenter is mirrored.
		GetDestinPrsnt();
	}
	#endregion

	/// <summary>
	/// InitializeComponent wires this to DoubleClick. The guard keeps the keyboard from opening
	/// while code is filling the controls.
	/// </summary>
	private void BtnRealBitRate_Click(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			SetBitRate();
		}
	}

	private void BtnHThreshold_Click(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			SetHThreshold();
		}
	}
	private void BtnLThreshold_Click(object sender, EventArgs e)
	{
		if (!_ArgToCtrl)
		{
			SetLThreshold();
		}
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// This builds the fixed layout. Label texts are set in ReLoadSource, and the two polarity
	/// items with a null Tag are replaced in InitPolarity. Each value button gets its DoubleClick
	/// handler here, while its single-click handler is added in InitHotKnob.
	/// </summary>
	private void InitializeComponent()
	{
            this.LblSource = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSource = new GarviMex.UserControls.SelectComboBox();
            this.LblHThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.BtnHThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.RbgPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblBitRate = new GarviMex.UserControls.GarviMexLabel();
            this.CbxBitRate = new GarviMex.UserControls.SelectComboBox();
            this.LblRealBitRate = new GarviMex.UserControls.GarviMexLabel();
            this.BtnRealBitRate = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnLThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblLThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // LblSource
            // 
            this.LblSource.BackColor = System.Drawing.Color.Empty;
            this.LblSource.BorderColor = System.Drawing.Color.Black;
            this.LblSource.BorderThickness = 0;
            this.LblSource.CornerRadius = 0;
            this.LblSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblSource.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblSource.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblSource.Location = new System.Drawing.Point(10, 10);
            this.LblSource.Margin = new System.Windows.Forms.Padding(0);
            this.LblSource.MultyLineFlag = false;
            this.LblSource.Name = "LblSource";
            this.LblSource.Size = new System.Drawing.Size(130, 26);
            this.LblSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblSource.StylizeFlag = true;
            this.LblSource.TabIndex = 17;
            this.LblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSource.Token = null;
            // 
            // CbxSource
            // 
            this.CbxSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSource.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSource.DataSource = null;
            this.CbxSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.CbxSource.Height = 34;
            this.CbxSource.Location = new System.Drawing.Point(10, 38);
            this.CbxSource.Name = "CbxSource";
            this.CbxSource.Size = new System.Drawing.Size(130, 34);
            this.CbxSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.CbxSource.StylizeFlag = true;
            this.CbxSource.TabIndex = 18;
            // 
            // LblHThreshold
            // 
            this.LblHThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblHThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblHThreshold.BorderThickness = 0;
            this.LblHThreshold.CornerRadius = 0;
            this.LblHThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblHThreshold.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblHThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblHThreshold.Location = new System.Drawing.Point(10, 88);
            this.LblHThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.LblHThreshold.MultyLineFlag = false;
            this.LblHThreshold.Name = "LblHThreshold";
            this.LblHThreshold.Size = new System.Drawing.Size(130, 25);
            this.LblHThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblHThreshold.StylizeFlag = true;
            this.LblHThreshold.TabIndex = 20;
            this.LblHThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblHThreshold.Token = null;
            // 
            // BtnHThreshold
            // 
            this.BtnHThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnHThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnHThreshold.BorderThickness = 1;
            this.BtnHThreshold.CornerRadius = 0;
            this.BtnHThreshold.DaskArray = null;
            this.BtnHThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnHThreshold.ForeColor = System.Drawing.Color.Black;
            this.BtnHThreshold.Height = 34;
            this.BtnHThreshold.Icon = null;
            this.BtnHThreshold.IconOffset = 10;
            this.BtnHThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnHThreshold.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnHThreshold.IsIndicatorShow = false;
            this.BtnHThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.BtnHThreshold.Location = new System.Drawing.Point(10, 116);
            this.BtnHThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnHThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.MouseInBorderThickness = 1;
            this.BtnHThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.Name = "BtnHThreshold";
            this.BtnHThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnHThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.PressedBorderThickness = 1;
            this.BtnHThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnHThreshold.Size = new System.Drawing.Size(130, 34);
            this.BtnHThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.BtnHThreshold.StylizeFlag = true;
            this.BtnHThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnHThreshold.SVGPath = "";
            this.BtnHThreshold.TabIndex = 21;
            this.BtnHThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnHThreshold.DoubleClick += new System.EventHandler(this.BtnHThreshold_Click);
            // 
            // LblPolarity
            // 
            this.LblPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblPolarity.BorderThickness = 0;
            this.LblPolarity.CornerRadius = 0;
            this.LblPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.LblPolarity.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblPolarity.Location = new System.Drawing.Point(307, 166);
            this.LblPolarity.MultyLineFlag = false;
            this.LblPolarity.Name = "LblPolarity";
            this.LblPolarity.Size = new System.Drawing.Size(130, 20);
            this.LblPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblPolarity.StylizeFlag = true;
            this.LblPolarity.TabIndex = 22;
            this.LblPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblPolarity.Token = null;
            // 
            // RbgPolarity
            // 
            this.RbgPolarity.BackColor = System.Drawing.Color.Black;
            this.RbgPolarity.BorderColor = System.Drawing.Color.Black;
            this.RbgPolarity.BorderThickness = 1;
            this.RbgPolarity.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.RbgPolarity.ButtonFont = null;
            this.RbgPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        new GarviMex.UserControls.RadioButtonItem { Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "Hight" },
        new GarviMex.UserControls.RadioButtonItem { Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "Low" }};
            this.RbgPolarity.ButtonOffset = 0;
            this.RbgPolarity.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ChoosedButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            this.RbgPolarity.ChoosedButtonIndex = 0;
            this.RbgPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ContentBackColor = System.Drawing.Color.Black;
            this.RbgPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgPolarity.FocusBorderColor = System.Drawing.Color.White;
            this.RbgPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.RbgPolarity.Height = 33;
            this.RbgPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.RbgPolarity.Location = new System.Drawing.Point(307, 194);
            this.RbgPolarity.Margin = new System.Windows.Forms.Padding(4);
            this.RbgPolarity.Name = "RbgPolarity";
            this.RbgPolarity.Padding = new System.Windows.Forms.Padding(1);
            this.RbgPolarity.Size = new System.Drawing.Size(144, 33);
            this.RbgPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.RbgPolarity.StylizeFlag = true;
            this.RbgPolarity.TabIndex = 23;
            // 
            // LblBitRate
            // 
            this.LblBitRate.BackColor = System.Drawing.Color.Empty;
            this.LblBitRate.BorderColor = System.Drawing.Color.Black;
            this.LblBitRate.BorderThickness = 0;
            this.LblBitRate.CornerRadius = 0;
            this.LblBitRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.LblBitRate.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblBitRate.Location = new System.Drawing.Point(307, 10);
            this.LblBitRate.MultyLineFlag = false;
            this.LblBitRate.Name = "LblBitRate";
            this.LblBitRate.Size = new System.Drawing.Size(130, 20);
            this.LblBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblBitRate.StylizeFlag = true;
            this.LblBitRate.TabIndex = 24;
            this.LblBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblBitRate.Token = null;
            // 
            // CbxBitRate
            // 
            this.CbxBitRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxBitRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxBitRate.DataSource = null;
            this.CbxBitRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.CbxBitRate.Height = 33;
            this.CbxBitRate.Location = new System.Drawing.Point(307, 38);
            this.CbxBitRate.Name = "CbxBitRate";
            this.CbxBitRate.Size = new System.Drawing.Size(144, 33);
            this.CbxBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.CbxBitRate.StylizeFlag = true;
            this.CbxBitRate.TabIndex = 26;
            // 
            // LblRealBitRate
            // 
            this.LblRealBitRate.BackColor = System.Drawing.Color.Empty;
            this.LblRealBitRate.BorderColor = System.Drawing.Color.Black;
            this.LblRealBitRate.BorderThickness = 0;
            this.LblRealBitRate.CornerRadius = 0;
            this.LblRealBitRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.LblRealBitRate.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblRealBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblRealBitRate.Location = new System.Drawing.Point(307, 88);
            this.LblRealBitRate.MultyLineFlag = false;
            this.LblRealBitRate.Name = "LblRealBitRate";
            this.LblRealBitRate.Size = new System.Drawing.Size(130, 20);
            this.LblRealBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblRealBitRate.StylizeFlag = true;
            this.LblRealBitRate.TabIndex = 25;
            this.LblRealBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblRealBitRate.Token = null;
            // 
            // BtnRealBitRate
            // 
            this.BtnRealBitRate.BackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.BorderColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.BorderThickness = 1;
            this.BtnRealBitRate.CornerRadius = 0;
            this.BtnRealBitRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnRealBitRate.DaskArray = null;
            this.BtnRealBitRate.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnRealBitRate.ForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.Height = 33;
            this.BtnRealBitRate.Icon = null;
            this.BtnRealBitRate.IconOffset = 10;
            this.BtnRealBitRate.IconSize = new System.Drawing.Size(24, 24);
            this.BtnRealBitRate.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnRealBitRate.IsIndicatorShow = false;
            this.BtnRealBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.BtnRealBitRate.Location = new System.Drawing.Point(307, 116);
            this.BtnRealBitRate.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnRealBitRate.MouseInBorderThickness = 1;
            this.BtnRealBitRate.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealBitRate.Name = "BtnRealBitRate";
            this.BtnRealBitRate.PressedBackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnRealBitRate.PressedBorderThickness = 1;
            this.BtnRealBitRate.PressedForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealBitRate.Size = new System.Drawing.Size(144, 33);
            this.BtnRealBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.BtnRealBitRate.StylizeFlag = true;
            this.BtnRealBitRate.SVGForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.SVGPath = "";
            this.BtnRealBitRate.TabIndex = 27;
            this.BtnRealBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnRealBitRate.DoubleClick += new System.EventHandler(this.BtnRealBitRate_Click);
            // 
            // BtnLThreshold
            // 
            this.BtnLThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnLThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnLThreshold.BorderThickness = 1;
            this.BtnLThreshold.CornerRadius = 0;
            this.BtnLThreshold.DaskArray = null;
            this.BtnLThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnLThreshold.ForeColor = System.Drawing.Color.Black;
            this.BtnLThreshold.Height = 34;
            this.BtnLThreshold.Icon = null;
            this.BtnLThreshold.IconOffset = 10;
            this.BtnLThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnLThreshold.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnLThreshold.IsIndicatorShow = false;
            this.BtnLThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.BtnLThreshold.Location = new System.Drawing.Point(10, 194);
            this.BtnLThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnLThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.MouseInBorderThickness = 1;
            this.BtnLThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.Name = "BtnLThreshold";
            this.BtnLThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnLThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.PressedBorderThickness = 1;
            this.BtnLThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLThreshold.Size = new System.Drawing.Size(130, 34);
            this.BtnLThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.BtnLThreshold.StylizeFlag = true;
            this.BtnLThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnLThreshold.SVGPath = "";
            this.BtnLThreshold.TabIndex = 21;
            this.BtnLThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnLThreshold.DoubleClick += new System.EventHandler(this.BtnLThreshold_Click);
            // 
            // LblLThreshold
            // 
            this.LblLThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblLThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblLThreshold.BorderThickness = 0;
            this.LblLThreshold.CornerRadius = 0;
            this.LblLThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblLThreshold.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblLThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.GlobalLanguage;
            this.LblLThreshold.Location = new System.Drawing.Point(10, 166);
            this.LblLThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.LblLThreshold.MultyLineFlag = false;
            this.LblLThreshold.Name = "LblLThreshold";
            this.LblLThreshold.Size = new System.Drawing.Size(130, 25);
            this.LblLThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblLThreshold.StylizeFlag = true;
            this.LblLThreshold.TabIndex = 20;
            this.LblLThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblLThreshold.Token = null;
            // 
            // MILSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LblBitRate);
            this.Controls.Add(this.CbxBitRate);
            this.Controls.Add(this.LblRealBitRate);
            this.Controls.Add(this.BtnRealBitRate);
            this.Controls.Add(this.LblPolarity);
            this.Controls.Add(this.RbgPolarity);
            this.Controls.Add(this.LblLThreshold);
            this.Controls.Add(this.LblHThreshold);
            this.Controls.Add(this.BtnLThreshold);
            this.Controls.Add(this.BtnHThreshold);
            this.Controls.Add(this.LblSource);
            this.Controls.Add(this.CbxSource);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "MILSetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);

	}
}
