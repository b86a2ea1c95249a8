/*
 * Hosts one WfmToolPage in a floating window below its header. The constructor applies the
 * designer settings, places the page, then sizes the window to fit it. On load, the page is marked
 * for styling and the whole control tree is registered with the classic style.
 */
using GarviMex.UserControls.Style;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.WaveForm.Tool
{
    /// <summary>
    ///     WaveFormTool
    /// </summary>
    public class WfmTool : UserControls.FloatForm
    {
        #region Fields

        /// <summary>
        /// Sole hosted page; its size sets the window size.
        /// </summary>
        private readonly WfmToolPage _WfmToolPage;

        private IContainer components;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     构                                  造
        /// </summary>
        public WfmTool()
        {
            components = null;
            InitializeComponent();

            // The HeadHeight offset keeps the page below the header.
            _WfmToolPage = new WfmToolPage
            {
                BackColor = Color.Transparent,
                Location = new Point(0, HeadHeight)
            };
            Controls.Add(_WfmToolPage);

            // Replaces the designer's 1200x600 size; a 400x300 page with a 30-pixel header gives
            // 400x330.
            Size = new Size(_WfmToolPage.Size.Width, _WfmToolPage.Size.Height + HeadHeight);
        }

        #endregion Constructors

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Stylize();
        }

        /// <summary>
        ///     样                                  式
        /// </summary>
        private void Stylize()
        {
            _WfmToolPage.StylizeFlag = true;
            // Registration walks this form's child controls, so the page added in the constructor
            // is styled.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.CLASSIC);

            HeadBackColor = Color.FromArgb(50, 55, 65);
        }

        /// <summary>
        ///     清       理               资      源
        /// </summary>
        /// <param name="disposing">
        ///     如果应释放托管资源，为 true；否则为 false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Nothing here assigns components, so only the base dispose runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     设计器支持所需的方法 - 不要修改
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderBackColor = Color.FromArgb(50, 55, 65);
            BorderThickness = 2;
            CanClose = false;
            ClientSize = new Size(1200, 600);
            ContentBackColor = Color.FromArgb(39, 41, 48);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            HeadBackColor = Color.FromArgb(50, 55, 65);
            IsShowHelp = false;
            IsShowPin = false;
            Name = "WfmTool";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "WaveForm Tool";
            Title = "WaveForm Tool";
            TitleColor = Color.White;
            TitleFont = new Font("Arial", 11.25F);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
