using GarviMex.MathExt;
using Xunit;

namespace MathExt.Tests
{
    public class EyeEnvelopeTests
    {
        [Fact]
        public void EyeDiagramOfNrzFindsBothLevels()
        {
            // 200 bits of 20 samples at 10 GS/s, levels 0 V and 1 V, 4-sample transitions at each bit start.
            const int ui = 20;
            var random = new Random(1);
            var bits = Enumerable.Range(0, 200).Select(_ => random.Next(2)).ToArray();
            var samples = new double[bits.Length * ui];
            for (int b = 0; b < bits.Length; b++)
            {
                double from = b == 0 ? bits[0] : bits[b - 1];
                for (int k = 0; k < ui; k++) samples[b * ui + k] = k < 4 ? from + (bits[b] - from) * k / 4.0 : bits[b];
            }
            var edges = Enumerable.Range(0, bits.Length).Select(b => b * ui - 1.0).ToArray();

            EyeDiagram.CalculateTimebase(ui, 10e9, out var onScreen);
            var matrix = EyeDiagram.GetEyeDiagramMatrix(100, -0.5, 0.02, samples, edges, ui, onScreen, out var levels);
            EyeDiagram.GetEyeAmplitude(levels, out EyeDiagram.EyeAmplitudePara eye);

            Assert.Equal(2, onScreen, 9);
            Assert.Equal(40, matrix.GetLength(0));
            Assert.Equal(25, eye.ZeroLevel);   // (0 V + 0.5) / 0.02
            Assert.Equal(75, eye.OneLevel);    // (1 V + 0.5) / 0.02
            Assert.Equal(50, eye.EyeAmplitude);
        }

        [Fact]
        public void EnvelopeHoldsMaxAndMinOfFrames()
        {
            var envelope = new Envelope(1, 4);
            double[,] Frame(int k) => new double[,] { { k, -k, 10 + k, 5 } };

            envelope.Run(Frame(1), EvlpOpt.Roof);
            envelope.Run(Frame(3), EvlpOpt.Roof);
            var roof = envelope.Run(Frame(2), EvlpOpt.Roof);
            var floor = envelope.Run(Frame(2), EvlpOpt.Floor);

            Assert.Equal(new double[] { 3, -1, 13, 5 }, roof.ToEnumerable());
            Assert.Equal(new double[] { 1, -3, 11, 5 }, floor.ToEnumerable());
        }
    }
}
