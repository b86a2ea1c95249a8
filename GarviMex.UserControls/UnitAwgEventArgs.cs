/*
 * Event data that carries two controls given by the caller, one kept as the previous control and
 * one as the current control.
 */
using System;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    internal class UnitAwgEventArgs : EventArgs
    {
        public Control previousUnitCtl;     // previous unit control info
        public Control currentUnitCtl;      // current unit control info
        /// <summary>
        /// Both arguments are stored exactly as passed, with no null check, so either field can be
        /// null.
        /// </summary>
        public UnitAwgEventArgs( Control pUnitCtl, Control cUnitCtl )
        {
            previousUnitCtl = pUnitCtl;
            currentUnitCtl  = cUnitCtl;
        }
    }
}
