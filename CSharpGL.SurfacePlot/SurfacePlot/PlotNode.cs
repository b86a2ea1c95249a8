/*
 * Draws one curve of the surface plot as a colored line strip. Create compiles the shaders, binds
 * inPosition to the model's position buffer and initializes the node. DoInitialize keeps that
 * buffer so the SetPlotData overloads can map it and write (x, y, 0) vertices directly. Each
 * frame, RenderBeforeChildren pushes the range, color-band, depth and scale properties as
 * uniforms. The vertex shader normalizes x and y into [-1, 1], places the curve at a depth chosen
 * by Index out of MaxCount, and colors each vertex by its y value.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Linq;
    using System.Drawing;

    class PlotNode : PickableNode, IRenderable
    {
        #region Shaders

        #region vertex and fragment shader

        /// <summary>
        /// The shader maps x and y from their min..max range onto [-1, 1], and x is also multiplied
        /// by xscale. Depth is (index+1)/maxCount*-2+1, so with maxCount 300, index 0 gives about
        /// 0.993 and index 299 gives -1. Color comes from y. A y at or above firstColor.value takes
        /// that color, and a y below lastColor.value takes lastColor. Between them the color
        /// blends: with the defaults, y = -35 gives mixy = 65/130 = 0.5, halfway from red to green.
        /// </summary>
        private const string gl_VertexIDVert = @"#version 330

struct colorStruct{
    float value;
    vec4 color;
};
in vec3 inPosition;

uniform mat4 mvpMat;
uniform colorStruct firstColor;
uniform colorStruct middleColor;
uniform colorStruct lastColor;
uniform float maxX;
uniform float minX;
uniform float maxY;
uniform float minY;
uniform float maxCount;
uniform float index;
uniform float xscale;

out vec4 passColor;

void main(void) {
    float mixx = (inPosition.x-minX)/(maxX-minX);
	float mixy = (inPosition.y-minY)/(maxY-minY);
    gl_Position = mvpMat * vec4(mix(-1,1,mixx)*xscale,mix(-1,1,mixy),(index+1)/maxCount*-2f+1, 1.0);
    vec4 color1;
     if(inPosition.y>=firstColor.value)color1 = firstColor.color;
     else if(inPosition.y<firstColor.value && inPosition.y>=middleColor.value)
     {
         mixy = (inPosition.y-middleColor.value)/(firstColor.value-middleColor.value);
        color1 = mix(middleColor.color,firstColor.color,mixy);
     }
     else if(inPosition.y<middleColor.value && inPosition.y>=lastColor.value)
     {
         mixy = (inPosition.y-lastColor.value)/(middleColor.value-lastColor.value);
        color1 = mix(lastColor.color,middleColor.color,mixy);
     } else color1 = lastColor.color;
    passColor = color1;
}

";

        private const string gl_VertexIDFrag = @"#version 330

in vec4 passColor;

out vec4 outColor;

void main(void) {
	outColor = passColor;
}
";

        #endregion vertex and fragment shader

        #endregion Shaders

        #region Public methods

        /// <summary>
        /// The shader maps MinX..MaxX and MinY..MaxY onto -1..1, so these must enclose the values
        /// written by SetPlotData.
        /// </summary>
        public float MaxX { get; set; } = 100.0f;
        public float MinX { get; set; } = 0.0f;
        public float MaxY { get; set; } = 30.0f;
        public float MinY { get; set; } = -200.0f;
        public float MaxCount { get; set; } = 300.0f;
        public float Index { get; set; } = 0.0f;
        public float XScale { get; set; } = 1.7777778f;
        /// <summary>
        /// Each pair is (threshold y, color); the shader's bands rely on descending thresholds, as
        /// in these defaults (30, -100, -200).
        /// </summary>
        public (float, vec4) FirstColor { get; set; } = (30, Color.Green.ToVec4());
        public (float, vec4) MiddleColor { get; set; } = (-100, Color.Red.ToVec4());
        public (float, vec4) LastColor { get; set; } = (-200, Color.Transparent.ToVec4());

        /// <summary>
        /// position is the attribute name in model that feeds inPosition, and linewidth becomes a
        /// line-width render state.
        /// </summary>
        public static PlotNode Create(IBufferSource model, string position,
            float linewidth = 1)
        {
            #region shader program

            var vertex = new VertexShader(gl_VertexIDVert);
            var fragment = new FragmentShader(gl_VertexIDFrag);
            var array = new ShaderArray(new Shader[] { vertex, fragment });

            var map = new AttributeMap();
            map.Add("inPosition", position);

            var a = new RenderMethodBuilder(array, map,
                new LineWidthSwitch(linewidth));
            #endregion shader program

            // The node is initialized before it is returned, so callers receive it ready for
            // SetPlotData and Color-free rendering.
            var node = new PlotNode(model, position, a);
            node.Initialize();
            return node;
        }

        #endregion Public methods

        private PlotNode(IBufferSource model, string positionNameInIBufferSource,
            params RenderMethodBuilder[] builders)
            : base(model, positionNameInIBufferSource, builders)
        {
            // These are the default flags; the array overloads of SetPlotData replace them with
            // Off or with Left | Right.
            this.EnableRendering = ThreeFlags.Left | ThreeFlags.Middle;
        }

        public ThreeFlags EnableRendering { get; set; }

        #region protected methods

        protected override void DoInitialize()
        {
            base.DoInitialize();

            // Looks the buffer up by PlotModel.strPosition, not by the name given to Create. The
            // model caches its buffer, so this is the same instance that is drawn and later writes
            // go straight to it.
            this.inPositionBuffer = this.RenderUnit.Model.GetVertexAttribute(PlotModel.strPosition).Select(item => item).First();
        }

        protected override void DisposeManagedResources()
        {
            this.RenderUnit?.Dispose();
            base.DisposeManagedResources();
        }

        #endregion protected methods

        /// <summary>
        /// Writes x = Start + Interval*i and y = Data[i] for each sample without changing
        /// EnableRendering. Data.Length must not exceed the capacity the buffer was created with,
        /// since every index is written without a check.
        /// </summary>
        public unsafe void SetPlotData(SurfacePlot.PlotData plotData)
        {
            unsafe
            {
                var ptr = (vec3*)(this.inPositionBuffer?.MapBuffer(MapBufferAccess.WriteOnly));

                for (int i = 0; i < plotData.Data.Length; i++)
                {
                    ptr[i] = new vec3(plotData.Start + plotData.Interval * i, plotData.Data[i], 0);
                }

                this.inPositionBuffer?.UnmapBuffer();
            }
        }
        public unsafe void SetPlotData(double[] data)
        {
            // Null or empty data switches the flags to Off without touching the buffer, so the old
            // vertices stay in it.
            if (data == null || data.Length == 0)
            {
                EnableRendering = ThreeFlags.Off;
            }
            else
            {
                EnableRendering = ThreeFlags.Left | ThreeFlags.Right;

                var ptr = (vec3*)(this.inPositionBuffer?.MapBuffer(MapBufferAccess.WriteOnly));

                // Samples are spaced evenly from MinX with no sample at MaxX: 100 values over
                // 0..100 give an interval of 1 and x = 0..99.
                float interval = (MaxX - MinX) / (data.Length);

                for (int i = 0; i < data.Length; i++)
                {
                    // The double value is narrowed to float before it is stored.
                    ptr[i] = new vec3(MinX + interval * i, (float)(data[i]), 0);
                }

                this.inPositionBuffer?.UnmapBuffer();
            }
        }
        /// <summary>
        /// Works the same way as the double overload, with no narrowing of the values.
        /// </summary>
        public unsafe void SetPlotData(float[] data)
        {
            if (data == null || data.Length == 0)
            {
                EnableRendering = ThreeFlags.Off;
            }
            else
            {
                EnableRendering = ThreeFlags.Left | ThreeFlags.Right;

                var ptr = (vec3*)(this.inPositionBuffer?.MapBuffer(MapBufferAccess.WriteOnly));

                float interval = (MaxX - MinX) / (data.Length);

                for (int i = 0; i < data.Length; i++)
                {
                    ptr[i] = new vec3(MinX + interval * i, data[i], 0);
                }

                this.inPositionBuffer?.UnmapBuffer();
            }
        }

        #region IRenderable接口的成员

        public void RenderBeforeChildren(RenderEventArgs arg)
        {
            var camera = arg.Camera;
            var projection = camera.GetProjectionMatrix();
            var view = camera.GetViewMatrix();

            // Recomputed every frame, so camera or node movement shows on the next draw.
            var model = this.GetModelMatrix();

            // projection * view * model * mesh;
            var mvp = projection * view * model;

            var renderUnit = this.RenderUnit;

            // 准备渲染：启用shader program。
            var method = renderUnit.Methods[0];

            var shaderProgram = method.Program;

            // Names must match the shader's uniforms exactly, including struct fields such as
            // firstColor.value. All uniforms are set again every frame, so a property change
            // appears on the next draw.
            shaderProgram.SetUniform("mvpMat", mvp);
            shaderProgram.SetUniform("maxX", this.MaxX);
            shaderProgram.SetUniform("minX", this.MinX);
            shaderProgram.SetUniform("maxY", this.MaxY);
            shaderProgram.SetUniform("minY", this.MinY);
            shaderProgram.SetUniform("firstColor.value", this.FirstColor.Item1);
            shaderProgram.SetUniform("firstColor.color", this.FirstColor.Item2);
            shaderProgram.SetUniform("middleColor.value", this.MiddleColor.Item1);
            shaderProgram.SetUniform("middleColor.color", this.MiddleColor.Item2);
            shaderProgram.SetUniform("lastColor.value", this.LastColor.Item1);
            shaderProgram.SetUniform("lastColor.color", this.LastColor.Item2);
            shaderProgram.SetUniform("maxCount", this.MaxCount);
            shaderProgram.SetUniform("index", this.Index);
            shaderProgram.SetUniform("xscale", this.XScale);

            // Draws with the model's command, which for PlotModel spans all Capacity vertices
            // whether or not they were written.
            method.Render();
        }

        public void RenderAfterChildren(RenderEventArgs arg) { }

        #endregion IRenderable接口的成员
        private VertexBuffer inPositionBuffer;
    }
}
