/*
 * Renders the plot's axis lines in a single color. Create builds the axis model and a shader
 * program that passes a per-vertex color through, binds both attributes and initializes the node.
 * DoInitialize then keeps the model's color buffer. Setting Color maps that buffer and writes the
 * color into every vertex. Each frame, RenderBeforeChildren sets only the MVP matrix before
 * drawing.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Linq;
    using System.Drawing;

    internal class SurfacePlotAxisNode : ModernNode, IRenderable
    {
        #region Shaders

        #region vertex shader

        /// <summary>
        /// Only positions are transformed here; color comes from the vertex buffer, not from a
        /// uniform, so changing Color means rewriting the buffer.
        /// </summary>
        private const string vertexCode = @"
#version 150

in vec3 inPosition;
in vec3 inColor;

uniform mat4 mvpMat;

out vec3 passColor;

void main() {
    gl_Position = mvpMat * vec4(inPosition, 1.0); 

    passColor = inColor;
}
";

        #endregion vertex shader

        #region fragment shader

        private const string fragmentCode = @"
#version 150

in vec3 passColor;

out vec4 outColor;

void main() {
    outColor = vec4(passColor, 1.0);
}
";

        #endregion fragment shader

        #endregion Shaders

        #region Public methods

        /// <summary>
        /// The setter reads RenderUnit and the cached color buffer, so it works only after
        /// initialization; Create returns a node that is already initialized.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set
            {
                this.color = value;
                this.SetColor();
            }
        }

        public static SurfacePlotAxisNode Create(float linewidth = 1)
        {
            var model = new SurfacePlotAxisModel();

            #region shader prgram

            var vertex = new VertexShader(vertexCode);
            var fragment = new FragmentShader(fragmentCode);
            var array = new ShaderArray(new Shader[] { vertex, fragment });

            var map = new AttributeMap();
            map.Add("inPosition", SurfacePlotAxisModel.strPosition);
            map.Add("inColor", SurfacePlotAxisModel.strColor);

            var a = new RenderMethodBuilder(array, map, new LineWidthSwitch(linewidth));

            #endregion shader prgram

            var node = new SurfacePlotAxisNode(model, a);
            node.Initialize();
            return node;
        }

        #endregion Public methods

        #region 字段及属性

        private VertexBuffer inColorBuffer;

        /// <summary>
        /// The Black default is only stored here. It reaches the buffer once the Color setter runs,
        /// because initialization does not call SetColor.
        /// </summary>
        private Color color = Color.Black;

        private ThreeFlags enableRendering = ThreeFlags.Left | ThreeFlags.Middle;

        #endregion 字段及属性

        #region ctor

        private SurfacePlotAxisNode(IBufferSource model, params RenderMethodBuilder[] builders)
            : base(model, builders)
        {
        }

        #endregion ctor

        #region IRenderable接口的成员

        public ThreeFlags EnableRendering
        {
            get { return this.enableRendering; }
            set
            {
                this.enableRendering = value;
            }
        }

        #endregion IRenderable接口的成员

        #region Private methods

        /// <summary>
        /// Writes the same vec3 into all Lenght entries; no alpha is stored, and the fragment
        /// shader outputs alpha 1.0.
        /// </summary>
        private unsafe void SetColor()
        {
            var model = this.RenderUnit.Model as SurfacePlotAxisModel;

            unsafe
            {
                var ptr = (vec3*)(this.inColorBuffer?.MapBuffer(MapBufferAccess.WriteOnly));

                for (int i = 0; i < model.Lenght; i++)
                {
                    ptr[i] = this.color.ToVec3();
                }

                this.inColorBuffer?.UnmapBuffer();
            }
        }


        #endregion Private methods

        #region protected methods

        protected override void DoInitialize()
        {
            base.DoInitialize();

            // Keeps the model's cached color buffer so SetColor can map it later.
            this.inColorBuffer = this.RenderUnit.Model.GetVertexAttribute(SurfacePlotAxisModel.strColor).Select(item => item).First();
        }

        #endregion protected methods

        #region IRenderable接口的成员

        public void RenderBeforeChildren(RenderEventArgs arg)
        {
            var camera = arg.Camera;
            var projection = camera.GetProjectionMatrix();
            var view = camera.GetViewMatrix();

            var model = this.GetModelMatrix();

            // projection * view * model * mesh;
            var mvp = projection * view * model;

            var renderUnit = this.RenderUnit;

            var method = renderUnit.Methods[0];
            var shaderProgram = method.Program;

            // Only the matrix changes per frame, because the colors live in the buffer.
            shaderProgram.SetUniform("mvpMat", mvp);

            method.Render();
        }

        public void RenderAfterChildren(RenderEventArgs arg) { }

        #endregion IRenderable接口的成员
    }
}
