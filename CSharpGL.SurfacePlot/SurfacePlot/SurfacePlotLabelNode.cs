namespace CSharpGL.SurfacePlot
{
    using System.Collections.Generic;

    /// <summary>
    /// A text label: a quad in the node's XY plane centred on WorldPosition and textured with
    /// TextureSource (texture row 0 at the quad's bottom edge). One texel measures FontScale / 48
    /// world units, so labels of one FontScale show their text at one size.
    /// </summary>
    internal class SurfacePlotLabelNode : ModernNode, IRenderable
    {
        #region Shaders

        private const string vertexCode = @"
#version 150

in vec3 inPosition;
in vec2 inUV;

uniform mat4 mvpMat;
uniform vec3 quadScale;

out vec2 passUV;

void main() {
    gl_Position = mvpMat * vec4(inPosition * quadScale, 1.0);
    passUV = inUV;
}
";

        /// <summary>
        /// With TransparentBackground the texture's alpha is kept, so the cleared bitmap background
        /// lets the scene show through; without it every texel is drawn opaque.
        /// </summary>
        private const string fragmentCode = @"
#version 150

in vec2 passUV;

uniform sampler2D tex;
uniform bool transparentBackground;

out vec4 outColor;

void main() {
    vec4 color = texture(tex, passUV);
    if (transparentBackground) outColor = color;
    else outColor = vec4(color.rgb, 1.0);
}
";

        #endregion Shaders

        public static SurfacePlotLabelNode Create()
        {
            var model = new SurfacePlotLabelModel();
            var array = new ShaderArray(new Shader[] { new VertexShader(vertexCode), new FragmentShader(fragmentCode) });
            var map = new AttributeMap();
            map.Add("inPosition", SurfacePlotLabelModel.strPosition);
            map.Add("inUV", SurfacePlotLabelModel.strUV);
            var node = new SurfacePlotLabelNode(model, new RenderMethodBuilder(array, map));
            node.Initialize();
            return node;
        }

        private SurfacePlotLabelNode(IBufferSource model, params RenderMethodBuilder[] builders) : base(model, builders) { }

        public float FontScale { get; set; } = 0.1f;

        public bool TransparentBackground { get; set; }

        public ITextureSource TextureSource { get; set; }

        public ThreeFlags EnableRendering { get; set; } = ThreeFlags.Left | ThreeFlags.Middle;

        public void RenderBeforeChildren(RenderEventArgs arg)
        {
            var texture = this.TextureSource?.BindingTexture;
            if (texture == null || texture.Height == 0)
                return;

            var camera = arg.Camera;
            var mvp = camera.GetProjectionMatrix() * camera.GetViewMatrix() * this.GetModelMatrix();

            var method = this.RenderUnit.Methods[0];
            var program = method.Program;
            program.SetUniform("mvpMat", mvp);
            // The model quad spans -1..1, i.e. two half-sizes.
            program.SetUniform("quadScale", new vec3(texture.Width * this.FontScale / 96, texture.Height * this.FontScale / 96, 1));
            program.SetUniform("tex", texture);
            program.SetUniform("transparentBackground", this.TransparentBackground);
            method.Render();
        }

        public void RenderAfterChildren(RenderEventArgs arg) { }
    }

    /// <summary>Unit quad (-1..1) as a triangle strip, texture coordinates 0..1.</summary>
    internal class SurfacePlotLabelModel : IBufferSource
    {
        internal const string strPosition = "position";
        internal const string strUV = "uv";

        private static readonly vec3[] positions =
        {
            new vec3(-1, -1, 0), new vec3(1, -1, 0), new vec3(-1, 1, 0), new vec3(1, 1, 0),
        };

        private static readonly vec2[] uvs =
        {
            new vec2(0, 0), new vec2(1, 0), new vec2(0, 1), new vec2(1, 1),
        };

        private VertexBuffer positionBuffer;
        private VertexBuffer uvBuffer;
        private IDrawCommand drawCommand;

        public IEnumerable<VertexBuffer> GetVertexAttribute(string bufferName)
        {
            if (strPosition == bufferName)
                yield return this.positionBuffer ??= positions.GenVertexBuffer(VBOConfig.Vec3, BufferUsage.StaticDraw);
            else if (strUV == bufferName)
                yield return this.uvBuffer ??= uvs.GenVertexBuffer(VBOConfig.Vec2, BufferUsage.StaticDraw);
            else
                throw new System.ArgumentException("bufferName");
        }

        public IEnumerable<IDrawCommand> GetDrawCommand()
        {
            yield return this.drawCommand ??= new DrawArraysCmd(DrawMode.TriangleStrip, positions.Length);
        }
    }
}
