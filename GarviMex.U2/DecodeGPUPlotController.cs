/*
 * Keeps one GPU decode plot per decode channel on a Veldrid control and refreshes each plot from
 * the oscilloscope's channel presentation. Add creates a plot, registers it both here and in a
 * base-plot dictionary shared with the caller, and wires its cursor so dragging moves the channel
 * position. InitCursorImages loads six cursor images, and DecodePlot_VerticalOffsetChanged clamps
 * the offset to the line range and picks one of those images. Update and ZoomUpdate copy colour,
 * label, offset and focus, then rebuild the segment data from the decode packets; ZoomUpdate also
 * rescales X and drops segments outside the view. ScottPlotFormControl must be set before Add,
 * Remove or Dispose is called.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using Svg;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using WeifenLuo.WinFormsUI.Docking;

namespace GarviMex.U2
{
    public class DecodeGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// Plots owned by this controller, keyed by decode channel; Remove and Dispose dispose the
        /// plots they take out of it.
        /// </summary>
        private ConcurrentDictionary<ChannelId, DecodePlot> _DecodePlotDictionary = new ConcurrentDictionary<ChannelId, DecodePlot>();

        public PlotDrawType DrawType
        {
            get
            { return PlotDrawType.Decode; }
        }

        /// <summary>
        /// Set by ZoomUpdate; while true, DecodePlot_VerticalOffsetChanged skips clamping and only
        /// chooses the in-range cursor image.
        /// </summary>
        private bool IsZoom = false;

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
        private VeldridControl _ScottPlotFormControl;

        /// <summary>
        /// Dictionary supplied by the caller and shared with it; this class adds each decode plot
        /// to it and removes them again, so other holders of the dictionary see the same plots.
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;

        public bool IsMainForm { get; set; } = false;

        public DecodeGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary) 
        {
            _PlotBaseDictionary = plotBaseDictionary;
        }

        /// <summary>
        /// Returns false for non-decode ids or channels the oscilloscope does not know, and true
        /// without adding a second plot when the channel is already present.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsDecode()) return false;
            if (_DecodePlotDictionary.ContainsKey(channelId)) return true;
            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt decodePrsnt))
            {
                var decodePlot = new DecodePlot(ScottPlotFormControl.Content);
                decodePlot.Tag = channelId;
                decodePlot.FontSize = 14;
                decodePlot.Height = 32;
                decodePlot.LabelFontSize = 12;
                ScottPlotFormControl.Series.Add(decodePlot);
                _DecodePlotDictionary.TryAdd(channelId, decodePlot);
                _PlotBaseDictionary.TryAdd(channelId, decodePlot);

                // Assumes the channel presentation is a DecodePrsnt; the handler is not subscribed
                // yet, so this first offset is not clamped until the next Update.
                decodePlot.VerticalOffset = (float)((decodePrsnt as DecodePrsnt).PosIndexBymDiv);

                InitCursorImages(decodePrsnt, decodePlot);

                decodePlot.CursorIndex = 0;

                // Turns the dragged Y into the channel's position units (Y times 1000 divided by
                // IDX_PER_YDIV), clamps it to the plot's line range and writes it back to the
                // channel; Invoke runs the write on the form's UI thread.
                decodePlot.Cursors[0].Dragged += (_, args) =>
                {
                    ScottPlotFormControl.FindForm().Invoke(() =>
                    {
                        decodePrsnt.PosIndexBymDiv = Math.Clamp(args.Y * 1000 / Constants.IDX_PER_YDIV, decodePlot.LineRange.MinY, decodePlot.LineRange.MaxY);

                    });

                };

                // Pressing the cursor makes this channel the global focus and shows a dashed
                // vertical line until the mouse is released.
                decodePlot.Cursors[0].MouseDown += (_, _) =>
                {
                    DsoPrsnt.FocusId = decodePrsnt.Id;
                    decodePlot.CursorLineStyle = CursorLineStyle.VerticalDash;
                };
                decodePlot.Cursors[0].MouseUp += (sender, args) =>
                {
                    decodePlot.CursorLineStyle = CursorLineStyle.None;
                };
                decodePlot.VerticalOffsetChanged += DecodePlot_VerticalOffsetChanged;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the cursor image list in a fixed order that CursorIndex relies on: 0 Right, 1
        /// RightFull, 2 Down, 3 DownFull, 4 Up, 5 UpFull, each tinted from the channel colour via
        /// GetBrightnessColor(0.2).
        /// </summary>
        private void InitCursorImages(IChnlPrsnt channel, BasePlot basePlot) {
            if (channel == null) return;

            var bitmapProvider = new IndicatorImgFactory(ChannelId.D0, ChannelId.D1);
            var _tmp_decodePlot = basePlot.Cursors[0] as CursorPlot;

            _tmp_decodePlot.CursorImages.Clear();

            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2))));
            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2))));
            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2))));
            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2))));
            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2))));
            _tmp_decodePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(bitmapProvider.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2))));

            _tmp_decodePlot.CursorIndex = 0;
        }


        /// <summary>
        /// Keeps the cursor inside the line range: an offset above MaxY is pulled back by half the
        /// cursor height and shows Up (5 if focused, 4 otherwise), one below MinY is pushed up and
        /// shows Down (3 or 2), and an in-range offset shows Right (1 or 0).
        /// </summary>
        private void DecodePlot_VerticalOffsetChanged(object sender, float e)
        {
            if (sender is DecodePlot watchlingPlot)
            {
                if (e > watchlingPlot.LineRange.MaxY && !IsZoom)
                {
                    watchlingPlot.VerticalOffset = (watchlingPlot.LineRange.MaxY) - (watchlingPlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2f;
                    if (watchlingPlot.IsFocused)
                        watchlingPlot.CursorIndex = 5;
                    else
                        watchlingPlot.CursorIndex = 4;
                }
                else if (e < watchlingPlot.LineRange.MinY && !IsZoom)
                {
                    watchlingPlot.VerticalOffset = (watchlingPlot.LineRange.MinY) + (watchlingPlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2f;
                    watchlingPlot.CursorIndex = watchlingPlot.IsFocused ? 3 : 2;
                }
                else
                {
                    watchlingPlot.CursorIndex = watchlingPlot.IsFocused ? 1 : 0;

                }

            }
        }

     

        /// <summary>
        /// True when at least one decode plot is held.
        /// </summary>
        public bool IsExistWave() {
            return _DecodePlotDictionary.Count > 0;
        }

        /// <summary>
        /// Removes the series whose Tag equals the id, drops the plot from both dictionaries and
        /// disposes it; an unknown id leaves decodePlot null, so nothing is disposed.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            ScottPlotFormControl.Series.RemoveAll(x => x is DecodePlot && x.Tag is ChannelId && ((ChannelId)x.Tag) == channelId);
            _DecodePlotDictionary.Remove(channelId, out var decodePlot);
            _PlotBaseDictionary.Remove(channelId, out var BasePlot);
            decodePlot?.Dispose();
        }

        /// <summary>
        /// Removes only the series belonging to plots held here, disposes them, then removes every
        /// decode channel id from the shared dictionary before clearing the local one.
        /// </summary>
        public void Dispose()
        {
            ScottPlotFormControl.Series.RemoveAll(x => x is DecodePlot && x.Tag is ChannelId && _DecodePlotDictionary.Keys.Contains((ChannelId)x.Tag));

            _DecodePlotDictionary.Values.ToList().ForEach(x => x.Dispose());
            ChannelIdExt.GetDecodes().ToList().ForEach(x =>
            {
                _PlotBaseDictionary.Remove(x, out var BasePlot);
            });
            _DecodePlotDictionary.Clear();
            
        }

        /// <summary>
        /// Refreshes every held plot from its channel; channels the oscilloscope no longer returns
        /// are skipped, and the method returns true in every case.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            
                foreach (var item in _DecodePlotDictionary)
                {
                    if (Program.Oscilloscope.TryGetChannel(item.Key, out IChnlPrsnt ch_d0))
                    {
                        var decodeprsnt = ch_d0 as DecodePrsnt;
                        item.Value.Visibily = ch_d0.Active;
                        // The colour comparison must come before LineColor is overwritten below,
                        // otherwise a colour change would never be detected and the cursor images
                        // would keep the old tint.
                        if (item.Value.LineColor != decodeprsnt.DrawColor)
                        {
                            InitCursorImages(ch_d0, item.Value);
                        }

                        item.Value.LineColor = decodeprsnt.DrawColor;
                        item.Value.Label = decodeprsnt.Label;
                        item.Value.LabelVisibility = decodeprsnt.LabelVisibility;

                        item.Value.VerticalOffset = (float)(ch_d0.PosIndexBymDiv);
                        item.Value.IsFocused = item.Key == curFigureFocusId;
                        item.Value.IsFocused = DsoPrsnt.FocusId == ch_d0.Id;
                        // Called directly so each refresh clamps the freshly copied offset and
                        // selects the cursor image matching the current focus.
                        DecodePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);

                        // An empty packet list replaces the plot's data with an empty list, so
                        // segments from an earlier decode are cleared.
                        if (decodeprsnt.DecodeChPrsnt.DecodePackets.Count == 0)
                        {
                            item.Value.Data = new List<(string, DecodePlot.HexagonDecodeData[])>();
                            continue;
                        }

                        // One counter for the whole channel, so Index keeps counting across
                        // packets; three segments in the first packet and two in the second get
                        // indices 0 to 4. Calling ToArray inside the outer Select and then ToList
                        // runs the lazy selects in packet order, which keeps the numbering
                        // sequential.
                        int index = -1;
                       
                     item.Value.Data = decodeprsnt.DecodeChPrsnt.DecodePackets.Select(x =>
                       {
                           var tmpData = x.DecodeViewInfos.Select(y =>
                           {
                               index++;
                               // Unrecognised display modes fall back to binary (Mode_2).
                               var res = new DecodePlot.HexagonDecodeData()
                               {
                                   XStart = y.Start,
                                   XLenght = y.Lenght,
                                   DisPlayFormat = decodeprsnt.Format switch
                                   {
                                       DecodeDisplayMode.Mode16 => DecodePlot.DisPlayFormat.Mode_16,
                                       DecodeDisplayMode.Mode10 => DecodePlot.DisPlayFormat.Mode_10,
                                       DecodeDisplayMode.Mode2 => DecodePlot.DisPlayFormat.Mode_2,
                                       DecodeDisplayMode.Mode8 => DecodePlot.DisPlayFormat.Mode_8,
                                       _ => DecodePlot.DisPlayFormat.Mode_2,
                                   },
                                   BorderColor = y.BorderColor,
                                   Color = y.ForeColor,
                                   BitCount = y.BitCount,
                                   Data = y.Data,
                                   IsInfoPacket = y.IsInfoPacket,
                                   Title = y.Title,
                                   ShowStr = y.ShowStr,
                                   Index = index,
                                   ErrorInfo = y.ErrorInfo,
                                   ErrorInfoData = y.ErrorInfoData,
                                   ErrorInfoBitCount = y.ErrorInfoBitCount
                               };
                               return res;
                           });
                           return (x.Name, tmpData.ToArray());
                       }).ToList();
                    }
                }
            
           
            return true;
        }

        /// <summary>
        /// Same refresh as Update, but also sets zoom and offset on the plot and maps segment
        /// positions into zoomed screen space.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            IsZoom = true;
            foreach (var item in _DecodePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out IChnlPrsnt ch_d0))
                {
                    var decodeprsnt = ch_d0 as DecodePrsnt;
                    item.Value.Visibily = ch_d0.Active;
                    if (item.Value.LineColor != decodeprsnt.DrawColor)
                    {
                        InitCursorImages(ch_d0, item.Value);
                    }

                    item.Value.LineColor = decodeprsnt.DrawColor;
                    item.Value.Label = decodeprsnt.Label;
                    item.Value.LabelVisibility = decodeprsnt.LabelVisibility;

                
                    item.Value.VerticalOffset = (float)ch_d0.PosIndexBymDiv;
                    item.Value.IsFocused = item.Key == curFigureFocusId;
                    item.Value.IsFocused = DsoPrsnt.FocusId == ch_d0.Id;
                    // Left edge of the zoomed window: centerX minus half of MAX_XPOS_IDX scaled by
                    // scaleX.
                    double start = centerX - Constants.MAX_XPOS_IDX * scaleX / 2;
                    int end = centerY;

                    item.Value.ZoomX = (float)scaleX;
                    item.Value.OffsetX = (float)start;
                    item.Value.ZoomY = (float)scaleY;
                    item.Value.OffsetY = (float)end;
                    DecodePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                    if (decodeprsnt.DecodeChPrsnt.DecodePackets.Count == 0)
                    {
                        item.Value.Data = new List<(string, DecodePlot.HexagonDecodeData[])>();
                        continue;
                    }

                    int index = -1;
                    // index is incremented before the Where filter runs, so segments that survive
                    // keep their position in the full sequence rather than being renumbered from
                    // 0.
                    item.Value.Data = decodeprsnt.DecodeChPrsnt.DecodePackets.Select(x =>
                    {
                        var tmpData = x.DecodeViewInfos.Select(y =>
                        {
                            index++;
                            // Start is shifted by the plot's OffsetX and divided by scaleX, and
                            // length is divided by scaleX, both in decimal; with OffsetX 1000 and
                            // scaleX 0.5, a segment at 1100 of length 40 gets XStart 200 and
                            // XLenght 80.
                            var res = new DecodePlot.HexagonDecodeData()
                            {
                                XStart = (float)((decimal)(y.Start - item.Value.OffsetX) / (decimal)scaleX),
                                XLenght = (float)((decimal)y.Lenght / (decimal)scaleX),
                                DisPlayFormat = decodeprsnt.Format switch
                                {
                                    DecodeDisplayMode.Mode16 => DecodePlot.DisPlayFormat.Mode_16,
                                    DecodeDisplayMode.Mode10 => DecodePlot.DisPlayFormat.Mode_10,
                                    DecodeDisplayMode.Mode2 => DecodePlot.DisPlayFormat.Mode_2,
                                    DecodeDisplayMode.Mode8 => DecodePlot.DisPlayFormat.Mode_8,
                                    _ => DecodePlot.DisPlayFormat.Mode_2,
                                },
                                BorderColor = y.BorderColor,
                                Color = y.ForeColor,
                                BitCount = y.BitCount,
                                Data = y.Data,
                                IsInfoPacket = y.IsInfoPacket,
                                Title = y.Title,
                                ShowStr = y.ShowStr,
                                Index = index,
                                ErrorInfo = y.ErrorInfo,
                                ErrorInfoData = y.ErrorInfoData,
                                ErrorInfoBitCount = y.ErrorInfoBitCount
                            };
                            return res;
                        }).Where(g => g.XStart >= 0 && g.XStart <= (Constants.IDX_PER_XDIV * Constants.VIS_XDIVS_NUM));
                        return (x.Name, tmpData.ToArray());
                    }).ToList();
                }
            }
        }
    }
}
