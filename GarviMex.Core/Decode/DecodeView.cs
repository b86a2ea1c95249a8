using System.IO;
using System.Reflection;
using GarviMex.ComModel;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// The entry of a protocol part (GarviMex.Protocol.*): the protocol it serves, a new
    /// decode-settings panel and a new serial-trigger panel on every read, and the summary of the
    /// decode settings painted in a decode channel's tile. The parts' classes are mostly internal:
    /// <see cref="GetDecodeView"/> finds them by reflection, one per protocol.
    /// </summary>
    public abstract class DecodeView
    {
        /// <summary>Height of the tile's header band; the summary rows lie below it.</summary>
        protected const int HeaderHeight = 25;

        /// <summary>Rows the summary area is split into.</summary>
        protected const int RowCount = 4;

        private static readonly object _Lock = new object();
        private static Dictionary<SerialProtocolType, DecodeView> _Views;

        private Rectangle _Bounds;

        public abstract IProtocolView ProtocolView { get; }

        public abstract ITriggerSerialView TriggerSerialView { get; }

        public abstract SerialProtocolType ProtocolType { get; }

        /// <summary>
        /// Paints the summary of <paramref name="prsnt"/>'s settings into the tile
        /// <paramref name="rectangle"/> (nothing if the presenter is of another protocol).
        /// Callers paint through <see cref="Draw"/>, which tells <see cref="GetRowRectangle"/> the tile.
        /// </summary>
        public abstract void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color foreColor, Font font);

        /// <summary>Paints the summary of <paramref name="prsnt"/> into the tile <paramref name="rectangle"/>.</summary>
        public void Draw(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color foreColor, Font font)
        {
            _Bounds = rectangle;
            DrawDecodeInfo(graphics, rectangle, prsnt, foreColor, font);
        }

        /// <summary>
        /// Row <paramref name="row"/> (0 at the top) of the tile being painted: the height below the
        /// header band split into <see cref="RowCount"/> equal rows, in the tile's coordinates.
        /// </summary>
        protected Rectangle GetRowRectangle(int row)
        {
            int height = (_Bounds.Height - HeaderHeight) / RowCount;
            return new Rectangle(0, HeaderHeight + height * row, _Bounds.Width, height);
        }

        /// <summary>A bit rate as text with an SI prefix, e.g. 500000 → "500kbps", 2000000 → "2Mbps".</summary>
        protected string BPS2Str(long bps)
        {
            if (Math.Abs(bps) >= 1000000) return $"{bps / 1e6:0.###}Mbps";
            if (Math.Abs(bps) >= 1000) return $"{bps / 1e3:0.###}kbps";
            return $"{bps}bps";
        }

        /// <summary>The protocol parts' entry of <paramref name="type"/>; null if no part serves it.</summary>
        public static DecodeView GetDecodeView(SerialProtocolType type) =>
            GetDecodeViews().TryGetValue(type, out var view) ? view : null;

        /// <summary>
        /// One entry per protocol, found once: every concrete <see cref="DecodeView"/> in the loaded
        /// assemblies and in the GarviMex.Protocol.*.dll files beside the program.
        /// </summary>
        public static IReadOnlyDictionary<SerialProtocolType, DecodeView> GetDecodeViews()
        {
            lock (_Lock)
            {
                if (_Views != null) return _Views;
                var views = new Dictionary<SerialProtocolType, DecodeView>();
                foreach (var assembly in GetProtocolAssemblies())
                {
                    Type[] types;
                    try { types = assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var type in types.Where(t => typeof(DecodeView).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
                    {
                        var view = (DecodeView)Activator.CreateInstance(type, true);
                        if (!views.ContainsKey(view.ProtocolType)) views.Add(view.ProtocolType, view);
                    }
                }
                return _Views = views;
            }
        }

        private static IEnumerable<Assembly> GetProtocolAssemblies()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            var names = new HashSet<string>(loaded.Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            if (Directory.Exists(dir))
            {
                foreach (var file in Directory.GetFiles(dir, "GarviMex.Protocol.*.dll"))
                {
                    if (names.Contains(Path.GetFileNameWithoutExtension(file))) continue;
                    try
                    {
                        loaded.Add(Assembly.Load(AssemblyName.GetAssemblyName(file)));
                    }
                    catch (Exception e) when (e is BadImageFormatException or FileLoadException or FileNotFoundException)
                    {
                        // A file that is no loadable assembly serves no protocol.
                    }
                }
            }
            return loaded.Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(DecodeView).Assembly.GetName().Name));
        }
    }
}
