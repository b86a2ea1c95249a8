/*
 * Holds a horizontal and a vertical zoom factor, shows both in labels, and lets the user double or
 * halve each one within limits from Constants. SetScale stores the values and updates the labels
 * on the UI thread. Each step button computes a clamped, rounded value, passes it to SetScale,
 * then raises ZoomScaleChanaged with the stored pair. The row is laid out again from label widths
 * at construction and on every language change. Two extra buttons reset a zoom centre on
 * Program.Oscilloscope.Timebase.
 */
using GarviMex.Controls.Language;
using GarviMex.ComModel;

namespace GarviMex.U2
{
    public partial class ZoomSettingPage : UserControl
    {
        /// <summary>
        /// Raised only by the four step buttons with the values SetScale has just stored; calling
        /// SetScale from outside does not raise it.
        /// </summary>
        public EventHandler<(double scaleH,double scaleV)> ZoomScaleChanaged;  
        public ZoomSettingPage()
        {
            InitializeComponent();
            // Runs the layout once before subscribing, so the first positions use the widths of
            // the localized label texts.
            Instance_LanguageChanged(null, null);
            LanguageManger.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        private double _ScaleH = 2;
        private double _ScaleV = 1;
        private double _ScaleHMin = Constants.MIN_ZOOMSCALE_H;
        private double _ScaleVMin = Constants.MIN_ZOOMSCALE_V;
        private double _ScaleHMax = Constants.MAX_ZOOMSCALE_H;
        private double _ScaleVMax = Constants.MAX_ZOOMSCALE_V;
        private bool _IsDispose = false;
        public void SetScale(double scaleH, double scaleV)
        {
            // Values above 100 are rounded to whole numbers and smaller ones are kept, so 150.4
            // becomes 150 while 0.5 stays 0.5.
            _ScaleH = scaleH > 100 ? Math.Round(scaleH, 0) : scaleH;
            _ScaleV = scaleV > 100 ? Math.Round(scaleV, 0) : scaleV;
            // After Dispose the fields still change but the labels are left alone; any exception
            // from Invoke is caught and ignored.
            if (!_IsDispose)
            {
                try
                {
                    this.Invoke(new Action(() =>
                    {
                        string fontHformat = LanguageManger.Instance.GetIDMessage("ZoomScaleFormat", "text");
                        LabHScale.Text = string.Format(fontHformat, _ScaleH);
                        LabVScale.Text = string.Format(fontHformat, _ScaleV);
                    }));
                }
                catch (Exception ex)
                {

                }
            }
        }

        private void BtnHAdd_Click(object sender, EventArgs e)
        {
            var scale = _ScaleH * 2;
            // Clamps to the min and max limits before rounding, so 3 doubled gives 6 unless the
            // limits push it to a bound.
            scale = scale > _ScaleHMin ? scale : _ScaleHMin;
            scale = scale > _ScaleHMax ? _ScaleHMax : scale;
            SetScale(Math.Round(scale, 0), _ScaleV);
            ZoomScaleChanaged?.Invoke(this,(_ScaleH, _ScaleV));
        }  

        private void BtnHSub_Click(object sender, EventArgs e)
        {
            // Rounding comes after clamping and rounds halves to even, so 3 / 2 = 1.5 becomes 2.
            var scale = _ScaleH / 2;
            scale = scale > _ScaleHMin ? scale : _ScaleHMin;
            scale = scale > _ScaleHMax ? _ScaleHMax : scale;
            SetScale(Math.Round(scale, 0), _ScaleV);
            ZoomScaleChanaged?.Invoke(this, (_ScaleH, _ScaleV ));
        }

        private void BtnVAdd_Click(object sender, EventArgs e)
        {
            // Same steps as the horizontal buttons, using the vertical limits.
            var scale = _ScaleV * 2;
            scale = scale > _ScaleVMin ? scale : _ScaleVMin;
            scale = scale > _ScaleVMax ? _ScaleVMax : scale;
            SetScale(_ScaleH, Math.Round(scale, 0));
            ZoomScaleChanaged?.Invoke(this, (_ScaleH, _ScaleV ));
        }

        private void BtnVSub_Click(object sender, EventArgs e)
        {
            var scale = _ScaleV / 2;
            scale = scale > _ScaleVMin ? scale : _ScaleVMin;
            scale = scale > _ScaleVMax ? _ScaleVMax : scale;
            SetScale(_ScaleH, Math.Round(scale, 0));
            ZoomScaleChanaged?.Invoke(this, (_ScaleH, _ScaleV ));
        }

        private void Instance_LanguageChanged(object? sender, ILanguage? e)
        {
            //修改zoomBar
            BtnHAdd.Location = new System.Drawing.Point(label1.Location.X + label1.Width + 5, 2);
            // Each button starts 46 pixels after the previous one (40 wide plus a 6 pixel gap);
            // label widths vary with the translated text and push the later controls along.
            BtnHSub.Location = new System.Drawing.Point(BtnHAdd.Location.X + 40+6, 2);
            LabHScale.Location = new System.Drawing.Point(BtnHSub.Location.X + 40+6, 2);
            label3.Location = new System.Drawing.Point(LabHScale.Location.X + LabHScale.Width + 15, 2);
            BtnVAdd.Location = new System.Drawing.Point(label3.Location.X + label3.Width + 5, 2);
            BtnVSub.Location = new System.Drawing.Point(BtnVAdd.Location.X + 40+6, 2);
            LabVScale.Location = new System.Drawing.Point(BtnVSub.Location.X + 40+6, 2);
            Invalidate();
        }

        private void CenterXBtn_Click(object sender, EventArgs e)
        {
            // Centres the horizontal zoom on the middle of the position index range, truncated to
            // an int.
            Program.Oscilloscope.Timebase.ZoomCenterX = (int)Constants.MAX_XPOS_IDX / 2;
        }

        private void CenterYBtn_Click(object sender, EventArgs e)
        {
            Program.Oscilloscope.Timebase.ZoomCenterY = 0;
        }
    }
}
