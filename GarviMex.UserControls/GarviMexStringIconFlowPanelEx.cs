/*
 * Draws a list of strings and images as one horizontally centred row, painted directly by this
 * control instead of by the inherited flow panel, which the constructor hides. FreshElementsLayout
 * rebuilds one rectangle per DataSource item, placing each one to the right of the previous.
 * OnPaint then draws each item at its rectangle, shifted by a common centring offset. BeginUpdate
 * and EndUpdate gate every Invalidate call, so a batch of changes repaints once. Prompt queues a
 * highlight request that a UI timer applies on its next tick, and the Token value picks which
 * string is drawn with the prompt font and colour.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GarviMex.Controls.Common.APIs;

namespace GarviMex.UserControls
{
    /// <summary>
    /// <see cref="GarviMexStringIconFlowPanel"/> 的扩展
    /// 解决拖动列表卡顿问题和 <see cref="GarviMexStringIconFlowPanel"/> 的列表数据 <see cref="DataSource"/> 大小被限制固定的问题
    /// </summary>
    public class GarviMexStringIconFlowPanelEx : GarviMexStringIconFlowPanel, IPromptable<DefaultPromptProperty>
    {

        public GarviMexStringIconFlowPanelEx() : base()
        {
            // Together these styles make all painting go through OnPaint into an off-screen
            // buffer, which avoids flicker while items are redrawn.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The base class's inner panel is found by field name through reflection; if no such
            // field exists, the lookup yields null and nothing is hidden.
            var panel = typeof(GarviMexStringIconFlowPanel).GetField("flowLayoutPanel1",
                                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                                    ?.GetValue(this) as FlowLayoutPanel;
            if (panel != null)
            {
                // Hiding the inner panel leaves only the row drawn by this control's OnPaint
                // visible.
                panel.Visible = false;
            }

            HighlightPrompt = new DefaultHighlightPrompt();
            // This is a Windows Forms timer, so OnTick runs on the UI thread and may touch the
            // control's properties directly.
            _PromptTimer = new Timer();
            _PromptTimer.Interval = 50;
            _PromptTimer.Tick += OnTick;
        }

        #region Properties

        /// <summary>
        /// 获取或设置数据源
        /// </summary>
        public override List<object> DataSource { get => base.DataSource; set => base.DataSource = value; }
        #endregion

        #region Attributes

        /// <summary>
        /// 是否刷新绘图的标志
        /// </summary>
        private bool _UpdateFlag = true;

        /// <summary>
        /// 绘图控件内容布局
        /// </summary>
        private List<Rectangle> _ContentLayout = new List<Rectangle>();

        /// <summary>
        /// 字符串属性的字典表
        /// </summary>
        private ConcurrentDictionary<int, Color> _StringColorDictionary =
                    new ConcurrentDictionary<int, Color>();

        #endregion

        #region Methods

        /// <summary>
        /// 开始更新，暂时不刷新控件
        /// </summary>
        public void BeginUpdate() => _UpdateFlag = false;

        /// <summary>
        /// 结束更新，刷新控件
        /// </summary>
        public void EndUpdate()
        {
            // The flag must be restored before Invalidate, because the overridden Invalidate does
            // nothing while the flag is false.
            _UpdateFlag = true;
            Invalidate();
        }

        /// <summary>
        /// 设置字符元素的颜色属性
        /// </summary>
        /// <param name="index">索引数</param>
        /// <param name="forecolor">要设置的字体颜色</param>
        public void SetStringColorByIndex(int index, Color forecolor)
        {
            // Colours are keyed by position in DataSource, not by item, so replacing or reordering
            // the list leaves each colour on whatever item now sits at that index.
            if (_StringColorDictionary.ContainsKey(index))
            {
                _StringColorDictionary[index] = forecolor;
            }
            else
            {
                _StringColorDictionary.TryAdd(index, forecolor);
            }
        }

        /// <summary>
        /// 取消字符元素的颜色属性
        /// </summary>
        /// <param name="index">索引数</param>
        public void CancelStringColorByIndex(int index)
        {
            if (_StringColorDictionary.ContainsKey(index))
            {
                _StringColorDictionary.TryRemove(index, out _);
            }
        }

        /// <summary>
        /// 取消所有字符元素的颜色属性
        /// </summary>
        public void CancelAllStringColorByIndex()
        {
            _StringColorDictionary.Clear();
        }

        /// <summary>
        /// 更新控件内容布局
        /// </summary>
        protected override void FreshElementsLayout()
        {
            FreshContentLayout();
            Invalidate();
        }

        /// <summary>
        /// 刷新绘图控件
        /// </summary>
        protected override void Invalidate()
        {
            if (_UpdateFlag) base.Invalidate();
        }

        /// <summary>
        /// 刷新布局位置
        /// </summary>
        private void FreshContentLayout()
        {
            _ContentLayout.Clear();
            // The layout stays empty for a null list, and OnPaint then returns without drawing.
            if (DataSource == null) return;
            foreach (var item in DataSource)
            {
                if (item is string str)
                {
                    _ContentLayout.Add(CalculateStringRect(str));
                }
                else if (item is Image img)
                {
                    _ContentLayout.Add(CalculateImageRect(img));
                }
                else
                {
                    // Items that are neither a string nor an image are measured by their ToString
                    // text, which matches how OnPaint draws them.
                    _ContentLayout.Add(CalculateStringRect(item.ToString()));
                }
            }
        }
        #endregion

        #region Calculates

        /// <summary>
        /// 根据字符串和父容器大小计算字符串的位置信息
        /// </summary>
        /// <param name="str">要计算的字符串</param>
        /// <returns></returns>
        private Rectangle CalculateStringRect(string str)
        {
            // For the first item the list is empty, so LastOrDefault gives an empty rectangle
            // whose Right is 0, and the row starts at x = 0.
            var lastRect = _ContentLayout.LastOrDefault();
            var textSize = TextRenderer.MeasureText(str, Font);
            // Centres the text vertically; for example, a Height of 30 and a text height of 16
            // give a top of 7.
            var textTop = (Height - textSize.Height) / 2;
            var textleft = lastRect.Right;
            return new Rectangle(textleft, textTop, textSize.Width, textSize.Height);
        }

        /// <summary>
        /// 计算图像的位置信息
        /// </summary>
        /// <param name="img">要计算的图像</param>
        /// <returns></returns>
        private Rectangle CalculateImageRect(Image img)
        {
            var lastRect = _ContentLayout.LastOrDefault();
            // Every image gets the same IconWidth by ContentRowHeight box, whatever the image's
            // own size, and DrawImage scales it to fit.
            var imageTop = (Height - ContentRowHeight) / 2;
            var imageLeft = lastRect.Right;
            return new Rectangle(imageLeft, imageTop, IconWidth, ContentRowHeight);
        }

        /// <summary>
        /// 计算布局偏移
        /// </summary>
        /// <returns></returns>
        private int CalculateContentHorizalOffset()
        {
            var lastRect = _ContentLayout.LastOrDefault();
            // For example, a row ending at 80 in a control 200 wide gives an offset of 60. A row
            // wider than the control gets 0, so it stays left-aligned and is clipped on the right.
            return lastRect.Right < Width ? (Width - lastRect.Right) / 2 : 0;
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // A count mismatch means the layout was not rebuilt after DataSource changed, so
            // painting is skipped rather than indexing rectangles that do not match the items.
            if (DataSource == null
                || DataSource.Count != _ContentLayout.Count) return;
            e.Graphics.Clear(BackColor);
            for (int i = 0; i < _ContentLayout.Count; i++)
            {
                var p = _ContentLayout[i].Location;
                var offset = CalculateContentHorizalOffset();
                if (DataSource[i] is string str)
                {
                    var font = Font;
                    var fcolor = ForeColor;
                    // Per-index colours apply only to string items; other items always use
                    // ForeColor.
                    if (_StringColorDictionary.ContainsKey(i))
                    {
                        fcolor = _StringColorDictionary[i];
                    }

                    if (_PromptProperty != null && _Token != null)
                    {
                        // A negative token counts from the end: with five items, "-1" equals i −
                        // Count when i is 4, so the last string is prompted.
                        if (_Token.Equals(i.ToString()) ||
                            _Token.Equals((i - DataSource.Count).ToString()))
                        {
                            font = _PromptProperty.Font;
                            fcolor = _PromptProperty.Color;
                        }
                    }
                    TextRenderer.DrawText(e.Graphics, str, font, new Point(p.X + offset, p.Y), fcolor);
                    continue;
                }
                else if (DataSource[i] is Image img)
                {
                    // Images are drawn into their layout rectangle, shifted by the same offset as
                    // the text.
                    e.Graphics.DrawImage(img, new Rectangle(p.X + offset, p.Y,
                                                    _ContentLayout[i].Width, _ContentLayout[i].Height));
                    continue;
                }
                TextRenderer.DrawText(e.Graphics, DataSource[i].ToString(), Font, new Point(p.X + offset, p.Y), ForeColor);

            }
            base.OnPaint(e);
        }

        #region IPromptable Interface Implemenets

        /// <summary>
        /// OnTick calls Highlight on this object with the queued prompt property.
        /// </summary>
        public IHighlightPrompt<DefaultPromptProperty> HighlightPrompt { get; set; }

        /// <summary>
        /// 提示属性
        /// </summary>
        private DefaultPromptProperty _PromptProperty = null;

        /// <summary>
        /// 提示定位符
        /// </summary>
        private string _Token = null;

        /// <summary>
        /// 提示定时器
        /// </summary>
        private Timer _PromptTimer = null;

        /// <summary>
        /// 获取或设置提示属性
        /// </summary>
        public DefaultPromptProperty PromptProperty { get => _PromptProperty; set { _PromptProperty = value; Invalidate(); } }

        /// <summary>
        /// 获取或设置提示定位符
        /// </summary>
        public string Token
        {
            get => _Token;
            set
            {
                // Tokens that are null, non-numeric or out of range are stored as empty, which
                // never equals an index string, so no item is prompted.
                if (DataSource == null || value == null || !int.TryParse(value, out int ret))
                {
                    _Token = string.Empty;
                }
                else
                {
                    // The range check allows −(Count−1) to Count−1; with five items, "-5" and "5"
                    // are both rejected.
                    if (Math.Abs(ret) < DataSource.Count) _Token = value;
                    else _Token = string.Empty;
                }
            }
        }

        private DefaultPromptProperty _SyncPromptProperty;
        private string _SyncToken;
        private object _PromptLock = new object();
        private bool _NewPromptFlag = false;

        /// <summary>
        /// 提示
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="token"></param>
        public void Prompt(DefaultPromptProperty newValue, string token = "")
        {
            // The lock pairs the queued property and token with the flag, so OnTick never reads a
            // half-written request.
            lock (_PromptLock)
            {
                _SyncPromptProperty = newValue;
                _SyncToken = token;
                _NewPromptFlag = true;
            }
            // Calls that arrive before the next tick overwrite the queued request, so only the
            // last one is applied.
            if (!_PromptTimer.Enabled)
            {
                _PromptTimer.Start();
            }
        }

        private void OnTick(object sender, EventArgs args)
        {
            lock (_PromptLock)
            {
                if (_NewPromptFlag)
                {
                    Token = _SyncToken;
                    // The prompt property is reset to the control's own font and colour before
                    // Highlight is handed the requested property.
                    _PromptProperty = new DefaultPromptProperty(Font, ForeColor);
                    HighlightPrompt?.Highlight(this, _SyncPromptProperty);
                    _NewPromptFlag = false;
                }
                else
                {
                    // A tick with no new request stops the timer, and the next Prompt call
                    // restarts it.
                    _PromptTimer.Stop();
                }
            }
        }
        #endregion
    }
}
