/*
 * A settings panel for an I2C serial trigger, with a direction radio group, a relation combo and
 * an address button that opens a hex keypad. User edits are written straight to Presenter.
 * Presenter changes arrive through UpdateView(object, string), which moves them onto the UI
 * thread. Update then finds, by reflection, the private method tagged with a matching
 * UpdateProperty and calls it. Presenter must be set before load or before any user input, because
 * the handlers and setters dereference it.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.Protocol.I2C;
[ToolboxItem(false)]
public partial class I2CAddressPage : UserControl, ITriggerSerialView, IStylize
{
    public I2CAddressPage()
    {
        InitializeComponent();
        // The handlers wired here read Presenter only when they fire. The presenter can therefore
        // be assigned after construction.
        InitView();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
    }

    public I2CTrigSerialPrsnt Presenter { get; set; }
    /// <summary>
    /// The setter casts, so assigning a presenter of another type throws InvalidCastException.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (I2CTrigSerialPrsnt)value; }

    protected new bool DesignMode
    {
        get
        {
            var isDesignMode = false;
            isDesignMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
            return isDesignMode;
        }
    }

    #region IStylizeControl

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    #endregion IStylizeControl

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        LblRelation.Text = LanguageManger.Instance.GetIDMessage("BiJiaoFangShi", PropertyType.text);
        LblAddressData.Text = LanguageManger.Instance.GetIDMessage("DiZhiZhi", PropertyType.text);
        LblDataDirection.Text = LanguageManger.Instance.GetIDMessage("ShuJuFangXiang", PropertyType.text);
        // This runs every tagged setter once, so the controls show the presenter's current values
        // as soon as the panel appears.
        UpdateView();
    }

    public void ReLoadSource()
    {
        LblRelation.Text = LanguageManger.Instance.GetIDMessage("BiJiaoFangShi", PropertyType.text);
        LblAddressData.Text = LanguageManger.Instance.GetIDMessage("DiZhiZhi", PropertyType.text);
        LblDataDirection.Text = LanguageManger.Instance.GetIDMessage("ShuJuFangXiang", PropertyType.text);
        // Rebuilds the direction labels in the current language, with the same lookup as
        // InitDataDirection.
        CbxDataDirection.ButtonItems = Enum.GetValues<ProtocolI2C.DataDirection>()
        .Select(x =>
        { 
            string text = string.Empty; 
            // The id joins, with dots, the full name of the type that contains the enum, the
            // enum's name and the member name.
            string itemId= x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString(); 
            string name = LanguageManger.Instance.GetIDMessage(itemId, PropertyType.text); 
            // GetIDMessage returning the id unchanged counts as "no translation". The text then
            // falls back to the resource string, and failing that to the bare enum name.
            if (itemId == name) {
                text = Properties.Resources.ResourceManager.GetString(itemId);
            } else {
                text = name;
            }
           
            if (string.IsNullOrEmpty(text)) { 
                text = x.ToString(); 
            } 
            return new RadioButtonItem() { Text = text, Tag = x }; 
        })
        .ToArray();
        
    }

    private void InitView()
    {
        InitAddressData();
        InitDataDirection();
        InitRelation();
    }

    private void InitDataDirection()
    {
        CbxDataDirection.IndexChanged -= (_, _) => Presenter.Direction = (ProtocolI2C.DataDirection)CbxDataDirection.ButtonItems[CbxDataDirection.ChoosedButtonIndex].Tag;
        CbxDataDirection.ButtonItems = Enum.GetValues<ProtocolI2C.DataDirection>()
        .Select(x =>
        {
            string text = string.Empty;
            string itemId = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
            string name = LanguageManger.Instance.GetIDMessage(itemId, PropertyType.text);
            if (itemId == name)
            {
                text = Properties.Resources.ResourceManager.GetString(itemId);
            }
            else
            {
                text = name;
            }

            if (string.IsNullOrEmpty(text))
            {
                text = x.ToString();
            }
            // Tag keeps the enum value, so the handler can map the chosen index back to a
            // direction.
            return new RadioButtonItem() { Text = text, Tag = x };
        })
        .ToArray();
        CbxDataDirection.IndexChanged += (_, _) => Presenter.Direction = (ProtocolI2C.DataDirection)CbxDataDirection.ButtonItems[CbxDataDirection.ChoosedButtonIndex].Tag;
    }

    private void InitRelation()
    {
        // Each item pairs display text with the enum value, so SelectValue gives back a
        // DataRelation directly.
        CbxRelation.DataSource = Enum.GetValues<ProtocolI2C.DataRelation>()
       .Select(x =>
       {
           string text = string.Empty;
           string itemId = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
           string name = LanguageManger.Instance.GetIDMessage(itemId, PropertyType.text);
           if (itemId == name)
           {
               text = Properties.Resources.ResourceManager.GetString(itemId);
           }
           else
           {
               text = name;
           }

           if (string.IsNullOrEmpty(text))
           {
               text = x.ToString();
           }
           return new KeyValuePair<string, object>(text, x);
       })
       .ToList();
        CbxRelation.SelectedIndexChanged += (_, _) => Presenter.Relation = (ProtocolI2C.DataRelation)CbxRelation.SelectValue;
    }

    public void UpdateView(object presenter, string propertyName)
    {
        if (InvokeRequired)
        {
            // BeginInvoke queues the call and returns without waiting, so a worker thread's update
            // is applied later on the UI thread.
            BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        }
        else
        {
            Update(presenter, propertyName);
        }
    }

    public void Update(object presenter, string propertyName)
    {
        // Updates that arrive before the handle exists are dropped. OnLoad's full refresh makes up
        // for them.
        if (!Created) return;
        if (string.IsNullOrEmpty(propertyName))
        {
            // An empty property name means "refresh everything".
            UpdateView();
        }
        else
        {
            // Only the first method whose attribute names this property is called. Names with no
            // tagged method are ignored.
            GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute customAttribute && customAttribute.PropertyName == propertyName).FirstOrDefault()?.Invoke(this, null);
        }
    }

    /// <summary>
    /// 更新视图
    /// </summary>
    private void UpdateView()
    {
        // Calls every tagged setter, in the order reflection returns them, then repaints.
        GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList().ForEach(x => x?.Invoke(this, null)
                );
        Refresh();
    }

    private void InitAddressData()
    {
        // The keypad opens with the current address and the presenter's bounds, and its result is
        // cast to ushort before it is stored.
        BtnAddressData.Click += (_, _) => Presenter.AddressData = (ushort)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiDiZhi", PropertyType.text),Presenter.AddressData,Presenter.MaxAddressData,Presenter.MinAddressData);
    }

    [UpdateProperty(nameof(I2CTrigSerialPrsnt.Direction))]
    private void SetDirection()
    {
        // FindIndex gives -1 if the presenter's value is not in the enum.
        CbxDataDirection.ChoosedButtonIndex = Enum.GetValues<ProtocolI2C.DataDirection>().ToList().FindIndex(x=> x==Presenter.Direction);
    }

    [UpdateProperty(nameof(I2CTrigSerialPrsnt.Relation))]
    private void SetRelation()
    {
        CbxRelation.SelectValue = Presenter.Relation;
    }

    [UpdateProperty(nameof(I2CTrigSerialPrsnt.AddressData))]
    private void UpDateAddressData()
    {
        // The hex digits are padded to 2 for 7-bit and 4 for 10-bit. For example, 0x5 with TenBits
        // shows "0x0005", and 0x5A with SevenBits shows "0x5A". Longer values are not cut.
        int n = Presenter.BitWidth switch { ProtocolI2C.AddrBitWidth.TenBits => 2, ProtocolI2C.AddrBitWidth.SevenBits => 1, _ => 1 };
        BtnAddressData.Text = "0x" + Convert.ToString(Presenter.AddressData, 16).ToUpper().PadLeft((2) * n, '0');
    }

    [UpdateProperty(nameof(I2CTrigSerialPrsnt.BitWidth))]
    private void UpDateBitWidth()
    {
        // A width change reformats the current address, so the padding follows the new width.
        int n = Presenter.BitWidth switch { ProtocolI2C.AddrBitWidth.TenBits => 2, ProtocolI2C.AddrBitWidth.SevenBits => 1, _ => 1 };
        BtnAddressData.Text = "0x" + Convert.ToString(Presenter.AddressData, 16).ToUpper().PadLeft((2) * n, '0');
    }

    protected override void Dispose(bool disposing)
    {
        // The control detaches itself from its presenter before disposing. The null check covers a
        // panel that never got a presenter.
        Presenter?.TryRemoveView(this);
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
