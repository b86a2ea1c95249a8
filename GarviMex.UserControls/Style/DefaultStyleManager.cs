/*
 * Applies the active style configuration to WinForms controls by reflection and keeps registered
 * controls so that a new configuration can be pushed to all of them. Registering a control styles
 * it at once and removes it again when it is disposed. Assigning StyleConfig restyles every
 * registered control and then raises StyleChanged. Each of the config's property/style-name pairs
 * is resolved to a value and written through a dotted property path, with the control's StyleFlag
 * deciding whether font sizes are replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.UserControls.Style
{
    public class DefaultStyleManager : IStyleManage
    {
        public static readonly DefaultStyleManager Instance = new DefaultStyleManager();
        private Dictionary<Control, StyleFlag> _registeredControls = new Dictionary<Control, StyleFlag>();
        public event EventHandler StyleChanged;

        public bool EnableStlize { get; set; } = true;

        private IStyleConfig _StyleConfig;
        public IStyleConfig StyleConfig
        {
            get => _StyleConfig;
            set
            {
                _StyleConfig = value;
                ChangeStyle();
            }
        }

        private DefaultStyleManager()
        {
            // The user configuration is preferred, and the default one is used only when
            // UserStyleConfig.Singleton is null.
            _StyleConfig = UserStyleConfig.Singleton;
            if (_StyleConfig == null) _StyleConfig = DefaultStyleConfig.Singleton;
        }

        private void ChangeStyle()
        {
            foreach (var kv in _registeredControls)
            {
                FreshControlStyle(kv.Key, kv.Value);
            }
            StyleChanged?.Invoke(this, new EventArgs());
        }

        private void FreshControlStyle(Control ctl, StyleFlag flags)
        {
            var styleDir = _StyleConfig.GetControlStyleDir(ctl.GetType());
            foreach (var kv in styleDir)
            {
                object styleValue = _StyleConfig.GetStyleFiledValue(kv.Value);
                SetProperty(ctl, kv.Key, styleValue, flags);
            }
        }

        private void SetProperty(Control ctl, string propertyString, object value, StyleFlag flags)
        {
            object owner = ctl;
            // A path such as "A.B" is walked one segment at a time: each earlier segment's value
            // becomes the owner for the next, and only the final segment is assigned.
            var strArray = propertyString.Split('.');
            PropertyInfo pInfo;
            foreach (var str in strArray)
            {
                pInfo = owner.GetType().GetProperty(str);
                if (str.Equals(strArray.Last()))
                {
                    // Without the FontSize flag, a configured font keeps the control's current
                    // size. A 12pt control given a 9pt bold font gets the config font's family in
                    // bold at 12pt. If the current value is not a Font, nothing is set.
                    if ((flags & StyleFlag.FontSize) == 0 && value is Font newFont)
                    {
                        if (pInfo.GetValue(owner) is Font font)
                        {
                            Font nf = new Font(newFont.FontFamily, font.Size, newFont.Style);
                            pInfo.SetValue(owner, nf);
                        }
                    }
                    else
                    {
                        pInfo.SetValue(owner, value);
                    }
                }
                else
                {
                    owner = pInfo.GetValue(owner);
                }
            }
        }

        private void DeregisterControl(Control ctl)
        {
            if (ctl?.Font != null)
            {
                // Clearing Font before removal lets the control fall back to its ambient font.
                ctl.Font = null;
            }
            _registeredControls.Remove(ctl);
        }

        public void RegisterControl(Control ctl, StyleFlag flags = StyleFlag.None)
        {
            if (!EnableStlize)
                return;
            // A control that is already registered is skipped, so its first flags stay in effect
            // and the Disposed handler is attached only once.
            if (!_registeredControls.ContainsKey(ctl))
            {
                _registeredControls.Add(ctl, flags);
                FreshControlStyle(ctl, flags);
                ctl.Disposed += (object o, EventArgs e) => DeregisterControl(ctl);
            }
        }

        public void RegisterControlRecursion(Control ctl,
            StyleFlag flags = StyleFlag.None)
        {

            RegisterControl(ctl, flags);
            // Child controls are found through the control's instance fields. A field is kept only
            // when it holds a Control subclass that implements IStylize with StylizeFlag true.
            var fields = ctl.GetType().GetFields(BindingFlags.NonPublic |
                BindingFlags.Instance | BindingFlags.Public).Where(f =>
                {
                    var value = f.GetValue(ctl);
                    if (value != null && value.GetType().IsSubclassOf(typeof(Control)))
                    {
                        if (value is IStylize istyle)
                        {
                            return istyle.StylizeFlag;
                        }
                    }
                    return false;
                });
            var lst = new Dictionary<Control, StyleFlag>();
            foreach (var field in fields)
            {
                var ctl2 = (Control)field.GetValue(ctl);
                // The parent's flags are OR-ed into the child's, so a FontSize flag given at the
                // top reaches every nested level. The dictionary keeps a single entry when two
                // fields hold the same control.
                var flags2 = ((IStylize)field.GetValue(ctl)).StyleFlags | flags;
                lst.TryAdd(ctl2, flags2);
            }
            foreach (var kv in lst)
                RegisterControlRecursion(kv.Key, kv.Value);
        }
    }
}
