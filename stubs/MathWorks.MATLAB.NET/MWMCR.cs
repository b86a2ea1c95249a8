// Stand-in for the MATLAB Runtime's .NET utility class MWMCR (MathWorks.MATLAB.NET.Utility, MWArray.dll).
// The MATLAB Runtime is a native host program that is not installed here: MCRAppInitialized reports
// false, so the generated wrappers (func_20Gsps_8GHz_TI_Mag_Phase, smoothfastedge) and MatlabEngine (GarviMex.MathExt) record "could not be
// initialized" and fail cleanly; creating a runtime instance throws the same way.
using MathWorks.MATLAB.NET.Arrays;

namespace MathWorks.MATLAB.NET.Utility
{
    public class MWMCR
    {
        /// <summary>True once the MATLAB Runtime has started in this process; never here.</summary>
        public static bool MCRAppInitialized => false;

        public MWMCR(string componentId, string componentPath, Stream embeddedCtfStream, bool isLibrary)
        {
            throw new InvalidOperationException("The MATLAB Runtime is not installed on this machine.");
        }

        public MWArray EvaluateFunction(string functionName, params MWArray[] argsIn) => throw NotStarted();

        public MWArray[] EvaluateFunction(int numArgsOut, string functionName, params MWArray[] argsIn) => throw NotStarted();

        public void EvaluateFunction(string functionName, int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn) => throw NotStarted();

        public void WaitForFiguresToDie() => throw NotStarted();

        private static Exception NotStarted() => new InvalidOperationException("The MATLAB Runtime is not running.");
    }
}
