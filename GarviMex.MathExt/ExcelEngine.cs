/*
 * Runs a numeric vector through spreadsheet formulas using NPOI, loaded by reflection. TryExecute
 * writes the source values into column 0 of an in-memory HSSF workbook and puts formulas read from
 * a script file into column 1. It then evaluates column 1 row by row and copies the numbers into
 * the result vector. The loaded NPOI types and the init flag are static and shared by all calls.
 * Any exception ends up as the result vector's ProgramResult text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace GarviMex.MathExt
{
    internal class ExcelEngine
    {
        /// <summary>
        /// Dot Net Get Excel Type 获取的类型
        /// </summary>
        static Type _HSSFFormulaEvaluator = null;
        static Type _HSSFWorkbook = null;
        /// <summary>
        /// Set only after both NPOI types resolve, so a failed lookup makes the next call try
        /// loading the assembly again.
        /// </summary>
        static bool _IsInit = false;
        /// <summary>
        /// 读取excel文档（先计算公式）：
        /// </summary>
        /// <param name="workbook">工作簿</param>
        /// <param name="columnIndex">列下标从0开始</param>
        static double[] ReadExcelData(dynamic workbook, int columnIndex)
        {
            // With no sheet there is nothing to evaluate, so null tells TryExecute to leave the
            // result vector untouched.
            if (workbook.NumberOfSheets == 0) return null;
            var workSheet = workbook.GetSheetAt(0);//第一张工作数据表
            if(workSheet == null) return null;
            var evaluator = Activator.CreateInstance(_HSSFFormulaEvaluator, workbook);//公式计算器
            if (evaluator == null) return null;
            List<double> resultDatas = new List<double>();
            // The array index is relative to FirstRowNum, so it matches the sheet row only when
            // row 0 exists, which holds whenever the source data is non-empty.
            for (int rowIndex = workSheet.FirstRowNum; rowIndex <= workSheet.LastRowNum; rowIndex++)
            {
                var rowData = evaluator.Evaluate(workSheet.GetRow(rowIndex)?.GetCell(columnIndex))?.NumberValue;
                // A missing row or cell, or no evaluated value, becomes 0, which keeps one entry
                // per row in the span.
                if (rowData != null)
                    resultDatas.Add(rowData);
                else resultDatas.Add(0);
            }
            return resultDatas.ToArray();
        }

        /// <summary>
        /// 将数据写入excel文档：
        /// </summary>
        /// <param name="workbook">工作簿</param>
        /// <param name="dataColumnIndex">数据所在列</param>
        /// <param name="data">写入的数据</param>
        /// <param name="formula">写入的公式</param>
        /// <param name="formulaColumnIndex">公式所在列</param>
        static bool WriteExcel(dynamic workbook, int dataColumnIndex, double[] data, int formulaColumnIndex, Dictionary<int, string> formula)
        {
            // A new workbook has no sheets, so one is created and later read back as sheet 0.
            var workSheet = workbook.NumberOfSheets == 0 ? workbook.CreateSheet() : workbook.GetSheetAt(0);//第一张工作数据表
            if(workSheet == null) return false;

            //写入执行数据
            for(int i = 0; i < data.Length; i++)
            {
                var row = workSheet.GetRow(i);
                if (row == null) row = workSheet.CreateRow(i);
                var cell = row.GetCell(dataColumnIndex);
                if (cell == null) cell = row.CreateCell(dataColumnIndex);
                cell?.SetCellValue(data[i]);
            }

            //写入脚本
            foreach(var item in formula)
            {
                // A formula row past the data rows is created here, which extends LastRowNum for
                // the later read.
                var row = workSheet.GetRow(item.Key);
                if (row == null) row = workSheet.CreateRow(item.Key);//这里也可能为NULL
                var cell = row.GetCell(formulaColumnIndex);
                if (cell == null) cell = row.CreateCell(formulaColumnIndex);//这里也可能为NULL
                cell?.SetCellFormula(item.Value);
            }

            return true;
        }

        /// <summary>
        /// 获取Excel阶段的函数脚本获取
        /// </summary>
        /// <param name="scriptGFile"></param>
        static Dictionary<int, string> GetScript(string scriptGFile)
        {
            Dictionary<int, string> operation = new Dictionary<int, string>();
            if (!File.Exists(scriptGFile)) return operation;
            using var sr = new StreamReader(scriptGFile);
            while (!sr.EndOfStream)
            {
                string? line = sr.ReadLine() ?? "".Replace(" ", "");
                // Splitting at the first '=' keeps any later '=' inside the formula, and a line
                // with no '=' is skipped.
                var arr = line.Split(new[] { '=' }, 2);
                if (arr.Length < 2) continue;
                // Script rows are 1-based, so "3=A3*2" places the formula at row index 2, beside
                // source element 2. A non-numeric key or a repeated row throws, and TryExecute
                // turns that into ProgramResult.
                int rowNum = Convert.ToInt32(arr[0]) - 1;
                operation.Add(rowNum, arr[1]);
            }
            return operation;
        }

        /// <summary>
        /// 尝试尝试在excel中执行
        /// </summary>
        /// <param name="sourceVector"></param>
        /// <param name="resultVector"></param>
        public static void TryExecute(Vector sourceVector, UserProgramVector resultVector)
        {
            try
            {
                if (!_IsInit)
                {
                    var dllDir = Assembly.LoadFrom("NPOI.dll");//如果文件不在当前路径这里会奔溃
                    _HSSFFormulaEvaluator = dllDir.GetType("NPOI.HSSF.UserModel.HSSFFormulaEvaluator");
                    _HSSFWorkbook = dllDir.GetType("NPOI.HSSF.UserModel.HSSFWorkbook");
                }
                // Without either NPOI type, the call returns silently and the result vector keeps
                // its previous contents.
                if (_HSSFWorkbook == null || _HSSFFormulaEvaluator == null) return;
                _IsInit = true;

                // WorkFolder is used as the script file path. When that file is missing, column 1
                // gets no formulas, so every row reads back as 0.
                var scriptDic = GetScript(resultVector.WorkFolder);
                dynamic workbook = Activator.CreateInstance(_HSSFWorkbook);
                if (workbook == null) return;
                // Data goes to column 0 (A) and formulas to column 1 (B), so a formula such as
                // "A1*2" refers to its own row's source value.
                var written = WriteExcel(workbook, 0, sourceVector.Elements.ToEnumerable().ToArray(), 1, scriptDic);
                if (!written) return;

                var resultDatas = ReadExcelData(workbook, 1);
                if (resultDatas == null) return;
                // Only the first index-0 slice is filled, up to the shorter length. For example, 5
                // results into a width of 3 copies rows 0 to 2.
                for (int row = 0; row < resultDatas.Length && row < resultVector.Elements.GetLength(1); row++)
                {
                    resultVector.Elements[0, row] = resultDatas[row];
                }
            }
            catch (Exception e)
            {
                resultVector.ProgramResult = e.Message;
            }
        }
    }
}
