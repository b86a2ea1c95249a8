using GarviMex.Core;
using GarviMex.Core.Tools;

namespace GarviMex.U2.Forms
{
    /// <summary>
    /// The result table of one channel's markers: per marker its number, time from the trigger and
    /// level, refreshed whenever its presenter changes.
    /// </summary>
    public class MarkerResultInfoForm : Form, IView<MarkerItemPrsnt>
    {
        private readonly ListView _Table = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
        private MarkerItemPrsnt _Presenter;

        public MarkerResultInfoForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Size = new Size(360, 220);
            _Table.Columns.Add("#", 40);
            _Table.Columns.Add("t", 140);
            _Table.Columns.Add("Y", 140);
            Controls.Add(_Table);
        }

        public MarkerItemPrsnt Presenter
        {
            get => _Presenter;
            set
            {
                _Presenter = value;
                ShowResults();
            }
        }

        /// <summary>The window the table is shown in.</summary>
        public Form TableForm => this;

        /// <summary>The rows shown (number, time, level), as text.</summary>
        public IEnumerable<string[]> Rows => _Table.Items.Cast<ListViewItem>().Select(x => x.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());

        public void UpdateView(object presenter, string propertyName)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new Action(ShowResults));
                return;
            }
            ShowResults();
        }

        private void ShowResults()
        {
            _Table.Items.Clear();
            if (Presenter == null) return;
            IChnlPrsnt chnl = null;
            Program.Oscilloscope?.TryGetChannel(Presenter.Source, out chnl);
            string unit = chnl?.Unit ?? string.Empty;
            Text = chnl?.Label ?? Presenter.Source.ToString();
            int n = 0;
            foreach (var (_, time, level) in Presenter.GetResults())
            {
                _Table.Items.Add(new ListViewItem(new[] { (++n).ToString(), new Quantity(time, Prefix.None, "s").ToString(), new Quantity(level, Prefix.None, unit).ToString() }));
            }
        }
    }
}
