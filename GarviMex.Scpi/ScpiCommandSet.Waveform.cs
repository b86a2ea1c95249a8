using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// Reading waveform data (:WAVeform): the source input, the format (BYTE: one byte per point,
    /// the point's height on the screen, 0 at the bottom and 255 at the top; ASCii: the volts of each
    /// point in scientific notation, comma-separated), how many points, and the data of the latest frame.
    /// </summary>
    public partial class ScpiCommandSet
    {
        private static readonly string[] _WaveFormats = { "BYTE", "ASCii" };

        private ChannelId _WaveSource = ChannelId.CH1;
        private int _WaveFormat;
        private int _WavePoints;

        private void AddWaveformCommands()
        {
            AddValue(":WAVeform:SOURce",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, SourceName(_WaveSource)),
                p =>
                {
                    if (Source(Text(p)) is not ChannelId id || !id.IsAnalog() || !Dso.TryGetChannel(id, out _)) return false;
                    _WaveSource = id;
                    return true;
                });
            AddValue(":WAVeform:FORMat",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, _WaveFormats[_WaveFormat].ToUpperInvariant()),
                p =>
                {
                    int i = Choice(p, _WaveFormats);
                    if (i < 0) return false;
                    _WaveFormat = i;
                    return true;
                });
            // 0 (the default) reads the whole frame.
            AddValue(":WAVeform:POINts",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, _WavePoints.ToString()),
                p =>
                {
                    if (!Number(p, out var points) || points < 0) return false;
                    _WavePoints = (int)points;
                    return true;
                });
            Add(":WAVeform:DATA", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
            {
                if (!Dso.TryGetChannel(_WaveSource, out var chnl) || chnl is not AnalogPrsnt analog) return false;
                double[] mV;
                lock (UpdateVuTask.VuLocker)
                {
                    var pack = analog.Pack;
                    if (pack == null) return false;
                    int n = pack.Buffer.GetLength(1);
                    if (_WavePoints > 0) n = Math.Min(n, _WavePoints);
                    mV = new double[n];
                    for (int i = 0; i < n; i++) mV[i] = pack.Buffer[0, i];
                }
                if (_WaveFormat == 1)
                    return Reply(ref m, string.Join(",", mV.Select(v => (v / 1000).ToString("0.00000E+000", System.Globalization.CultureInfo.InvariantCulture))));

                double range = Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV;
                var bytes = mV.Select(v =>
                {
                    double y = v / analog.ScaleBymV * Constants.IDX_PER_YDIV + analog.PosIndexBymDiv;
                    return (byte)Math.Clamp(Math.Round((y + range / 2) / range * 255), 0, 255);
                }).ToArray();
                return ReplyBlock(ref m, bytes);
            });
        }
    }
}
