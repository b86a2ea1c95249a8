using GarviMex.ComModel;
using GarviMex.Core;
using Xunit;

namespace GarviMex.Scpi.Tests
{
    /// <summary>The rules of the program's command dictionary: what a setting becomes in its presenter, and what it refuses.</summary>
    [Collection("Program")]
    public class DictionaryTests
    {
        private readonly RemoteProgram _Program;

        public DictionaryTests(RemoteProgram program) => _Program = program;

        [Fact]
        public void TimebaseAndTriggerSettingsReachTheirPresenters()
        {
            var edge = (TrigEdgePrsnt)_Program.Dso.GetTrigger(TriggerType.Edge);
            // A timebase between two steps takes the step below it; a trigger type without a
            // presenter (pulse width) is refused, one with a presenter (runt) taken.
            Assert.Equal("2.00000E-004;3.00000E-001;NORM",
                _Program.Query(":TIM:SCAL 3E-4;:TIMebase:SCALe?;:TRIG:EDG:LEV 0.3;:TRIG:EDG:LEV?;:TRIG:MODE NORMal;:TRIG:MODE?"));
            Assert.Equal("", _Program.Query(":TRIG:TYP PWID;:TRIG:TYP?"));
            Assert.Equal("UND", _Program.Query(":TRIG:TYPe UNDerthrow;:TRIG:TYP?"));
            Assert.Equal(2e-4, _Program.Dso.Timebase.Scale);
            Assert.Equal(0.3, edge.Level);
            Assert.Equal(TriggerMode.Normal, TriggerPrsnt.Mode);
            Assert.Equal(TriggerType.Runt, TriggerPrsnt.Type);
            _Program.Query(":TRIG:TYP EDG;:TRIG:MODE AUTO;:TRIG:MODE?");
        }

        [Fact]
        public void ChannelSettingsOutsideTheInputsChoicesAreRefused()
        {
            var ch2 = (AnalogPrsnt)(_Program.Dso.TryGetChannel(ChannelId.CH2, out var chnl) ? chnl : null);
            Assert.Equal("AC;20M", _Program.Query(":CHAN2:COUP AC;:CHAN2:BWL 20M;:CHAN2:COUP?;:CHAN2:BWL?"));
            // No 50 ohm input: the line is refused from there on.
            Assert.Equal("", _Program.Query(":CHAN2:COUP DC50;:CHAN2:BWL OFF;:CHAN2:BWL?"));
            Assert.Equal(AnaChnlCoupling.AC, ch2.Coupling);
            Assert.Equal(20, ch2.Bandwidth);
        }

        [Fact]
        public void WaveformDataIsTheLatestFrameOfTheSource()
        {
            var ch2 = (AnalogPrsnt)(_Program.Dso.TryGetChannel(ChannelId.CH2, out var chnl) ? chnl : null);
            _Program.Query(":CHAN2:DISP ON;:CHAN2:DISP?");
            Assert.True(RemoteProgram.WaitFor(() => ch2.Pack != null));

            var ascii = _Program.Query(":WAV:SOUR CHANnel2;:WAV:FORM ASCii;:WAV:POIN 16;:WAV:DATA?").Split(',');
            Assert.Equal(16, ascii.Length);
            Assert.All(ascii, v => Assert.InRange(double.Parse(v), -1.5, 1.5));
            // BYTE: one byte per point in a #9 block.
            Assert.StartsWith("#9000000016", _Program.Query(":WAV:FORM BYTE;:WAV:DATA?"));
        }

