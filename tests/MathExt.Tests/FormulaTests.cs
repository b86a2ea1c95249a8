using GarviMex.MathExt;
using Xunit;

// One test at a time: Mono 6.8 crashes now and then (SIGSEGV in its class lookup) while several test
// threads load and JIT the same classes at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathExt.Tests
{
    public class FormulaTests
    {
        private static Vector Ramp(double start, string yUnit) =>
            new(Enumerable.Range(0, 8).Select(i => start + i), "s", yUnit, 1e-3) { Stamp = 1 };

        [Fact]
        public void FormulaRunsOverProvidedChannels()
        {
            MathVecBuffer.Default.Provide("C1", Ramp(0, "V"));
            MathVecBuffer.Default.Provide("C2", Ramp(10, "V"));

            var sum = new DynamicCode("C1+C2");
            Assert.True(sum.Run(false, out var v), sum.ErrMessage);
            Assert.Equal(Enumerable.Range(0, 8).Select(i => 10.0 + 2 * i), v.Elements.ToEnumerable());
            Assert.Equal("V", v.YUnit);
            Assert.Equal(1e-3, v.SampInterval);

            var sin = new DynamicCode("Execute.Sin(C1) * 2");
            Assert.True(sin.Run(false, out v), sin.ErrMessage);
            Assert.Equal(2 * Math.Sin(5), v.Elements[0, 5], 12);
        }

        [Fact]
        public void DeskewWithANegativeDelayShiftsTheSamplesLeft()
        {
            MathVecBuffer.Default.Provide("C1", Ramp(0, "V"));

            var code = new DynamicCode("C1.Deskew(-2e-3)");
            Assert.True(code.Run(false, out var v), code.ErrMessage);
            Assert.Equal(new[] { 2.0, 3, 4, 5, 6, 7, double.NaN, double.NaN }, v.Elements.ToEnumerable());
        }

        [Fact]
        public void SyntaxErrorIsReportedNotThrown()
        {
            var code = new DynamicCode("C1 +* ");
            Assert.False(code.Run(true, out var v));
            Assert.Contains("error CS", code.ErrMessage);
            Assert.NotNull(v);
        }

        [Fact]
        public void ProvideKeepsOnlyNewerStamp()
        {
            var buffer = new MathVecBuffer();
            buffer.Provide("C1", new Vector(new[] { 1.0 }, "s", "V", 1) { Stamp = 5 });
            buffer.Provide("C1", new Vector(new[] { 2.0 }, "s", "V", 1) { Stamp = 4 });
            Assert.True(buffer.TryGetVector("C1", out var v));
            Assert.Equal(1.0, v.Elements[0, 0]);
            buffer.Provide("C1", new Vector(new[] { 3.0 }, "s", "V", 1) { Stamp = 6 });
            Assert.True(buffer.TryGetVector("C1", out v));
            Assert.Equal(3.0, v.Elements[0, 0]);
        }

        [Fact]
        public void SdaEyeFormulaReadsJitterBuffer()
        {
            var eye = new double[3, 4];
            eye[2, 3] = 7;
            JitterBuff.Default.Provide("  SDAEye", new Vector(eye, "UI", "V", 0.5) { Stamp = 1 });

            var code = new DynamicCode("Execute.SDAEye()");
            Assert.True(code.Run(false, out var v), code.ErrMessage);
            Assert.Equal(7, v.Elements[2, 3]);
            Assert.Equal(0.5, v.SampInterval);

            // Nothing stored under a key: a 1×1000 zero vector.
            Assert.Equal(1000, Execute.JitterTrend().Elements.GetLength(1));
        }
    }
}
