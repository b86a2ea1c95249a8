/*
 * Manages user-drawn rectangle overlays on a Veldrid plot control, each stored under a freshly
 * generated Guid along with any IDragableRectangleController objects bound to that Guid. Add and
 * DrawRect place a new rectangle above all others by ZIndex, and clicking a rectangle raises it
 * back to the top. A shared flag records that a drag-mode rectangle is still being drawn, and
 * while it is set IsInRectangle claims every point. DrawComplete or Remove clears the flag. The
 * control must be assigned before any rectangle is created.
 */
using System.Drawing;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.U2.Figure.GPU.PlotController
{
    public class DragableRectangleController : IGPUPlotController
    {
        private VeldridControl _VeldridControl;
        private List<IDragableRectangleController> _Controllers = new List<IDragableRectangleController>();
        private Dictionary<Guid, Veldrid.Common.Plot.Plot.DragableRectanglePlot> _RectPlots = new Dictionary<Guid, Veldrid.Common.Plot.Plot.DragableRectanglePlot>();

        /// <summary>
        /// Set when a drag-mode rectangle starts and cleared by its DrawComplete handler or by
        /// Remove; while set, IsInRectangle answers true for any point.
        /// </summary>
        private bool _IsDragRect = false;
        public PlotDrawType DrawType => PlotDrawType.DragableRectangle;
        public VeldridControl ScottPlotFormControl { get => _VeldridControl; set => _VeldridControl = value; }

        public bool IsMainForm { get; set; } = false;
        public bool Add(ChannelId channelId)
        {
            // Channel-based adding does not apply to rectangles, so nothing is created and false
            // is reported.
            return false;
        }

        public Guid Add(Action<Guid> created = null, Veldrid.Common.Plot.Plot.RectangleMode model = Veldrid.Common.Plot.Plot.RectangleMode.Drag, Veldrid.Common.Plot.Plot.FillType fillType = Veldrid.Common.Plot.Plot.FillType.None, bool showVertex = false)
        {
            // New rectangles go one above the highest existing ZIndex, with null plots counted as
            // 0; e.g. existing indices 1 and 3 give the new one 4, and an empty set gives 1.
            int maxindex = 0;
            if (_RectPlots.Any())
                maxindex = _RectPlots.Max((c) => c.Value?.ZIndex ?? 0);

            if (model == Veldrid.Common.Plot.Plot.RectangleMode.Drag)
                _IsDragRect = true;
            var rect = new Veldrid.Common.Plot.Plot.DragableRectanglePlot(_VeldridControl.Content)
            {
                Mode = model,
                Fill = fillType,
                ZIndex = maxindex + 1,
                ShowVertex = showVertex,
            };

            _VeldridControl.Series.Add(rect);
            var id = Guid.NewGuid();
            _RectPlots.Add(id, rect);
            // The caller gets the id at once, but created only receives it after the user finishes
            // drawing.
            rect.DrawComplete += (s) =>
            {
                created?.Invoke(id);
                _IsDragRect = false;
            };
            // A click raises the rectangle to the front: with indices 1, 2 and 5, clicking the one
            // at 2 sets it to 6, while clicking the topmost leaves it unchanged.
            rect.Clicked += (s, e) =>
            {
                var maxindex = _RectPlots.Max((c) => c.Value?.ZIndex ?? 0);
                if (s.ZIndex < maxindex)
                {
                    s.ZIndex = maxindex + 1;
                }
            };
            return id;
        }

        /// <summary>
        /// Awaitable form of a drag-mode Add: it checks the completion flag every 20 ms and, once
        /// DrawComplete has fired, returns the id with the four corner points from rect.Bound.
        /// </summary>
        public async Task<(Guid id, (PointF A, PointF B, PointF C, PointF D))> DrawRect(Veldrid.Common.Plot.Plot.FillType fillType = Veldrid.Common.Plot.Plot.FillType.None, bool showVertex = false)
        {
            int maxindex = 0;
            if (_RectPlots.Any())
                maxindex = _RectPlots.Max((c) => c.Value?.ZIndex ?? 0);

            _IsDragRect = true;
            var rect = new Veldrid.Common.Plot.Plot.DragableRectanglePlot(_VeldridControl.Content)
            {
                Mode = Veldrid.Common.Plot.Plot.RectangleMode.Drag,
                Fill = fillType,
                ZIndex = maxindex + 1,
                ShowVertex = showVertex,
            };
            _VeldridControl.Series.Add(rect);
            bool complete = false;
            rect.DrawComplete += (s) =>
            {
                _IsDragRect = false;
                complete = true;
            };

            var id = Guid.NewGuid();
            // Registered before waiting so IsInRectangle and Remove can already reach the
            // rectangle while it is being drawn.
            _RectPlots.Add(id, rect);
            while (true)
            {
                if (complete)
                {
                    _IsDragRect = false;
                    return (id, rect.Bound);
                }
                await Task.Delay(20);
            }
        }

        public void AddControl(Guid id, IDragableRectangleController controller)
        {
            // The ID is assigned even for an unknown id; in that case the controller's Plot is
            // left as it was.
            controller.ID = id;
            if (_RectPlots.Any() && _RectPlots.ContainsKey(id))
            {
                controller.Plot = _RectPlots[id];
            }
            _Controllers.Add(controller);
        }

        public bool IsInRectangle(int x, int y)
        {
            if (_IsDragRect)
                return true;

            foreach (var item in _RectPlots)
            {
                if (item.Value == null || item.Value == null)
                    continue;
                if (item.Value.IsInRectangle(new PointF(x, y)))
                    return true;
            }
            return false;
        }

        public bool IsExistWave()
        {
            return false;
        }

        public void Remove(ChannelId channelId)
        {
        }

        /// <summary>
        /// Unknown ids are ignored. Otherwise this detaches the plot from the series, disposes it,
        /// and drops every controller with the same ID.
        /// </summary>
        public void Remove(Guid id)
        {
            if (!_RectPlots.Any() || !_RectPlots.ContainsKey(id))
                return;

            var rect = _RectPlots[id];
            if (rect != null && rect != null)
            {
                if(_VeldridControl.Series.Contains(rect))
                    _VeldridControl.Series.Remove(rect);
                rect.Dispose();
                // Clearing the flag here keeps IsInRectangle from staying true after an unfinished
                // drag-mode rectangle is removed.
                _IsDragRect = false;
            }
            _RectPlots.Remove(id);

            // The lookup repeats until no controller with this ID is left, so every controller
            // bound to the rectangle is dropped.
            var controller = _Controllers.FirstOrDefault(c => c.ID == id);
            while (controller != null)
            {
                _Controllers.Remove(controller);
                controller = _Controllers.FirstOrDefault(c => c.ID == id);
            }
        }

        public bool Update(ChannelId curFigureFocusId, bool _IsSoftReset)
        {
            // Both arguments are ignored; each non-null controller refreshes its rectangle and the
            // result is always true.
            foreach (var controller in _Controllers)
            {
                if (controller == null)
                    continue;
                controller.UpdateRect();
            }
            return true;
        }

        public void Dispose()
        {
            foreach (var item in _RectPlots)
                item.Value?.Dispose();
        }
    }
}
