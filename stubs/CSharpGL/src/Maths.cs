// Stand-in for CSharpGL (OpenGL scene library, not served): the vector/matrix types and glm helpers
// that CSharpGL.SurfacePlot calls. Matrices are column-major as in OpenGL.
using System.Runtime.InteropServices;

namespace CSharpGL
{
    [StructLayout(LayoutKind.Sequential)]
    public struct vec2
    {
        public float x;
        public float y;

        public vec2(float x, float y) { this.x = x; this.y = y; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct vec3
    {
        public float x;
        public float y;
        public float z;

        public vec3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static vec3 operator +(vec3 a, vec3 b) => new vec3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static vec3 operator -(vec3 a, vec3 b) => new vec3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static vec3 operator *(vec3 a, float s) => new vec3(a.x * s, a.y * s, a.z * s);

        internal float Length() => (float)Math.Sqrt(Dot(this, this));
        internal vec3 Normalize() { var l = Length(); return l == 0 ? this : this * (1 / l); }
        internal static float Dot(vec3 a, vec3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static vec3 Cross(vec3 a, vec3 b) => new vec3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct vec4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public vec4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    /// <summary>4×4 matrix, column-major (element [col * 4 + row]).</summary>
    public sealed class mat4
    {
        internal readonly float[] m;

        internal mat4(float[] m) { this.m = m; }

        internal static mat4 Identity() => new mat4(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public static mat4 operator *(mat4 a, mat4 b) => new mat4(Multiply(a.m, b.m));

        internal static float[] Multiply(float[] a, float[] b)
        {
            var r = new float[16];
            for (int col = 0; col < 4; col++)
                for (int row = 0; row < 4; row++)
                {
                    float s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[k * 4 + row] * b[col * 4 + k];
                    r[col * 4 + row] = s;
                }
            return r;
        }

        internal static float[] Transform(float[] a, float[] v)
        {
            var r = new float[4];
            for (int row = 0; row < 4; row++)
                r[row] = a[row] * v[0] + a[4 + row] * v[1] + a[8 + row] * v[2] + a[12 + row] * v[3];
            return r;
        }

        internal mat4 Inverse()
        {
            // Gauss-Jordan elimination on a row-major copy.
            var a = new double[4, 8];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++) a[r, c] = m[c * 4 + r];
                a[r, 4 + r] = 1;
            }
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c])) pivot = r;
                if (a[pivot, c] == 0) throw new InvalidOperationException("Matrix is not invertible.");
                for (int k = 0; k < 8; k++) { var t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t; }
                var d = a[c, c];
                for (int k = 0; k < 8; k++) a[c, k] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    var f = a[r, c];
                    for (int k = 0; k < 8; k++) a[r, k] -= f * a[c, k];
                }
            }
            var result = new float[16];
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    result[c * 4 + r] = (float)a[r, 4 + c];
            return new mat4(result);
        }
    }

    public static class glm
    {
        /// <summary>Window coordinates (x, y from the bottom left, z depth 0..1) back to object space.</summary>
        public static vec3 unProject(vec3 win, mat4 model, mat4 proj, vec4 viewport)
        {
            var inverse = (proj * model).Inverse();
            var ndc = new float[]
            {
                (win.x - viewport.x) / viewport.z * 2 - 1,
                (win.y - viewport.y) / viewport.w * 2 - 1,
                win.z * 2 - 1,
                1
            };
            var obj = mat4.Transform(inverse.m, ndc);
            return new vec3(obj[0] / obj[3], obj[1] / obj[3], obj[2] / obj[3]);
        }

        internal static mat4 translate(vec3 v)
        {
            var r = mat4.Identity();
            r.m[12] = v.x; r.m[13] = v.y; r.m[14] = v.z;
            return r;
        }

        internal static mat4 scale(vec3 v)
        {
            var r = mat4.Identity();
            r.m[0] = v.x; r.m[5] = v.y; r.m[10] = v.z;
            return r;
        }

        internal static mat4 rotate(float angleInDegree, vec3 axis)
        {
            var a = axis.Normalize();
            var rad = angleInDegree * Math.PI / 180;
            float c = (float)Math.Cos(rad), s = (float)Math.Sin(rad), t = 1 - c;
            return new mat4(new float[]
            {
                t * a.x * a.x + c,       t * a.x * a.y + s * a.z, t * a.x * a.z - s * a.y, 0,
                t * a.x * a.y - s * a.z, t * a.y * a.y + c,       t * a.y * a.z + s * a.x, 0,
                t * a.x * a.z + s * a.y, t * a.y * a.z - s * a.x, t * a.z * a.z + c,       0,
                0, 0, 0, 1
            });
        }

        internal static mat4 lookAt(vec3 eye, vec3 center, vec3 up)
        {
            var f = (center - eye).Normalize();
            var s = vec3.Cross(f, up).Normalize();
            var u = vec3.Cross(s, f);
            return new mat4(new float[]
            {
                s.x, u.x, -f.x, 0,
                s.y, u.y, -f.y, 0,
                s.z, u.z, -f.z, 0,
                -vec3.Dot(s, eye), -vec3.Dot(u, eye), vec3.Dot(f, eye), 1
            });
        }

        internal static mat4 perspective(float fovyInRadians, float aspect, float near, float far)
        {
            var f = (float)(1 / Math.Tan(fovyInRadians / 2));
            return new mat4(new float[]
            {
                f / aspect, 0, 0, 0,
                0, f, 0, 0,
                0, 0, (far + near) / (near - far), -1,
                0, 0, 2 * far * near / (near - far), 0
            });
        }
    }

    public static class ColorHelper
    {
        public static vec4 ToVec4(this Color color) => new vec4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);

        public static vec3 ToVec3(this Color color) => new vec3(color.R / 255f, color.G / 255f, color.B / 255f);
    }
}
