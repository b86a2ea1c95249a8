// Stand-in for CSharpGL (OpenGL scene library, not served): the WinForms canvas, the GL calls and the
// render actions that CSharpGL.SurfacePlot calls. There is no OpenGL context: WinGLCanvas paints with GDI+
// and, while its OpenGLDraw handlers run, the GL calls and render methods draw on that paint's Graphics.
using System.Diagnostics;

namespace CSharpGL
{
    /// <summary>The Graphics being painted and the GL state set on it.</summary>
    internal sealed class GdiContext
    {
        [ThreadStatic]
        internal static GdiContext Current;

        private readonly HashSet<uint> enabled = new HashSet<uint>();

        internal GdiContext(Graphics graphics, int width, int height)
        {
            Graphics = graphics;
            Width = width;
            Height = height;
        }

        internal Graphics Graphics { get; }

        internal int Width { get; }

        internal int Height { get; }

        internal float LineWidth { get; set; } = 1;

        /// <summary>Dash lengths in pen widths; null for solid lines.</summary>
        internal float[] DashPattern { get; set; }

        internal vec4 ClearColor { get; set; }

        internal bool IsEnabled(uint capability) => enabled.Contains(capability);

        internal void Enable(uint capability) => enabled.Add(capability);
    }

    public sealed class GL
    {
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_POINT_SMOOTH = 0x0B10;
        public const uint GL_LINE_SMOOTH = 0x0B20;
        public const uint GL_POLYGON_SMOOTH = 0x0B41;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_POINT_SMOOTH_HINT = 0x0C51;
        public const uint GL_LINE_SMOOTH_HINT = 0x0C52;
        public const uint GL_POLYGON_SMOOTH_HINT = 0x0C53;
        public const uint GL_NICEST = 0x1102;

        private GL() { }

        public static GL Instance { get; } = new GL();

        /// <summary>GL_BLEND: alpha-blended drawing; GL_*_SMOOTH: anti-aliased drawing.</summary>
        public void Enable(uint capability) => GdiContext.Current?.Enable(capability);

        /// <summary>GDI+ blends source over destination, i.e. SRC_ALPHA / ONE_MINUS_SRC_ALPHA, whatever is asked.</summary>
        public void BlendFunc(uint sourceFactor, uint destinationFactor) { }

        /// <summary>GDI+ has one anti-aliasing quality; hints change nothing.</summary>
        public void Hint(uint target, uint mode) { }

        public void ClearColor(float red, float green, float blue, float alpha)
        {
            if (GdiContext.Current != null)
                GdiContext.Current.ClearColor = new vec4(red, green, blue, alpha);
        }

        /// <summary>Fills the canvas with the clear colour (depth and stencil have no buffer here).</summary>
        public void Clear(uint mask)
        {
            var context = GdiContext.Current;
            if (context == null || (mask & GL_COLOR_BUFFER_BIT) == 0)
                return;
            var c = context.ClearColor;
            int C(float x) => (int)Math.Round(Math.Max(0, Math.Min(1, x)) * 255);
            context.Graphics.Clear(Color.FromArgb(C(c.w), C(c.x), C(c.y), C(c.z)));
        }
    }

    /// <summary>When the canvas draws a frame: here only on demand, i.e. on each paint (Invalidate).</summary>
    public enum RenderTrigger
    {
        OnDemand,
    }

    /// <summary>Canvas control: each paint raises OpenGLDraw with the GL calls drawing on it.</summary>
    public class WinGLCanvas : Control
    {
        public WinGLCanvas()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public event PaintEventHandler OpenGLDraw;

        public RenderTrigger RenderTrigger { get; set; } = RenderTrigger.OnDemand;

        /// <summary>Frames per second that the last frame's drawing time allows.</summary>
        public double FPS { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var previous = GdiContext.Current;
            GdiContext.Current = new GdiContext(e.Graphics, ClientSize.Width, ClientSize.Height);
            var watch = Stopwatch.StartNew();
            try
            {
                OpenGLDraw?.Invoke(this, e);
            }
            finally
            {
                GdiContext.Current = previous;
            }
            FPS = 1000.0 / Math.Max(watch.Elapsed.TotalMilliseconds, 0.001);
            base.OnPaint(e);
        }
    }

    public sealed class Viewport
    {
        private Viewport(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public int X { get; }

        public int Y { get; }

        public int Width { get; }

        public int Height { get; }

        /// <summary>The whole canvas being painted (empty outside a paint).</summary>
        public static Viewport GetCurrent()
        {
            var context = GdiContext.Current;
            return new Viewport(0, 0, context?.Width ?? 0, context?.Height ?? 0);
        }
    }

    public sealed class ActionParams
    {
        public ActionParams(Viewport viewport) { Viewport = viewport; }

        public Viewport Viewport { get; }
    }

    public abstract class ActionBase
    {
        public abstract void Act(ActionParams param);
    }

    public sealed class ActionList : List<ActionBase>
    {
        /// <summary>Runs the actions in the order they were added.</summary>
        public void Act(ActionParams param)
        {
            foreach (var action in this)
                action.Act(param);
        }
    }

    /// <summary>Fits the camera's aspect ratio to the viewport before the scene is drawn.</summary>
    public sealed class TransformAction : ActionBase
    {
        private readonly Scene scene;

        public TransformAction(Scene scene) { this.scene = scene; }

        public override void Act(ActionParams param) => scene.Camera.SetViewportSize(param.Viewport.Width, param.Viewport.Height);
    }

    /// <summary>Draws the scene tree depth first: a node's own drawing, its children, then its after-children drawing.</summary>
    public sealed class RenderAction : ActionBase
    {
        private readonly Scene scene;

        public RenderAction(Scene scene) { this.scene = scene; }

        public override void Act(ActionParams param)
        {
            if (scene.RootNode != null)
                Render(scene.RootNode, new RenderEventArgs(param, scene.Camera));
        }

        private static void Render(SceneNodeBase node, RenderEventArgs arg)
        {
            var renderable = node as IRenderable;
            var draw = renderable != null && renderable.EnableRendering != ThreeFlags.Off;
            if (draw) renderable.RenderBeforeChildren(arg);
            foreach (var child in node.Children.ToArray())
                Render(child, arg);
            if (draw) renderable.RenderAfterChildren(arg);
        }
    }

    /// <summary>Root of the 2-D GUI layer drawn over the scene.</summary>
    public class GUIControl
    {
        public int Width { get; protected set; }

        public int Height { get; protected set; }
    }

    /// <summary>GUI root that follows the size of the WinForms control it is bound to.</summary>
    public sealed class WinCtrlRoot : GUIControl
    {
        public WinCtrlRoot(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void Bind(Control control)
        {
            control.Resize += (_, _) =>
            {
                Width = control.Width;
                Height = control.Height;
            };
        }
    }

    /// <summary>Draws the GUI layer; this stand-in's GUI root holds no controls, so there is nothing on it to draw.</summary>
    public sealed class GUIRenderAction : ActionBase
    {
        private readonly GUIControl root;

        public GUIRenderAction(GUIControl root) { this.root = root; }

        public override void Act(ActionParams param) { }
    }
}
