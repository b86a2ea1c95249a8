/*
 * Draws one zoom-window rectangle per math zoom channel over the main waveform, so the user can
 * see which slice of the source trace each zoom shows. Add creates a MathZoomPlot for a math
 * channel and registers it in the control's Series, and Remove and Dispose take plots back out and
 * dispose them. Update reads the focused figure's timebase and converts each zoom's own scale and
 * position into left and right bounds on that axis. Channels found inactive during Update are
 * collected in _RemoveList and removed only after the loop. ScottPlotFormControl must be set
 * before Add, Remove, Update or Dispose touch plots, because they use its Content and Series.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    public class MathZoomGPUPlotController : IGPUPlotController, IDisposable
    {
        private VeldridControl _ScottPlotFormControl;
        public VeldridControl ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }

            set
            {
                _ScottPlotFormControl = value;
            }
        }
        /// <summary>
        /// 绘图类型
        /// </summary>
        public PlotDrawType DrawType => PlotDrawType.MathZoom;

        /// <summary>
        /// Holds one plot per math channel id. Entries come only from Add, and Remove, Update and
        /// Dispose take them out.
        /// </summary>
        public ConcurrentDictionary<ChannelId, MathZoomPlot> _ZoomRectangleAreaDictionary = new ConcurrentDictionary<ChannelId, MathZoomPlot>();

        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;

        private object _Locker = new object();
        public bool IsMainForm { get; set; } = false;
        public MathZoomGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
        }

        #region IPlotController

        /// <summary>
        /// 添加频道到绘图控制器
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public bool Add(ChannelId channelId)
        {
            // Non-math ids give false. A channel that already has a plot gives true without a
            // second plot, so calling Add again is harmless.
            if (!channelId.IsMath())
                return false;
            if (_ZoomRectangleAreaDictionary.ContainsKey(channelId))
                return true;
            // A plot is made only for a channel the oscilloscope knows, and it takes the channel's
            // draw colour; an unknown id gives false.
            if (Program.Oscilloscope.TryGetChannel(channelId, out var c))
            {
                MathZoomPlot zoomRectangleArea = new MathZoomPlot(ScottPlotFormControl.Content);
                zoomRectangleArea.BackColor = c.DrawColor;
                _ZoomRectangleAreaDictionary.TryAdd(channelId, zoomRectangleArea);
                ScottPlotFormControl.Series.Add(zoomRectangleArea);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 已添加绘图通道集合中是否存在通道
        /// </summary>
        /// <returns></returns>
        public bool IsExistWave()
        {
            return _ZoomRectangleAreaDictionary.Count > 0;
        }
        /// <summary>
        /// 判断Math Zoom绘图集合中是否有该通道
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            return _ZoomRectangleAreaDictionary.ContainsKey(channelId);
        }
        /// <summary>
        /// 从绘图控制器中移除频道
        /// </summary>
        /// <param name="channelId"></param>
        public void Remove(ChannelId channelId)
        {
            if (_ZoomRectangleAreaDictionary.ContainsKey(channelId))
            {
                // An id with no plot does nothing. A found plot leaves the Series before it is
                // disposed.
                if (_ZoomRectangleAreaDictionary.Remove(channelId, out var zoomRectangleArea))
                {
                    ScottPlotFormControl.Series.Remove(zoomRectangleArea);
                    zoomRectangleArea?.Dispose();
                }
            }
        }
        /// <summary>
        /// 绘图刷新
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            #region MathZoom
            double focusScale = 1e-9, focusPos = 0;
            // If the focused channel is unknown, or a zoom whose source is unknown, Update returns
            // true and leaves every plot as it was.
            if (!Program.Oscilloscope.TryGetChannel(curFigureFocusId, out var channel))
                return true;
            // A figure focused on a zoom channel shows its source's time axis.
            if (channel is MathPrsnt { Args: MathZoomArg focusZoom } && !Program.Oscilloscope.TryGetChannel(focusZoom.Source, out channel))
                return true;
            // The axis to map onto is the focused channel's timebase or sampling scale and
            // position; any other sampling kind ends the update with no plot changed.
            if (channel.Sampling is TimebasePrsnt tb)
            {
                focusScale = tb.Scale;
                focusPos = tb.PosIndexBymDiv;
            }
            else if (channel.Sampling is SamplingPrsnt smp)
            {
                focusScale = smp.Scale;
                focusPos = smp.PosIndexBymDiv;
            }
            else
                return true;
            foreach (var item in _ZoomRectangleAreaDictionary)
            {
                if (!Program.Oscilloscope.TryGetChannel(item.Key, out var mathChannel))
                    continue;
                //MathZoomPlot 通道被删除处理
                if (!mathChannel.Active)
                {
                    _RemoveList.Add(mathChannel.Id);
                    continue;
                }
                // A math channel whose arguments are not zoom arguments has no window and is passed over.
                if (!((mathChannel as MathPrsnt).Args is MathZoomArg args))
                    continue;
                if (!Program.Oscilloscope.TryGetChannel(args.Source, out var sourceChannel))
                    continue;
                // A window is shown only while its source is active and its math channel is the
                // global focus channel; every other window is hidden.
                item.Value.Visibily = sourceChannel.Active;
                if (item.Key != DsoPrsnt.FocusId)
                {
                    item.Value.Visibily = false;
                }
                var mathZoom = mathChannel as MathPrsnt;
                // Without pack data on the zoom or the focused channel, the window keeps the
                // bounds from the last update.
                if ((mathZoom.Pack) == null || channel.Pack == null)
                    continue;
                // Width is the zoom scale over the source timebase scale times MAX_XPOS_IDX: a
                // zoom at a quarter of the source scale spans a quarter of MAX_XPOS_IDX. If the
                // zoom position equals the source position, left becomes that position minus half
                // the width, so the window is centred on it.
                var tmpWidth = mathZoom.Sampling.Scale / mathZoom.Pack.Properties.TmbScale.Item2 * ComModel.Constants.MAX_XPOS_IDX;
                var left = mathZoom.Pack.Properties.TmbPosition.Item1 - ((mathZoom.Sampling.PosIndexBymDiv - mathZoom.Pack.Properties.TmbPosition.Item1) * mathZoom.Sampling.Scale / mathZoom.Pack.Properties.TmbScale.Item2) - tmpWidth / 2;
                // Moves both bounds from the zoom pack's axis onto the focused figure's axis:
                // subtract the focused pack's position, scale by source scale over focus scale,
                // then add the focus position.
                left = (left - channel.Pack.Properties.TmbPosition.Item1) * mathZoom.Pack.Properties.TmbScale.Item2 / focusScale + focusPos;
                tmpWidth = (tmpWidth * mathZoom.Pack.Properties.TmbScale.Item2 / focusScale);
                item.Value.SetAreaBoundaryOnly((float)left, (float)(left + tmpWidth));
            }
            // Queued ids go through Remove so each plot leaves the Series and is disposed. The
            // list is cleared for the next Update.
            foreach (var id in _RemoveList)
            {
                Remove(id);
            }
            _RemoveList.Clear();
            #endregion

            return true;
        }
        #endregion
        /// <summary>
        /// Shared across Update calls; it is filled and emptied within a single call.
        /// </summary>
        List<ChannelId> _RemoveList = new List<ChannelId>();
        public void Dispose()
        {
            // Every plot leaves the Series and is disposed, then the dictionary is emptied.
            foreach (var item in _ZoomRectangleAreaDictionary)
            {
                ScottPlotFormControl.Series.Remove(item.Value);
                item.Value?.Dispose();
            }
            _ZoomRectangleAreaDictionary?.Clear();
        }
    }

}
