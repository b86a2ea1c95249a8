using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Model;
using GarviMex.Oscilloscope;
using Xunit;

namespace U2.Tests
{
    /// <summary>The product model's own handling, joined by PlatformEntry as the start joins it.</summary>
    public class PlatformTests
    {
        [Fact]
        public void OverVoltageOfAnInputShowsTheWarningAndSwitchesItsAcCouplingToDcOnTheUPO7000L()
        {
            AppConfig.GetIntance("").PRODUCT = PlatformEntry.UPO7000L;
            try
            {
                using var scope = new Scope();
                Assert.NotNull(PlatformEntry.Register(scope.Form));
                var ch1 = scope.Channel<AnalogPrsnt>(ChannelId.CH1);
                var ch2 = scope.Channel<AnalogPrsnt>(ChannelId.CH2);
                ch1.Coupling = ch2.Coupling = AnaChnlCoupling.AC;
                ch2.Active = true;
                // CH1 is a 1 V sine, CH2 a 0.5 V square.
                scope.Dso.Device.Settings.Inputs[0].OverVoltageLimit = 5;
                scope.Dso.Device.Settings.Inputs[1].OverVoltageLimit = 0.2;

                scope.Frame();

                var warning = LanguageManger.Instance.GetIDMessage("MoNiTongDao2_") + LanguageManger.Instance.GetIDMessage("HighVoltageWaningStr");
                IEnumerable<Label> Tips() => Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<Label>());
                Scope.WaitFor(() => Tips().Any(x => x.Text == warning));
                Assert.Contains(Tips(), x => x.Text == warning);
                Assert.Equal(AnaChnlCoupling.DC, ch2.Coupling);
                Assert.Equal(AnaChnlCoupling.AC, ch1.Coupling);
            }
            finally
            {
                AppConfig.GetIntance("").PRODUCT = "";
            }
        }

        [Fact]
        public void OverVoltageOfTheExternalTriggerInputSwitchesTheImpedanceOfAnEdgeTriggerOnIt()
        {
            AppConfig.GetIntance("").PRODUCT = PlatformEntry.UPO7000L;
            try
            {
                using var scope = new Scope();
                var platform = PlatformEntry.Register(scope.Form);
                var edge = Assert.IsType<TrigEdgePrsnt>(scope.Dso.CurrentTrigger);
                edge.Impedance = TriggerImpedance.CT5010_TRIGGER_1M;

                platform.HardwareWarningEventHandler(new HardwareWarningEventMessageArgs { ExtTrigger = true });
                Assert.Equal(TriggerImpedance.CT5010_TRIGGER_1M, edge.Impedance);

                edge.Source = ChannelId.CHAN_EXT;
                platform.HardwareWarningEventHandler(new HardwareWarningEventMessageArgs { ExtTrigger = true });
                Assert.Equal(TriggerImpedance.CT5010_TRIGGER_50M, edge.Impedance);
            }
            finally
            {
                AppConfig.GetIntance("").PRODUCT = "";
            }
        }
    }
}
