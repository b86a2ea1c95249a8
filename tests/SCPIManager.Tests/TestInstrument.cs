using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using GarviMex.SCPIManager.WebSocket;

// The SCPI core's shared state (command tree, reply queue, USB device) is process-wide.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GarviMex.SCPIManager.Tests
{
    /// <summary>
    /// What the tests hand to SCPIManager.Start: a command dictionary over a few settings of their
    /// own, and the key, mouse, screen and wave-file callbacks, each recording what reaches it.
    /// </summary>
    internal sealed class TestInstrument
    {
        public const string Idn = "GarviMex,TestScope,TS0001,1.0.0";
        public const string Maker = "GarviMex Test";
        public const string Screen = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGD4DwABBAEAwS2OUAAAAABJRU5ErkJggg==";
        // :SYST:INFO? fields: [1] serial number, [8] hardware id, [10] model.
        public static readonly string[] Info = { "f0", "TS0001", "f2", "f3", "f4", "f5", "f6", "f7", "HW-77", "f9", "MODEL-X", "f11", "f12" };

        public readonly double[] Scale = { 1, 1, 1, 1, 1 };
        public volatile string Language;
        public volatile bool KeyBoardLocked;
        public readonly ConcurrentQueue<(byte Key, int State)> Keys = new();
        public readonly ConcurrentQueue<(int X, int Y)> MousePositions = new();
        public readonly ConcurrentQueue<(uint Flag, int Data)> MouseEvents = new();
        public readonly ConcurrentQueue<WaveSaveRequest> SavedWaves = new();
        public readonly ConcurrentQueue<string> Log = new();

        public SortedDictionary<string, ScpiCmdElement> Commands()
        {
            var commands = new SortedDictionary<string, ScpiCmdElement>();
            void Add(string key, string cmdStr, ScpiCmdType type, SCPICMD_QueryFunction query, SCPICMD_SettingFunction setting) =>
                commands.Add(key, new ScpiCmdElement(cmdStr, type, query, setting));

            Add("*IDN", "*IDN", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Idn), null);
            Add(":CHAN<n>:SCAL", ":CHANnel<n>:SCALe", ScpiCmdType.SettingQuery,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Scale[p.ChannelIndex].ToString()),
                p =>
                {
                    Scale[p.ChannelIndex] = double.Parse(Encoding.Default.GetString(p.Params[0]), CultureInfo.InvariantCulture);
                    return true;
                });
            Add(":SYST:INFO", ":SYSTem:INFOrmation", ScpiCmdType.OnlyQuery,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, string.Join(",", Info)), null);
            Add(":FACT:WEB:LANG", ":FACTory:WEB:LANGuage", ScpiCmdType.OnlySetting, null, p =>
            {
                Language = Encoding.Default.GetString(p.Params[0]);
                return true;
            });
            Add(":FACT:WEB:MAN", ":FACTory:WEB:MANufacturer", ScpiCmdType.OnlyQuery,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Maker), null);
            return commands;
        }

        public bool Start(CommunicationType type)
        {
            SCPIManager.GetWaveDataFile = request =>
            {
                SavedWaves.Enqueue(request);
                return !string.IsNullOrEmpty(request.FileName);
            };
            return SCPIManager.Default.Start(type, Commands(),
                (() => (key, state) => Keys.Enqueue((key, state)),
                 () => (x, y) => MousePositions.Enqueue((x, y)),
                 () => (flag, data) => MouseEvents.Enqueue((flag, data)),
                 () => () => Screen),
                getKeyBoardLocked: () => KeyBoardLocked,
                sysLogger: (message, level) => Log.Enqueue(level + ": " + message));
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 3000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(10);
            }
            return true;
        }

        private static bool Reply(ref SCPISendMessage message, string text)
        {
            message.SendData = Encoding.UTF8.GetBytes(text);
            return true;
        }
    }
}
