using GarviMex.MathExt;
using Xunit;

namespace MathExt.Tests
{
    public class UserProgramTests
    {
        [Fact]
        public void MatlabWrappersFailCleanlyWithoutRuntime()
        {
            var magPhase = Assert.Throws<ApplicationException>(() => new func_20Gsps_8GHz_TI_Mag_Phase.MagPhaseWrapper());
            Assert.Equal("MWArray assembly could not be initialized", magPhase.Message);
            var smooth = Assert.Throws<ApplicationException>(() => new smoothfastedge.SmoothFastEdgeProcessor());
            Assert.Equal("MWArray assembly could not be initialized", smooth.Message);

            var source = new Vector(new[] { 1.0, 2.0 }, "s", "V", 1);
            var result = (UserProgramVector)Execute.Matlab(source, null);
            Assert.Same(result, Execute.Matlab(source, result));
            Assert.Contains("could not be initialized", result.ProgramResult);
        }

        [Fact]
        public void JavaScriptProgramFillsResult()
        {
            var script = Path.GetTempFileName();
            File.WriteAllText(script, "for (var i = 0; i < result.length; i++) result[i] = source[i] * 2 + sampInterval;");
            try
            {
                var source = new Vector(new[] { 1.0, 2.0, 3.0 }, "s", "V", 0.5);
                var result = (UserProgramVector)Execute.JavaScript(source, null);
                result.WorkFolder = script;

                Execute.JavaScript(source, result);

                Assert.Equal("", result.ProgramResult);
                Assert.Equal(new[] { 2.5, 4.5, 6.5 }, result.Elements.ToEnumerable());
                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, source.Elements.ToEnumerable());

                // VBScript has no engine here: the failure is reported, not thrown.
                var vbs = (UserProgramVector)Execute.VbScript(source, null);
                vbs.WorkFolder = script;
                Execute.VbScript(source, vbs);
                Assert.Contains("VBScript", vbs.ProgramResult);
            }
            finally { File.Delete(script); }
        }
    }
}
