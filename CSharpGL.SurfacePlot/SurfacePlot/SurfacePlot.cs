/*
 * Provides a Windows Forms OpenGL control that draws rows of numeric data as colored line plots in
 * a 3D scene, with axes, an optional grid, text labels and a side color bar. The scene is built
 * only when the window handle is created. InitSurfacePlot creates the camera and scene, and
 * InitAxis replaces the root node with axis, grid and labels; mouse manipulators then translate
 * and rotate that root. Data enters through AddData, which keeps the newest row first in plotDatas
 * and calls DrawPlot, or through DrawPlotData, which takes raw arrays; both reuse PlotNode
 * children by position after the non-plot children, and hide surplus ones instead of removing
 * them. Stop and range setters push their values into existing nodes through SetPlot, the color
 * picker's PositionChanged event feeds those setters, and until the handle exists _Scene is null,
 * so those pushes and draws return early.
 */
using CSharpGL.Windows;
using CSharpGL.Windows.ColorPick;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CSharpGL.SurfacePlot
{
    /// <summary>
    /// Before the handle exists, setters here only store their value, because the scene updates
    /// they trigger return early while _Scene is null; afterwards, methods that change the scene
    /// end by calling Invalidate.
    /// </summary>
    public class SurfacePlot : WinGLCanvas
    {
        #region 公共属性

        /// <summary>
        /// 绘图的线条宽度,默认为1
        /// </summary>
        public float PlotWidth { get; set; } = 1;


        /// <summary>
        /// 选中的数据列
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        /// <summary>
        /// 坐标轴宽度
        /// </summary>
        public float AxisLineWidth { get; set; } = 1;
        /// <summary>
        /// One data row as stored by AddData; a row whose Interval is zero or whose Data is null or
        /// empty is dropped before it reaches plotDatas, and DrawPlot hands the whole struct to
        /// PlotNode.SetPlotData.
        /// </summary>
        public struct PlotData
        {
            public float Start;
            /// <summary>
            /// Both AddData overloads reject a zero value here.
            /// </summary>
            public float Interval;
            public float[] Data;
        }

        /// <summary>
        /// Rows for DrawPlot, newest at index 0; AddData caps the count at MaxCount by dropping the
        /// oldest rows. DrawPlotData does not touch this list, but ClearPlot empties it.
        /// </summary>
        private List<SurfacePlot.PlotData> plotDatas = new List<PlotData>();
        #endregion

        #region  动作集合
        /// <summary>
        /// Filled in InitSurfacePlot with transform, scene-render and GUI-render actions in that
        /// order, and run on every OpenGLDraw event; it stays empty until the handle is created.
        /// </summary>
        private ActionList _ActionList = new ActionList();
        #endregion

        #region 颜色选择器
        /// <summary>
        /// 颜色选择器
        /// </summary>
        private ColorPick colorPick = new CSharpGL.Windows.ColorPick.ColorPick();

        #endregion

        #region  图表属性

        /// <summary>
        /// 第一个数据对应的颜色，默认是20对应绿色
        /// </summary>
        private (float, Color) firstColor = (20, Color.Green);

        /// <summary>
        /// 中间数据对应的颜色，默认是-100对应红色
        /// </summary>
        private (float, Color) middleColor = (-100, Color.Red);

        /// <summary>
        /// 最后一个数据对应的颜色，默认是-180对应蓝色
        /// </summary>
        private (float, Color) lastColor = (-180, Color.Blue);

        /// <summary>
        /// Item1 is a data value and Item2 the color bound to it; the whole tuple must be assigned
        /// to change either part, and each assignment re-pushes all stops and ranges to the plot
        /// and color-bar nodes through SetPlot.
        /// </summary>
        public (float, Color) FirstColor
        {
            get => firstColor;
            set
            {
                firstColor = value;
                this.SetPlot();
            }
        }

        public (float, Color) MiddleColor
        {
            get => middleColor;
            set
            {
                middleColor = value;
                this.SetPlot();
            }

        }

        public (float, Color) LastColor
        {
            get => lastColor;
            set
            {
                lastColor = value;
                this.SetPlot();
            }

        }



        /// <summary>
        /// X轴最大坐标
        /// </summary>
        private float maxX = 100;

        /// <summary>
        /// X轴最小坐标
        /// </summary>
        private float minX = 0;

        /// <summary>
        /// Y轴最大坐标
        /// </summary>
        private float maxY = 30;

        /// <summary>
        /// 图表Y轴最小坐标
        /// </summary>
        private float minY = -200;

        /// <summary>
        /// 数据集合最大长度
        /// </summary>
        private int maxCount = 50;

        /// <summary>
        /// X轴缩放
        /// </summary>
        private float xScale = 16f / 9;

        /// <summary>
        /// Changes the row cap used by AddData, but a longer plotDatas is only trimmed on the next
        /// AddData; SetPlot forwards the new value to every PlotNode and YColorNode.
        /// </summary>
        public int MaxCount
        {
            get => maxCount;
            set
            {
                maxCount = value;
                this.SetPlot();
            }
        }

        /// <summary>
        /// Axis, grid and label positions are multiplied by this factor (default 16/9). The setter
        /// calls neither SetPlot nor SetAxis, so a new value reaches PlotNodes only on the next
        /// SetPlot, DrawPlot or DrawPlotData, and reaches axis, grid and labels only when they are
        /// rebuilt.
        /// </summary>
        public float XScale
        {
            get => xScale;
            set
            {
                xScale = value;
            }
        }

        /// <summary>
        /// Together with MinX, MaxY and MinY this sets the data range mapped onto the plot; each
        /// setter re-pushes to existing nodes through SetPlot, but tick label texts are rendered
        /// once in DrawLables and do not follow.
        /// </summary>
        public float MaxX
        {
            get => maxX;
            set
            {
                maxX = value;
                this.SetPlot();
            }
        }

        public float MinX
        {
            get => minX;
            set
            {
                minX = value;
                this.SetPlot();
            }
        }
        public float MaxY
        {
            get => maxY;
            set
            {
                maxY = value;
                this.SetPlot();
            }
        }

        public float MinY
        {
            get => minY;
            set
            {
                minY = value;
                this.SetPlot();
            }
        }


        #endregion
        /// <summary>
        /// 颜色状态条宽度
        /// </summary>
        private int colorWidth = 24;
        /// <summary>
        /// 颜色状态条高度
        /// </summary>
        private int colorHeight = 400;

        /// <summary>
        /// 是否显示状态条
        /// </summary>
        private bool showColor = true;
        #region 绘制图表功能

        #region 公共属性

        /// <summary>
        /// 是否显示标签
        /// </summary>
        public bool ShowLable { get; set; } = true;

        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color LableColor { get; set; } = Color.Black;

        /// <summary>
        /// Label text is rasterized at this size into bitmaps, which are then scaled in the scene
        /// through FontScale (0.08 for titles, 0.06 for ticks).
        /// </summary>
        private Font LableFont { get; set; } = new Font("Aria", 46);


        /// <summary>
        ///  X轴标题
        /// </summary>
        public string XTitle { get; set; } = "X轴";

        /// <summary>
        /// Y轴标题
        /// </summary>
        public string YTitle { get; set; } = "Y轴";

        /// <summary>
        /// 坐标轴格栅数量
        /// </summary>
        private int GridCount { get; set; } = 10;

        /// <summary>
        /// 坐标轴颜色
        /// </summary>
        private Color axisColor = Color.Black;

        /// <summary>
        /// 副坐标轴颜色
        /// </summary>
        public Color GridColor { get; set; } = Color.Gray;

        /// <summary>
        /// 是否显示副坐标轴
        /// </summary>
        private bool grid = false;

        /// <summary>
        /// Goes through SetAxis, which recolors existing axis nodes in place rather than rebuilding
        /// them.
        /// </summary>
        public Color AxisColor
        {
            get => axisColor; set
            {
                axisColor = value;
                this.SetAxis();
            }
        }

        /// <summary>
        /// The grid node is always created; this flag only switches its rendering between
        /// RenderBounding and Disable, both at creation and through SetAxis.
        /// </summary>
        public bool Grid
        {
            get => grid; set
            {
                grid = value;
                this.SetAxis();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化坐标轴
        /// </summary>
        private void InitAxis()
        {
            // Validation must run first, because the axis width, label texts and later plot ranges
            // read the corrected values.
            this.ValidationAxisData();
            // DrawAxis replaces the scene root, so it has to precede DrawGrid and DrawLables,
            // which add their nodes to the new root's children.
            this.DrawAxis();
            this.DrawGrid();
            this.DrawLables();
        }

        /// <summary>
        /// 验证数据是否合法
        /// </summary>
        private void ValidationAxisData()
        {
            // Uses the property setters, so each correction also calls SetPlot. Example: MinX 0
            // and MaxX 0 give MaxX 100.
            if (this.MaxX <= this.MinX)
                this.MaxX = this.MinX + 100;

            // Y falls back to a fixed 30 to -300 range rather than one derived from the current
            // MinY.
            if (this.MaxY <= this.MinY)
            {
                this.MaxY = 30;
                this.MinY = -300;
            }

            // An index at or past MaxCount is reset to -1, the default; negative values are left
            // as they are.
            if (this.SelectedIndex >= this.MaxCount)
                this.SelectedIndex = -1;

            if (this.AxisLineWidth <= 0)
                this.AxisLineWidth = 1;
        }

        #endregion


        #region 私有方法

        /// <summary>
        /// 绘制坐标轴
        /// </summary>
        private void DrawAxis()
        {
            // The axis node becomes the only initial child of a fresh GroupNode that replaces
            // RootNode, so any earlier children are no longer in the scene; only X is scaled, by
            // XScale.
            var axisNode = SurfacePlotAxisNode.Create(this.AxisLineWidth);
            axisNode.Scale = new vec3(this.XScale, 1, 1);
            axisNode.Color = this.AxisColor;
            GroupNode node = new GroupNode(new SceneNodeBase[] { axisNode });
            this._Scene.RootNode = node;
        }

        /// <summary>
        /// 绘制格栅
        /// </summary>
        public void DrawGrid()
        {
            // Line width is fixed at 1 here, unlike the axis, which uses AxisLineWidth.
            var gridNode = SurfacePlotGridNode.Create(1f);

            gridNode.Scale = new vec3(this.XScale, 1, 1);

            gridNode.Color = this.GridColor;
            // A hidden grid still exists as a child, so SetAxis can enable it later.
            gridNode.EnableRendering = this.Grid ? ThreeFlags.RenderBounding : ThreeFlags.Disable;
            // Requires DrawAxis to have set RootNode first; each call adds another grid node.
            this._Scene.RootNode.Children.Add(gridNode);
        }

        /// <summary>
        /// Receives a tick index from 0 to GridCount and returns its text; when null, DrawLables
        /// prints the evenly spaced value between MinX and MaxX. Browsable(false) and Hidden keep
        /// it out of the designer's property grid and its generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<int, string> XLabelFunc { get; set; }

        /// <summary>
        /// Same contract as XLabelFunc, for the Y ticks between MinY and MaxY.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<int, string> YLabelFunc { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<int, string> ZLabelFunc { get; set; }

        /// <summary>
        /// 绘制 X，Y轴文本
        /// </summary>
        private void DrawLables()
        {
            #region 绘制 X轴标题

            // Each label follows the same pipeline: measure the text, draw it on a transparent
            // bitmap of that size, wrap the bitmap in a texture source and place a label node. An
            // empty title adds no node.
            if (!string.IsNullOrEmpty(this.XTitle))
            {

                var size = TextRenderer.MeasureText(this.XTitle, this.LableFont);
                Bitmap bmp = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(Color.Transparent);
                TextRenderer.DrawText(g, this.XTitle, this.LableFont, new Rectangle(new System.Drawing.Point(), size), this.LableColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.Dispose();
                var labelNode = SurfacePlotLabelNode.Create();
                labelNode.FontScale = 0.08f;
                labelNode.TransparentBackground = true;
                // Flips rows vertically before upload, because bitmap rows run top-down while
                // OpenGL textures start from the bottom row.
                bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
                BitmapTextureSource textureSource = new BitmapTextureSource(bmp);
                labelNode.TextureSource = textureSource;
                // Centered at x = 0, just below the -1 edge where the X tick labels sit.
                labelNode.WorldPosition = new vec3(0, -1.12f, 1);
                this._Scene.RootNode.Children.Add(labelNode);
            }

            #endregion

            #region 绘制Y轴标题

            if (!string.IsNullOrEmpty(this.YTitle))
            {

                var size = TextRenderer.MeasureText(this.YTitle, this.LableFont);
                Bitmap bmp = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(Color.Transparent);
                TextRenderer.DrawText(g, this.YTitle, this.LableFont, new Rectangle(new System.Drawing.Point(), size), this.LableColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.Dispose();
                var labelNode = SurfacePlotLabelNode.Create();
                labelNode.FontScale = 0.08f;
                labelNode.TransparentBackground = true;
                // Rotate90FlipY turns the Y title so it runs along the vertical axis instead of
                // horizontally.
                bmp.RotateFlip(RotateFlipType.Rotate90FlipY);
                BitmapTextureSource textureSource = new BitmapTextureSource(bmp);
                labelNode.TextureSource = textureSource;
                // x is multiplied by XScale so the title stays just left of the stretched axis.
                labelNode.WorldPosition = new vec3(-1.12f * this.XScale, 0, 1);
                this._Scene.RootNode.Children.Add(labelNode);
            }

            #endregion

            #region 绘制X,Y轴刻度标签

            // Runs GridCount + 1 times so both end ticks get a label; with the default 10 that
            // gives 11 X labels and 11 Y labels.
            for (int i = 0; i < GridCount + 1; i++)
            {
                var content = "";
                if (this.XLabelFunc != null)
                    content = this.XLabelFunc(i);
                else
                {
                    // Default tick text is evenly spaced from MinX. Example with MinX 0, MaxX 100,
                    // GridCount 10: i = 3 gives 100 / 10 * 3 + 0 = 30.
                    content = ((this.MaxX - this.MinX) / GridCount * i + this.MinX).ToString();
                }

                var size = TextRenderer.MeasureText(content, this.LableFont);
                Bitmap bmp = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(Color.Transparent);
                TextRenderer.DrawText(g, content, this.LableFont, new Rectangle(new System.Drawing.Point(), size), this.LableColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.Dispose();
                var labelNode = SurfacePlotLabelNode.Create();
                labelNode.FontScale = 0.06f;
                labelNode.TransparentBackground = true;
                bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
                BitmapTextureSource textureSource = new BitmapTextureSource(bmp);
                labelNode.TextureSource = textureSource;

                // Positions step by a constant 0.2 from -1, not a step derived from GridCount, so
                // i = 0 lands at -1 and i = 10 at +1 before the XScale stretch.
                labelNode.WorldPosition = new vec3((-1 + i * 0.2f) * this.XScale, -1.05f, 1);
                this._Scene.RootNode.Children.Add(labelNode);



                #region 绘制Y轴刻度标签

                content = "";
                if (this.YLabelFunc != null)
                    content = this.YLabelFunc(i);
                else
                {
                    // Example with the defaults MinY -200 and MaxY 30: i = 0 gives -200, i = 5
                    // gives 230 / 10 * 5 - 200 = -85, and i = 10 gives 30.
                    content = ((this.MaxY - this.MinY) / GridCount * i + this.MinY).ToString();
                }

                size = TextRenderer.MeasureText(content, this.LableFont);
                bmp = new Bitmap(size.Width, size.Height);
                g = Graphics.FromImage(bmp);
                g.Clear(Color.Transparent);
                TextRenderer.DrawText(g, content, this.LableFont, new Rectangle(new System.Drawing.Point(), size), this.LableColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.Dispose();
                labelNode = SurfacePlotLabelNode.Create();
                labelNode.FontScale = 0.06f;
                labelNode.TransparentBackground = true;
                // Y tick text is rotated the same way as the Y title.
                bmp.RotateFlip(RotateFlipType.Rotate90FlipY);
                textureSource = new BitmapTextureSource(bmp);
                labelNode.TextureSource = textureSource;
                // Y uses the same constant 0.2 step but no XScale factor, since only X is
                // stretched.
                labelNode.WorldPosition = new vec3(-1.05f * this.XScale, (-1 + i * 0.2f), 1);
                this._Scene.RootNode.Children.Add(labelNode);

                #endregion

            }

            #endregion


        }

        #endregion
        #endregion

        #region 绘制轴状态功能


        /// <summary>
        /// ColorWidth and ColorHeight resize the child color bar directly; ColorHeight also
        /// re-centers it vertically with the same formula as the constructor and the Resize
        /// handler.
        /// </summary>
        public int ColorWidth { get => colorWidth; set { this.colorWidth = value; colorPick.Width = value; } }
        public int ColorHeight { get => colorHeight; set { this.colorHeight = value; colorPick.Height = value; colorPick.Top = (this.Height - value) / 2; } }

        /// <summary>
        /// Hides only the color bar control; the three color stops keep their values.
        /// </summary>
        public bool ShowColor { get => showColor; set { this.showColor = value; this.colorPick.Visible = value; } }
        #endregion


        #region FPS

        /// <summary>
        /// 是否显示FPS
        /// </summary>
        private bool enbleFPS = true;
        /// <summary>
        /// Only a real change triggers Invalidate; OnPaint reads the flag to decide whether to draw
        /// the FPS text.
        /// </summary>
        public bool EnbleFPS
        {
            get => enbleFPS; set
            {
                if (enbleFPS != value)
                {
                    enbleFPS = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region 绘制图标



        #region 私有方法

        /// <summary>
        /// 绘制曲面图
        /// </summary>
        private void DrawPlot()
        {
            // Nothing is drawn before the handle creates _Scene, or when no rows are stored; this
            // method does not invalidate, so callers such as AddData do it afterwards.
            if (this._Scene == null || this.plotDatas == null || plotDatas.Count == 0)
                return;
            // Counts children whose exact type is not PlotNode, and treats the plot nodes as
            // following them, so row i maps to child constChildrenCount + i. Example with
            // defaults: axis, grid, 2 titles and 22 tick labels give 26, so row 0 lives at child
            // 26.
            var constChildrenCount = this._Scene.RootNode.Children.Where(x => x.GetType() != typeof(PlotNode)).Count();


            for (int i = 0; i < plotDatas.Count; i++)
            {
                // Reuses the existing node at that slot and refreshes its data, stops, ranges and
                // scale; rendering is re-enabled in case an earlier ClearPlot or a shorter update
                // hid it.
                if (this._Scene.RootNode.Children.Count > constChildrenCount + i && this._Scene.RootNode.Children[i + constChildrenCount] is PlotNode plotNode)
                {
                    plotNode.SetPlotData(plotDatas[i]);
                    plotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    plotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    plotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    plotNode.MaxCount = MaxCount;
                    plotNode.MaxX = this.MaxX;
                    plotNode.MaxY = this.MaxY;
                    plotNode.MinX = this.MinX;
                    plotNode.MinY = this.MinY;
                    plotNode.XScale = this.XScale;
                    // Index counts down from the row count, so the newest row at position 0 gets
                    // the highest Index and the oldest gets 1.
                    plotNode.Index = plotDatas.Count - i;
                    plotNode.EnableRendering = ThreeFlags.RenderColoredFaces | ThreeFlags.RenderEdges;

                }
                else
                {
                    // A new node's model is sized from this row's length; EnablePicking lets the
                    // picking in OnMouseUp find it.
                    int len = plotDatas[i].Data.Length;
                    PlotModel model = new PlotModel(len);
                    var newPlotNode = PlotNode.Create(model, "position", this.PlotWidth);
                    newPlotNode.EnablePicking = TwoFlags.Enable;
                    newPlotNode.SetPlotData(plotDatas[i]);
                    newPlotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    newPlotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    newPlotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    newPlotNode.MaxCount = MaxCount;
                    newPlotNode.MaxX = this.MaxX;
                    newPlotNode.MaxY = this.MaxY;
                    newPlotNode.MinX = this.MinX;
                    newPlotNode.MinY = this.MinY;
                    newPlotNode.XScale = this.XScale;
                    newPlotNode.Index = plotDatas.Count - i;
                    newPlotNode.MaxCount = MaxCount;

                    this._Scene.RootNode.Children.Add(newPlotNode);
                }
            }
            // Surplus plot nodes from an earlier, longer set are hidden rather than removed, so
            // later calls can reuse them.
            if (this._Scene.RootNode.Children.Count - constChildrenCount > plotDatas.Count)
            {
                for (int i = constChildrenCount + plotDatas.Count; i < this._Scene.RootNode.Children.Count; i++)
                {
                    if (this._Scene.RootNode.Children[i] is PlotNode node)
                    {
                        node.EnableRendering = ThreeFlags.Disable;
                    }
                }
            }





        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 绘制曲面图
        /// </summary>
        public void DrawPlotData(List<double[]> datas)
        {
            // Only the first array's length is checked; a null list, an empty list or a
            // zero-length first array clears every plot, including the rows stored for DrawPlot.
            if (this._Scene == null || datas == null || datas.Count == 0 || datas[0].Length == 0)
            {
                this.ClearPlot();
                return;
            }


            // Same slot mapping as DrawPlot, but these arrays are not stored in plotDatas, so a
            // later AddData redraw overwrites these slots with the stored rows.
            var constChildrenCount = this._Scene.RootNode.Children.Where(x => x.GetType() != typeof(PlotNode)).Count();


            for (int i = 0; i < datas.Count; i++)
            {

                if (this._Scene.RootNode.Children.Count > constChildrenCount + i && this._Scene.RootNode.Children[i + constChildrenCount] is PlotNode plotNode)
                {
                    // Passes the raw double array to the node, with no Start or Interval.
                    plotNode.SetPlotData(datas[i]);
                    plotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    plotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    plotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    plotNode.MaxCount = MaxCount;
                    plotNode.MaxX = this.MaxX;
                    plotNode.MaxY = this.MaxY;
                    plotNode.MinX = this.MinX;
                    plotNode.MinY = this.MinY;
                    plotNode.XScale = this.XScale;
                    plotNode.Index = datas.Count - i;
                    plotNode.EnableRendering = ThreeFlags.RenderColoredFaces | ThreeFlags.RenderEdges;

                }
                else
                {
                    int len = datas[i].Length;
                    PlotModel model = new PlotModel(len);
                    var newPlotNode = PlotNode.Create(model, "position", this.PlotWidth);
                    newPlotNode.EnablePicking = TwoFlags.Enable;
                    newPlotNode.SetPlotData(datas[i]);
                    newPlotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    newPlotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    newPlotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    newPlotNode.MaxCount = MaxCount;
                    newPlotNode.MaxX = this.MaxX;
                    newPlotNode.MaxY = this.MaxY;
                    newPlotNode.MinX = this.MinX;
                    newPlotNode.MinY = this.MinY;
                    newPlotNode.XScale = this.XScale;
                    newPlotNode.Index = datas.Count - i;
                    newPlotNode.MaxCount = MaxCount;

                    this._Scene.RootNode.Children.Add(newPlotNode);
                }
            }
            if (this._Scene.RootNode.Children.Count - constChildrenCount > datas.Count)
            {
                for (int i = constChildrenCount + datas.Count; i < this._Scene.RootNode.Children.Count; i++)
                {
                    if (this._Scene.RootNode.Children[i] is PlotNode node)
                    {
                        node.EnableRendering = ThreeFlags.Disable;
                    }
                }
            }


            // The redraw is requested explicitly, because rendering happens only on demand.
            this.Invalidate();
        }



        /// <summary>
        /// 绘制曲面图
        /// </summary>
        public void DrawPlotData(List<float[]> datas)
        {
            // Float counterpart of the double overload, with identical slot handling.
            if (this._Scene == null || datas == null || datas.Count == 0 || datas[0].Length == 0)
            {
                this.ClearPlot();
                return;
            }

            var constChildrenCount = this._Scene.RootNode.Children.Where(x => x.GetType() != typeof(PlotNode)).Count();


            for (int i = 0; i < datas.Count; i++)
            {

                if (this._Scene.RootNode.Children.Count > constChildrenCount + i && this._Scene.RootNode.Children[i + constChildrenCount] is PlotNode plotNode)
                {
                    plotNode.SetPlotData(datas[i]);
                    plotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    plotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    plotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    plotNode.MaxCount = MaxCount;
                    plotNode.MaxX = this.MaxX;
                    plotNode.MaxY = this.MaxY;
                    plotNode.MinX = this.MinX;
                    plotNode.MinY = this.MinY;
                    plotNode.XScale = this.XScale;
                    plotNode.Index = datas.Count - i;
                    plotNode.EnableRendering = ThreeFlags.RenderColoredFaces | ThreeFlags.RenderEdges;

                }
                else
                {
                    int len = datas[i].Length;
                    PlotModel model = new PlotModel(len);
                    var newPlotNode = PlotNode.Create(model, "position", this.PlotWidth);
                    newPlotNode.EnablePicking = TwoFlags.Enable;
                    newPlotNode.SetPlotData(datas[i]);
                    newPlotNode.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                    newPlotNode.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                    newPlotNode.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                    newPlotNode.MaxCount = MaxCount;
                    newPlotNode.MaxX = this.MaxX;
                    newPlotNode.MaxY = this.MaxY;
                    newPlotNode.MinX = this.MinX;
                    newPlotNode.MinY = this.MinY;
                    newPlotNode.XScale = this.XScale;
                    newPlotNode.Index = datas.Count - i;
                    newPlotNode.MaxCount = MaxCount;

                    this._Scene.RootNode.Children.Add(newPlotNode);
                }
            }
            if (this._Scene.RootNode.Children.Count - constChildrenCount > datas.Count)
            {
                for (int i = constChildrenCount + datas.Count; i < this._Scene.RootNode.Children.Count; i++)
                {
                    if (this._Scene.RootNode.Children[i] is PlotNode node)
                    {
                        node.EnableRendering = ThreeFlags.Disable;
                    }
                }
            }


            this.Invalidate();
        }



        /// <summary>
        /// 添加一组数据
        /// </summary>
        /// <param name="xstart"></param>
        /// <param name="xin"></param>
        /// <param name="data"></param>
        public void AddData(float xstart, float xin, float[] data)
        {


            // A zero step or an empty array is ignored without any redraw.
            if (xin == 0 || data == null || data.Length == 0)
                return;
            this.AddData(new PlotData
            {
                Start = xstart,
                Interval = xin,
                Data = data
            });

        }

        /// <summary>
        /// 清除当前绘图
        /// </summary>
        public void ClearPlot()
        {
            // The stored rows are cleared even when the scene does not exist yet.
            this.plotDatas?.Clear();
            if (this._Scene == null)
                return;
            // PlotNodes are only hidden, not removed, so the next draw reuses them in order.
            this._Scene.RootNode.Children.Where(x => x is PlotNode).Select(x => x as PlotNode).ToList().ForEach(x =>
            {
                x.EnableRendering = ThreeFlags.Disable;
            });
            this.Invalidate();
        }

        /// <summary>
        /// 添加一组数据
        /// </summary>
        /// <param name="plotData"></param>
        private void AddData(PlotData plotData)
        {
            if (this.plotDatas == null)
                this.plotDatas = new List<PlotData>();
            if (plotData.Interval == 0 || plotData.Data == null || plotData.Data.Length == 0)
                return;
            // Trims to MaxCount - 1 rows before inserting, so the list ends at exactly MaxCount.
            // Example: MaxCount 50 with 50 rows, RemoveRange(49, 1) leaves 49 and the insert makes
            // 50.
            if (this.plotDatas.Count >= MaxCount)
            {
                this.plotDatas.RemoveRange(MaxCount - 1, this.plotDatas.Count - MaxCount + 1);
            }
            // The newest row goes to the front, which makes it row 0 in DrawPlot and gives it the
            // highest Index.
            this.plotDatas.Insert(0, plotData);
            this.DrawPlot();
            this.Invalidate();
        }
        /// <summary>
        /// 获取轴数据集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PlotData> GetPlotDatas()
        {
            // A read-only view of the live list, so it reflects later AddData and ClearPlot calls,
            // newest first.
            return plotDatas.AsReadOnly();
        }

        /// <summary>
        /// 获取场景
        /// </summary>
        /// <returns></returns>
        public Scene GetScene()
        {
            // Null until the control's handle has been created.
            return this._Scene;
        }
        #endregion


        #region 私有方法
        /// <summary>
        /// 设置图表
        /// </summary>
        private void SetPlot()
        {
            if (this._Scene == null || this._Scene.RootNode == null)
                return;
            // Pushes stops and ranges to every plot node; XScale goes only to PlotNodes.
            this._Scene.RootNode.Children
              .Where(x => x is PlotNode)
              .Select(x => x as PlotNode)
              .ToList()
              .ForEach(x =>
              {
                  x.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                  x.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                  x.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                  x.MaxCount = MaxCount;
                  x.MaxX = MaxX;
                  x.MaxY = MaxY;
                  x.MinX = MinX;
                  x.MinY = MinY;
                  x.XScale = XScale;
              });
            // YColorNode children receive the same stops and ranges, but not XScale.
            this._Scene.RootNode.Children
             .Where(x => x is YColorNode)
             .Select(x => x as YColorNode)
             .ToList()
             .ForEach(x =>
             {
                 x.FirstColor = (FirstColor.Item1, ColorHelper.ToVec4(FirstColor.Item2));
                 x.MiddleColor = (MiddleColor.Item1, ColorHelper.ToVec4(MiddleColor.Item2));
                 x.LastColor = (LastColor.Item1, ColorHelper.ToVec4(LastColor.Item2));
                 x.MaxCount = MaxCount;
                 x.MaxX = MaxX;
                 x.MaxY = MaxY;
                 x.MinX = MinX;
                 x.MinY = MinY;
             });
        }

        /// <summary>
        /// 设置坐标轴
        /// </summary>
        private void SetAxis()
        {
            if (this._Scene == null || this._Scene.RootNode == null)
                return;
            this._Scene.RootNode.Children
              .Where(x => x is SurfacePlotAxisNode)
              .Select(x => x as SurfacePlotAxisNode)
              .ToList()
              .ForEach(x =>
              {
                  x.Color = this.AxisColor;
              });
            // The grid color is reapplied here as well; GridColor's own setter only stores the
            // value, so a new grid color shows after the next SetAxis from AxisColor or Grid.
            this._Scene.RootNode.Children
              .Where(x => x is SurfacePlotGridNode)
              .Select(x => x as SurfacePlotGridNode)
              .ToList()
              .ForEach(x =>
              {
                  x.Color = this.GridColor;
                  x.EnableRendering = this.Grid ? ThreeFlags.RenderBounding : ThreeFlags.Disable;
              });
        }

        #endregion
        #endregion

        #region  构造体

        /// <summary>
        /// Sizes and centers the color bar, places its three markers from the default stops, adds
        /// it as a child control and wires the draw, handle, resize and picker events; the GL scene
        /// itself waits for HandleCreated.
        /// </summary>
        public SurfacePlot()
        {
            colorPick.Height = colorHeight;
            // Vertical centering: with Height 600 and colorHeight 400, Top is 100.
            colorPick.Top = (this.Height - colorHeight) / 2;
            colorPick.Width = colorWidth;

            var t = 0f;

            // Maps a stop value to its fraction from the top (MaxY) to the bottom (MinY) of the
            // bar, clamped to 0..1. Example with defaults: (20 - 30) / (-200 - 30) = -10 / -230 ≈
            // 0.043.
            t = (FirstColor.Item1 - MaxY) / (MinY - MaxY);
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            colorPick.TopPosition = t;


            t = 0f;
            // With defaults: (-100 - 30) / -230 ≈ 0.565.
            t = (MiddleColor.Item1 - MaxY) / (MinY - MaxY);
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            colorPick.MiddlePosition = t;

            t = 0f;
            // With defaults: (-180 - 30) / -230 ≈ 0.913. Marker positions are set only here, so
            // later changes to a stop or range do not move the markers.
            t = (LastColor.Item1 - MaxY) / (MinY - MaxY);
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            colorPick.BottomPosition = t;



            this.Controls.Add(colorPick);
            // Each frame enables alpha blending and smoothing, clears to the scene's color, then
            // runs the action list over the current viewport.
            this.OpenGLDraw += (_, __) =>
            {

                // Source-alpha blending is what lets the transparent label bitmaps show the scene
                // behind them.
                GL.Instance.Enable(GL.GL_BLEND);
                GL.Instance.BlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);
                GL.Instance.Enable(GL.GL_LINE_SMOOTH);
                GL.Instance.Hint(GL.GL_LINE_SMOOTH_HINT, GL.GL_NICEST);
                GL.Instance.Enable(GL.GL_POINT_SMOOTH);
                GL.Instance.Hint(GL.GL_POINT_SMOOTH_HINT, GL.GL_NICEST);
                GL.Instance.Enable(GL.GL_POLYGON_SMOOTH);
                GL.Instance.Hint(GL.GL_POLYGON_SMOOTH_HINT, GL.GL_NICEST);


                // Reads _Scene, which exists once HandleCreated has run.
                GL.Instance.ClearColor(this._Scene.ClearColor.x, this._Scene.ClearColor.y, this._Scene.ClearColor.z, this._Scene.ClearColor.w);

                GL.Instance.Clear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT | GL.GL_STENCIL_BUFFER_BIT);


                this._ActionList.Act(new ActionParams(Viewport.GetCurrent()));
            };

            // Scene setup needs the window handle, so it is deferred to this event.
            this.HandleCreated += (o, e) => this.InitSurfacePlot();
            // Keeps the color bar vertically centered as the control resizes.
            this.Resize += (o, e) =>
            {
                colorPick.Top = (this.Height - colorHeight) / 2;
                this.colorPick.Invalidate();
            };

            // A marker pick on the bar replaces only the color of the matching stop and keeps its
            // value; the property setter then calls SetPlot.
            colorPick.PositionChanged += (_, e) =>
            {
                switch (e.pickedPosition)
                {
                    case PickedPosition.NaN:
                        break;
                    case PickedPosition.Top:
                        FirstColor = (firstColor.Item1, e.Color);
                        break;
                    case PickedPosition.Middle:
                        MiddleColor = (middleColor.Item1, e.Color);
                        break;
                    case PickedPosition.Bottom:
                        LastColor = (lastColor.Item1, e.Color);
                        break;
                    default:
                        break;
                }

            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // FPS text is drawn with GDI+ over the GL frame, aligned to the bottom center of the
            // clip rectangle.
            if (this.EnbleFPS)
                e.Graphics.DrawString("FPS:" + Math.Round(this.FPS, 2).ToString(), this.Font, new SolidBrush(this.LableColor), e.ClipRectangle, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far });
        }

        #region 场景树

        private Camera _Camera;
        internal Scene _Scene;

        /// <summary>
        /// 初始化Shader绘图控件
        /// </summary>
        private void InitSurfacePlot()
        {

            // With on-demand rendering a frame is drawn only when the control is invalidated,
            // which is why scene changes elsewhere call Invalidate.
            this.RenderTrigger = RenderTrigger.OnDemand;
            // The camera starts at (5, 3, 4) but is moved to (0, 0, 4) below; it looks at the
            // origin with Y up.
            _Camera = new Camera(
                new vec3(5, 3, 4), new vec3(0, 0, 0), new vec3(0, 1, 0), CameraType.Perspective,
                this.Width, this.Height);
            _Scene = new Scene(_Camera)
            {
                ClearColor = ColorHelper.ToVec4(this.BackColor),
                RootControl = new WinCtrlRoot(this.Width, this.Height)

            };
            (_Scene.RootControl as WinCtrlRoot).Bind(this);
            // Transforms are updated before the scene renders, and the GUI layer renders last.
            _ActionList.Add(new TransformAction(_Scene));
            _ActionList.Add(new RenderAction(_Scene));
            _ActionList.Add(new GUIRenderAction(_Scene.RootControl));

            _Camera.Position = new vec3(0, 0, 4);
            _PickingAction = new Picking(_Scene);
            // Init replaces RootNode; the manipulators below act on this new root, so they must be
            // created after it.
            Init();



            // A left-button drag translates the whole root node, moving axes, labels and plots
            // together.
            var manipulater1 = new TranslateManipulater(_Scene.RootNode, GLMouseButtons.Left);
            manipulater1.Bind(_Camera, this);

            var manipulater2 = new ArcBallManipulater(GLMouseButtons.Right);
            manipulater2.Bind(_Camera, this);
            // A right-button drag sets the root's rotation from the arc-ball's angle and axis,
            // then requests a redraw.
            manipulater2.Rotated += (_, e) =>
            {
                var node = _Scene.RootNode;
                node.RotationAngle = e.angleInDegree;
                node.RotationAxis = e.axis;
                this.Invalidate();
            };
            // Pulls the picker's current colors into the stops and keeps their values; each setter
            // runs SetPlot on the freshly built scene.
            this.FirstColor = (FirstColor.Item1, colorPick.GetPositionColor(PickedPosition.Top));
            this.MiddleColor = (MiddleColor.Item1, colorPick.GetPositionColor(PickedPosition.Middle));
            this.LastColor = (LastColor.Item1, colorPick.GetPositionColor(PickedPosition.Bottom));
        }

        /// <summary>
        /// 初始化场景内容
        /// </summary>
        private void Init()
        {
            this.InitAxis();
        }
        #endregion



        /// <summary>
        /// Handles the wheel by zooming through CameraHelper and redrawing; base.OnMouseWheel is
        /// not called here.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Update the camera.
            CameraHelper.MouseWheel(_Scene.Camera, e.Delta);

            // update screen
            this.Invalidate();
        }
        #endregion


        #region 选择节点
        /// <summary>
        /// The latest pick result from OnMouseUp; null when nothing was under the cursor.
        /// </summary>
        private PickedGeometry _PickedGeometry;
        private Picking _PickingAction;
        private System.Drawing.Point _LastMousePosition;
        private DragParam _DragParam;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this._LastMousePosition = e.Location;
            // Y is flipped because window coordinates grow downward while GL viewport coordinates
            // grow upward; on a 600-pixel-high control, e.Y = 0 becomes 599.
            this._PickedGeometry = _PickingAction.Pick(
                e.X, this.Height - e.Y - 1, PickingGeometryTypes.ColoredFace | PickingGeometryTypes.Edge | PickingGeometryTypes.Point, this.Width, this.Height);
            // Only a left-button release over a picked primitive builds drag data.
            if (e.Button == MouseButtons.Left && this._PickedGeometry != null)
            {
                var viewPort = new vec4(0, 0, Width, Height);
                // The picked depth is reused as the window z, so unprojection returns the point on
                // the picked surface.
                var win = new vec3(e.X, Height - e.Y - 1, this._PickedGeometry.PickedPosition.z);
                var projection = _Scene.Camera.GetProjectionMatrix();
                var view = _Scene.Camera.GetViewMatrix();
                var model = ((this._PickedGeometry.FromObject as PickableNode)).GetModelMatrix();
                // view * model is passed as the model-view matrix, so obj comes back in the picked
                // node's local coordinates.
                var obj = glm.unProject(win, view * model, projection, viewPort);

                var dragParam = new DragParam(obj, _Scene.Camera.GetProjectionMatrix(), _Scene.Camera.GetViewMatrix(), viewPort);
                // The picked primitive's vertex ids are kept with the drag data.
                dragParam.pickedVertexIds.AddRange(this._PickedGeometry.VertexIds);
                _DragParam = dragParam;
            }
        }
        #endregion
    }
}
