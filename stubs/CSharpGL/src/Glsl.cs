// Stand-in for CSharpGL (OpenGL scene library, not served): without OpenGL the nodes' GLSL shaders are
// run on the CPU by this interpreter of the GLSL subset the shaders use: in/out/uniform declarations,
// structs, float/bool/vec2-4/mat4/sampler2D, arithmetic, comparisons, && || !, if/else, swizzles,
// vec constructors, mix() and texture(). Anything else is refused with NotSupportedException.
using System.Globalization;
using System.Text;

namespace CSharpGL
{
    internal sealed class GlslFrame
    {
        internal float[][] Slots;
        internal Dictionary<string, Texture> Samplers;
        internal bool Stopped;
        internal bool Discarded;
    }

    internal sealed class GlslShader
    {
        private enum Storage { Local, In, Out, Uniform, Builtin }

        private sealed class Symbol
        {
            internal string Name;
            internal string Type;
            internal int Slot;
            internal Storage Storage;
        }

        private static readonly Dictionary<string, int> TypeSizes = new Dictionary<string, int>
        {
            ["float"] = 1, ["int"] = 1, ["bool"] = 1, ["vec2"] = 2, ["vec3"] = 3, ["vec4"] = 4, ["mat4"] = 16, ["sampler2D"] = 0,
        };

        private readonly Dictionary<string, Dictionary<string, string>> structs = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, Symbol> symbols = new Dictionary<string, Symbol>();
        private readonly List<string> tokens;
        private int pos;
        private Action<GlslFrame> main;

        private GlslShader(string source)
        {
            tokens = Tokenize(source);
            Declare("gl_Position", "vec4", Storage.Builtin);
            ParseTranslationUnit();
        }

        internal static GlslShader Compile(string source) => new GlslShader(source);

        internal int SlotCount => symbols.Count;

        /// <summary>Name of the input passed as coordinate to texture(), if any.</summary>
        internal string TextureCoordinateInput { get; private set; }

        /// <summary>Uniforms the shader reads (struct members as "name.member").</summary>
        internal HashSet<string> UniformsRead { get; } = new HashSet<string>();

        internal IEnumerable<string> Inputs => symbols.Values.Where(x => x.Storage == Storage.In).Select(x => x.Name);

        internal IEnumerable<string> Outputs => symbols.Values.Where(x => x.Storage == Storage.Out).Select(x => x.Name);

        internal IEnumerable<string> Uniforms => symbols.Values.Where(x => x.Storage == Storage.Uniform && x.Type != "sampler2D").Select(x => x.Name);

        internal int SlotOf(string name) => symbols.TryGetValue(name, out var s) ? s.Slot : -1;

        internal int SizeOf(string name) => TypeSizes.TryGetValue(symbols[name].Type, out var n) ? n : 0;

        internal void Run(GlslFrame frame)
        {
            frame.Stopped = false;
            frame.Discarded = false;
            main(frame);
        }

        #region tokens

