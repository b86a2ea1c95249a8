// Stand-in for CSharpGL (OpenGL scene library, not served): picking of pickable nodes under the mouse,
// done on the CPU from the vertices the nodes' vertex shaders place on the window.
namespace CSharpGL
{
    [Flags]
    public enum PickingGeometryTypes
    {
        Point = 1,
        Edge = 2,
        ColoredFace = 4,
    }

    public sealed class PickedGeometry
    {
        internal PickedGeometry(PickableNode fromObject, vec3 pickedPosition, uint[] vertexIds)
        {
            FromObject = fromObject;
            PickedPosition = pickedPosition;
            VertexIds = vertexIds;
        }

        public PickableNode FromObject { get; }

        /// <summary>Window coordinates of the pick (y from the bottom) and the depth (0..1) there.</summary>
        public vec3 PickedPosition { get; }

        public uint[] VertexIds { get; }
    }

    public sealed class Picking
    {
        private const float Tolerance = 3;
        private readonly Scene scene;

        public Picking(Scene scene) { this.scene = scene; }

        /// <summary>
        /// The vertex, edge or face of a visible, pickable node nearest to window point (x, y), y
        /// counted from the bottom; vertices win over edges and edges over faces. Null when nothing
        /// lies within 3 pixels. Uses the uniforms of each node's last frame.
        /// </summary>
        public PickedGeometry Pick(int x, int y, PickingGeometryTypes types, int width, int height)
        {
            float px = x + 0.5f, py = height - 1 - y + 0.5f;
            PickedGeometry best = null;
            float bestRank = float.MaxValue;
            foreach (var node in Nodes(scene.RootNode).OfType<PickableNode>())
            {
                if (node.EnablePicking != TwoFlags.Enable || node.RenderUnit == null)
                    continue;
                if (node is IRenderable renderable && renderable.EnableRendering == ThreeFlags.Off)
                    continue;
                foreach (var method in node.RenderUnit.Methods)
                    foreach (var command in method.Commands)
                    {
                        var v = method.Shade(command, width, height);
                        foreach (var primitive in command.Primitives())
                        {
                            if (primitive.Any(i => !v[i].Visible))
                                continue;
                            if ((types & PickingGeometryTypes.Point) != 0)
                                foreach (var i in primitive)
                                    Consider(Distance(px, py, v[i].X, v[i].Y), 0, v[i].Depth, node, new[] { (uint)i });
                            if ((types & PickingGeometryTypes.Edge) != 0)
                                for (int k = 0; k < primitive.Length && (primitive.Length > 2 || k == 0); k++)
                                {
                                    var a = v[primitive[k]];
                                    var b = v[primitive[(k + 1) % primitive.Length]];
                                    var t = Project(px, py, a, b);
                                    var d = Distance(px, py, a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);
                                    Consider(d, Tolerance, a.Depth + (b.Depth - a.Depth) * t, node,
                                        new[] { (uint)primitive[k], (uint)primitive[(k + 1) % primitive.Length] });
                                }
                            if ((types & PickingGeometryTypes.ColoredFace) != 0 && primitive.Length == 3
                                && Inside(px, py, v[primitive[0]], v[primitive[1]], v[primitive[2]]))
                                Consider(0, 2 * Tolerance, primitive.Average(i => v[i].Depth), node, primitive.Select(i => (uint)i).ToArray());
                        }
                    }
            }
            return best;

            void Consider(float distance, float rank, float depth, PickableNode node, uint[] ids)
            {
                if (distance > Tolerance || distance + rank >= bestRank)
                    return;
                bestRank = distance + rank;
                best = new PickedGeometry(node, new vec3(x, y, depth), ids);
            }
        }

        private static IEnumerable<SceneNodeBase> Nodes(SceneNodeBase node)
        {
            if (node == null)
                yield break;
            yield return node;
            foreach (var child in node.Children.ToArray())
                foreach (var n in Nodes(child))
                    yield return n;
        }

        private static float Distance(float x0, float y0, float x1, float y1) => (float)Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));

        /// <summary>Where along segment a→b (0..1) the point's projection falls.</summary>
        private static float Project(float px, float py, ShadedVertex a, ShadedVertex b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
            return l == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - a.X) * dx + (py - a.Y) * dy) / l));
        }

        private static bool Inside(float px, float py, ShadedVertex a, ShadedVertex b, ShadedVertex c)
        {
            float Side(ShadedVertex p, ShadedVertex q) => (q.X - p.X) * (py - p.Y) - (q.Y - p.Y) * (px - p.X);
            float s1 = Side(a, b), s2 = Side(b, c), s3 = Side(c, a);
            return (s1 >= 0 && s2 >= 0 && s3 >= 0) || (s1 <= 0 && s2 <= 0 && s3 <= 0);
        }
    }

    /// <summary>What a drag starting on picked geometry needs: the picked point and the matrices at that moment.</summary>
    public sealed class DragParam
    {
        public DragParam(vec3 pickedPosition, mat4 projectionMatrix, mat4 viewMatrix, vec4 viewport)
        {
            this.pickedPosition = pickedPosition;
            this.projectionMatrix = projectionMatrix;
            this.viewMatrix = viewMatrix;
            this.viewport = viewport;
        }

        public vec3 pickedPosition;
        public mat4 projectionMatrix;
        public mat4 viewMatrix;
        public vec4 viewport;
        public List<uint> pickedVertexIds = new List<uint>();
    }
}
