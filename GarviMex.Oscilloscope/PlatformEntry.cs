using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Model;
using GarviMex.U2;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// What the product model (the PRODUCT setting of AppConfig.xml) changes in the program: the
    /// UPO7000L answers the over-voltage reports of the acquisition hardware's input protection
    /// with <see cref="UiSpecialUPO7000L"/> (a tip naming the inputs, their AC coupling switched to DC).
    /// </summary>
    public static class PlatformEntry
    {
        /// <summary>The PRODUCT setting of the UPO7000L model.</summary>
        public const string UPO7000L = "TorroTra_UPO7000L";

        /// <summary>Joins the model's handling to <paramref name="form"/>; null when the model has none.</summary>
        public static IPlatformUI Register(DsoForm form)
        {
            if (AppConfig.GetIntance("").PRODUCT != UPO7000L) return null;
            IPlatformUI platform = new UiSpecialUPO7000L();
            var device = form.Presenter.Device;
            EventHandler<bool[]> report = (s, inputs) => platform.HardwareWarningEventHandler(new HardwareWarningEventMessageArgs
            {
                Channel1 = inputs.ElementAtOrDefault(0),
                Channel2 = inputs.ElementAtOrDefault(1),
                Channel3 = inputs.ElementAtOrDefault(2),
                Channel4 = inputs.ElementAtOrDefault(3),
            });
            device.OverVoltage += report;
            form.FormClosed += (s, e) => device.OverVoltage -= report;
            return platform;
        }
    }
}
