using GarviMex.UserControls;

namespace GarviMex.Controls.ExtForm
{
    /// <summary>
    /// A floating settings window whose border flashes a few times when it is shown, so the user
    /// sees which window opened. <see cref="FormOpacity"/> is its opacity in percent,
    /// <see cref="HelpLabel"/> the page of the help document its help icon opens.
    /// </summary>
    public class FlashBorderForm : FloatForm
    {
        private const int FlashCount = 6;
        private readonly System.Windows.Forms.Timer _FlashTimer = new System.Windows.Forms.Timer { Interval = 120 };
        private int _Flashes;
        private int _FormOpacity = 100;

        public FlashBorderForm()
        {
            _FlashTimer.Tick += (s, e) =>
            {
                ActiveBorderVisiable = !ActiveBorderVisiable;
                if (++_Flashes >= FlashCount)
                {
                    _FlashTimer.Stop();
                    ActiveBorderVisiable = false;
                }
            };
        }

        /// <summary>Opacity in percent (0 to 100).</summary>
        public int FormOpacity
        {
            get => _FormOpacity;
            set
            {
                _FormOpacity = Math.Clamp(value, 0, 100);
                Opacity = _FormOpacity / 100.0;
            }
        }

        /// <summary>The page of the help document for this window.</summary>
        public string HelpLabel { get; set; } = "";

        /// <summary>Space between the title icons, as <see cref="BaseForm.ToolIconInterval"/> is between the tool icons.</summary>
        public int IconInterval { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Flash();
        }

        /// <summary>Flashes the border.</summary>
        public void Flash()
        {
            _Flashes = 0;
            _FlashTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _FlashTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
