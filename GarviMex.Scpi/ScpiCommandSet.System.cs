using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.SCPIManager;
using GarviMex.USBBridge;

namespace GarviMex.Scpi
{
    /// <summary>
    /// IEEE 488.2 common commands, run control, and the system and factory queries the web panel
    /// and the calibration tool send.
    /// </summary>
    public partial class ScpiCommandSet
    {
        // IEEE 488.2 status: standard event status enable, service request enable, event register.
        private int _Ese;
        private int _Sre;
        private int _Esr;

        /// <summary>Maker, model, serial number, software version.</summary>
        public string Identity => $"{Config.MANUFACTURER},{Config.PRODUCT},{Config.SERIAL_NUMBER},{SoftwareVersion}";

        /// <summary>
        /// The system information, 13 comma-separated fields; the web panel reads [1] serial number,
        /// [8] hardware id (the USB bridge firmware) and [10] model.
        /// </summary>
        public string SystemInformation => string.Join(",",
            Config.MANUFACTURER,
            Config.SERIAL_NUMBER,
            SoftwareVersion,
            Dso.Device.InputCount,
            Dso.Timebase.SampleRate.ToString("R", System.Globalization.CultureInfo.InvariantCulture),
            Dso.FrameCount,
            TriggerPrsnt.State,
            SCPIManager.SCPIManager.ServerPort,
            Tmc.Default?.UsbtmcBridge_GetVersion() ?? "NULL",
            (LanguageManger.Instance.Language as XMLLanguage)?.XmlFileName ?? "",
            Config.PRODUCT,
            Config.ENABLE_AWG2,
            Config.ENABLE_LA);

        private void AddCommonCommands()
        {
            Add("*IDN", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Identity));
            Add("*CLS", ScpiCmdType.OnlySetting, null, p => { _Esr = 0; return true; });
            AddValue("*ESE", (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, _Ese.ToString()), p => SetRegister(p, ref _Ese));
            Add("*ESR", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
            {
                var esr = _Esr;
                _Esr = 0;
                return Reply(ref m, esr.ToString());
            });
            // Every command has finished when its handler returns.
            Add("*OPC", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, "1"));
            AddValue("*SRE", (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, _Sre.ToString()), p => SetRegister(p, ref _Sre));
            Add("*STB", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
            {
                // Bit 5: an enabled standard event; bit 6: a summary of the enabled bits.
                int stb = (_Esr & _Ese) != 0 ? 0x20 : 0;
                if ((stb & _Sre) != 0) stb |= 0x40;
                return Reply(ref m, stb.ToString());
            });
            Add("*WAI", ScpiCmdType.OnlySetting, null, p => true);
        }

        private static bool SetRegister(SCPICommandProcessFuncParam p, ref int register)
        {
            if (!Number(p, out var value) || value < 0 || value > 255) return false;
            register = (int)value;
            return true;
        }

        private void AddSystemCommands()
        {
            Add(":RUN", ScpiCmdType.OnlySetting, null, p =>
            {
                // From single shot back to the automatic trigger mode.
                if (TriggerPrsnt.Mode == TriggerMode.Single) TriggerPrsnt.Mode = TriggerMode.Auto;
                TriggerPrsnt.State = TriggerState.Ready;
                return true;
            });
            Add(":STOP", ScpiCmdType.OnlySetting, null, p =>
            {
                Dso.Acquisition.Hold();
                return true;
            });
            Add(":SINGle", ScpiCmdType.OnlySetting, null, p =>
            {
                TriggerPrsnt.Mode = TriggerMode.Single;
                TriggerPrsnt.State = TriggerState.Ready;
                return true;
            });
            // Kept waveforms (persistence, averages) are dropped.
            Add(":CLEAr", ScpiCmdType.OnlySetting, null, p =>
            {
                Dso.SoftReset();
                return true;
            });

            Add(":SYSTem:INFOrmation", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, SystemInformation));
            // The web panel sends the browser's language (zh_CN, en_US): the program's language file of that name.
            Add(":FACTory:WEB:LANGuage", ScpiCmdType.OnlySetting, null, p =>
            {
                var file = Text(p) + ".xml";
                if (Text(p) == null || !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", file))) return false;
                if ((LanguageManger.Instance.Language as XMLLanguage)?.XmlFileName != file)
                    LanguageManger.Instance.Language = new XMLLanguage(file);
                return true;
            });
            Add(":FACTory:WEB:MANufacturer", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Config.MANUFACTURER));
            // The calibration tool's "idn?" (rewritten by the core) identifies the instrument.
            Add(":FACTory:AWGCalib:IDN", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Identity));
        }
    }
}
