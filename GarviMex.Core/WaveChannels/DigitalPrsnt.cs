using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// The digital (logic) channel: <see cref="BitLength"/> logic inputs D0..D15, one lane each.
    /// The logic probe takes the analog inputs' signals: bit n samples input n (modulo the number
    /// of inputs) against <see cref="Threshold"/>. The view block holds one row of 0/1 per bit.
    /// </summary>
    public class DigitalPrsnt : ChannelPrsnt
    {
        private readonly bool[] _Actives = new bool[ChannelIdExt.DigiChnlNum];
        private readonly Color[] _Colors = new Color[ChannelIdExt.DigiChnlNum];
        private readonly string[] _Labels = new string[ChannelIdExt.DigiChnlNum];
        private readonly bool[] _LabelVisibles = new bool[ChannelIdExt.DigiChnlNum];
        private readonly double[] _PosIndexes = new double[ChannelIdExt.DigiChnlNum];
        private int _FocusBitId;
        private double _Threshold;

        public DigitalPrsnt(ChannelId id, SamplingPrsnt sampling) : base(id, sampling)
        {
            Label = "D";
            DrawColor = Color.LimeGreen;
            double laneHeight = Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / (double)BitLength;
            for (int i = 0; i < BitLength; i++)
            {
                _Actives[i] = true;
                _Colors[i] = i % 2 == 0 ? Color.LimeGreen : Color.Gold;
                _Labels[i] = $"D{i}";
                _LabelVisibles[i] = true;
                _PosIndexes[i] = -Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0 + laneHeight * (BitLength - 1 - i) + laneHeight * 0.2;
            }
        }

        public int BitLength => ChannelIdExt.DigiChnlNum;

        /// <summary>The bit the user works on.</summary>
        public int FocusBitId { get => _FocusBitId; set => SetProperty(ref _FocusBitId, Math.Clamp(value, 0, BitLength - 1)); }

        /// <summary>Logic threshold (V).</summary>
        public double Threshold { get => _Threshold; set => SetProperty(ref _Threshold, value); }

        public override int ScaleIndex { get => 0; set { } }

        public override Prefix Prefix => Prefix.None;

        public override string Unit => "";

        public bool GetActiveAt(int bit) => _Actives[bit];

        public void SetActiveAt(int bit, bool active) { _Actives[bit] = active; UpdateView(nameof(GetActiveAt)); }

        public Color GetColorAt(int bit) => _Colors[bit];

        public string GetLabelAt(int bit) => _Labels[bit];

        public bool GetLabelVisibltyAt(int bit) => _LabelVisibles[bit];

        /// <summary>Y index of bit <paramref name="bit"/>'s logic 0.</summary>
        public double GetPosIndexAt(int bit) => _PosIndexes[bit];

        public void SetPosIndexAt(int bit, double posIndex)
        {
            _PosIndexes[bit] = Math.Clamp(posIndex, -MaxPosIndex, MaxPosIndex);
            UpdateView(nameof(GetPosIndexAt));
        }

        /// <summary>
        /// Takes one frame of the inputs (volts per input, null when not recorded): each bit is its
        /// input above the threshold; a bit whose input was not recorded stays 0.
        /// </summary>
        internal void SetFrame(double[][] inputs)
        {
            if (!Active || inputs == null || inputs.Length == 0)
            {
                VuDatabase.Current = null;
                return;
            }
            int n = inputs.Where(x => x != null).Select(x => x.Length).DefaultIfEmpty(0).Max();
            if (n == 0)
            {
                VuDatabase.Current = null;
                return;
            }
            var block = new double[BitLength, n];
            for (int bit = 0; bit < BitLength; bit++)
            {
                var input = inputs[bit % inputs.Length];
                if (input == null) continue;
                for (int i = 0; i < n && i < input.Length; i++) block[bit, i] = input[i] > Threshold ? 1 : 0;
            }
            VuDatabase.Current = new WfmVuBlock { Buffer = block, Start = 0, ZoomRatio = n / Constants.MAX_XPOS_IDX };
        }
    }
}
