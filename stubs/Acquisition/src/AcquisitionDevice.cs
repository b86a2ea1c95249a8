// Stand-in for the oscilloscope's acquisition hardware (ADC front end, trigger and sample memory),
// which is a device that cannot be had here. Each analog input is fed by a signal generator set
// from AcquisitionSettings (shape, frequency, amplitude, offset, noise); Acquire() records one frame
// of samples per enabled input at the set sample rate, placed by an edge trigger when one is found.
// The input protection reports an over-voltage when an enabled input's signal exceeds the limit set for it.
using System.Xml.Serialization;

namespace Acquisition
{
    public enum SignalShape
    {
        Sine,
        Square,
        Triangle,
        Sawtooth,
        Dc,
    }

    /// <summary>
    /// The signal on one analog input, in volts and hertz.
    /// </summary>
    public class InputSignal
    {
        public SignalShape Shape { get; set; } = SignalShape.Sine;
        public double Frequency { get; set; } = 1000;
        public double Amplitude { get; set; } = 1;
        public double Offset { get; set; }
        /// <summary>Peak of the random noise added to every sample.</summary>
        public double Noise { get; set; } = 0.01;
        /// <summary>Volts above which the input's protection reports an over-voltage; none: never.</summary>
        public double? OverVoltageLimit { get; set; }

        /// <summary>Largest voltage (either sign) the signal reaches, noise aside.</summary>
        public double Peak => Math.Abs(Offset) + (Shape == SignalShape.Dc ? 0 : Math.Abs(Amplitude));

        public double ValueAt(double t)
        {
            double phase = Frequency * t;
            phase -= Math.Floor(phase);
            double v = Shape switch
            {
                SignalShape.Sine => Math.Sin(2 * Math.PI * phase),
                SignalShape.Square => phase < 0.5 ? 1 : -1,
                SignalShape.Triangle => phase < 0.5 ? 4 * phase - 1 : 3 - 4 * phase,
                SignalShape.Sawtooth => 2 * phase - 1,
                _ => 0,
            };
            return Offset + Amplitude * v;
        }
    }

    /// <summary>
    /// The device's setting: the signal on each input. Read from an XML file when one is given.
    /// </summary>
    public class AcquisitionSettings
    {
        public List<InputSignal> Inputs { get; set; } = new List<InputSignal>();

        public static AcquisitionSettings CreateDefault(int inputs)
        {
            var shapes = new[] { SignalShape.Sine, SignalShape.Square, SignalShape.Triangle, SignalShape.Sawtooth };
            var settings = new AcquisitionSettings();
            for (int i = 0; i < inputs; i++)
            {
                settings.Inputs.Add(new InputSignal { Shape = shapes[i % shapes.Length], Frequency = 1000 * (i + 1), Amplitude = 1.0 / (i + 1) });
            }
            return settings;
        }

