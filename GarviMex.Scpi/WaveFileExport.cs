using System.Globalization;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager.WebSocket;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The web panel's wave export (<see cref="SCPIManager.SCPIManager.GetWaveDataFile"/>): the latest
    /// frame of the requested analog input written as a file the waveform file tool reads back,
    /// into the folder the web panel serves it from.
    /// </summary>
    public class WaveFileExport
    {
        /// <summary>Format codes of the request (the web panel's export form).</summary>
        public const int Csv = 0;
        public const int Bin = 1;

        /// <summary>Header lines of a CSV file before the samples (the waveform file tool skips them).</summary>
        public const int CsvHeaderLines = 11;

        private readonly DsoPrsnt _Dso;

        public WaveFileExport(DsoPrsnt dso, string folder)
        {
            _Dso = dso;
            Folder = folder;
        }

        /// <summary>Where the files go: the web panel's wwwroot.</summary>
        public string Folder { get; }

        /// <summary>
        /// Writes the file; false when the input does not exist or has no frame, the format is
        /// unknown or the name is empty.
        /// </summary>
        public bool Save(WaveSaveRequest request)
        {
            var name = Path.GetFileName(request?.FileName ?? "");
            if (name.Length == 0 || request.ChannelID < 1) return false;
            if (!_Dso.TryGetChannel(ChannelIdExt.MinAChId + (request.ChannelID - 1), out var chnl) || chnl is not AnalogPrsnt analog) return false;
            WfmPack pack;
            lock (UpdateVuTask.VuLocker) pack = analog.Pack;
            if (pack == null) return false;

            Directory.CreateDirectory(Folder);
            var path = Path.Combine(Folder, name);
            switch (request.Format)
            {
                case Bin:
                    using (var stream = File.Create(path)) BinaryConvert.Serialize(stream, pack);
                    return true;
                case Csv:
                    File.WriteAllLines(path, CsvLines(analog, pack));
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The header, then one line per sample: time from the trigger (µs), value (mV).</summary>
        private static IEnumerable<string> CsvLines(AnalogPrsnt analog, WfmPack pack)
        {
            var c = CultureInfo.InvariantCulture;
            var p = pack.Properties;
            var header = new List<string>
            {
                $"Source,{analog.Label}",
                $"Points,{pack.Length}",
                string.Format(c, "SampleInterval(s),{0:R}", p.SampInterval),
                string.Format(c, "FirstSample(s),{0:R}", p.TmbPosition.Item2),
                string.Format(c, "Timebase(s/div),{0:R}", p.TmbScale.Item2),
                string.Format(c, "Scale(mV/div),{0:R}", analog.ScaleBymV),
                string.Format(c, "Offset(div),{0:R}", analog.PosIndexBymDiv / Constants.IDX_PER_YDIV),
                $"Coupling,{analog.Coupling}",
                $"Time,{DateTime.Now:yyyy-MM-dd HH:mm:ss}",
                "",
                "Time(us),Amplitude(mV)",
            };
            int n = pack.Buffer.GetLength(1);
            return header.Concat(Enumerable.Range(0, n).Select(i =>
                string.Format(c, "{0:R},{1:R}", (p.TmbPosition.Item2 + i * p.SampInterval) * 1e6, pack.Buffer[0, i])));
        }
    }
}
