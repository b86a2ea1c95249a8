using System.Reflection;
using CSharpGL.SurfacePlot;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SurfacePlotTests
{
    // Inside the plot's axes at 640×480 (left of the x ticks' row, right of the y ticks' column).
    private static readonly Rectangle PlotArea = new Rectangle(100, 110, 450, 260);

    private static SurfacePlot CreatePlot(float plotWidth = 1)
    {
        var plot = new SurfacePlot { Width = 640, Height = 480, BackColor = Color.White, PlotWidth = plotWidth };
        _ = plot.Handle; // builds the scene (HandleCreated)
        return plot;
    }

    private static Bitmap Paint(Control control)
    {
        var bitmap = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
        return bitmap;
    }

    private static int CountPixels(Bitmap bitmap, Func<int, int, bool> match)
    {
        int count = 0;
        for (int y = PlotArea.Top; y < PlotArea.Bottom; y++)
            for (int x = PlotArea.Left; x < PlotArea.Right; x++)
                if (match(x, y)) count++;
        return count;
    }

    private static void Mouse(Control control, string handler, MouseButtons button, int y)
    {
        typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(button, 1, control.Width / 2, y, 0) });
    }

    [Fact]
    public void Added_spectra_are_drawn_as_a_waterfall()
    {
        using var plot = CreatePlot();
        using var empty = Paint(plot);
        int invalidated = 0;
        plot.Invalidated += (_, _) => invalidated++; // frames are drawn on demand

        for (int frame = 0; frame < 10; frame++)
            plot.AddData(0, 0.5f, Enumerable.Range(0, 200).Select(i => (float)(-150 + 120 * Math.Exp(-Math.Pow((i - 80 - 4 * frame) / 15.0, 2)))).ToArray());
        using var drawn = Paint(plot);

        Assert.Equal(10, plot.GetPlotDatas().Count());
        Assert.Equal(10, invalidated);
        Assert.True(CountPixels(drawn, (x, y) => drawn.GetPixel(x, y) != empty.GetPixel(x, y)) > 2000);
    }

    [Fact]
    public void A_series_added_after_clearing_is_drawn_alone()
    {
        float[] Peak(int at) => Enumerable.Range(0, 200).Select(i => (float)(-150 + 120 * Math.Exp(-Math.Pow((i - at) / 15.0, 2)))).ToArray();
        using var fresh = CreatePlot();
        fresh.AddData(0, 0.5f, Peak(140));
        using var expected = Paint(fresh);

        using var plot = CreatePlot();
        plot.AddData(0, 0.5f, Peak(40));
        plot.ClearPlot();
        plot.AddData(0, 0.5f, Peak(140));
        using var drawn = Paint(plot);

        Assert.Single(plot.GetPlotDatas());
        Assert.Equal(0, CountPixels(drawn, (x, y) => drawn.GetPixel(x, y) != expected.GetPixel(x, y)));
    }

    [Fact]
    public void Dragging_the_top_colour_bar_marker_recolours_values_above_the_first_threshold()
    {
        using var plot = CreatePlot(plotWidth: 4);
        plot.AddData(0, 1, Enumerable.Repeat(25f, 100).ToArray()); // above FirstColor's 20
        var bar = plot.Controls[0];
        using var barImage = Paint(bar);
        var topMarker = Enumerable.Range(0, bar.Height).First(y => barImage.GetPixel(bar.Width / 2, y).ToArgb() == Color.Black.ToArgb());
        var target = bar.Height / 2 + 20;
        var picked = barImage.GetPixel(bar.Width / 2, target);
        using var before = Paint(plot);

        Mouse(bar, "OnMouseDown", MouseButtons.Left, topMarker);
        Mouse(bar, "OnMouseMove", MouseButtons.Left, target);
        Mouse(bar, "OnMouseUp", MouseButtons.Left, target);
        using var after = Paint(plot);

        Assert.Equal(picked.ToArgb(), plot.FirstColor.Item2.ToArgb());
        Assert.Equal(0, CountPixels(before, (x, y) => before.GetPixel(x, y).ToArgb() == picked.ToArgb()));
        Assert.True(CountPixels(after, (x, y) => after.GetPixel(x, y).ToArgb() == picked.ToArgb()) > 300);
    }
}
