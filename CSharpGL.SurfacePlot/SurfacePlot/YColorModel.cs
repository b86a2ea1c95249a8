/*
 * Line-strip vertex source of fixed capacity, built like PlotModel. It has one dynamic vec3
 * position buffer and a LineStrip draw command over Capacity vertices, each created on the first
 * request and then reused.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Collections.Generic;

    class YColorModel : IBufferSource
    {
        public const string strPosition = "position";

        public YColorModel(int capacity)
        {
            this.Capacity = capacity;
        }

        #region IBufferSource接口的成员

        VertexBuffer positionBuffer;
        public int Capacity { get; private set; }

        IDrawCommand drawCmd;
        public IEnumerable<VertexBuffer> GetVertexAttribute(string bufferName)
        {
            if (strPosition == bufferName)
            {
                if (this.positionBuffer == null)
                {
                    // Holds Capacity entries, left unwritten until a node maps and fills them.
                    this.positionBuffer = GLBuffer.Create(typeof(vec3), this.Capacity, VBOConfig.Vec3, BufferUsage.DynamicDraw);
                }
                yield return this.positionBuffer;
            }
            else
            {
                // Raised only when the returned sequence is enumerated, for any name other than
                // strPosition.
                throw new System.ArgumentException();
            }
        }

        public IEnumerable<IDrawCommand> GetDrawCommand()
        {
            if (this.drawCmd == null)
            {
                this.drawCmd = new DrawArraysCmd(DrawMode.LineStrip, this.Capacity);
            }
            yield return this.drawCmd;
        }

        #endregion IBufferSource接口的成员
    }
}
