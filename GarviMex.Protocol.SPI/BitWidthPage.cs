/*
 * Shows and edits two SPI decode settings held by the presenter: FrameCount through a button and
 * ByteOrder through a radio group built from the MSB_LSB values. Clicking the button makes it the
 * hot knob for FrameCount, and double-clicking opens a numeric keyboard. Presenter changes come in
 * through UpdateView, which moves to the UI thread and then uses reflection to run the private
 * method tagged with UpdateProperty for that property name, or every tagged method when the name
 * is null or empty. Init runs on load and again on Reload, and it expects Presenter to be an
 * SPIDecodePrsnt.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Language;
using GarviMex.Protocol.Properties;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSPI;
using GarviMex.Controls.Common.Helper;

namespace GarviMex.Protocol.SPI;

[ToolboxItem(false)]
public partial class BitWidthPage : UserControl, IProtocolView, IStylize
{
    public ChannelId Id {get ;set;}
    public IProtocolPrsnt Presenter {get ; set;}
    /// <summary>
    /// Uses an as cast, so this is null when Presenter is some other type.
    /// </summary>
    private SPIDecodePrsnt SPIDecodePrsnt => Presenter as SPIDecodePrsnt;
    protected bool DesignMode
    {
        get
        {
            var ret = false;
            ret = DesignTimeHelper.InDesignMode(this);
            return ret;
        }
    }
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
    #region 风格设置
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue((bool)true)]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    #endregion
    public BitWidthPage()
    {
        InitializeComponent();
        ReloadLang();
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
    }
    
    private void ReloadLang() 
    {
        LblBitWidth.Text =  LanguageManger.Instance.GetIDMessage("ShuJuWeiKuan");
        LblByteOrder.Text = LanguageManger.Instance.GetIDMessage("WeiShunXu");
    }

    public void ReLoadSource()
    {
        ReloadLang();
    }
    public void UpdateView(object presenter, string propertyName)
    {
        if (InvokeRequired)
        {
            // BeginInvoke posts Update to the UI thread without waiting, so the caller returns
            // before the view changes.
            this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        }
        else
        {
            Update(presenter, propertyName);
        }
    }

    private void Update(object presenter, string propertyName)
    {
        // Changes that arrive before the handle exists are dropped, because OnLoad calls Init,
        // which reads the current values anyway.
        if (!Created) return;

        if (string.IsNullOrEmpty(propertyName))
        {
            UpdateView();
        }
        else
        {
            // Takes the first non-public instance method whose UpdateProperty name matches; for
            // example, "ByteOrder" reaches SetByteOrder, and a name with no match does nothing.
            var method = this.GetType()
                                .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                                 .Where(x =>
                                 {
                                     var up = x.GetCustomAttribute<UpdatePropertyAttribute>();
                                     return up != null && up.PropertyName == propertyName;
                                 }).FirstOrDefault();
            method?.Invoke(this, null);
        }
    }
    private void UpdateView()
    {
        var methods = this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList();
        // Runs every tagged setter, here SetBitWidth and SetByteOrder, then repaints once.
        methods.ForEach(x => { x?.Invoke(this, null); });
        this.Refresh();
    }
    
    public void Reload()
    {
        ReLoadSource();
        Init();
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        Init();
    }
    private void Init()
    {
        InitBitWidth();
        InitByteOrder();
    }

    private void InitBitWidth()
    {
        SetBitWidth();
        var btns = new IKnob[] { BtnBitWidth as IKnob };
        ControlsHotKnob.Default.InitHotKnob(btns);
        // Removing before adding keeps a single handler per event when Init runs more than once,
        // as it does on load and then on Reload.
        BtnBitWidth.Click -= BtnBitWidth_Click;
        BtnBitWidth.Click += BtnBitWidth_Click;
        BtnBitWidth.DoubleClick -= BtnBitWidth_DoubleClick;
        BtnBitWidth.DoubleClick += BtnBitWidth_DoubleClick;
    }

    private void BtnBitWidth_Click(object sender, EventArgs e)
    {
        ControlsHotKnob.Default.SetHotKnob(SPIDecodePrsnt,BtnBitWidth,nameof(SPIDecodePrsnt.FrameCount));
    }
    private void BtnBitWidth_DoubleClick(object sender, EventArgs e)
    {
        // The keyboard gets the current value and the presenter's maximum and minimum, and its
        // result is cast to int before being stored.
        SPIDecodePrsnt.FrameCount = (int)this.ShowNumberKeyboard(LanguageManger.Instance.GetIDMessage("ShuJuWeiKuan"), "", SPIDecodePrsnt.FrameCount, SPIDecodePrsnt.MaxFrameCount, SPIDecodePrsnt.MinFrameCount, 2, true);
    }
    private void InitByteOrder()
    {
        // Detached while the items are replaced, so rebuilding the group does not write a byte
        // order back to the presenter.
        RbgByteOyder.IndexChanged -= RbgByteOyder_IndexChanged;
        // Items follow the enum's declaration order and keep the value in Tag, which the
        // IndexChanged handler reads back.
        RbgByteOyder.ButtonItems = Enum.GetValues<MSB_LSB>().Select(x =>
        {
            return new RadioButtonItem() { Text = x.ToString(), Tag = x };
        }).ToArray();
        RbgByteOyder.IndexChanged += RbgByteOyder_IndexChanged;
        SetByteOrder();
    }

    private void RbgByteOyder_IndexChanged(object sender, EventArgs e)
    {
        SPIDecodePrsnt.ByteOrder = (MSB_LSB)RbgByteOyder.ButtonItems[RbgByteOyder.ChoosedButtonIndex].Tag;
    }

    [UpdateProperty(nameof(SPIDecodePrsnt.FrameCount))]
    private void SetBitWidth()
    {
        BtnBitWidth.Text = SPIDecodePrsnt.FrameCount.ToString();
    }

    [UpdateProperty(nameof(SPIDecodePrsnt.ByteOrder))]
    private void SetByteOrder()
    {
        // The index lines up with the buttons because both come from Enum.GetValues in the same
        // order; FindIndex gives -1 when no value matches.
        RbgByteOyder.ChoosedButtonIndex = Enum.GetValues<MSB_LSB>().ToList().FindIndex(x => x == SPIDecodePrsnt.ByteOrder);
    }

    public void UpdateThresholdUnit()
    {

    }
}