        /// <summary>
        /// The settings in <paramref name="file"/>, or the default for <paramref name="inputs"/>
        /// inputs when there is no such file.
        /// </summary>
        public static AcquisitionSettings Load(string file, int inputs)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return CreateDefault(inputs);
            using var stream = File.OpenRead(file);
            var settings = (AcquisitionSettings)new XmlSerializer(typeof(AcquisitionSettings)).Deserialize(stream);
            while (settings.Inputs.Count < inputs) settings.Inputs.Add(new InputSignal { Shape = SignalShape.Dc, Amplitude = 0 });
            return settings;
        }
    }

    /// <summary>
    /// One recorded frame: volts per enabled input (null for a disabled one).
    /// </summary>
    public class AcquiredFrame
    {
        public long Sequence { get; internal set; }
        public double SampleInterval { get; internal set; }
        public bool Triggered { get; internal set; }
        /// <summary>Index of the trigger sample within the frame.</summary>
        public int TriggerIndex { get; internal set; }
        public double[][] Samples { get; internal set; }
    }

    /// <summary>
    /// The acquisition hardware: inputs are enabled, the sample rate, record length and trigger set,
    /// then every <see cref="Acquire"/> records the next frame. Time runs on between frames, so
    /// untriggered frames drift like a free-running scope.
    /// </summary>
    public class AcquisitionDevice
    {
        private readonly object _Lock = new object();
        private readonly Random _Random = new Random(1);
        private readonly bool[] _Enabled;
        private bool[] _OverVoltage;
        private double _Time;
        private long _Sequence;

        public AcquisitionDevice(AcquisitionSettings settings)
        {
            Settings = settings;
            _Enabled = new bool[settings.Inputs.Count];
            _OverVoltage = new bool[settings.Inputs.Count];
        }

        /// <summary>
        /// Raised, on the thread that acquires, when the signal of an enabled input came above its
        /// <see cref="InputSignal.OverVoltageLimit"/>: true for each enabled input above its limit.
        /// </summary>
        public event EventHandler<bool[]> OverVoltage;

        public AcquisitionSettings Settings { get; }

        public int InputCount => _Enabled.Length;

        public double SampleRate { get; set; } = 1e6;

        public int RecordLength { get; set; } = 2000;

        /// <summary>Input the edge trigger watches; -1 for none (free run).</summary>
        public int TriggerInput { get; set; } = -1;

        public double TriggerLevel { get; set; }

        public bool TriggerRising { get; set; } = true;

        /// <summary>Place of the trigger in the frame, 0 (left edge) to 1 (right edge).</summary>
        public double TriggerPosition { get; set; } = 0.5;

        public bool IsEnabled(int input) { lock (_Lock) return _Enabled[input]; }

        public void Enable(int input, bool enabled) { lock (_Lock) _Enabled[input] = enabled; }

        public AcquiredFrame Acquire()
        {
            ReportOverVoltage();
            lock (_Lock)
            {
                int length = Math.Max(2, RecordLength);
                double dt = 1 / SampleRate;
                int pre = (int)Math.Round(Math.Clamp(TriggerPosition, 0, 1) * (length - 1));

                // Search one frame length past the pre-trigger part for the trigger edge.
                int start = 0;
                bool triggered = false;
                if (TriggerInput >= 0 && TriggerInput < _Enabled.Length)
                {
                    var input = Settings.Inputs[TriggerInput];
                    double previous = input.ValueAt(_Time + pre * dt);
                    for (int i = pre + 1; i < pre + length; i++)
                    {
                        double value = input.ValueAt(_Time + i * dt);
                        bool crossed = TriggerRising ? previous < TriggerLevel && value >= TriggerLevel : previous > TriggerLevel && value <= TriggerLevel;
                        previous = value;
                        if (crossed)
                        {
                            start = i - pre;
                            triggered = true;
                            break;
                        }
                    }
                }

                var samples = new double[_Enabled.Length][];
                double t0 = _Time + start * dt;
                for (int ch = 0; ch < _Enabled.Length; ch++)
                {
                    if (!_Enabled[ch]) continue;
                    var input = Settings.Inputs[ch];
                    var data = new double[length];
                    for (int i = 0; i < length; i++)
                    {
                        data[i] = input.ValueAt(t0 + i * dt) + input.Noise * (2 * _Random.NextDouble() - 1);
                    }
                    samples[ch] = data;
                }

                _Time = t0 + length * dt + _Random.NextDouble() * length * dt;
                return new AcquiredFrame { Sequence = ++_Sequence, SampleInterval = dt, Triggered = triggered, TriggerIndex = pre, Samples = samples };
            }
        }

        /// <summary>The input protection: reports once each time an enabled input comes above its limit.</summary>
        private void ReportOverVoltage()
        {
            bool[] over;
            bool tripped;
            lock (_Lock)
            {
                over = Settings.Inputs.Take(_Enabled.Length).Select((x, i) => _Enabled[i] && x.OverVoltageLimit is double limit && x.Peak > limit).ToArray();
                tripped = over.Where((x, i) => x && !_OverVoltage[i]).Any();
                _OverVoltage = over;
            }
            if (tripped) OverVoltage?.Invoke(this, over);
        }
    }
}