        [Fact]
        public void MeasurementItemAndMathChannelReachTheirPresenters()
        {
            var ch1 = (AnalogPrsnt)(_Program.Dso.TryGetChannel(ChannelId.CH1, out var chnl) ? chnl : null);
            _Program.Query(":CHAN1:DISP ON;:CHAN1:SCAL 0.5;:CHAN1:DISP?");
            // An item just past the last is added: CH1's peak-to-peak of the 1 V sine.
            int n = _Program.Dso.Measure.Presenter.Count + 1;
            Assert.Equal("PKPK;CHAN1", _Program.Query($":MEAS:ITEM{n}:TYPe PKPK;:MEAS:ITEM{n}:SOURce CHANnel1;:MEAS:ITEM{n}:TYP?;:MEAS:ITEM{n}:SOUR?"));
            var item = _Program.Dso.Measure.Presenter[n - 1];
            Assert.True(RemoteProgram.WaitFor(() => item.Statistic.Count > 2));
            Assert.InRange(double.Parse(_Program.Query($":MEAS:ITEM{n}:VAL?")), 1.8, 2.3);
            Assert.NotEqual("0", _Program.Query($":MEAS:ITEM{n}:COUN:POP?"));

            var math = _Program.Dso.Maths.First(x => !x.Active);
            var name = $"M{math.Id - ChannelId.Math1 + 1}";
            Assert.Contains(name, _Program.Query(":MATH:ADDN;:MATH:LIST?").Split(','));
            Assert.Equal("2.00000E+000", _Program.Query($":MATH:MATH{name.Substring(1)}:SCAL 2;:MATH:MATH{name.Substring(1)}:SCAL?"));
            Assert.DoesNotContain(name, _Program.Query($":MATH:MATH{name.Substring(1)}:DEL;:MATH:LIST?").Split(','));
            Assert.False(math.Active);
        }

        [Fact]
        public void MathTypeKeepsTheSourceAndOnlyASpectrumTakesSpectrumSettings()
        {
            var m2 = _Program.Dso.Maths[1];
            // A formula has no window: the line is refused from there on.
            Assert.Equal("", _Program.Query(":MATH:MATH2:FFT:WIND HAMM;:MATH:MATH2:SOUR R1;:MATH:MATH2:SOUR?"));
            Assert.Equal("HIST;R1", _Program.Query(":MATH:MATH2:SOUR R1;:MATH:MATH2:TYP HISTgram;:MATH:MATH2:TYP?;:MATH:MATH2:SOUR?"));
            Assert.Equal("FFT;R1;FLAT;POW;VRMS", _Program.Query(":MATH:MATH2:TYPe FFT;:MATH:MATH2:FFT:WIND FLATtop;:MATH:MATH2:FFT:OUTT POWer;:MATH:MATH2:FFT:UNIT VRMS;" +
                ":MATH:MATH2:TYP?;:MATH:MATH2:FFT:SOUR?;:MATH:MATH2:FFT:WIND?;:MATH:MATH2:FFT:OUTT?;:MATH:MATH2:FFT:UNIT?"));
            // dB of volts is the presenter's amplitude in dB.
            Assert.Equal("AMPL;DBVR", _Program.Query(":MATH:MATH2:FFT:UNIT DBVRms;:MATH:MATH2:FFT:OUTT?;:MATH:MATH2:FFT:UNIT?"));
            var fft = Assert.IsType<MathFftArg>(m2.Args);
            Assert.Equal((ChannelId.Ref1, GarviMex.MathExt.WindowType.Flattop, GarviMex.MathExt.FFTResultOpt.dB, GarviMex.MathExt.FFTCoordUnit.Vrms), (fft.Source, fft.Window, fft.ResultType, fft.CoordUnit));
            Assert.Equal("CUST", _Program.Query(":MATH:MATH2:TYP CUST;:MATH:MATH2:SOUR CHAN1;:MATH:MATH2:TYP?"));
        }

        [Fact]
        public void StopHoldsTheAcquisitionAndRunResumesIt()
        {
            // The frame on its way when :STOP came is counted before the reply: none comes after it.
            _Program.Query(":STOP;*OPC?");
            var frames = _Program.Dso.FrameCount;
            Assert.False(RemoteProgram.WaitFor(() => _Program.Dso.FrameCount != frames, 300));

            _Program.Query(":RUN;*OPC?");
            Assert.True(RemoteProgram.WaitFor(() => _Program.Dso.FrameCount > frames));
        }
    }
}
