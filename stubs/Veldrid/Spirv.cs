// Stand-in for Veldrid.SPIRV (GLSL → SPIR-V compilation and shaders made from it). The project's
// .comp resources name their kernel with a "#pragma kernel <Name>" line; "compiling" one finds that
// kernel among CpuKernels, and the resulting module carries the kernel's name.
using System.Text;
using System.Text.RegularExpressions;

namespace Veldrid.SPIRV
{
    public class GlslCompileOptions
    {
        public bool Debug { get; set; }
    }

    public class SpirvCompilationResult
    {
        internal SpirvCompilationResult(byte[] spirvBytes) => SpirvBytes = spirvBytes;

        public byte[] SpirvBytes { get; }
    }

    public class SpirvCompilationException : Exception
    {
        public SpirvCompilationException(string message) : base(message) { }
    }

    public static class SpirvCompilation
    {
        private static readonly Regex KernelPragma = new(@"^\s*#pragma\s+kernel\s+(\w+)", RegexOptions.Multiline);

        public static SpirvCompilationResult CompileGlslToSpirv(string sourceText, string fileName, ShaderStages stage, GlslCompileOptions options)
        {
            var match = KernelPragma.Match(sourceText ?? "");
            if (!match.Success)
                throw new SpirvCompilationException($"{fileName}: no '#pragma kernel' line names the compute kernel.");
            var name = match.Groups[1].Value;
            CpuKernels.Get(name);
            return new SpirvCompilationResult(Encoding.UTF8.GetBytes(name));
        }

        internal static string KernelNameOf(byte[] module) => Encoding.UTF8.GetString(module);
    }

    public static class ResourceFactoryExtensions
    {
        /// <summary>A compute shader from a module made by SpirvCompilation.</summary>
        public static Shader CreateFromSpirv(this ResourceFactory factory, ShaderDescription computeShaderDescription)
            => factory.CreateShader(computeShaderDescription);
    }
}
