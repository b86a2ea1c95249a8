using Acquisition;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using Xunit;

// The main window uses the process-wide style manager, language and hot knob: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DecodeJoin.Tests
{
    /// <summary>
    /// The protocol parts joined to the main window as the program opens it: the decode dialog,
    /// the serial-trigger dialog and the decode tiles.
    /// </summary>
    public class DecodeDialogTests : IDisposable
    {
        private readonly DsoPrsnt _Dso;
        private readonly DsoForm _Form;

        public DecodeDialogTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            _Dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            _Form = new DsoForm(_Dso);
            _Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _Form.Close();
            _Form.Dispose();
        }

        private DecodePrsntSet Decodes => DecodePrsntSet.Of(_Dso);

        private static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => AllControls(c).Prepend(c));

        [Fact]
        public void DecodeDialogShowsTheChosenProtocolsPanelBoundToTheChannelsPresenter()
        {
            var dialog = _Form.ShowDecodeDialog(ChannelId.D1);
            var types = AllControls(dialog).OfType<SelectComboBox>().Single(x => x.SelectValue is SerialProtocolType);

            types.SelectValue = SerialProtocolType.CAN;
            Application.DoEvents();

            var view = AllControls(dialog).OfType<IProtocolView>().Single();
            Assert.Equal(SerialProtocolType.CAN, Decodes.GetProtocolType(ChannelId.D1));
            Assert.Equal(ChannelId.D1, view.Id);
            Assert.Same(Decodes.GetChannelPrsnt(ChannelId.D1), view.Presenter);
            Assert.IsType<CANDecodePrsnt>(view.Presenter);
        }

        [Fact]
        public void SerialTriggerDialogShowsTheTriggerPanelBoundToTheTriggerPresenter()
        {
            var dialog = _Form.ShowTriggerSerialDialog(SerialProtocolType.LIN);
            Application.DoEvents();

            var trigger = AllControls(dialog).OfType<ITriggerSerialView>().Single(x => x.GetType().Name == "LINTriggerSetControl");
            var decode = AllControls(dialog).OfType<IProtocolView>().Single();
            var prsnt = (LINTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.LIN);
            Assert.Same(prsnt, trigger.Presenter);
            Assert.Same(Decodes.GetTriggerDecodePrsnt(SerialProtocolType.LIN), decode.Presenter);

            // The panel shows the presenter's changes while it is open.
            var button = AllControls((Control)trigger).Single(x => x.Name == "BtnID");
            prsnt.ID = 0x2C;
            Application.DoEvents();
            Assert.Contains("0x2C", button.Text);
        }

        [Fact]
        public void ChoosingASerialTriggerConditionShowsThatConditionsSettings()
        {
            var dialog = _Form.ShowTriggerSerialDialog(SerialProtocolType.RS232);
            Application.DoEvents();
            var conditions = AllControls(dialog).OfType<SelectComboBox>().Single(x => x.SelectValue is ProtocolRS232.Conditions);
            var panel = (Control)AllControls(dialog).OfType<ITriggerSerialView>().Single();
            Assert.False(panel.Visible);

            conditions.SelectValue = ProtocolRS232.Conditions.数据;
            Application.DoEvents();

            Assert.Equal(ProtocolRS232.Conditions.数据, ((RS232TrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.RS232)).Conditions);
            Assert.True(panel.Visible);
            Assert.Equal("0x00", AllControls(panel).Single(x => x.Name == "BtnValue").Text);
        }

        [Fact]
        public void SentSerialTriggerPanelFollowsItsOwnModeWhenTheSourceDecodesAnotherProtocol()
        {
            Decodes.SetProtocolType(ChannelId.D0, SerialProtocolType.RS232);
            var dialog = _Form.ShowTriggerSerialDialog(SerialProtocolType.SENT);
            Application.DoEvents();

            var trigger = (Control)AllControls(dialog).OfType<ITriggerSerialView>().Single(x => x.GetType().Name == "SENTTriggerSetControl");
            Assert.Contains(AllControls(trigger), x => x.GetType().Name == "SENTFastStatusPage" && x.Visible);
        }

        [Fact]
        public void SerialTriggerConditionListTakesTheConditionTheAudioBusFormatNames()
        {
            ((AudioBusDecodePrsnt)Decodes.GetTriggerDecodePrsnt(SerialProtocolType.AudioBus)).SubType = ProtocolAudioBus.SubType.Tdm;
            var dialog = _Form.ShowTriggerSerialDialog(SerialProtocolType.AudioBus);
            Application.DoEvents();

            var conditions = AllControls(dialog).OfType<SelectComboBox>().Single(x => x.SelectValue is ProtocolAudioBus.Condition4TDM);
            conditions.SelectValue = ProtocolAudioBus.Condition4TDM.Specific;

            Assert.Equal(ProtocolAudioBus.Condition4TDM.Specific, ((AudioBusTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.AudioBus)).ConditionTDM);
        }

        [Fact]
        public void DecodePanelsLabelsAreDrawnWithTheirText()
        {
            var dialog = _Form.ShowDecodeDialog(ChannelId.D0);
            AllControls(dialog).OfType<SelectComboBox>().Single(x => x.SelectValue is SerialProtocolType).SelectValue = SerialProtocolType.RS232;
            var label = AllControls(dialog).OfType<GarviMexLabel>().Single(x => x.Name == "LblSource");

            var deadline = DateTime.Now.AddSeconds(10);
            while (!Paint(label).Contains(label.ForeColor.ToArgb()) && DateTime.Now < deadline) Application.DoEvents();

            Assert.Equal(LanguageManger.Instance.GetIDMessage("Yuan"), label.Text);
            Assert.Contains(label.ForeColor.ToArgb(), Paint(label));
        }

        [Fact]
        public void DecodeTileShowsTheChannelsSettingsAndFollowsTheirChanges()
        {
            var tile = AllControls(_Form).Single(x => Equals(x.Tag, ChannelId.D2) && x is not GarviMexIconButton);
            Decodes.SetProtocolType(ChannelId.D2, SerialProtocolType.LIN);
            var lin = (LINDecodePrsnt)Decodes.GetChannelPrsnt(ChannelId.D2);
            var before = Paint(tile);

            lin.Threshold = lin.Threshold + 1;

            Assert.NotEqual(before, Paint(tile));
        }

        [Fact]
        public void ChannelsPrintAsTheirOwnNames()
        {
            Assert.Equal("CH1 CH2 CH4 D0 D1 C500 Ref1", $"{ChannelId.CH1} {ChannelId.CH2} {ChannelId.CH4} {ChannelId.D0} {ChannelId.D1} {ChannelId.C500} {ChannelId.Ref1}");
        }

        private static HashSet<int> Paint(GarviMexLabel label)
        {
            using var bitmap = new Bitmap(label.Width, label.Height);
            label.DrawToBitmap(bitmap, new Rectangle(Point.Empty, label.Size));
            var colors = new HashSet<int>();
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    colors.Add(bitmap.GetPixel(x, y).ToArgb());
            return colors;
        }

        private static string Paint(Control tile)
        {
            using var bitmap = new Bitmap(tile.Width, tile.Height);
            tile.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tile.Size));
            var lit = new System.Text.StringBuilder();
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    lit.Append(bitmap.GetPixel(x, y).R > 128 ? '1' : '0');
            return lit.ToString();
        }
    }
}
