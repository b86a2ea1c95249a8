using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.MathExt
{
    /// <summary>
    /// Sampled data the formulas work on. Elements holds rows × samples; sample j of a row lies at
    /// x = (j - RefSampPos) × SampInterval, in XUnit, and its value is in YUnit.
    /// </summary>
    public class Vector
    {
        /// <summary>
        /// 数据，行×采样点
        /// </summary>
        public double[,] Elements { get; }

        public string XUnit { get; set; }

        public string YUnit { get; set; }

        public double SampInterval { get; set; }

        /// <summary>
        /// 参考点位置（采样点）
        /// </summary>
        public double RefSampPos { get; set; }

        /// <summary>
        /// 时间戳，MathVecBuffer只保留更新的数据
        /// </summary>
        public long Stamp { get; set; }

        /// <summary>
        /// 过程监控的数值来源（测量值序列），Track/Trend用
        /// </summary>
        public Func<IEnumerable<double>>? Calc { get; set; }

        /// <summary>
        /// 两个向量采样率是否相同：x单位相同且采样间隔相同
        /// </summary>
        public static Func<Vector, Vector, bool> IsSameSR { get; set; } = (l, r) =>
            l.XUnit == r.XUnit && Math.Abs(l.SampInterval - r.SampInterval) <= 1e-9 * Math.Max(Math.Abs(l.SampInterval), Math.Abs(r.SampInterval));

        public Vector() : this(new double[0, 0], "", "", 1) { }

        public Vector(double[,] elements, string xUnit, string yUnit, double sampInterval, double refSampPos = 0)
        {
            Elements = elements ?? new double[0, 0];
            XUnit = xUnit;
            YUnit = yUnit;
            SampInterval = sampInterval;
            RefSampPos = refSampPos;
        }

        /// <summary>
        /// 单行向量；null为空向量
        /// </summary>
        public Vector(IEnumerable<double>? elements, string xUnit, string yUnit, double sampInterval, double refSampPos = 0)
            : this(ToRow(elements), xUnit, yUnit, sampInterval, refSampPos) { }

        private static double[,] ToRow(IEnumerable<double>? elements)
        {
            var row = elements?.ToArray() ?? Array.Empty<double>();
            var m = new double[1, row.Length];
            row.CopyToRow(m, 0);
            return m;
        }

        #region - 运算符 -

        public static Vector operator -(Vector v) => v.With(v.Elements.Select(o => -o), v.YUnit);

        /// <summary>
        /// 逻辑非：0为假，其余为真
        /// </summary>
        public static Vector operator ~(Vector v) => v.With(v.Elements.Select(o => o != 0 ? 0d : 1d), "");

        public static Vector operator +(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a + b), UnitParser.RatAdd(l.YUnit, r.YUnit));
        public static Vector operator -(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a - b), UnitParser.RatAdd(l.YUnit, r.YUnit));
        public static Vector operator *(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a * b), UnitParser.RatMultiply(l.YUnit, r.YUnit));
        public static Vector operator /(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a / b), UnitParser.RatDivide(l.YUnit, r.YUnit));

        public static Vector operator +(Vector l, double r) => l.With(l.Elements.Select(o => o + r), l.YUnit);
        public static Vector operator +(double l, Vector r) => r + l;
        public static Vector operator -(Vector l, double r) => l.With(l.Elements.Select(o => o - r), l.YUnit);
        public static Vector operator -(double l, Vector r) => r.With(r.Elements.Select(o => l - o), r.YUnit);
        public static Vector operator *(Vector l, double r) => l.With(l.Elements.Select(o => o * r), l.YUnit);
        public static Vector operator *(double l, Vector r) => r * l;
        public static Vector operator /(Vector l, double r) => l.With(l.Elements.Select(o => o / r), l.YUnit);
        public static Vector operator /(double l, Vector r) => r.With(r.Elements.Select(o => l / o), UnitParser.RatDivide("", r.YUnit));

        public static Vector operator &(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a != 0 && b != 0 ? 1d : 0d), "");
        public static Vector operator |(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => a != 0 || b != 0 ? 1d : 0d), "");
        public static Vector operator ^(Vector l, Vector r) => l.With(l.Elements.Zip(r.Elements, (a, b) => (a != 0) ^ (b != 0) ? 1d : 0d), "");

        /// <summary>
        /// Same x axis, new samples and y unit.
        /// </summary>
        private Vector With(double[,] elements, string yUnit) => new(elements, XUnit, yUnit, SampInterval, RefSampPos);

        #endregion
    }

    /// <summary>
    /// Result container of a user program (Matlab, JavaScript, VbScript, C++, Excel): a copy of the
    /// source samples that the engine overwrites, the program's file and its messages.
    /// </summary>
    public class UserProgramVector : Vector
    {
        public UserProgramVector(double[,] elements, string xUnit, string yUnit, double sampInterval, double refSampPos)
            : base((double[,])elements.Clone(), xUnit, yUnit, sampInterval, refSampPos) { }

        /// <summary>
        /// 用户程序文件路径
        /// </summary>
        public string WorkFolder { get; set; } = "";

        /// <summary>
        /// 用户程序输出或错误信息
        /// </summary>
        public string ProgramResult { get; set; } = "";
    }
}
