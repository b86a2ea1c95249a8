using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Scpi;
using GarviMex.ScpiAdapter;
using GarviMex.SCPIManager;
using GarviMex.USBBridge;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The program's SCPI remote control (GarviMex.SCPIManager): started over the main window with the command
    /// dictionary (GarviMex.Scpi) on the WebSocket server (port: the SCPI_PORT setting), the USBTMC bridge and
    /// LXI, stopped when the window closes; another maker's command map from the SCPI_ADAPTER_FILE
    /// setting; and the USB bridge's firmware update and serial-number write in the tools menu.
    /// </summary>
    public static class RemoteEntry
    {
        private const CommunicationType Transports = CommunicationType.USB | CommunicationType.LXI | CommunicationType.WebModel;

        /// <summary>The dictionary the remote control runs on.</summary>
        public static ScpiCommandSet Commands { get; private set; }

        /// <summary>Where wave exports go: the web panel's wwwroot (the web app runs in WebServer/ beside the program).</summary>
        public static string WebRoot => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebServer", "wwwroot");

        public static void Register(DsoForm form)
        {
            form.AddTool("GuJianShengJi", () => new FirmwareUpdateForm().Show(form));
            form.AddTool("XieXuLieHao", () => new SerialNumberForm().Show(form));
            Start(form, AppConfig.GetIntance(""));
            form.FormClosed += (s, e) => SCPIManager.SCPIManager.Default.Stop();
        }

        /// <summary>Starts the remote control over <paramref name="form"/> and its presenter.</summary>
        public static bool Start(DsoForm form, AppConfig config)
        {
            Commands = new ScpiCommandSet(form.Presenter, config);
            SCPIManager.SCPIManager.GetWaveDataFile = new WaveFileExport(form.Presenter, WebRoot).Save;
            SCPIManager.SCPIManager.SocketPort = config.SCPI_PORT;
            var started = SCPIManager.SCPIManager.Default.Start(Transports, Commands.Commands,
                (() => form.RemoteKey, () => form.RemoteMouseMove, () => (flags, data) => form.RemoteMouseEvent(flags), () => form.CaptureScreenBase64),
                sysLogger: (message, level) => Console.WriteLine($"SCPI {level}: {message}"));
            LoadAdapter(config);
            return started;
        }

        /// <summary>
        /// Another maker's commands, translated by the command map of the SCPI_ADAPTER_FILE setting
        /// (relative to the program); false when none is set or the file cannot be read.
        /// </summary>
        public static bool LoadAdapter(AppConfig config)
        {
            if (string.IsNullOrWhiteSpace(config.SCPI_ADAPTER_FILE)) return false;
            try
            {
                var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config.SCPI_ADAPTER_FILE);
                SCPIManager.SCPIManager.Default.SetAdapter(SettingsFileAdapter.Load(file));
                return true;
            }
            catch (Exception err)
            {
                Console.WriteLine($"SCPI Error: {config.SCPI_ADAPTER_FILE}: {err.Message}");
                return false;
            }
        }

        /// <summary>
        /// The bridge of the running USBTMC transport, or one opened for the job (closed by
        /// <paramref name="close"/>); null when no device is there.
        /// </summary>
        private static Tmc OpenBridge(out bool close)
        {
            close = false;
            if (Tmc.Default?.DeviceConnected == true) return Tmc.Default;
            Tmc.Init();
            if (!Tmc.Default.UsbtmcBridge_Open(null, null, null, isUpdate: true)) return null;
            close = true;
            return Tmc.Default;
        }

        /// <summary>
        /// Programs <paramref name="imageFile"/> into the bridge, which first runs the boot programmer
        /// <paramref name="bootProgrammerFile"/>. The bridge restarts on the new firmware: a running
        /// USBTMC transport ends with it (the bridge's session ends when its device goes) and comes
        /// back with the next start of the remote control.
        /// </summary>
        public static bool UpdateFirmware(string bootProgrammerFile, string imageFile, out string message)
        {
            var tmc = OpenBridge(out var close);
            if (tmc == null)
            {
                message = "找不到设备";
                return false;
            }
            try
            {
                return tmc.StartUpdateImage(bootProgrammerFile, File.ReadAllBytes(imageFile).ToList(), false, out message);
            }
            finally
            {
                if (close) tmc.UsbtmcBridge_Close();
            }
        }

        /// <summary>Writes the serial number to the bridge; on success it is the one the instrument reports (SERIAL_NUMBER).</summary>
        public static bool WriteSerialNumber(string serialNumber, AppConfig config)
        {
            var tmc = OpenBridge(out var close);
            if (tmc == null) return false;
            try
            {
                if (!tmc.UsbtmcBridge_WriteSN(serialNumber)) return false;
            }
            finally
            {
                if (close) tmc.UsbtmcBridge_Close();
            }
            config.SERIAL_NUMBER = serialNumber.Trim();
            config.SaveConfig();
            return true;
        }

        /// <summary>The firmware update window: the firmware image and the boot programmer, then 固件升级.</summary>
        private sealed class FirmwareUpdateForm : ToolForm
        {
            public FirmwareUpdateForm() : base("GuJianShengJi")
            {
                var image = AddFile("GuJianWenJian");
                var bootProgrammer = AddFile("YinDaoChengXu");
                AddAction("GuJianShengJi", () =>
                {
                    var ok = UpdateFirmware(bootProgrammer.Text, image.Text, out var message);
                    return (ok, message);
                });
            }
        }

        /// <summary>The serial-number window: the number, then 写序列号.</summary>
        private sealed class SerialNumberForm : ToolForm
        {
            public SerialNumberForm() : base("XieXuLieHao")
            {
                var serial = AddRow("XuLieHao", new TextBox { Text = AppConfig.GetIntance("").SERIAL_NUMBER });
                AddAction("XieXuLieHao", () => (WriteSerialNumber(serial.Text, AppConfig.GetIntance("")), ""));
            }
        }

        /// <summary>A small window of labelled rows and one button whose job runs in the background.</summary>
        private class ToolForm : Form
        {
            private readonly TableLayoutPanel _Rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };

            protected ToolForm(string titleKey)
            {
                Text = LanguageManger.Instance.GetIDMessage(titleKey);
                Size = new Size(560, 200);
                StartPosition = FormStartPosition.CenterParent;
                _Rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                _Rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                _Rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                Controls.Add(_Rows);
            }

            protected T AddRow<T>(string labelKey, T field, Control extra = null) where T : Control
            {
                field.Dock = DockStyle.Fill;
                _Rows.Controls.Add(new Label { Text = LanguageManger.Instance.GetIDMessage(labelKey), AutoSize = true, Anchor = AnchorStyles.Left });
                _Rows.Controls.Add(field);
                _Rows.Controls.Add(extra ?? new Label());
                return field;
            }

            protected TextBox AddFile(string labelKey)
            {
                var path = new TextBox();
                var browse = new Button { Text = "...", Width = 40 };
                browse.Click += (s, e) =>
                {
                    using var dialog = new OpenFileDialog();
                    if (dialog.ShowDialog(this) == DialogResult.OK) path.Text = dialog.FileName;
                };
                return AddRow(labelKey, path, browse);
            }

            protected void AddAction(string buttonKey, Func<(bool Ok, string Message)> job)
            {
                var status = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
                var button = new Button { Text = LanguageManger.Instance.GetIDMessage(buttonKey), AutoSize = true };
                button.Click += async (s, e) =>
                {
                    button.Enabled = false;
                    status.Text = "";
                    // A job that throws (a missing file) fails with the exception's message.
                    var (ok, message) = await Task.Run(() =>
                    {
                        try { return job(); }
                        catch (Exception err) { return (false, err.Message); }
                    });
                    status.Text = LanguageManger.Instance.GetIDMessage(ok ? "ChengGong" : "ShiBai") + (string.IsNullOrEmpty(message) ? "" : $": {message}");
                    button.Enabled = true;
                };
                _Rows.Controls.Add(button);
                _Rows.Controls.Add(status);
                _Rows.SetColumnSpan(status, 2);
            }
        }
    }
}
