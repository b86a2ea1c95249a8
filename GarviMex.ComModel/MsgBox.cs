namespace GarviMex.ComModel
{
    /// <summary>
    /// A small notice window: a title, a message and an OK button. <see cref="StartPositionEx"/>
    /// places it at a given screen point; unset, it centres over its owner.
    /// </summary>
    public class MsgBox : Form
    {
        private readonly Label _Message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private Point? _StartPosition;

        public MsgBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, Height = 36, DialogResult = DialogResult.OK };
            Controls.Add(_Message);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public string Message { get => _Message.Text; set => _Message.Text = value; }

        public string Title { get => Text; set => Text = value; }

        public Point StartPositionEx
        {
            get => _StartPosition ?? Location;
            set
            {
                _StartPosition = value;
                StartPosition = FormStartPosition.Manual;
                Location = value;
            }
        }
    }
}
