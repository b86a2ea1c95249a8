using System;
using System.IO;
using System.Linq;
using Microsoft.ClearScript.Windows;

namespace GarviMex.MathExt
{
    /// <summary>
    /// Runs a user script file (WorkFolder) over the source samples. The script sees the samples as
    /// "source", the sample interval as "sampInterval", and fills "result", a zeroed array as long
    /// as a result row; that array becomes row 0 of the result. Failures go to ProgramResult.
    /// JavaScript runs in Jint, VBScript in the Windows script engine.
    /// </summary>
    internal static class ClearScriptEngine
    {
        public static void TryExecuteJS(Vector sourceVector, UserProgramVector resultVector)
        {
            try
            {
                var script = File.ReadAllText(resultVector.WorkFolder);
                var result = new double[resultVector.Elements.GetLength(1)];
                var engine = new Jint.Engine();
                engine.SetValue("source", sourceVector.Elements.ToEnumerable().ToArray());
                engine.SetValue("sampInterval", sourceVector.SampInterval);
                engine.SetValue("result", result);
                engine.Execute(script);
                result.CopyToRow(resultVector.Elements, 0);
            }
            catch (Exception e)
            {
                resultVector.ProgramResult = e.Message;
            }
        }

        public static void TryExecuteVBS(Vector sourceVector, UserProgramVector resultVector)
        {
            try
            {
                var script = File.ReadAllText(resultVector.WorkFolder);
                var result = new double[resultVector.Elements.GetLength(1)];
                using var engine = new VBScriptEngine();
                engine.AddHostObject("source", sourceVector.Elements.ToEnumerable().ToArray());
                engine.AddHostObject("sampInterval", sourceVector.SampInterval);
                engine.AddHostObject("result", result);
                engine.Execute(script);
                result.CopyToRow(resultVector.Elements, 0);
            }
            catch (Exception e)
            {
                resultVector.ProgramResult = e.Message;
            }
        }
    }
}
