/*
 * Provides three axis segments for the plot box as a Lines vertex source. The positions are fixed
 * and go into a static buffer, and a per-vertex color buffer is left for the node to fill. Both
 * buffers and the draw command are built on the first request and then reused.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Collections.Generic;

    internal class SurfacePlotAxisModel : IBufferSource
    {
        #region data source

        private const float halfLength = 1;

        /// <summary>
        /// Endpoint pairs start at the corner (-1, -1, +1) and run along +x, along +y and toward
        /// -z. Each axis therefore spans the full length 2 of the [-1, 1] box.
        /// </summary>
        private vec3[] positions = new vec3[]
        {
            // x axis
            new vec3(-halfLength, -halfLength, +halfLength),
            new vec3(+halfLength, -halfLength, +halfLength),
            // y axis
            new vec3(-halfLength, -halfLength, +halfLength),
            new vec3(-halfLength, +halfLength, +halfLength),
            // z axis
            new vec3(-halfLength, -halfLength, +halfLength),
            new vec3(-halfLength, -halfLength, -halfLength),
        };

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
                    // Sized by Lenght (6) but not written here; SurfacePlotAxisNode fills it when
                    // its Color is set.
                    this.colorBuffer = GLBuffer.Create(typeof(vec3), this.Lenght, VBOConfig.Vec3, BufferUsage.DynamicDraw);

                }
                yield return this.colorBuffer;
            }
            else
            {
                // Raised only when the returned sequence is enumerated.
                throw new System.ArgumentException("bufferName");
            }
        }

        public IEnumerable<IDrawCommand> GetDrawCommand()
        {
            if (this.drawCommand == null)
            {
                // Lines mode pairs vertices, so 6 positions draw 3 segments.
                this.drawCommand = new DrawArraysCmd(DrawMode.Lines, this.positions.Length);
            }
            yield return this.drawCommand;
        }

        #endregion IBufferSource接口的成员
    }
}
