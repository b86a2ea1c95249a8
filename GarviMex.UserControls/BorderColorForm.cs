/*
 * Defines a BaseForm variant whose title bar carries two tool icons, close and config, which the
 * constructor sets up as FixedToolIconInfos entries 0 and 1. Clicking close closes the form and
 * then raises CloseClick. Clicking config shows the form's ContextMenuStrip at the cursor and then
 * raises ConfigClick. On load, every ContextMenuStrip held in a field of a direct child control is
 * emptied, and a window message with code 0x7B shows the form's own ContextMenuStrip before normal
 * processing.
 */
using GarviMex.Controls.Language;
using System.ComponentModel;

namespace GarviMex.UserControls
{
    public class BorderColorForm : BaseForm
    {
        /// <summary>
        /// Index 0 is the close icon in the order the constructor builds. The setter calls
        /// RefreshToolIcons so the title bar is redrawn with the icon shown or hidden.
        /// </summary>
        [Bindable(true)]
        [Category("RalvoDor"), Description("是否显示关闭图标")]
        [DefaultValue(true)]
        public bool IsShowClose
        {
            get => FixedToolIconInfos[0].IsShow;
            set
            {
                FixedToolIconInfos[0].IsShow = value;
                RefreshToolIcons();
            }
        }

        #region 事件

        [Bindable(true)]
        [Category("RalvoDor"), Description("关闭点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? CloseClick;
        [Bindable(true)]
        [Category("RalvoDor"), Description("关闭点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? ConfigClick;

        #endregion

        #region 私有变量

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        #endregion


        #region 生命周期

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderColorForm"/> class.
        /// </summary>
        public BorderColorForm()
        {
            InitializeComponent();

            // This order sets the icon indices used elsewhere: entry 0 closes the form and entry 1
            // opens the config menu. IsShowClose depends on the close icon staying at index 0.
            FixedToolIconInfos =
            [
                new ToolIconInfo() { IsShow = true, Icon = Properties.Resource.Close, ClickHandler = OnRightPbClick },
                new ToolIconInfo() { IsShow = true, Icon = Properties.Resource.Config, ClickHandler = OnMiddlePbClick },
            ];
        }

        private void OnMiddlePbClick(object? sender, EventArgs e)
        {
            // The menu is shown at the screen cursor position before subscribers run. If no
            // ContextMenuStrip is assigned, only ConfigClick fires.
            ContextMenuStrip?.Show(Control.MousePosition);
            ConfigClick?.Invoke(sender, e);
        }

        private void OnRightPbClick(object? sender, EventArgs e)
        {
            // Close runs first, so CloseClick handlers run with the form already asked to close.
            Close();
            CloseClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Raises the <see cref="Form.Load"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only direct children in Controls are visited, not nested controls. Reflection reads
            // all instance fields, public or not, so menus that a child keeps in private fields
            // are found too, and any menu that has items is cleared.
            foreach (var item in Controls)
            {
                var fields = item.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                foreach (var field in fields)
                {
                    if ((field.GetValue(item) is ContextMenuStrip stripArea))
                    {
                        if (stripArea.Items.Count > 0)
                            stripArea.Items.Clear();
                    }
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // When this message code arrives, the form's menu is shown at its default position,
            // and the message still goes on to base processing afterwards.
            if (m.Msg == 0x7B)
                ContextMenuStrip?.Show();
            base.WndProc(ref m);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // BorderColorForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            ClientSize = new Size(477, 424);
            HeadBackColor = Color.FromArgb(41, 42, 45);
            ToolIconSize = new Size(28, 28);
            Name = "BorderColorForm";
            TitleColor = SystemColors.ButtonFace;
            TitleIconSize = new Size(50, 34);
            ToolIconSize = new Size(28, 28);
            ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
