/*
 * Builds a user-supplied C++ source into a shared library and runs one exported function over a
 * vector's samples. It starts a hidden cmd.exe in the folder taken from the result vector's
 * WorkFolder, pipes a g++ command into it and stores the compiler's error stream as the program
 * result. If the expected .dll then exists, its "CPlusPlusFunc" export is bound to a delegate,
 * called with the source data and an output buffer, and the library is freed afterwards. Any
 * exception replaces the program result with the exception message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace GarviMex.MathExt
{
    internal class CplusPlusFunc
    {
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LoadLibrary(string lpFileName, int h, int flags);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lProcName);

        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean FreeLibrary(IntPtr hModule);

        /// <summary>
        /// The native export must match this signature: the source samples and their count, the
        /// sample interval, and an output buffer with its length. The returned integer is used as
        /// the number of output values to copy back.
        /// </summary>
        private delegate Int32 CplusFuncDelegate(Double[] sourceData, Int32 sourceDataCnt, Double sampleInterval,
            Double[] resultData, Int32 resultDataCnt);

        /// <summary>
        /// A static field, so it is shared by all calls and overwritten on each run.
        /// </summary>
        private static CplusFuncDelegate? _CplusFuncDelegate;

        public static void TryExecute(Vector sourceVector, UserProgramVector resultVector)
        {
            try
            {
                // WorkFolder is treated as a file path: its directory becomes the working folder,
                // and its file name without extension names the .dll. For example,
                // "C:\w\CPlusPlusFunc.cpp" gives the folder "C:\w" and loads
                // "C:\w\CPlusPlusFunc.dll".
                var workFolder = Path.GetDirectoryName(resultVector.WorkFolder) ?? "";
                var strFileName = Path.GetFileNameWithoutExtension(resultVector.WorkFolder) ?? "";

                var pro = new Process();
                pro.StartInfo.FileName = "cmd.exe";
                pro.StartInfo.UseShellExecute = false;
                pro.StartInfo.RedirectStandardInput = true;
                pro.StartInfo.RedirectStandardOutput = true;
                pro.StartInfo.RedirectStandardError = true;
                pro.StartInfo.CreateNoWindow = true;
                pro.StartInfo.WorkingDirectory = workFolder;
                pro.Start();
                pro.StandardInput.WriteLine("g++ --share CPlusPlusFunc.cpp -o CPlusPlusFunc.dll");
                // "exit" ends the shell, which closes the error stream, so ReadToEnd on the next
                // line can return.
                pro.StandardInput.WriteLine("exit");
                resultVector.ProgramResult = pro.StandardError.ReadToEnd();
                pro.Close();
                // *.dll load
                if (!File.Exists(workFolder + @"\" + strFileName + ".dll")) return;
                var hdl = LoadLibrary(workFolder + @"\" + strFileName + ".dll", 0, 2);
                try
                {
                var fPtr = GetProcAddress(hdl, "CPlusPlusFunc");
                _CplusFuncDelegate = (CplusFuncDelegate)Marshal.GetDelegateForFunctionPointer(fPtr, typeof(CplusFuncDelegate));
                // The buffer length comes from the result vector's second dimension and is passed
                // to the native function as the output capacity.
                var buf = new double[resultVector.Elements.GetLength(1)];   // 這只是一個容器，用來作為buffer使用
                var _CallResult = _CplusFuncDelegate.Invoke(sourceVector.Elements.ToEnumerable().ToArray(), sourceVector.Elements.GetLength(1), sourceVector.SampInterval, buf, buf.Length);
                // Only the first _CallResult entries are copied into row 0. A zero or negative
                // return leaves the result elements unchanged.
                for (var i = 0; i < _CallResult; i++)
                {
                    resultVector.Elements[0, i] = buf[i];
                }
                }
                finally
                {
                    FreeLibrary(hdl);
                }
            }
            catch (Exception e)
            {
                resultVector.ProgramResult = e.Message;
            }
        }
    }
}
