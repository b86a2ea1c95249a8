using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.Measure;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex
{
    /// <summary>
    /// The automatic measurements in the main window: a bar of tiles at the bottom, one per enabled
    /// item of the measurement list (its source, number P&lt;n&gt;, parameter and latest value); a
    /// click on a tile opens the statistics the item keeps above it. The tiles follow the list
    /// after every frame and whenever an item is added or removed; no items, no bar.
    /// </summary>
    public partial class DsoForm
    {
        private readonly Panel _MeasureBar = new Panel { Dock = DockStyle.Bottom, Height = 84, Padding = new Padding(6), Visible = false };
        private readonly List<GarviMexListPage> _MeasureTiles = new List<GarviMexListPage>();

        private void InitMeasure()
        {
            Controls.Add(_MeasureBar);
            var list = Presenter.Measure.Presenter;
            list.TryAddView(this);
            FormClosed += (s, e) => list.TryRemoveView(this);
            ShowMeasurements();
        }

        [UpdateProperty(nameof(MeasurePrsnt.Items))]
        private void ShowMeasureItems() => ShowMeasurements();

        [UpdateProperty(nameof(DsoPrsnt.FrameCount))]
        private void ShowMeasurements()
        {
            if (Presenter == null) return;
            var list = Presenter.Measure.Presenter;
            var items = list.Items.Select((item, i) => (Item: item, Number: i + 1)).Where(x => x.Item.Enabled).ToList();
            while (_MeasureTiles.Count < items.Count)
            {
                var tile = new GarviMexListPage { Dock = DockStyle.Left, Width = 240, DisplayMember = "Key", ValueMember = "Value" };
                _MeasureBar.Controls.Add(tile);
                tile.BringToFront();
                _MeasureTiles.Add(tile);
            }
            while (_MeasureTiles.Count > items.Count)
            {
                _MeasureTiles[_MeasureTiles.Count - 1].Dispose();
                _MeasureTiles.RemoveAt(_MeasureTiles.Count - 1);
            }
            _MeasureBar.Visible = items.Count > 0;
            var lang = LanguageManger.Instance;
            for (int i = 0; i < items.Count; i++)
            {
                var (item, number) = items[i];
                var tile = _MeasureTiles[i];
                string Value(double? v) => v is double d ? new Quantity(d, Prefix.None, item.Unit).ToString("0.###", true) : "--";
                Presenter.TryGetChannel(item.Source, out var chnl);
                tile.Header = chnl?.Label ?? item.Source.ToString();
                tile.HeaderForeColor = chnl?.DrawColor ?? DefaultStyleConfig.DefaultTitleForeColor;
                tile.HeaderInfos = new[] { $"P{number}", "" };
                tile.ShowIndicator = list.Indicator == number;
                tile.MeasItemName = item.Parameter.ToString();
                var statistic = item.Statistic;
                tile.DataSource = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(lang.GetIDMessage("DangQianZhi"), Value(item.Current)),
                    new KeyValuePair<string, string>(lang.GetIDMessage("PingJunZhi"), Value(statistic.Average)),
                    new KeyValuePair<string, string>(lang.GetIDMessage("ZuiDaZhi"), Value(statistic.Max)),
                    new KeyValuePair<string, string>(lang.GetIDMessage("ZuiXiaoZhi"), Value(statistic.Min)),
                    new KeyValuePair<string, string>(lang.GetIDMessage("BiaoZhunCha"), Value(statistic.Count > 0 ? statistic.Stddev : null)),
                    new KeyValuePair<string, string>(lang.GetIDMessage("TongJiCiShu"), statistic.Count.ToString()),
                };
            }
        }
    }
}
