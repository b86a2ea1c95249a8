// Stand-in for CSharpGL (OpenGL scene library, not served): scene, camera and node types that
// CSharpGL.SurfacePlot calls. Nodes keep their transform; the GDI+ renderer walks the tree.
using System.Collections.ObjectModel;

namespace CSharpGL
{
    /// <summary>
    /// Render switches of a node. In this stand-in a node is drawn when any flag is set; Off and
    /// Disable (no flag) hide it.
    /// </summary>
    [Flags]
    public enum ThreeFlags : byte
    {
        Off = 0,
        Disable = 0,
        Left = 1,
        Middle = 2,
        Right = 4,
        RenderColoredFaces = Left,
        RenderEdges = Middle,
        RenderBounding = Right,
    }

    /// <summary>Picking switch of a node.</summary>
    [Flags]
    public enum TwoFlags : byte
    {
        None = 0,
        Enable = 1,
    }

    public enum CameraType
    {
        Perspective,
    }

    public class Camera
    {
        private const float FieldOfViewInDegree = 60;

        public Camera(vec3 position, vec3 target, vec3 upVector, CameraType cameraType, int width, int height)
        {
            Position = position;
            Target = target;
            UpVector = upVector;
            CameraType = cameraType;
            SetViewportSize(width, height);
        }

        public vec3 Position { get; set; }

        public vec3 Target { get; set; }

        public vec3 UpVector { get; set; }

        public CameraType CameraType { get; }

        internal float Aspect { get; private set; } = 1;

        internal static float FieldOfView => (float)(FieldOfViewInDegree * Math.PI / 180);

        internal void SetViewportSize(int width, int height)
        {
            if (width > 0 && height > 0)
                Aspect = (float)width / height;
        }

        public mat4 GetProjectionMatrix() => glm.perspective(FieldOfView, Aspect, 0.1f, 100f);

        public mat4 GetViewMatrix() => glm.lookAt(Position, Target, UpVector);
    }

    public static class CameraHelper
    {
        /// <summary>Moves the camera a tenth of its distance to the target per wheel notch (120).</summary>
        public static void MouseWheel(Camera camera, int delta)
        {
            var toTarget = camera.Target - camera.Position;
            var distance = toTarget.Length();
            var newDistance = distance * (float)Math.Pow(0.9, delta / 120.0);
            if (newDistance < 0.1f)
                newDistance = 0.1f;
            camera.Position = camera.Target - toTarget.Normalize() * newDistance;
        }
    }

    public class Scene
    {
        public Scene(Camera camera)
        {
            Camera = camera;
        }

        public Camera Camera { get; }

        public vec4 ClearColor { get; set; } = new vec4(0, 0, 0, 1);

        public SceneNodeBase RootNode { get; set; }

        public GUIControl RootControl { get; set; }
    }

    public sealed class NodeChildren : Collection<SceneNodeBase>
    {
        private readonly SceneNodeBase owner;

        internal NodeChildren(SceneNodeBase owner) { this.owner = owner; }

        protected override void InsertItem(int index, SceneNodeBase item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, SceneNodeBase item)
        {
            item.Parent = owner;
            base.SetItem(index, item);
        }
    }

    public abstract class SceneNodeBase : IDisposable
    {
        protected SceneNodeBase()
        {
            Children = new NodeChildren(this);
        }

        public NodeChildren Children { get; }

        internal SceneNodeBase Parent { get; set; }

        public vec3 WorldPosition { get; set; }

        public vec3 Scale { get; set; } = new vec3(1, 1, 1);

        public float RotationAngle { get; set; }

        public vec3 RotationAxis { get; set; } = new vec3(0, 1, 0);

        /// <summary>Parent's matrix × translate(WorldPosition) × rotate × scale.</summary>
        public mat4 GetModelMatrix()
        {
            var local = glm.translate(WorldPosition) * glm.rotate(RotationAngle, RotationAxis) * glm.scale(Scale);
            return Parent == null ? local : Parent.GetModelMatrix() * local;
        }

        public void Dispose()
        {
            DisposeManagedResources();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManagedResources() { }
    }

    public class GroupNode : SceneNodeBase
    {
        public GroupNode(params SceneNodeBase[] children)
        {
            foreach (var child in children)
                Children.Add(child);
        }
    }

    public interface IRenderable
    {
        ThreeFlags EnableRendering { get; set; }

        void RenderBeforeChildren(RenderEventArgs arg);

        void RenderAfterChildren(RenderEventArgs arg);
    }

    public class RenderEventArgs : EventArgs
    {
        internal RenderEventArgs(ActionParams param, Camera camera)
        {
            Param = param;
            Camera = camera;
        }

        public ActionParams Param { get; }

        public Camera Camera { get; }
    }

    public sealed class ModernRenderUnit : IDisposable
    {
        internal ModernRenderUnit(IBufferSource model, RenderMethod[] methods)
        {
            Model = model;
            Methods = methods;
        }

        public IBufferSource Model { get; }

        public RenderMethod[] Methods { get; }

        public void Dispose()
        {
            foreach (var method in Methods)
                method.Dispose();
        }
    }

    /// <summary>A node drawn from a model (IBufferSource) through shader programs.</summary>
    public abstract class ModernNode : SceneNodeBase
    {
        private readonly IBufferSource model;
        private readonly RenderMethodBuilder[] builders;
        private bool initialized;

        protected ModernNode(IBufferSource model, params RenderMethodBuilder[] builders)
        {
            this.model = model;
            this.builders = builders;
        }

        public ModernRenderUnit RenderUnit { get; private set; }

        public void Initialize()
        {
            if (initialized)
                return;
            DoInitialize();
            initialized = true;
        }

        protected virtual void DoInitialize()
        {
            RenderUnit = new ModernRenderUnit(model, builders.Select(x => x.ToRenderMethod(model)).ToArray());
        }
    }

    public abstract class PickableNode : ModernNode
    {
        protected PickableNode(IBufferSource model, string positionNameInIBufferSource, params RenderMethodBuilder[] builders)
            : base(model, builders)
        {
            PositionNameInIBufferSource = positionNameInIBufferSource;
        }

        public string PositionNameInIBufferSource { get; }

        public TwoFlags EnablePicking { get; set; } = TwoFlags.Enable;
    }
}
