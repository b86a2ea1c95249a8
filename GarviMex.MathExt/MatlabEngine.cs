using System;
using System.IO;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;

namespace GarviMex.MathExt
{
    /// <summary>
    /// Runs a compiled MATLAB function through the MATLAB Runtime. WorkFolder names the function:
    /// its folder holds the component and its file name is the function, called with the source
    /// samples and the sample interval; its first output fills row 0 of the result.
    /// </summary>
    internal static class MatlabEngine
    {
        public static void TryExecute(Vector sourceVector, UserProgramVector resultVector)
        {
            try
            {
                if (!MWMCR.MCRAppInitialized)
                {
                    resultVector.ProgramResult = "MATLAB Runtime could not be initialized";
                    return;
                }
                var mcr = new MWMCR("", Path.GetDirectoryName(resultVector.WorkFolder) ?? "", null, true);
                var outputs = mcr.EvaluateFunction(1, Path.GetFileNameWithoutExtension(resultVector.WorkFolder),
                    new MWNumericArray(sourceVector.Elements), new MWNumericArray(sourceVector.SampInterval));
                var data = ((MWNumericArray)outputs[0]).ToArray().Cast<double>().ToArray();
                // Only as many values as both the output and the result row hold are copied.
                for (int i = 0; i < data.Length && i < resultVector.Elements.GetLength(1); i++)
                    resultVector.Elements[0, i] = data[i];
            }
            catch (Exception e)
            {
                resultVector.ProgramResult = e.Message;
            }
        }
    }
}
