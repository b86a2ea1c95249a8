/*
 * Draws the Pass/Fail mask polygons and the failing sample points of the Pass/Fail test held in
 * PassFailPrsnt. Setting ScottPlotFormControl creates a grey polygon plot and a FailPlot once and
 * adds them to the control's Series. Each Update rebuilds the mask from the presenter's mode,
 * fills the polygon plot while the mask is visible and the test active, and turns the presenter's
 * hit groups into single points and line segments for the FailPlot. This controller ignores
 * channel ids: Add never adds, IsExistWave reports no wave, and Remove and Dispose both tear down
 * the two plots, which are only rebuilt the next time ScottPlotFormControl is set.
 */
using GarviMex.ComModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    /// <summary>
    /// Pass/Fail 色罩相关绘图
    /// </summary>
    public class PassFailGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// 绘图类型
        /// </summary>
        public PlotDrawType DrawType => PlotDrawType.PassFail;

        /// <summary>
        /// 色罩
        /// </summary>
        private PolygonPlot _Polygons;
        /// <summary>
        /// May be null; then CreatPolygon creates no plots and Update returns at once.
        /// </summary>
        Core.PassFailPrsnt _Prsnt;
        /// <summary>
        /// 存PassFail测试模块的模式 
        /// </summary>
        private PFTestMode _PassFailMode;
        private VeldridControl _ScottPlotFormControl;
        public VeldridControl ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }

            // Setting the control is what creates the mask and fail plots, so it must happen
            // before Update can draw anything.
            set
            {
                _ScottPlotFormControl = value;
                CreatPolygon();
            }
        }

        /// <summary>
        /// Alpha 100 out of 255 makes the mask a see-through grey.
        /// </summary>
        private System.Drawing.Color _PassFailColor = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Gray);
       
        private FailPlot _FailPlot = null;
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;
        public bool IsMainForm { get; set; } = false;
        public PassFailGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, Core.PassFailPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
        }

        #region IPlotController
        /// <summary>
        /// 添加频道到绘图控制器
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public bool Add(ChannelId channelId)
        {
            // Always false, because this controller keeps no plot per channel.
            return false;
        }

        public void Dispose()
        {
            // Same teardown as Remove: the mask plot and the FailPlot leave the Series, are
            // disposed and set to null.
            Remove();
            if (_FailPlot != null)
            {
                ScottPlotFormControl.Series.Remove(_FailPlot);
                _FailPlot?.Dispose();
                _FailPlot = null;
            }
        }
        /// <summary>
        /// 已添加绘图通道集合中是否存在通道
        /// </summary>
        /// <returns></returns>
        public bool IsExistWave()
        {
            // Always false, because no channel waves are kept.
            return false;
        }

        public void Remove(ChannelId channelId)
        {
            // The channel id is ignored; both plots are torn down whichever id is given.
            Remove();
            if (_FailPlot != null)
            {
                ScottPlotFormControl.Series.Remove(_FailPlot);
                _FailPlot?.Dispose();
                _FailPlot = null;
            }
        }

        /// <summary>
        /// 绘图刷新
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            #region pass fail
            if (_Prsnt == null)
            {
                return true;
            }
            if (_PlotBaseDictionary != null
                && _Prsnt != null)
            {
                // The mask is regenerated only while the test is active: MakeMask for UnderLinux
                // mode, UpdateLimitMask otherwise.
                if (_Prsnt.Active)
                {
                    if (_Prsnt.Mode == PFTestMode.UnderLinux)
                        _Prsnt.MakeMask();
                    else
                        _Prsnt.UpdateLimitMask();
                }
                if (_Prsnt.VisibleMask && _Prsnt.Active)
                {
                    if (_Polygons != null)
                    {
                        _Polygons.Visibily = true;
                        var PolygonData = new List<List<(double, double)>>();
                        // UnderLinux gives Length polygons, one per GetStdMaskPolygon index. The
                        // other modes give exactly two, the top and bottom segments.
                        if (_Prsnt.Mode == PFTestMode.UnderLinux)
                        {
                            for (int i = 0; i < _Prsnt.Length; i++)
                            {
                                PolygonData.Add(_Prsnt.GetStdMaskPolygon(i).ToList());
                            }
                        }
                        else
                        {
                            PolygonData.Add(_Prsnt.TopSegment);
                            PolygonData.Add(_Prsnt.BtmSegment);
                        }
                        _Polygons.Points = PolygonData;
                    }
                }
                else
                {
                    if (_Polygons != null)
                    {
                        // When the mask is hidden or the test inactive, the polygon plot gets no
                        // points.
                        _Polygons.Points = null;
                    }
                }

                // Fail points are drawn only while the test runs and its source channel is known;
                // otherwise both hit lists are cleared.
                if (Program.Oscilloscope.TryGetChannel(_Prsnt.Source,out var chnl1) && _Prsnt.Running)
                {
                    if (_FailPlot != null)
                    {
                        _FailPlot.Visibily = true;
                    }
                    // Hits are drawn only when the source is active, has current data, and the
                    // result holds hits. Failing any of these clears the lists.
                    if (chnl1.Active && chnl1.VuDatabase?.Current != null && _Prsnt.Results.Hits != null)
                    {
                        var hits = _Prsnt.Results.Hits;
                        var ch1 = chnl1 as Core.AnalogPrsnt;
                        if (_FailPlot != null)
                        {
                            var hitsPoints = new List<(double, double)>();
                            var lineHitsPoints = new List<(double, double)>();
                            foreach (var item in hits)
                            {
                                //如果为按片显示fail，则注意成对显示点
                                if (item.Count > 1)
                                {
                                    // A group of several points becomes consecutive segment pairs:
                                    // endpoints are added once and inner points twice. So a, b, c
                                    // yields a, b, b, c, which is the segments a–b and b–c.
                                    int index = 0;
                                    foreach (var point in item)
                                    {
                                        if (index == 0 || index == item.Count - 1)
                                        {
                                            lineHitsPoints.Add(point);
                                        }
                                        else
                                        {
                                            lineHitsPoints.Add(point);
                                            lineHitsPoints.Add(point);
                                        }
                                        index++;
                                    }
                                }
                                else
                                {
                                    // Single-point groups are drawn as separate points, not
                                    // segments.
                                    foreach (var point in item)
                                    {
                                        hitsPoints.Add(point);
                                    }
                                }
                            }
                            _FailPlot.Hits = hitsPoints;
                            _FailPlot.LineHits = lineHitsPoints;

                            // The fail plot gets a z-index of 100000 on every update that has
                            // hits.
                            _FailPlot.ZIndex = 100000;
                        }
                    }
                    else
                    {
                        if (_FailPlot != null)
                        {
                            _FailPlot.Hits = null;
                            _FailPlot.LineHits = null;
                        }
                    }
                }
                else
                {
                    if (_FailPlot != null)
                    {
                        _FailPlot.Hits = null;
                        _FailPlot.LineHits = null;
                    }
                }
            }
            #endregion
            return true;
        }

        #endregion
        /// <summary>
        /// 通过数据样式初始色罩覆盖区域
        /// </summary>
        private void CreatPolygon()
        {
            if (_Prsnt == null)
                return;
            _PassFailMode = _Prsnt.Mode;
            // Only missing plots are created, so setting the control again adds no duplicates to
            // the Series.
            if (_Polygons == null)
            {
                _Polygons = new PolygonPlot(ScottPlotFormControl.Content);
                _Polygons.Color = _PassFailColor;
                ScottPlotFormControl.Series.Add(_Polygons);
            }
            if (_FailPlot == null)
            {
                _FailPlot = new FailPlot(ScottPlotFormControl.Content);
                ScottPlotFormControl.Series.Add(_FailPlot);
            }
        }

        /// <summary>
        /// 移除色罩
        /// </summary>
        private void Remove()
        {
            if (_Polygons != null)
            {
                // The plot leaves the Series before it is disposed, and the field is nulled so a
                // later CreatPolygon builds a new one.
                ScottPlotFormControl.Series.Remove(_Polygons);
                _Polygons?.Dispose();
                _Polygons = null;
            }
        }

    }
}