        private static List<string> Tokenize(string source)
        {
            var list = new List<string>();
            int i = 0;
            while (i < source.Length)
            {
                char c = source[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '#') { while (i < source.Length && source[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < source.Length && source[i + 1] == '/') { while (i < source.Length && source[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < source.Length && source[i + 1] == '*')
                {
                    var end = source.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? source.Length : end + 2;
                    continue;
                }
                int start = i;
                if (char.IsDigit(c) || (c == '.' && i + 1 < source.Length && char.IsDigit(source[i + 1])))
                {
                    while (i < source.Length && (char.IsDigit(source[i]) || source[i] == '.')) i++;
                    if (i < source.Length && (source[i] == 'e' || source[i] == 'E'))
                    {
                        i++;
                        if (i < source.Length && (source[i] == '+' || source[i] == '-')) i++;
                        while (i < source.Length && char.IsDigit(source[i])) i++;
                    }
                    var number = source.Substring(start, i - start);
                    if (i < source.Length && (source[i] == 'f' || source[i] == 'F')) i++;
                    list.Add(number);
                    continue;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    while (i < source.Length && (char.IsLetterOrDigit(source[i]) || source[i] == '_')) i++;
                    list.Add(source.Substring(start, i - start));
                    continue;
                }
                if (i + 1 < source.Length)
                {
                    var two = source.Substring(i, 2);
                    if (two is "==" or "!=" or "<=" or ">=" or "&&" or "||" or "+=" or "-=" or "*=" or "/=")
                    {
                        list.Add(two);
                        i += 2;
                        continue;
                    }
                }
                list.Add(c.ToString());
                i++;
            }
            return list;
        }

        private string Peek(int ahead = 0) => pos + ahead < tokens.Count ? tokens[pos + ahead] : "";

        private string Next()
        {
            if (pos >= tokens.Count)
                throw new NotSupportedException("GLSL: unexpected end of shader.");
            return tokens[pos++];
        }

        private void Expect(string token)
        {
            var t = Next();
            if (t != token)
                throw new NotSupportedException($"GLSL: expected '{token}', found '{t}'.");
        }

        private bool Accept(string token)
        {
            if (Peek() != token) return false;
            pos++;
            return true;
        }

        private bool IsType(string token) => TypeSizes.ContainsKey(token) || structs.ContainsKey(token);

        #endregion

        #region declarations

        private void Declare(string name, string type, Storage storage)
        {
            if (structs.TryGetValue(type, out var members))
            {
                foreach (var member in members)
                    Declare(name + "." + member.Key, member.Value, storage);
                return;
            }
            if (!symbols.ContainsKey(name))
                symbols[name] = new Symbol { Name = name, Type = type, Slot = symbols.Count, Storage = storage };
        }

        private void ParseTranslationUnit()
        {
            while (pos < tokens.Count)
            {
                var t = Next();
                switch (t)
                {
                    case "struct":
                        {
                            var name = Next();
                            var members = new Dictionary<string, string>();
                            Expect("{");
                            while (!Accept("}"))
                            {
                                var type = Next();
                                members[Next()] = type;
                                Expect(";");
                            }
                            Expect(";");
                            structs[name] = members;
                            break;
                        }
                    case "precision":
                        while (Next() != ";") { }
                        break;
                    case "in":
                    case "out":
                    case "uniform":
                        {
                            var type = Next();
                            var name = Next();
                            Expect(";");
                            Declare(name, type, t == "in" ? Storage.In : t == "out" ? Storage.Out : Storage.Uniform);
                            break;
                        }
                    case "void":
                        {
                            if (Next() != "main")
                                throw new NotSupportedException("GLSL: only main() is supported.");
                            Expect("(");
                            Accept("void");
                            Expect(")");
                            main = ParseBlock();
                            break;
                        }
                    default:
                        throw new NotSupportedException($"GLSL: '{t}' is not supported.");
                }
            }
            if (main == null)
                throw new NotSupportedException("GLSL: no main().");
        }

        #endregion

        #region statements

        private Action<GlslFrame> ParseBlock()
        {
            Expect("{");
            var statements = new List<Action<GlslFrame>>();
            while (!Accept("}"))
                statements.Add(ParseStatement());
            var array = statements.ToArray();
            return f =>
            {
                foreach (var s in array)
                {
                    if (f.Stopped) return;
                    s(f);
                }
            };
        }

        private Action<GlslFrame> ParseStatement()
        {
            var t = Peek();
            if (t == "{")
                return ParseBlock();
            if (t == ";")
            {
                pos++;
                return _ => { };
            }
            if (t == "if")
            {
                pos++;
                Expect("(");
                var condition = ParseExpression();
                Expect(")");
                var then = ParseStatement();
                var otherwise = Accept("else") ? ParseStatement() : null;
                return f =>
                {
                    if (condition(f)[0] != 0) then(f);
                    else otherwise?.Invoke(f);
                };
            }
            if (t == "return" || t == "discard")
            {
                pos++;
                Expect(";");
                if (t == "return")
                    return f => f.Stopped = true;
                return f => { f.Stopped = true; f.Discarded = true; };
            }
            if (IsType(t) && Peek(1) != "(")
            {
                pos++;
                var list = new List<Action<GlslFrame>>();
                do
                {
                    var name = Next();
                    Declare(name, t, Storage.Local);
                    var slot = symbols[name].Slot;
                    var size = TypeSizes[t];
                    if (Accept("="))
                    {
                        var value = ParseExpression();
                        list.Add(f => f.Slots[slot] = (float[])value(f).Clone());
                    }
                    else
                        list.Add(f => f.Slots[slot] = new float[size]);
                } while (Accept(","));
                Expect(";");
                var declarations = list.ToArray();
                return f => { foreach (var d in declarations) d(f); };
            }
            if (symbols.ContainsKey(t) && (Peek(1) is "=" or "+=" or "-=" or "*=" or "/=" || (Peek(1) == "." && Peek(3) is "=" or "+=" or "-=" or "*=" or "/=")))
                return ParseAssignment();
            var expression = ParseExpression();
            Expect(";");
            return f => expression(f);
        }

        private Action<GlslFrame> ParseAssignment()
        {
            var name = Next();
            int[] swizzle = null;
            if (Accept("."))
            {
                var member = Next();
                if (symbols.ContainsKey(name + "." + member))
                    name = name + "." + member;
                else
                    swizzle = Swizzle(member);
            }
            var slot = symbols[name].Slot;
            var op = Next();
            var value = ParseExpression();
            Expect(";");
            Func<float[], float[], float[]> combine = op switch
            {
                "+=" => (a, b) => Binary('+', a, b),
                "-=" => (a, b) => Binary('-', a, b),
                "*=" => (a, b) => Binary('*', a, b),
                "/=" => (a, b) => Binary('/', a, b),
                _ => (a, b) => (float[])b.Clone(),
            };
            if (swizzle == null)
                return f => f.Slots[slot] = combine(f.Slots[slot], value(f));
            return f =>
            {
                var target = f.Slots[slot];
                var current = swizzle.Select(i => target[i]).ToArray();
                var result = combine(current, value(f));
                for (int i = 0; i < swizzle.Length; i++)
                    target[swizzle[i]] = result.Length == 1 ? result[0] : result[i];
            };
        }

        #endregion

        #region expressions

        private Func<GlslFrame, float[]> ParseExpression()
        {
            var condition = ParseBinary(0);
            if (!Accept("?"))
                return condition;
            var a = ParseExpression();
            Expect(":");
            var b = ParseExpression();
            return f => condition(f)[0] != 0 ? a(f) : b(f);
        }

        private static readonly string[][] Levels =
        {
            new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<", ">", "<=", ">=" }, new[] { "+", "-" }, new[] { "*", "/" },
        };

        private Func<GlslFrame, float[]> ParseBinary(int level)
        {
            if (level == Levels.Length)
                return ParseUnary();
            var left = ParseBinary(level + 1);
            while (Levels[level].Contains(Peek()))
            {
                var op = Next();
                var right = ParseBinary(level + 1);
                var l = left;
                left = op switch
                {
                    "||" => f => Bool(l(f)[0] != 0 || right(f)[0] != 0),
                    "&&" => f => Bool(l(f)[0] != 0 && right(f)[0] != 0),
                    "==" => f => Bool(l(f).SequenceEqual(right(f))),
                    "!=" => f => Bool(!l(f).SequenceEqual(right(f))),
                    "<" => f => Bool(l(f)[0] < right(f)[0]),
                    ">" => f => Bool(l(f)[0] > right(f)[0]),
                    "<=" => f => Bool(l(f)[0] <= right(f)[0]),
                    ">=" => f => Bool(l(f)[0] >= right(f)[0]),
                    _ => f => Binary(op[0], l(f), right(f)),
                };
            }
            return left;
        }

        private Func<GlslFrame, float[]> ParseUnary()
        {
            if (Accept("-"))
            {
                var operand = ParseUnary();
                return f => operand(f).Select(x => -x).ToArray();
            }
            if (Accept("+"))
                return ParseUnary();
            if (Accept("!"))
            {
                var operand = ParseUnary();
                return f => Bool(operand(f)[0] == 0);
            }
            var value = ParsePrimary();
            while (Accept("."))
            {
                var indices = Swizzle(Next());
                var inner = value;
                value = f =>
                {
                    var v = inner(f);
                    var result = new float[indices.Length];
                    for (int i = 0; i < indices.Length; i++) result[i] = v[indices[i]];
                    return result;
                };
            }
            return value;
        }

        private Func<GlslFrame, float[]> ParsePrimary()
        {
            var t = Next();
            if (t == "(")
            {
                var inner = ParseExpression();
                Expect(")");
                return inner;
            }
            if (char.IsDigit(t[0]) || t[0] == '.')
            {
                var value = new[] { float.Parse(t, CultureInfo.InvariantCulture) };
                return _ => value;
            }
            if (t == "true" || t == "false")
            {
                var value = Bool(t == "true");
                return _ => value;
            }
            if (Peek() == "(")
                return ParseCall(t);
            if (Peek() == "." && symbols.ContainsKey(t + "." + Peek(1)))
            {
                pos++;
                t = t + "." + Next();
            }
            if (!symbols.TryGetValue(t, out var symbol))
                throw new NotSupportedException($"GLSL: unknown name '{t}'.");
            if (symbol.Storage == Storage.Uniform)
                UniformsRead.Add(t);
            var slot = symbol.Slot;
            return f => f.Slots[slot];
        }

        private Func<GlslFrame, float[]> ParseCall(string name)
        {
            Expect("(");
            if (name == "texture")
            {
                var sampler = Next();
                Expect(",");
                if (Peek(1) == ")" && symbols.TryGetValue(Peek(), out var input) && input.Storage == Storage.In)
                    TextureCoordinateInput = input.Name;
                var coordinate = ParseExpression();
                Expect(")");
                return f =>
                {
                    var uv = coordinate(f);
                    return f.Samplers.TryGetValue(sampler, out var texture) && texture != null ? texture.Sample(uv[0], uv[1]) : new float[4];
                };
            }
            var args = new List<Func<GlslFrame, float[]>>();
            if (!Accept(")"))
            {
                do args.Add(ParseExpression()); while (Accept(","));
                Expect(")");
            }
            var a = args.ToArray();
            switch (name)
            {
                case "float":
                case "int":
                case "bool":
                    return f => new[] { a[0](f)[0] };
                case "vec2":
                case "vec3":
                case "vec4":
                    {
                        var size = TypeSizes[name];
                        return f =>
                        {
                            var parts = a.Select(x => x(f)).ToArray();
                            if (parts.Length == 1 && parts[0].Length == 1)
                                return Enumerable.Repeat(parts[0][0], size).ToArray();
                            var result = new float[size];
                            int n = 0;
                            foreach (var part in parts)
                                foreach (var v in part)
                                    if (n < size) result[n++] = v;
                            return result;
                        };
                    }
                case "mix":
                    return f =>
                    {
                        var x = a[0](f);
                        var y = a[1](f);
                        var t = a[2](f);
                        var result = new float[Math.Max(x.Length, y.Length)];
                        for (int i = 0; i < result.Length; i++)
                        {
                            var xi = x.Length == 1 ? x[0] : x[i];
                            var yi = y.Length == 1 ? y[0] : y[i];
                            var ti = t.Length == 1 ? t[0] : t[i];
                            result[i] = xi * (1 - ti) + yi * ti;
                        }
                        return result;
                    };
                default:
                    throw new NotSupportedException($"GLSL: function '{name}' is not supported.");
            }
        }

        private static int[] Swizzle(string member)
        {
            return member.Select(c => c switch
            {
                'x' or 'r' or 's' => 0,
                'y' or 'g' or 't' => 1,
                'z' or 'b' or 'p' => 2,
                'w' or 'a' or 'q' => 3,
                _ => throw new NotSupportedException($"GLSL: swizzle '{member}' is not supported."),
            }).ToArray();
        }

        private static float[] Bool(bool value) => new[] { value ? 1f : 0f };

        private static float[] Binary(char op, float[] a, float[] b)
        {
            if (op == '*' && a.Length == 16)
            {
                if (b.Length == 4) return mat4.Transform(a, b);
                if (b.Length == 16) return mat4.Multiply(a, b);
            }
            var result = new float[Math.Max(a.Length, b.Length)];
            for (int i = 0; i < result.Length; i++)
            {
                var x = a.Length == 1 ? a[0] : a[i];
                var y = b.Length == 1 ? b[0] : b[i];
                result[i] = op switch { '+' => x + y, '-' => x - y, '*' => x * y, _ => x / y };
            }
            return result;
        }

        #endregion

        /// <summary>Values of the named slots, as text (a cache key).</summary>
        internal static string Describe(IEnumerable<float[]> values)
        {
            var text = new StringBuilder();
            foreach (var value in values)
            {
                foreach (var v in value ?? new float[0])
                    text.Append(v.ToString("R", CultureInfo.InvariantCulture)).Append(',');
                text.Append(';');
            }
            return text.ToString();
        }
    }
}
