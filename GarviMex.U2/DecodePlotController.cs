/*
 * Keeps one DecodePlot and one left-edge VLIndicationArea marker per decode channel on a ScottPlot
 * FormsPlot. Add creates both and registers them in this controller's dictionaries and in the two
 * dictionaries passed to the constructor; Remove and Dispose take them back off the plot. Update
 * brings visibility, color, label, position and focus over from each channel's presentation and
 * rebuilds its segments from the first decode packet. ScottPlotFormControl must be set before Add,
 * Update or Dispose, because each of them dereferences it.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.MathExt;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;
using static ScottPlot.Plottable.DecodePlot;

namespace GarviMex.U2
{
    public class DecodePlotController : IPlotController, IDisposable
    {
        #region Fields
        /// <summary>
        /// Decode plots that Add created, keyed by channel, so Update, Remove and Dispose can find
        /// them again.
        /// </summary>
        private ConcurrentDictionary<ChannelId, DecodePlot> _DecodePlotDictionary = new ConcurrentDictionary<ChannelId, DecodePlot>();
        /// <summary>
        /// Left-edge markers that AddLeftIndicationArea created, keyed by channel; a channel may
        /// have a plot here without a marker.
        /// </summary>
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        /// <summary>
        /// Supplied by the caller rather than created here; Add puts each decode plot into it and
        /// Remove takes it out.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        /// <summary>
        /// Supplied by the caller; the same marker stored in the marker dictionary is also stored
        /// here.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = null;
        #endregion

        #region Properties
        public PlotDrawType DrawType => PlotDrawType.Decode;
        public bool IsMainForm { get; set; } = false;
        private ScottPlot.FormsPlot _ScottPlotFormControl;
        public ScottPlot.FormsPlot ScottPlotFormControl { get => _ScottPlotFormControl; set => _ScottPlotFormControl = value; }
        #endregion

        #region Ctors
        /// <summary>
        /// Keeps the references it is given, so Add and Remove change the caller's own
        /// dictionaries.
        /// </summary>
        public DecodePlotController(ConcurrentDictionary<ChannelId,IPlotBase> plotBaseDictionary,ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Returns false for a non-decode id or one the oscilloscope cannot resolve, and true
        /// without change when the channel already has a plot, so duplicate calls add nothing.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsDecode()) return false;
            if (this._DecodePlotDictionary.ContainsKey(channelId)) return true;
            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
            {
                // Starts with no segments; Update fills them on each refresh.
                var decodePlot = ScottPlotFormControl.Plot.AddDecode(new BaseDecodeData[] { });
                decodePlot.DecodeDataClick += (sender, args) =>
                {
                };
                decodePlot.Height = 24;


                this._DecodePlotDictionary.TryAdd(channelId, decodePlot);
                this._PlotBaseDictionary.TryAdd(channelId, decodePlot);
                // The channel is read as a DecodePrsnt for its vertical position, scale index and
                // prefix; ResetChannelParameter receives the position truncated to int.
                decodePlot.YPosition = ((channel as DecodePrsnt)).PosIndexBymDiv;
                ScottPlotFormControl.Plot.ResetChannelParameter((int)(channel as DecodePrsnt).PosIndexBymDiv, (channel as DecodePrsnt).ScaleIndex, (channel as DecodePrsnt).Prefix.ToString(), channel.Unit);

                AddLeftIndicationArea(channel);

                return true;
            }
            return false;
        }
        /// <summary>
        /// True as soon as one decode plot is registered, whether or not its channel is active.
        /// </summary>
        public bool IsExistWave()
        {
            return this._DecodePlotDictionary.Count > 0;
        }
        /// <summary>
        /// Each of the three cleanups is checked on its own, so a partly registered channel is
        /// still cleared and an unknown id changes nothing.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (this._DecodePlotDictionary.ContainsKey(channelId))
            {
                if (this._DecodePlotDictionary.Remove(channelId, out DecodePlot plot))
                {
                    ScottPlotFormControl.Plot.Remove(plot);
                }
            }
            if (this._PlotBaseDictionary.ContainsKey(channelId))
            {
                this._PlotBaseDictionary.TryRemove(channelId, out IPlotBase ipb);
            }
            if (this._VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                this._VLIndicationAreaDictionary.TryRemove(channelId, out VLIndicationArea vla);
                // The marker was registered in both dictionaries, so it is taken out of both
                // before it leaves the plot.
                this._IndicationAreaDictionary.TryRemove(channelId, out IndicationArea ia);
                ScottPlotFormControl.Plot.Remove(vla);
            }
        }
        /// <summary>
        /// Takes plots and markers off the plot and empties this controller's two dictionaries;
        /// entries in the two caller-supplied dictionaries are left as they are.
        /// </summary>
        public void Dispose()
        {
            var allDecodePlot = this._DecodePlotDictionary.ToList();
            foreach (var dec in allDecodePlot)
            {
                this.ScottPlotFormControl.Plot.Remove(dec.Value);
            }
            var allVlIndication = this._VLIndicationAreaDictionary.ToList();
            foreach (var vli in allVlIndication)
            {
                this.ScottPlotFormControl.Plot.Remove(vli.Value);
            }
            this._DecodePlotDictionary?.Clear();
            this._VLIndicationAreaDictionary?.Clear();
        }

        /// <summary>
        /// 更新图表
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            // Channels the oscilloscope no longer resolves are skipped and keep their last state.
            foreach (var decodeplot in _DecodePlotDictionary)
            {

                VLIndicationArea vl = null;
                if (this._VLIndicationAreaDictionary.ContainsKey(decodeplot.Key))
                {
                    vl = this._VLIndicationAreaDictionary[decodeplot.Key];
                }

                if (Program.Oscilloscope.TryGetChannel(decodeplot.Key, out IChnlPrsnt channel))
                {
                    DecodePrsnt dc = (channel as DecodePrsnt);
                    decodeplot.Value.IsVisible = channel.Active;
                    if (vl != null)
                    {
                        vl.IsVisible = channel.Active;
                    }
                    // An inactive channel is hidden together with its marker and keeps the
                    // segments it had before.
                    if (!channel.Active)
                    {
                        continue;
                    }

                    if (vl != null)
                    {
                        vl.Color = dc.DrawColor;
                        vl.Name = dc.Label;
                        // The marker follows the channel's vertical position, truncated to int and
                        // converted to a pixel on the Y axis.
                        vl.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)channel.PosIndexBymDiv));
                    }

                    // Only the marker of the channel that matches curFigureFocusId is flagged as
                    // focused; every other marker is cleared.
                    if (decodeplot.Key == curFigureFocusId)
                    {
                        if (vl != null)
                        {
                            vl.IsFocused = true;
                        }
                    }
                    else
                    {
                        if (vl != null)
                        {
                            vl.IsFocused = false;
                        }
                    }

                    decodeplot.Value.YPosition = channel.PosIndexBymDiv;
                    // Segments are cleared and rebuilt on every call, and only DecodePackets[0] is
                    // read.
                    decodeplot.Value.DecodeDatas.Clear();
                    // The data is reversed bytes of BitConverter.GetBytes, cut down to just enough
                    // bytes for BitCount, clamped to 1..8. With BitCount 12: (12+7)/8 = 2, so 6
                    // bytes are skipped; on a little-endian machine Data 0x0ABC becomes {0x0A,
                    // 0xBC}. BitCount 0 still keeps one byte. An unlisted display mode falls back
                    // to Hex. Only items that are DecodePlot.DecodeData are kept.
                    decodeplot.Value.DecodeDatas.AddRange(dc.DecodeChPrsnt.DecodePackets[0].DecodeViewInfos.Select(x =>
                    {
                        HexagonDecodeData data = new HexagonDecodeData()
                        {
                            XLenght = x.Lenght,
                            XStart = x.Start,
                            BackColor = Color.Transparent,
                            BitCount = x.BitCount,
                            BorderColor = x.BorderColor,
                            BorderWidth = 1,
                            Color = x.ForeColor,
                            Data = Enumerable.Reverse(BitConverter.GetBytes(x.Data)).Skip(8 - Math.Clamp((x.BitCount + 7) / 8, 1, 8)).ToArray(),
                            IsInfoPacket = x.IsInfoPacket,
                            Title = x.Title,
                            DisPlayFormat = dc.Format switch
                            {
                                DecodeDisplayMode.Dec => DisPlayFormat.Dec,
                                DecodeDisplayMode.Ascii => DisPlayFormat.Ascii,
                                DecodeDisplayMode.Bin => DisPlayFormat.Binary,
                                DecodeDisplayMode.Hex => DisPlayFormat.Hex,
                                _ => DisPlayFormat.Hex
                            }
                        };

                        return data;
                    }).OfType<DecodePlot.DecodeData>().ToList());
                }
            }
        }

        /// <summary>
        /// Builds a fixed two-item list: a line at X 1000 and a 17-bit hexagon titled CRC from 1001
        /// spanning 1120.
        /// </summary>
        private List<BaseDecodeData> GetDecodeDatas()
        {
            var result = new List<BaseDecodeData>();

            result.Add(new LineDecodeData()
            {
                XStart = 1000,
                BorderWidth = 1,
                Color = Color.White
            });

            result.Add(new HexagonDecodeData()
            {
                XStart = 1001,
                XLenght = 1120,
                BorderWidth = 0,
                DisPlayFormat =  DisPlayFormat.Hex,
                Color = Color.White,
                BackColor = Color.FromArgb(50, Color.Green),
                Data = new byte[] { 0x00, 0xb1, 0x34 },
                BitCount = 17,
                Title = "CRC",
            });

            return result;
        }

        /// <summary>
        /// Does nothing for a null channel.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null) { return; }
            var dim = ScottPlotFormControl.Plot.GetSettings().GetPlotDimensions();

            var iconImage = new IndicatorImgFactory(ChannelId.XScope, ChannelId.__XScope);

            // The red color and empty text passed here are replaced a few lines below by the
            // channel's own name and color.
            var ivla = ScottPlotFormControl.Plot.AddVLIndicationArea(dim, true, Color.Red, string.Empty, channel.Id.ToString());
            ivla.Margin = (0, 3, 0, 3);
            this._VLIndicationAreaDictionary.TryAdd(channel.Id, ivla);
            // The marker goes into both this controller's dictionary and the shared
            // indication-area dictionary, and Remove clears both.
            _IndicationAreaDictionary.TryAdd(channel.Id, ivla);
            ivla.Name = channel.Id.ToString();
            ivla.Color = channel.DrawColor;
            ivla.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)channel.PosIndexBymDiv));
            // Each of the six indicator states gets a channel icon tinted with the channel color
            // at brightness 0.2.
            ivla.UnFullBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.Right, 
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            ivla.FullBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.RightFull, 
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            ivla.DownBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.Down,
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            ivla.DownFullBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.DownFull,
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            ivla.UpBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.Up,
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            ivla.UpFullBitmap = iconImage.GetChannelImg(channel.Id, IndicatorStatus.UpFull,
                ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2D));
            // Dragging converts the marker's pixel back to Y-axis units and writes it into the
            // channel's position, which the next Update reads to place both the plot and the
            // marker.
            ivla.Dragged += (sender, e) =>
            {
                channel.PosIndexBymDiv = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)ivla.GetIndicationValue());
            };
            ivla.MouseDown += (sender, e) =>
            {
                // Clicking the marker makes its channel the global focus.
                DsoPrsnt.FocusId = channel.Id;
            };
        }
        #endregion
    }
}
