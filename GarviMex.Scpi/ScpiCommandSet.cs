using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The program's SCPI command dictionary, handed to <see cref="SCPIManager.SCPIManager.Start"/>: the
    /// commands the remote-control core itself sends (*IDN?, :SYST:INFO?, :FACT:WEB:LANG,
    /// :FACT:WEB:MAN?, the calibration tool's idn?) and the documented commands (SCPI command table
    /// of the web panel) whose presenter or setting the program has, each bound to it.
    /// Keys are the short forms (":CHAN&lt;n&gt;:SCAL"), each element's command string the long form.
    /// </summary>
    public partial class ScpiCommandSet
    {
        private readonly SortedDictionary<string, ScpiCmdElement> _Commands = new SortedDictionary<string, ScpiCmdElement>(StringComparer.Ordinal);

        public ScpiCommandSet(DsoPrsnt dso, AppConfig config)
        {
            Dso = dso;
            Config = config;
            AddCommonCommands();
            AddSystemCommands();
            AddChannelCommands();
            AddTimebaseCommands();
            AddTriggerCommands();
            AddWaveformCommands();
            AddMeasureCommands();
            AddMathCommands();
        }

        public DsoPrsnt Dso { get; }

        public AppConfig Config { get; }

        /// <summary>The dictionary, keyed by short form.</summary>
        public SortedDictionary<string, ScpiCmdElement> Commands => _Commands;

        /// <summary>The program's version, as *IDN? and :SYST:INFO? report it.</summary>
        public static string SoftwareVersion => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ScpiCommandSet).Assembly).GetName().Version.ToString();

        #region Building the dictionary

        /// <summary>
        /// Adds one command given by its long form (":CHANnel&lt;n&gt;:SCALe"); its key is the short
        /// form, the leading capitals of each level (":CHAN&lt;n&gt;:SCAL").
        /// </summary>
        private void Add(string longForm, ScpiCmdType type, SCPICMD_QueryFunction query, SCPICMD_SettingFunction setting = null)
        {
            var key = string.Join(":", longForm.Split(':').Select(level => Regex.Match(level, @"^[A-Z0-9*]*").Value + Regex.Match(level, "<[a-z]+>").Value));
            _Commands.Add(key, new ScpiCmdElement(longForm, type, query, setting));
        }

        /// <summary>A setting-and-query command over one value.</summary>
        private void AddValue(string longForm, SCPICMD_QueryFunction query, SCPICMD_SettingFunction setting) =>
            Add(longForm, ScpiCmdType.SettingQuery, query, setting);

        #endregion

        #region Parameters and replies

        /// <summary>The text of parameter <paramref name="index"/>, null when it was not given.</summary>
        protected static string Text(SCPICommandProcessFuncParam p, int index = 0) =>
            p.Params != null && p.Params.Count > index ? Encoding.Default.GetString(p.Params[index]).Trim() : null;

        /// <summary>Parameter <paramref name="index"/> as a number (decimal point, exponent allowed).</summary>
        protected static bool Number(SCPICommandProcessFuncParam p, out double value, int index = 0) =>
            double.TryParse(Text(p, index), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && !double.IsNaN(value) && !double.IsInfinity(value);

        /// <summary>
        /// Which of <paramref name="choices"/> (written as in the command table, "NORMal") the
        /// parameter names, by its short form ("NORM") or its long form ("NORMAL"), in any case; -1
        /// for none.
        /// </summary>
        protected static int Choice(SCPICommandProcessFuncParam p, params string[] choices)
        {
            var text = Text(p)?.ToUpperInvariant();
            if (string.IsNullOrEmpty(text)) return -1;
            return Array.FindIndex(choices, c => text == ShortForm(c) || text == c.ToUpperInvariant());
        }

        /// <summary>The short form of a keyword: its leading capitals and digits ("NORMal" gives "NORM").</summary>
        protected static string ShortForm(string keyword)
        {
            var head = Regex.Match(keyword, "^[A-Z0-9]+").Value;
            return head.Length > 0 ? head : keyword.ToUpperInvariant();
        }

        /// <summary>A text reply (sent as it is).</summary>
        protected static bool Reply(ref SCPISendMessage message, string text)
        {
            message.SendData = Encoding.UTF8.GetBytes(text ?? "");
            message.UsingScientificNotation = false;
            return true;
        }

        /// <summary>A number reply, which the core sends in scientific notation (5.00000E-001).</summary>
        protected static bool Reply(ref SCPISendMessage message, double value)
        {
            message.SendData = Encoding.UTF8.GetBytes(value.ToString("R", CultureInfo.InvariantCulture));
            return true;
        }

        /// <summary>A binary data block (the core puts the #9 length header before it).</summary>
        protected static bool ReplyBlock(ref SCPISendMessage message, byte[] data)
        {
            message.SendData = data;
            message.IsDataBlock = true;
            return true;
        }

        #endregion

        #region Sources

        /// <summary>
        /// The channel a source parameter names: CHANnel1..4 (or CHAN1, C1), M1..8 (math), R1..16
        /// (reference), B1..4 (bus decode), D1..16 (digital bits), EXT; null for none.
        /// </summary>
        protected static ChannelId? Source(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            var m = Regex.Match(text.ToUpperInvariant(), @"^(CHANNEL|CHAN|C|M|R|B|D)(\d+)$");
            if (!m.Success) return text.ToUpperInvariant() == "EXT" ? ChannelId.CHAN_EXT : null;
            int n = int.Parse(m.Groups[2].Value);
            if (n < 1) return null;
            switch (m.Groups[1].Value)
            {
                case "M" when n <= 8: return ChannelId.Math1 + (n - 1);
                case "R" when n <= 16: return ChannelId.Ref1 + (n - 1);
                case "B" when n <= 4: return ChannelId.D0 + (n - 1);
                case "D" when n <= 16: return ChannelId.C500 + (n - 1);
                case "M": case "R": case "B": case "D": return null;
                default: return n <= ChannelIdExt.AnaChnlNum ? ChannelIdExt.MinAChId + (n - 1) : null;
            }
        }

        /// <summary>The short name of a source, as queries return it (CHAN1, M1, R1, B1, D1, EXT).</summary>
        protected static string SourceName(ChannelId? id)
        {
            if (id is not ChannelId c) return "NONE";
            if (c.IsAnalog()) return $"CHAN{c - ChannelIdExt.MinAChId + 1}";
            if (c == ChannelId.CHAN_EXT) return "EXT";
            if (c >= ChannelId.Math1 && c <= ChannelId.Math8) return $"M{c - ChannelId.Math1 + 1}";
            if (c >= ChannelId.Ref1 && c <= ChannelId.Ref16) return $"R{c - ChannelId.Ref1 + 1}";
            if (c >= ChannelId.D0 && c <= ChannelId.D3) return $"B{c - ChannelId.D0 + 1}";
            if (c >= ChannelId.C500 && c < ChannelId.C500 + 16) return $"D{c - ChannelId.C500 + 1}";
            return c.ToString();
        }

        /// <summary>The analog input presenter of a numbered header (":CHANnel2:..." gives CH2).</summary>
        protected AnalogPrsnt Analog(SCPICommandProcessFuncParam p) =>
            Dso.TryGetChannel(ChannelIdExt.MinAChId + (p.FirstChannelIndex - 1), out var chnl) ? chnl as AnalogPrsnt : null;

        #endregion
    }
}
