// Stand-in for CSharpGL (OpenGL scene library, not served): mouse manipulators bound to a WinForms
// control: dragging moves a node in the view plane, or turns the scene like an arc ball.
namespace CSharpGL
{
    [Flags]
    public enum GLMouseButtons
    {
        Left = 1,
        Right = 2,
    }

    internal static class MouseButtonMap
    {
        internal static bool Matches(GLMouseButtons buttons, MouseButtons pressed) =>
            ((buttons & GLMouseButtons.Left) != 0 && (pressed & MouseButtons.Left) != 0)
            || ((buttons & GLMouseButtons.Right) != 0 && (pressed & MouseButtons.Right) != 0);
    }

    /// <summary>Dragging with the button moves the node parallel to the view plane, following the mouse at the target's distance.</summary>
    public sealed class TranslateManipulater
    {
        private readonly SceneNodeBase node;
        private readonly GLMouseButtons buttons;
        private Camera camera;
        private Control control;
        private Point? last;

        public TranslateManipulater(SceneNodeBase node, GLMouseButtons buttons)
        {
            this.node = node;
            this.buttons = buttons;
        }

        public void Bind(Camera camera, Control control)
        {
            this.camera = camera;
            this.control = control;
            control.MouseDown += (_, e) => { if (MouseButtonMap.Matches(buttons, e.Button)) last = e.Location; };
            control.MouseUp += (_, e) => { if (MouseButtonMap.Matches(buttons, e.Button)) last = null; };
            control.MouseMove += OnMouseMove;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (last == null || control.Height <= 0)
                return;
            var back = (camera.Position - camera.Target).Normalize();
            var right = vec3.Cross(camera.UpVector, back).Normalize();
            var up = vec3.Cross(back, right);
            var distance = (camera.Position - camera.Target).Length();
            var unitsPerPixel = 2 * distance * (float)Math.Tan(Camera.FieldOfView / 2) / control.Height;
            float dx = e.X - last.Value.X, dy = e.Y - last.Value.Y;
            node.WorldPosition = node.WorldPosition + right * (dx * unitsPerPixel) - up * (dy * unitsPerPixel);
            last = e.Location;
            control.Invalidate();
        }
    }

    public class ArcBallEventArgs : EventArgs
    {
        internal ArcBallEventArgs(float angleInDegree, vec3 axis)
        {
            this.angleInDegree = angleInDegree;
            this.axis = axis;
        }

        /// <summary>Total rotation since binding: angle about <see cref="axis"/> (world space).</summary>
        public float angleInDegree;

        public vec3 axis;
    }

    /// <summary>
    /// Dragging with the button turns a virtual ball under the mouse; Rotated reports the total
    /// rotation as one angle and axis.
    /// </summary>
    public sealed class ArcBallManipulater
    {
        private readonly GLMouseButtons buttons;
        private Camera camera;
        private Control control;
        private vec3? start;
        // Total rotation as a unit quaternion (w, x, y, z), and the total when the drag started.
        private (float w, vec3 v) total = (1, new vec3(0, 0, 0));
        private (float w, vec3 v) atStart;

        public ArcBallManipulater(GLMouseButtons buttons) { this.buttons = buttons; }

        public event EventHandler<ArcBallEventArgs> Rotated;

        public void Bind(Camera camera, Control control)
        {
            this.camera = camera;
            this.control = control;
            control.MouseDown += (_, e) =>
            {
                if (!MouseButtonMap.Matches(buttons, e.Button)) return;
                start = OnBall(e.Location);
                atStart = total;
            };
            control.MouseUp += (_, e) => { if (MouseButtonMap.Matches(buttons, e.Button)) start = null; };
            control.MouseMove += OnMouseMove;
        }

        /// <summary>The point on the unit ball under the mouse, in world directions.</summary>
        private vec3 OnBall(Point p)
        {
            float size = Math.Max(1, Math.Min(control.Width, control.Height));
            float x = (2f * p.X - control.Width) / size, y = (control.Height - 2f * p.Y) / size;
            float d = x * x + y * y;
            float z = d < 1 ? (float)Math.Sqrt(1 - d) : 0;
            var onBall = new vec3(x, y, z).Normalize();
            var back = (camera.Position - camera.Target).Normalize();
            var right = vec3.Cross(camera.UpVector, back).Normalize();
            var up = vec3.Cross(back, right);
            return right * onBall.x + up * onBall.y + back * onBall.z;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (start == null)
                return;
            var from = start.Value;
            var to = OnBall(e.Location);
            var axis = vec3.Cross(from, to);
            if (axis.Length() < 1e-6f)
                return;
            var angle = (float)Math.Acos(Math.Max(-1, Math.Min(1, vec3.Dot(from, to))));
            var delta = ((float)Math.Cos(angle / 2), axis.Normalize() * (float)Math.Sin(angle / 2));
            // total = delta * atStart
            total = (delta.Item1 * atStart.w - vec3.Dot(delta.Item2, atStart.v),
                atStart.v * delta.Item1 + delta.Item2 * atStart.w + vec3.Cross(delta.Item2, atStart.v));
            var w = Math.Max(-1, Math.Min(1, total.w));
            var totalAngle = (float)(2 * Math.Acos(w) * 180 / Math.PI);
            var totalAxis = total.v.Length() < 1e-6f ? new vec3(0, 1, 0) : total.v.Normalize();
            Rotated?.Invoke(this, new ArcBallEventArgs(totalAngle, totalAxis));
        }
    }
}
