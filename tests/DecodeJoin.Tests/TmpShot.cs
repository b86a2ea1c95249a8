using GarviMex.ComModel;
using Xunit;
namespace DecodeJoin.Tests
{
    public class TmpShot
    {
        [Fact]
        public void Shot()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var dso = new GarviMex.Core.DsoPrsnt(new Acquisition.AcquisitionDevice(Acquisition.AcquisitionSettings.CreateDefault(4)));
            var form = new GarviMex.DsoForm(dso); form.Show(); Application.DoEvents();
            foreach (var (f, n) in new[] { (form.ShowDecodeDialog(ChannelId.D1), "dec"), (form.ShowTriggerSerialDialog(GarviMex.ComModel.SerialProtocolType.CAN), "trg") })
            {
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
                f.Location = new Point(0,0); for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); } System.Diagnostics.Process.Start("import", $"-window root /tmp/dj-{n}.png").WaitForExit(); f.Hide();
            }
            form.Close();
        }
    }
}
