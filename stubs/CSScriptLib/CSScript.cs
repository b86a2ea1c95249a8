// Stand-in for CS-Script's CSScriptLib (CSScript.Evaluator.LoadCode), which is not served here.
// It hands the work on to the served Roslyn compiler (Microsoft.CodeAnalysis.CSharp): the code is
// compiled in memory against the assemblies loaded in the current AppDomain, the image is loaded,
// and an instance of its first class is returned for the caller to drive through dynamic.
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace CSScriptLib
{
    public static class CSScript
    {
        public static RoslynEvaluator Evaluator { get; } = new RoslynEvaluator();
    }

    /// <summary>Thrown when the code does not compile; the message lists the compiler errors.</summary>
    public class CompilerException : ApplicationException
    {
        public CompilerException(string message) : base(message) { }
    }

    public class RoslynEvaluator
    {
        /// <summary>Compiles the code and returns a new instance of the first class it declares.</summary>
        public object LoadCode(string scriptText, params object[] args)
        {
            var tree = CSharpSyntaxTree.ParseText(scriptText, new CSharpParseOptions(LanguageVersion.Latest));
            var compilation = CSharpCompilation.Create("CSScript." + Guid.NewGuid().ToString("N"), new[] { tree },
                References(), new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, optimizationLevel: OptimizationLevel.Release));
            using var image = new MemoryStream();
            var emitted = compilation.Emit(image);
            if (!emitted.Success)
                throw new CompilerException(string.Join(Environment.NewLine,
                    emitted.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString())));
            var assembly = Assembly.Load(image.ToArray());
            // The first class of the source text, not of the image (the compiler adds its own).
            var declaration = tree.GetRoot().DescendantNodes().OfType<Microsoft.CodeAnalysis.CSharp.Syntax.ClassDeclarationSyntax>().FirstOrDefault()
                ?? throw new CompilerException("The code declares no class.");
            var symbol = compilation.GetSemanticModel(tree).GetDeclaredSymbol(declaration)!;
            var type = assembly.GetType(symbol.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat).Replace("global::", ""), true);
            return Activator.CreateInstance(type, args);
        }

        // Every assembly the domain has loaded from a file, plus the netstandard facade so that
        // libraries built for .NET Standard resolve.
        private static List<MetadataReference> References()
        {
            var paths = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location))
                .GroupBy(a => a.GetName().Name).Select(g => g.First().Location)
                .ToList();
            var facade = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location) ?? "", "Facades", "netstandard.dll");
            if (File.Exists(facade) && !paths.Any(p => Path.GetFileName(p).Equals("netstandard.dll", StringComparison.OrdinalIgnoreCase)))
                paths.Add(facade);
            return paths.Select(p => (MetadataReference)MetadataReference.CreateFromFile(p)).ToList();
        }
    }
}
