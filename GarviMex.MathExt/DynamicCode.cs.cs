/*
 * Compiles a user-supplied C# expression into a small class at run time with CS-Script and
 * evaluates it to a Vector. The expression text is held in DynExpression, and changing it raises a
 * recompile flag. Run compiles only on the first call or after the text changed, and otherwise
 * reuses the cached compiled object. Run either stops after compiling, as a syntax check, or calls
 * the generated Exec method and returns its Vector. Any compile or runtime exception becomes a
 * false result, with its text kept in ErrMessage.
 */
using System;
using CSScriptLib;
using static System.Math;

namespace GarviMex.MathExt
{
    /*
     用于计算动态表达式的类。目前使用了一个开源的CS-Script库，
     此库允许C#代码正被解释执行。*/
    public class DynamicCode
    {
        string _DynExpression;
        public string DynExpression
        {
            get => _DynExpression;
            set
            {
                // Assigning the same text again keeps the cached compiled code; only a different
                // string forces a recompile on the next Run.
                if (_DynExpression != value)
                {
                    _CompileAgain = true;
                    _DynExpression = value;
                }
            }
        }

        /// <summary>
        /// 不要用object类型
        /// </summary>
        dynamic _Code { get; set; }
      

        public object EvaluateCode()
        {
            // The expression is spliced verbatim after return, so it must be a single C#
            // expression whose type converts to Vector; a trailing semicolon or a statement would
            // fail compilation. Before it runs, the generated Exec fetches named vectors from
            // MathVecBuffer.Default into locals the expression can reference by those names.
            string aCSharpCode = @"using System;
					using System.Collections.Generic;
					using GarviMex.MathExt;
					public class CSharpCode
					{
	 					public Vector Exec()
	                    {
	 						MathVecBuffer.Default.TryGetVector(""C1"", out var C1);
	 						MathVecBuffer.Default.TryGetVector(""C2"", out var C2);
                            MathVecBuffer.Default.TryGetVector(""C3"", out var C3);
                            MathVecBuffer.Default.TryGetVector(""C4"", out var C4);
                            MathVecBuffer.Default.TryGetVector(""C5"", out var C5);
	 						MathVecBuffer.Default.TryGetVector(""C6"", out var C6);
                            MathVecBuffer.Default.TryGetVector(""C7"", out var C7);
                            MathVecBuffer.Default.TryGetVector(""C8"", out var C8);
                            
                            MathVecBuffer.Default.TryGetVector(""R1"", out var R1);
                            MathVecBuffer.Default.TryGetVector(""R2"", out var R2);
                            MathVecBuffer.Default.TryGetVector(""R3"", out var R3);
                            MathVecBuffer.Default.TryGetVector(""R4"", out var R4);
                            MathVecBuffer.Default.TryGetVector(""R5"", out var R5);
                            MathVecBuffer.Default.TryGetVector(""R6"", out var R6);
                            MathVecBuffer.Default.TryGetVector(""R7"", out var R7);
                            MathVecBuffer.Default.TryGetVector(""R8"", out var R8);
                            
                            MathVecBuffer.Default.TryGetVector(""M1"", out var M1);
                            MathVecBuffer.Default.TryGetVector(""M2"", out var M2);
                            MathVecBuffer.Default.TryGetVector(""M3"", out var M3);
                            MathVecBuffer.Default.TryGetVector(""M4"", out var M4);
                            MathVecBuffer.Default.TryGetVector(""M5"", out var M5);
                            MathVecBuffer.Default.TryGetVector(""M6"", out var M6);
                            MathVecBuffer.Default.TryGetVector(""M7"", out var M7);
                            MathVecBuffer.Default.TryGetVector(""M8"", out var M8);

                            MathVecBuffer.Default.TryGetVector(""P1"", out var P1);
                            MathVecBuffer.Default.TryGetVector(""P2"", out var P2);
                            MathVecBuffer.Default.TryGetVector(""P3"", out var P3);
                            MathVecBuffer.Default.TryGetVector(""P4"", out var P4);
                            MathVecBuffer.Default.TryGetVector(""P5"", out var P5);
                            MathVecBuffer.Default.TryGetVector(""P6"", out var P6);
                            MathVecBuffer.Default.TryGetVector(""P7"", out var P7);
                            MathVecBuffer.Default.TryGetVector(""P8"", out var P8);
                            MathVecBuffer.Default.TryGetVector(""P9"", out var P9);
                            MathVecBuffer.Default.TryGetVector(""P10"", out var P10);

                            MathVecBuffer.Default.TryGetVector(""D"", out var D);
                            MathVecBuffer.Default.TryGetVector(""CYM"", out var CYM);
                            MathVecBuffer.Default.TryGetVector(""DVM"", out var DVM);
							
                            return " + DynExpression + @";
				        }
				    }";
            // LoadCode compiles the source and returns an instance of the class it declares; it is
            // handed back as object and later called through the dynamic _Code.
            return CSScript.Evaluator.LoadCode(aCSharpCode);
        }

        /// <summary>
        /// 目前只支持Vector格式结果...若只需要编译代码
        /// 那么只需要创建实例后，执行此方法，将onlyCompile设置为<code>true</code>即可
        /// </summary>
        /// <param name="onlyCompile"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool Run(bool onlyCompile, out Vector result)
        {
            // Reset on each call so ErrMessage only describes the latest failure.
            ErrMessage = "";
            // The out parameter must be assigned on every path, including the early return and the
            // catch; callers get this empty Vector unless Exec returns one.
            result = new Vector();
            // Exceptions from compiling and from executing the expression are caught alike; the
            // full exception text goes to ErrMessage and Run returns false.
            try
            {
                if (_CompileAgain == true)
                {
                    _Code = EvaluateCode();
                    // Cleared only after LoadCode returns; if compiling throws, the catch skips
                    // this line, so the next Run retries the compile.
                    _CompileAgain = false;
                }
                //只编译代码以确定语法是否正确，不执行代码
                if (onlyCompile == true) { return true; }

                // Exec binds at run time through the dynamic _Code, since the generated class is
                // unknown when this assembly is built. A null return yields false with an empty
                // ErrMessage and a null result.
                result = _Code.Exec();
                if (result != null) { return true; }
                else return false;
            }catch(Exception ex) { ErrMessage = ex.ToString(); return false; }
        }

        /// <summary>
        /// Starts true so the first Run compiles; the DynExpression setter sets it again whenever
        /// the text changes.
        /// </summary>
        bool _CompileAgain { get; set; } = true;

        public string ErrMessage { get; private set; } = "";

        public DynamicCode(string exp)
        {
            // Writes the backing field directly, bypassing the setter; the initial true value of
            // _CompileAgain already makes the first Run compile this expression.
            _DynExpression = exp;
        }
    }
}
