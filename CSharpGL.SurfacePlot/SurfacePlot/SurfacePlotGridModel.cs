/*
 * Builds the background grid of the plot box as line segments on three faces of the [-1, 1] cube:
 * the back face z = -1, the floor y = -1 and the left face x = -1. Positions are computed once in
 * the constructor and uploaded to a static buffer on the first request. They are paired with a
 * color buffer that SurfacePlotGridNode fills.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Linq;
    using System.Collections.Generic;

    internal class SurfacePlotGridModel : IBufferSource
    {
        #region data source

        /// <summary>
        /// Replaced in the constructor; the final count is also 120, from 3 groups x 10 steps x 4
        /// vertices.
        /// </summary>
        private vec3[] positions = new vec3[120];

        public SurfacePlotGridModel()
        {
            var list = new List<vec3>();
            // For x = 0..9, (x+1)*0.2-1 gives -0.8, -0.6 ... 1.0. Each step adds a vertical line
            // on the back face and a depth line on the floor at that X.
            list.AddRange(Enumerable.Range(0, 10).SelectMany(x => { return new vec3[]
            {
                new vec3(((float)(x + 1)) * 0.2f - 1.0f, -1.0f, -1.0f)   , new vec3(((float)(x + 1)) * 0.2f - 1.0f, 1.0f, -1.0f)    ,
                new vec3(((float)(x + 1)) * 0.2f - 1.0f, -1.0f, 1.0f)      , new vec3(((float)(x + 1)) * 0.2f - 1.0f, -1.0f, -1.0f)    ,
            };}));

            // Uses the same steps in Y, adding a depth line on the left face and a horizontal line
            // on the back face.
            list.AddRange(Enumerable.Range(0, 10).SelectMany(x => { return new vec3[]
            {
                new vec3(-1.0f, ((float)(x + 1)) * 0.2f - 1.0f, 1.0f)           , new vec3(-1.0f, ((float)(x + 1)) * 0.2f - 1.0f, -1.0f)   ,
                new vec3(-1.0f, ((float)(x + 1)) * 0.2f - 1.0f, -1.0f)          , new vec3(1.0f, ((float)(x + 1)) * 0.2f - 1.0f, -1.0f)    ,
            };}));

            // Z steps downward, since (x+1)*-0.2+1 gives 0.8 ... -1.0. Each depth gets a line
            // across the floor and a vertical line on the left face.
            list.AddRange(Enumerable.Range(0, 10).SelectMany(x => { return new vec3[]
            {
                new vec3(-1.0f, -1.0f, ((float)(x + 1)) * -0.2f + 1.0f)         , new vec3(1.0f, -1.0f, ((float)(x + 1)) * -0.2f + 1.0f)   ,
                new vec3(-1.0f, -1.0f, ((float)(x + 1)) * -0.2f + 1.0f)         , new vec3(-1.0f, 1.0f, ((float)(x + 1)) * -0.2f + 1.0f)   ,
            };}));

            this.positions = list.ToArray();
        }

        #endregion data source

        public int Lenght { get { return this.positions.Length; } }

        #region IBufferSource接口的成员

        private VertexBuffer positionBuffer;

        internal const string strPosition = "position";

        private VertexBuffer colorBuffer;

        internal const string strColor = "color";

        private IDrawCommand drawCommand;

        public IEnumerable<VertexBuffer> GetVertexAttribute(string bufferName)
        {
            if (strPosition == bufferName)
            {
                if (this.positionBuffer == null)
                {
                    this.positionBuffer = Data2Buffer.GenVertexBuffer(this.positions, VBOConfig.Vec3, BufferUsage.StaticDraw);
                }
                yield return this.positionBuffer;
            }
            else if (strColor == bufferName)
            {
                if (this.colorBuffer == null)
                {
                    // Holds one color per grid vertex and stays unwritten until the node's Color
                    // setter fills it.
                    this.colorBuffer = GLBuffer.Create(typeof(vec3), this.Lenght, VBOConfig.Vec3, BufferUsage.DynamicDraw);

                }
                yield return this.colorBuffer;
            }
            else
            {
                throw new System.ArgumentException("bufferName");
            }
        }

        public IEnumerable<IDrawCommand> GetDrawCommand()
        {
            if (this.drawCommand == null)
            {
                // Lines mode turns the 120 vertices into 60 segments.
                this.drawCommand = new DrawArraysCmd(DrawMode.Lines, this.positions.Length);
            }
            yield return this.drawCommand;
        }

        #endregion IBufferSource接口的成员
    }
}
