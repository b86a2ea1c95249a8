using EventBus;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.U2;
using GarviMex.U2.BaseControl;
using GarviMex.U2.Search;
using GarviMex.UserControls;
using Veldrid.Windows.Winform;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The waveform area of the main window: window 0 of the main window's MultiWindowManager
    /// holds a VeldridControl drawn by a WaveformGPUPlot (timebase, analog and math channels, display,
    /// trigger, cursors), rendered after every acquired frame. The tools menu opens the zoom window
    /// (ZoomGPUPlot with its ZoomSettingPage), the sustain-time trigger dialog, and switches the
    /// waveform area's functions on and off.
    /// </summary>
    public static class WaveformEntry
    {
        /// <summary>Longest time without a frame before the area is drawn anyway (stopped acquisition, settings changed).</summary>
        private const int IdleRenderMs = 200;

        /// <summary>Joins the waveform area to <paramref name="form"/>; returns its plot.</summary>
        public static WaveformGPUPlot Register(DsoForm form)
        {
            var dso = form.Presenter;
            SearchApp.Default = new SearchApp(dso.Search);
            HelpProcessManager.Viewer = (path, destination) => ToolsEntry.OpenHelp(form);

            var area = form.MultiWindowManager.GetWindow(0).Area;
            var control = new VeldridControl { Dock = DockStyle.Fill };
            area.Controls.Add(control);
            var plot = new WaveformGPUPlot { IsMainForm = true, ScottPlotFormControl = control };
            plot.AddWave(PlotDrawType.TimeBase, dso.Timebase);
            var analogs = dso.GetAllChnls().OfType<AnalogPrsnt>().ToList();
            // A scope starts with its first channel on.
            if (analogs.Count > 0 && !analogs.Any(x => x.Active)) analogs[0].Active = true;
            foreach (var analog in analogs) plot.AddWave(PlotDrawType.Analog, analog);
            plot.AddWave(PlotDrawType.Display, dso.Display);
            plot.AddWave(PlotDrawType.Trigger);
            plot.AddWave(PlotDrawType.Cursor, dso.Cursor);
            ShowMaths(control, plot.AddWave, plot.RemoveWave);

            var renderer = new Renderer(control, plot);
            dso.PublisherChanged += (s, e) =>
            {
                if (e.Message == nameof(DsoPrsnt.FrameCount)) renderer.RequestRender();
            };
            // The plots report their errors on the event bus; they go to the program's log (the console).
            var log = EventBroker.Instance.GetEvent<LogEventArgs>();
            var logging = log.Subscrip((s, e) => Console.WriteLine($"Plot {e.Data}"));
            form.FormClosed += (s, e) => log.UnSubscrip(logging);

            form.AddTool("FangDa", () => OpenZoom(form, plot));
            form.AddTool("ChiXuShiJianChuFa", () => OpenSustainTime(form));
            form.AddTool("GuangBiao", () => dso.Cursor.Active = !dso.Cursor.Active);
            form.AddTool("CanKaoBoXing", () => Toggle(plot, PlotDrawType.Ref, ChannelId.Ref1, () => dso.SaveReference(ChannelId.Ref1, ChannelId.CH1)));
            form.AddTool("ShuZiTongDao", () => Toggle(plot, PlotDrawType.Digital, ChannelId.C500, () => dso.EnableDigital()));
            form.AddTool("JieMaTongDao", () => Toggle(plot, PlotDrawType.Decode, ChannelId.D0, () => dso.EnableDecode(ChannelId.D0)));
            form.AddTool("XY", () => OpenFunctionWindow(form, "XY", PlotDrawType.XY, dso.Lissajous, on => dso.Lissajous.Active = dso.Lissajous.CursorActive = on));
            form.AddTool("TongGuoShiBaiCeShi", () => StartPassFail(plot, dso.PassFail));
            form.AddTool("SOA", () => OpenFunctionWindow(form, "SOA", PlotDrawType.PwrSOA, dso.PowerAnalysis, on => { }));
            form.AddTool("PSRR", () => OpenFunctionWindow(form, "PSRR", PlotDrawType.PwrPSRR, dso.PowerAnalysis, on => { }));
            form.AddTool("HuanLuFenXi", () => OpenFunctionWindow(form, "HuanLuFenXi", PlotDrawType.PwrLoopAnalysis, dso.PowerAnalysis, on => { }));
            form.AddTool("TiaoZhiFenXi", () => OpenFunctionWindow(form, "TiaoZhiFenXi", PlotDrawType.PwrModulation, dso.PowerAnalysis, on => { }));
            form.AddTool("QuYuZhiFangTu", () =>
            {
                if (!plot.IsExitWaveByDrawType(PlotDrawType.Rectangle)) plot.AddWave(PlotDrawType.Rectangle);
                dso.AreaHistogram.Enabled = !dso.AreaHistogram.Enabled;
            });
            form.AddTool("KeTuoDongJuXing", () => DrawRectangle(plot));
            return plot;
        }

        /// <summary>
        /// Opens the zoom window: the zoom rectangle shows on the main area, and the window shows
        /// what it covers; its page sets the magnification.
        /// </summary>
        public static Form OpenZoom(Form owner, WaveformGPUPlot mainPlot)
        {
            var dso = GarviMex.Program.Oscilloscope;
            var timebase = dso.Timebase;
            var window = new FloatForm { Title = Controls.Language.LanguageManger.Instance.GetIDMessage("FangDa"), ShowInTaskbar = false, Size = new Size(900, 420), StartPosition = FormStartPosition.CenterParent };
            var page = new ZoomSettingPage { Dock = DockStyle.Top };
            var control = new VeldridControl { Dock = DockStyle.Fill };
            window.Controls.Add(control);
            window.Controls.Add(page);
            page.BringToFront();
            control.BringToFront();

            var zoomPlot = new ZoomGPUPlot { IsMainForm = true, ScottPlotFormControl = control };
            zoomPlot.AddWave(PlotDrawType.TimeBase, timebase);
            foreach (var analog in dso.GetAllChnls().OfType<AnalogPrsnt>()) zoomPlot.AddWave(PlotDrawType.Analog, analog);
            zoomPlot.AddWave(PlotDrawType.Display, dso.Display);
            zoomPlot.AddWave(PlotDrawType.Trigger);
            zoomPlot.AddWave(PlotDrawType.Cursor, dso.Cursor);
            ShowMaths(control, zoomPlot.AddWave, zoomPlot.RemoveWave);
            mainPlot.AddWave(PlotDrawType.Zoom);
            mainPlot.SetZoomVisible(true);

            page.ZoomScaleChanaged += (s, scale) =>
            {
                timebase.ZoomScaleX = 1 / scale.scaleH;
                timebase.ZoomScaleY = 1 / scale.scaleV;
            };
            EventHandler<CustomEventArg> follow = (s, e) =>
            {
                if (e.Message == nameof(TimebasePrsnt.ZoomScaleX) || e.Message == nameof(TimebasePrsnt.ZoomScaleY))
                {
                    if (page.IsHandleCreated) page.SetScale(1 / timebase.ZoomScaleX, 1 / timebase.ZoomScaleY);
                }
            };
            timebase.PublisherChanged += follow;

            var renderer = new Renderer(control, () =>
            {
                zoomPlot.ZoomArea = ((int)timebase.ZoomCenterX, timebase.ZoomScaleX, (int)timebase.ZoomCenterY, timebase.ZoomScaleY);
                zoomPlot.Render();
            });
            EventHandler<CustomEventArg> frames = (s, e) =>
            {
                if (e.Message == nameof(DsoPrsnt.FrameCount)) renderer.RequestRender();
            };
            dso.PublisherChanged += frames;
            window.Shown += (s, e) => page.SetScale(1 / timebase.ZoomScaleX, 1 / timebase.ZoomScaleY);
            window.FormClosed += (s, e) =>
            {
                dso.PublisherChanged -= frames;
                timebase.PublisherChanged -= follow;
                mainPlot.SetZoomVisible(false);
                zoomPlot.Dispose();
            };
            window.Show(owner);
            return window;
        }

        /// <summary>Opens the sustain-time trigger dialog on the sustain-time trigger, which becomes the trigger in use.</summary>
        public static SustainTimeSettingForm OpenSustainTime(Form owner)
        {
            var dso = GarviMex.Program.Oscilloscope;
            TriggerPrsnt.Type = TriggerType.SustainTime;
            var trigger = (TrigSustainTimePrsnt)dso.GetTrigger(TriggerType.SustainTime);
            var dialog = new SustainTimeSettingForm();
            ((ITriggerView)dialog).Presenter = trigger;
            trigger.TryAddView(dialog);
            if (owner != null) dialog.Location = owner.PointToScreen(new Point(40, 60));
            dialog.Show(owner);
            return dialog;
        }

        /// <summary>
        /// Draws each math channel while it is on (its badge, :MATH:ADDNew, :MATH:MATH&lt;n&gt;:DELete
        /// switch it), with the window of a math zoom channel; the plot is changed on its control's thread.
        /// </summary>
        private static void ShowMaths(Control control, Action<PlotDrawType, object> add, Action<PlotDrawType, ChannelId> remove)
        {
            var maths = GarviMex.Program.Oscilloscope.Maths;
            Action<MathPrsnt> show = math =>
            {
                foreach (var type in new[] { PlotDrawType.Math, PlotDrawType.MathZoom })
                {
                    if (math.Active) add(type, math);
                    else remove(type, math.Id);
                }
            };
            EventHandler<CustomEventArg> switched = (s, e) =>
            {
                if (e.Message != nameof(IChnlPrsnt.Active)) return;
                if (!control.InvokeRequired) show((MathPrsnt)s);
                else if (control.IsHandleCreated) control.BeginInvokeIfOpen(show, s);
            };
            foreach (var math in maths.Where(x => x.Active)) show(math);
            foreach (var math in maths) math.PublisherChanged += switched;
            control.Disposed += (s, e) =>
            {
                foreach (var math in maths) math.PublisherChanged -= switched;
            };
        }

        /// <summary>Draws channel <paramref name="id"/> (made by <paramref name="make"/>) or takes it off again.</summary>
        private static void Toggle(WaveformGPUPlot plot, PlotDrawType type, ChannelId id, Func<IChnlPrsnt> make)
        {
            if (plot.IsExitWaveByChannelId(id))
            {
                plot.RemoveWave(type, id);
                if (GarviMex.Program.Oscilloscope.TryGetChannel(id, out var chnl)) chnl.Active = false;
                return;
            }
            var channel = make();
            if (channel != null) plot.AddWave(type, channel);
        }

        /// <summary>
        /// Opens a window of its own showing one function of the waveform area (XY, SOA, PSRR, loop analysis, modulation):
        /// the function is switched on while the window is open.
        /// </summary>
        public static Form OpenFunctionWindow(Form owner, string titleKey, PlotDrawType type, object prsnt, Action<bool> switchOn)
        {
            var dso = GarviMex.Program.Oscilloscope;
            var window = new FloatForm { Title = Controls.Language.LanguageManger.Instance.GetIDMessage(titleKey), ShowInTaskbar = false, Size = new Size(720, 520), StartPosition = FormStartPosition.CenterParent };
            var control = new VeldridControl { Dock = DockStyle.Fill };
            window.Controls.Add(control);
            control.BringToFront();
            var plot = new WaveformGPUPlot { IsMainForm = false, ScottPlotFormControl = control };
            switchOn(true);
            plot.AddWave(type, prsnt);
            var renderer = new Renderer(control, plot);
            EventHandler<CustomEventArg> frames = (s, e) =>
            {
                if (e.Message == nameof(DsoPrsnt.FrameCount)) renderer.RequestRender();
            };
            dso.PublisherChanged += frames;
            window.FormClosed += (s, e) =>
            {
                dso.PublisherChanged -= frames;
                switchOn(false);
                plot.Dispose();
            };
            window.Show(owner);
            return window;
        }

        /// <summary>Starts the pass/fail test with a mask made from the source's trace, or stops it.</summary>
        private static void StartPassFail(WaveformGPUPlot plot, PassFailPrsnt passFail)
        {
            if (!plot.IsExitWaveByDrawType(PlotDrawType.PassFail)) plot.AddWave(PlotDrawType.PassFail, passFail);
            bool on = !passFail.Active;
            passFail.Active = on;
            passFail.Running = on && passFail.CreateMask();
        }

        private static async void DrawRectangle(WaveformGPUPlot plot)
        {
            if (!plot.IsExitWaveByDrawType(PlotDrawType.DragableRectangle)) plot.AddWave(PlotDrawType.DragableRectangle);
            if (plot.GetPlotController(PlotDrawType.DragableRectangle) is U2.Figure.GPU.PlotController.DragableRectangleController rectangles)
            {
                await rectangles.DrawRect();
            }
        }

        /// <summary>
        /// Renders a plot on its control's thread, at most once per <see cref="FrameMs"/>: after a
        /// frame arrived (the acquisition loop waits until the frame is drawn) and, when no frame
        /// came for <see cref="IdleRenderMs"/>, by itself, so changed settings show while stopped.
        /// The rendering runs from a timer, so the windows still get their paint messages between frames.
        /// </summary>
        private sealed class Renderer
        {
            private const int FrameMs = 40;
            private readonly Control _Control;
            private readonly Action _Render;
            private readonly System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer { Interval = FrameMs };
            private int _Pending;
            private DateTime _LastRender = DateTime.MinValue;

            public Renderer(Control control, WaveformGPUPlot plot) : this(control, plot.Render)
            {
            }

            public Renderer(Control control, Action render)
            {
                _Control = control;
                _Render = render;
                _Timer.Tick += (s, e) =>
                {
                    if (Interlocked.Exchange(ref _Pending, 0) == 1 || (DateTime.Now - _LastRender).TotalMilliseconds >= IdleRenderMs) Render();
                };
                _Timer.Start();
                control.Disposed += (s, e) => _Timer.Dispose();
            }

            /// <summary>A frame arrived (from any thread): it is drawn at the next tick.</summary>
            public void RequestRender() => Interlocked.Exchange(ref _Pending, 1);

            private void Render()
            {
                _LastRender = DateTime.Now;
                if (!_Control.IsDisposed && _Control.IsHandleCreated) _Render();
            }
        }
    }
}
