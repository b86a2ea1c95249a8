using System.ComponentModel;

namespace GarviMex.Controls.Common.Helper
{
    public static class DesignTimeHelper
    {
        /// <summary>
        /// True while the control is hosted by a forms designer rather than running in the program.
        /// </summary>
        public static bool InDesignMode(Control control, object component = null)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            if (component is IComponent c && c.Site?.DesignMode == true)
                return true;
            for (var ctl = control; ctl != null; ctl = ctl.Parent)
            {
                if (ctl.Site?.DesignMode == true)
                    return true;
            }
            return false;
        }
    }
}
