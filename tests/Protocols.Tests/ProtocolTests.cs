using Acquisition;
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using Xunit;
using GarviMex.Tests.Shared;

namespace Protocols.Tests
{
    /// <summary>
    /// The protocol parts as the program reaches them: the DecodeView of each protocol found by
    /// reflection (DecodeView.GetDecodeView) and the decode / serial-trigger presenters of the
    /// oscilloscope (DecodePrsntSet.Of).
    /// </summary>
    public class ProtocolTests
    {
        private static readonly DsoPrsnt Dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));

        private static DecodePrsntSet Decodes => DecodePrsntSet.Of(Dso);

        private static object Get(object prsnt, string property) => prsnt.GetType().GetProperty(property).GetValue(prsnt);

        private static void Set(object prsnt, string property, object value)
        {
            var info = prsnt.GetType().GetProperty(property);
            info.SetValue(prsnt, value is IConvertible && !info.PropertyType.IsEnum ? Convert.ChangeType(value, info.PropertyType) : value);
        }

        /// <summary>The user's pick in a list, a radio group, or a hex value typed on a button's pad.</summary>
        private static void Pick(Control control, object value)
        {
            switch (control)
            {
                case SelectComboBox box: box.SelectValue = value; break;
                case ComboBox box: box.SelectedValue = value; break;
                case UIRadioButtonGroup group: group.ChoosedButtonIndex = Array.FindIndex(group.ButtonItems, x => Equals(x.Tag, value)); break;
                case GarviMexIconButton button:
                    Ui.WhenIdle(() =>
                    {
                        var pad = Ui.OpenForm<FloatForm>().Controls.OfType<HexNumberKeyboard>().Single();
                        Press(pad, new[] { "BtnClear" }.Concat(((string)value).Select(HexKey)).Append("BtnOk").ToArray());
                    });
                    Ui.Click(button);
                    break;
                default: throw new NotSupportedException(control.GetType().Name);
            }
        }

        private static object Shown(Control control) => control switch
        {
            SelectComboBox box => box.SelectValue,
            ComboBox box => box.SelectedValue,
            UIRadioButtonGroup group => group.ButtonItems[group.ChoosedButtonIndex].Tag,
            _ => control.Text,
        };

        private static string HexKey(char c) => c switch
        {
            '0' => "BtnZero", '1' => "BtnOne", '2' => "BtnTwo", '3' => "BtnThree", '4' => "BtnFour", '5' => "BtnFive",
            '6' => "BtnSix", '7' => "BtnSeven", '8' => "BtnEight", '9' => "BtnNine", _ => "Btn" + char.ToUpper(c),
        };

        private static void Press(HexNumberKeyboard pad, params string[] buttons)
        {
            foreach (var name in buttons) Ui.Click(Ui.Field<Control>(pad, name));
        }

        [Fact]
        public void EveryProtocolHasOneDecodeViewFoundByReflection()
        {
            var views = DecodeView.GetDecodeViews();

            Assert.Equal(Enum.GetValues<SerialProtocolType>().OrderBy(x => x), views.Keys.OrderBy(x => x));
            Assert.All(views, x => Assert.Equal(x.Key, x.Value.ProtocolType));
        }

        public static TheoryData<SerialProtocolType, string, string> DecodeSources => new()
        {
            { SerialProtocolType.ARINC429, "CbxSignalInput", "Source1" },
            { SerialProtocolType.AudioBus, "CbxSCL", "SCL" },
            { SerialProtocolType.CAN, "CbxSignalInput1", "Source1" },
            { SerialProtocolType.CANFD, "CbxSignalInput1", "Source1" },
            { SerialProtocolType.FlexRay, "CbxSource1", "Source1" },
            { SerialProtocolType.I2C, "CbxSCLK", "SCLK" },
            { SerialProtocolType.LIN, "CbxSource", "Source" },
            { SerialProtocolType.MIL, "CbxSource", "Source" },
            { SerialProtocolType.RS232, "CbxSource", "Source1" },
            { SerialProtocolType.SENT, "CbxSource", "Source" },
            { SerialProtocolType.SPI, "_CLKPage.CbxCLK", "CLK" },
        };

        [Theory]
        [MemberData(nameof(DecodeSources))]
        public void DecodePanelEditsItsChannelsPresenterAndShowsItsChanges(SerialProtocolType type, string control, string property)
        {
            Ui.Run(() =>
            {
                Decodes.SetProtocolType(ChannelId.D1, type);
                var prsnt = Decodes.GetChannelPrsnt(ChannelId.D1);
                var view = Decodes.CreateProtocolView(ChannelId.D1);
                using var form = Ui.Show((Control)view);
                var box = Ui.Field<Control>(view, control);

                Pick(box, ChannelId.CH3);
                Assert.Equal(ChannelId.CH3, Get(prsnt, property));

                Set(prsnt, property, ChannelId.CH4);
                Application.DoEvents();
                Assert.Equal(ChannelId.CH4, Shown(box));
            });
        }

        public static TheoryData<SerialProtocolType, string, object, string, string, object, object, object, object> TriggerFields => new()
        {
            // protocol, condition property and value set first, control, presenter property,
            // value picked, value the presenter gets, value set on the presenter, value shown.
            { SerialProtocolType.ARINC429, null, null, "_LabelPage.CbxDataRelation", "DataRelation", ProtocolARINC429.DataRelation.Gt, ProtocolARINC429.DataRelation.Gt, ProtocolARINC429.DataRelation.Lt, ProtocolARINC429.DataRelation.Lt },
            { SerialProtocolType.AudioBus, "Condition", ProtocolAudioBus.Condition.Data, "_DataRelationPage.BtnData", "Data", "1A", 0x1Au, 0x2Bu, "0x0000002B" },
            { SerialProtocolType.CAN, null, null, "_FrameTypePage.CbxFrameType", "FrameType", ProtocolCAN.FrameType.Remote, ProtocolCAN.FrameType.Remote, ProtocolCAN.FrameType.Error, ProtocolCAN.FrameType.Error },
            { SerialProtocolType.CANFD, "Condition", ProtocolCANFD.Condition.FrameType, "_FrameTypePage.CbxFrameType", "FrameType", ProtocolCANFD.FrameType.Remote, ProtocolCANFD.FrameType.Remote, ProtocolCANFD.FrameType.Overload, ProtocolCANFD.FrameType.Overload },
            { SerialProtocolType.FlexRay, null, null, "_IndicatorPage.CbxIndicatorRelation", "Indicator", ProtocolFlexRay.Indicator.Sync, ProtocolFlexRay.Indicator.Sync, ProtocolFlexRay.Indicator.Startup, ProtocolFlexRay.Indicator.Startup },
            { SerialProtocolType.I2C, null, null, "_AddressPage.CbxRelation", "Relation", ProtocolI2C.DataRelation.Gt, ProtocolI2C.DataRelation.Gt, ProtocolI2C.DataRelation.Lt, ProtocolI2C.DataRelation.Lt },
            { SerialProtocolType.LIN, null, null, "BtnID", "ID", "1A", (byte)0x1A, (byte)0x1B, "0x1B" },
            { SerialProtocolType.MIL, null, null, "_CmdStatusPage.BtnRTA", "RTA", "1A", 0x1A, 0x1B, "1B" },
            { SerialProtocolType.RS232, "Conditions", ProtocolRS232.Conditions.数据, "CbxCompare", "Compare", ProtocolRS232.PulseCondition.Gt, ProtocolRS232.PulseCondition.Gt, ProtocolRS232.PulseCondition.Lt, ProtocolRS232.PulseCondition.Lt },
            { SerialProtocolType.SENT, "FastCondition", ProtocolSENT.FastCondition.Fast_Error, "_FastError.CbxFastyError", "FastError", ProtocolSENT.FastError.PulseError, ProtocolSENT.FastError.PulseError, ProtocolSENT.FastError.PauseError, ProtocolSENT.FastError.PauseError },
            { SerialProtocolType.SPI, null, null, "_TriggerCondition.RbgTrigModel", "SpiTrigMode", ProtocolSPI.FramingMode.IdleTime, ProtocolSPI.FramingMode.IdleTime, ProtocolSPI.FramingMode.ByCS, ProtocolSPI.FramingMode.ByCS },
        };

        [Theory]
        [MemberData(nameof(TriggerFields))]
        public void SerialTriggerPanelEditsTheTriggerPresenterAndShowsItsChanges(SerialProtocolType type, string condition, object conditionValue,
            string control, string property, object picked, object got, object set, object shown)
        {
            Ui.Run(() =>
            {
                var prsnt = Decodes.GetTrigSerialPrsnt(type);
                if (condition != null) Set(prsnt, condition, conditionValue);
                var view = Decodes.CreateTriggerSerialView(type);
                using var form = Ui.Show((Control)view);
                var box = Ui.Field<Control>(view, control);

                Pick(box, picked);
                Assert.Equal(got, Get(prsnt, property));

                Set(prsnt, property, set);
                Application.DoEvents();
                if (shown is string text) Assert.Contains(text, box.Text);
                else Assert.Equal(shown, Shown(box));
            });
        }

        public static TheoryData<SerialProtocolType, string, object> DrawnSettings => new()
        {
            { SerialProtocolType.ARINC429, "ThresholdH", 3.5 },
            { SerialProtocolType.AudioBus, "SCLThreshold", 3.5 },
            { SerialProtocolType.CAN, "SamplePoint", 60 },
            { SerialProtocolType.CANFD, "SDSignalRate", ProtocolCANFD.SDSignalRate.Rate125k },
            { SerialProtocolType.FlexRay, "ChannelType", ProtocolFlexRay.ChannelType.B },
            { SerialProtocolType.I2C, "BitWidth", ProtocolI2C.AddrBitWidth.TenBits },
            { SerialProtocolType.LIN, "Standard", ProtocolLIN.Standard._1_0_and_2_0 },
            { SerialProtocolType.MIL, "SignalRate", ProtocolMIL.SignalRate.Mbps10 },
            { SerialProtocolType.RS232, "Baud", ProtocolRS232.BPSList.Baud115200 },
            { SerialProtocolType.SENT, "Tolerance", 10 },
            { SerialProtocolType.SPI, "FramingMode", ProtocolSPI.FramingMode.IdleTime },
        };

        [Theory]
        [MemberData(nameof(DrawnSettings))]
        public void DecodeTileShowsThePresentersSettings(SerialProtocolType type, string property, object value)
        {
            var view = DecodeView.GetDecodeView(type);
            var prsnt = Decodes.GetChannelPrsnt(ChannelId.D2, type);
            var other = Decodes.GetChannelPrsnt(ChannelId.D2, type == SerialProtocolType.LIN ? SerialProtocolType.CAN : SerialProtocolType.LIN);

            var before = Paint(view, prsnt);
            Set(prsnt, property, value);
            var after = Paint(view, prsnt);

            Assert.Contains(before, x => x);
            Assert.NotEqual(before, after);
            Assert.DoesNotContain(Paint(view, other), x => x);
        }

        /// <summary>The lit pixels of a 300 × 125 tile painted white on black.</summary>
        private static bool[] Paint(DecodeView view, IProtocolPrsnt prsnt)
        {
            using var bitmap = new Bitmap(300, 125);
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 9F))
            {
                g.Clear(Color.Black);
                view.Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height), prsnt, Color.White, font);
            }
            var lit = new bool[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    lit[y * bitmap.Width + x] = bitmap.GetPixel(x, y).R > 128;
            return lit;
        }

        [Fact]
        public void HexValueOutOfRangeTypedIntoATriggerPageIsRefused()
        {
            bool stayedOpen = false;
            var prsnt = (MILTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.MIL);
            int before = prsnt.RTA;
            Ui.Run(() =>
            {
                var view = Decodes.CreateTriggerSerialView(SerialProtocolType.MIL);
                using var form = Ui.Show((Control)view);
                Ui.WhenIdle(() =>
                {
                    var pad = Ui.OpenForm<FloatForm>();
                    Press(pad.Controls.OfType<HexNumberKeyboard>().Single(), "BtnClear", "BtnFour", "BtnZero", "BtnOk"); // 0x40 > MaxRTA 0x1F
                    stayedOpen = pad.Visible;
                    Press(pad.Controls.OfType<HexNumberKeyboard>().Single(), "BtnCancel");
                });
                Ui.Click(Ui.Field<Control>(view, "_CmdStatusPage.BtnRTA"));
            });
            Assert.True(stayedOpen);
            Assert.Equal(before, prsnt.RTA);
        }

        [Fact]
        public void CanFdIdButtonShowsTheIdOfTheChosenStandard()
        {
            Ui.Run(() =>
            {
                var prsnt = (CANFDTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.CANFD);
                prsnt.Condition = ProtocolCANFD.Condition.IDField;
                prsnt.IDStandard = ProtocolCANFD.IDStandard.ID29;
                prsnt.StandardID = 0x7F;
                prsnt.ExtendedID = 0x1ABCDE;
                var view = Decodes.CreateTriggerSerialView(SerialProtocolType.CANFD);
                using var form = Ui.Show((Control)view);
                var button = Ui.Field<Control>(view, "_IDPage.BtnStandardID");
                Assert.Equal("0x001ABCDE", button.Text);

                prsnt.StandardID = 0x12;
                Application.DoEvents();
                Assert.Equal("0x001ABCDE", button.Text);

                prsnt.IDStandard = ProtocolCANFD.IDStandard.ID11;
                prsnt.ExtendedID = 0x2345;
                Application.DoEvents();
                Assert.Equal("0x012", button.Text);
            });
        }

        [Fact]
        public void FlexRayDataLengthStepPastEightBytesShowsTheHighWord()
        {
            var prsnt = (FlexRayTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.FlexRay);
            var condition = prsnt.Condition;
            var count = prsnt.ByteCount;
            try
            {
                Ui.Run(() =>
                {
                    prsnt.Condition = ProtocolFlexRay.Condition.IDData;
                    prsnt.ByteCount = 7;
                    var view = Decodes.CreateTriggerSerialView(SerialProtocolType.FlexRay);
                    using var form = Ui.Show((Control)view);
                    var box = Ui.Field<Control>(view, "_DataPage.BtnTrigDataLen");
                    var high = Ui.Field<Control>(view, "_DataPage.BtnDataH");
                    Assert.False(high.Visible);

                    var add = new Point(box.Width - 2, box.Height / 2);
                    Ui.MouseDown(box, add);
                    Ui.MouseUp(box, add);
                    Application.DoEvents();

                    Assert.Equal(8, prsnt.ByteCount);
                    Assert.True(high.Visible);
                });
            }
            finally
            {
                prsnt.Condition = condition;
                prsnt.ByteCount = count;
            }
        }

        [Fact]
        public void LinTriggerPanelShowsItsButtonsWholeAfterAConditionChangeWhileHidden()
        {
            Ui.Run(() =>
            {
                var prsnt = (LINTrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.LIN);
                prsnt.Condition = ProtocolLIN.Condition.DataRelation;
                var view = (Control)Decodes.CreateTriggerSerialView(SerialProtocolType.LIN);
                using var form = Ui.Show(view);
                form.Hide();
                prsnt.Condition = ProtocolLIN.Condition.ID;
                Application.DoEvents();
                form.Show();
                Application.DoEvents();

                var button = Ui.Field<Control>(view, "BtnID");
                Assert.True(button.Visible);
                Assert.InRange(button.Bottom, 1, view.Height);
            });
        }

        [Fact]
        public void Rs232TriggerPanelShowsTheEndOfPacketCharacterForTheEopCondition()
        {
            Ui.Run(() =>
            {
                var prsnt = (RS232TrigSerialPrsnt)Decodes.GetTrigSerialPrsnt(SerialProtocolType.RS232);
                prsnt.Conditions = ProtocolRS232.Conditions.数据;
                prsnt.EOPChar = '\n';
                var view = (Control)Decodes.CreateTriggerSerialView(SerialProtocolType.RS232);
                using var form = Ui.Show(view);
                prsnt.Conditions = ProtocolRS232.Conditions.EOP;
                Application.DoEvents();

                var button = Ui.Field<Control>(view, "BtnValue");
                Assert.True(button.Visible);
                Assert.StartsWith("0x0A", button.Text);
            });
        }

        [Fact]
        public void HotKnobAdjustsThePropertyOfTheClickedControl()
        {
            Ui.Run(() =>
            {
                Decodes.SetProtocolType(ChannelId.D3, SerialProtocolType.LIN);
                var prsnt = (LINDecodePrsnt)Decodes.GetChannelPrsnt(ChannelId.D3);
                var view = Decodes.CreateProtocolView(ChannelId.D3);
                using var form = Ui.Show((Control)view);
                var button = Ui.Field<Control>(view, "BtnThreshold");
                prsnt.Threshold = 6;

                Ui.Click(button);
                ControlsHotKnob.Default.Turn(5);
                Application.DoEvents();

                Assert.Equal(6.1, prsnt.Threshold, 9);
                Assert.Equal(SIHelper.ValueChangeToSI(6.1, 2, "V", 1000), button.Text);
                ControlsHotKnob.Default.Release();
                Assert.False(ControlsHotKnob.Default.Turn(1));
            });
        }

        [Fact]
        public void TriggerDecoderPanelMirrorsItsSettingsIntoTheChannelDecoder()
        {
            Ui.Run(() =>
            {
                Decodes.SetProtocolType(ChannelId.D0, SerialProtocolType.LIN);
                var channel = (LINDecodePrsnt)Decodes.GetChannelPrsnt(ChannelId.D0);
                var trigger = (LINDecodePrsnt)ProtocolPrsnt.GetTrigSerialDecodePrsnt(Dso, SerialProtocolType.LIN);
                var view = Decodes.CreateTriggerDecodeView(SerialProtocolType.LIN);
                using var form = Ui.Show((Control)view);

                Pick(Ui.Field<Control>(view, "CbxSource"), ChannelId.CH2);
                Application.DoEvents();

                Assert.True(trigger.IsTrigger);
                Assert.Equal(ChannelId.CH2, trigger.Source);
                Assert.Equal(ChannelId.CH2, channel.Source);
            });
        }

        [Fact]
        public void DecodeChannelKeepsEachProtocolsSettingsAcrossProtocolSwitches()
        {
            var set = new DecodePrsntSet();
            set.SetProtocolType(ChannelId.D1, SerialProtocolType.CAN);
            var can = (CANDecodePrsnt)set.GetChannelPrsnt(ChannelId.D1);
            can.SamplePoint = 60;

            set.SetProtocolType(ChannelId.D1, SerialProtocolType.SPI);
            Assert.IsType<SPIDecodePrsnt>(set.GetChannelPrsnt(ChannelId.D1));
            Assert.Contains(set.GetChannelPrsnt(ChannelId.D1), set.GetChannelPrsnts());
            set.SetProtocolType(ChannelId.D1, SerialProtocolType.CAN);

            Assert.Same(can, set.GetChannelPrsnt(ChannelId.D1));
            Assert.Equal(60, can.SamplePoint);
            Assert.Same(can, can.GetDecodePrsnt(ChannelId.D1));
            Assert.Throws<ArgumentOutOfRangeException>(() => set.SetProtocolType(ChannelId.CH1, SerialProtocolType.CAN));
        }

        [Fact]
        public void ChoosingAPresetRateSetsTheRateInUse()
        {
            var can = new CANDecodePrsnt();
            var rs232 = new RS232DecodePrsnt();

            can.SignalRate = ProtocolCAN.SignalRate.Rate125k;
            rs232.Baud = ProtocolRS232.BPSList.Baud115200;
            Assert.Equal(125000, can.CustomSignalRate);
            Assert.Equal(115200u, rs232.BitRate);

            // A custom rate keeps the rate in use as it was.
            can.SignalRate = ProtocolCAN.SignalRate.User;
            rs232.Baud = ProtocolRS232.BPSList.ADAPTED;
            Assert.Equal(125000, can.CustomSignalRate);
            Assert.Equal(115200u, rs232.BitRate);
        }
    }
}
