/*
 * Supplies a line-strip vertex source of fixed capacity. It has one dynamic vec3 position buffer
 * and a draw command that covers all Capacity vertices. Both are created on the first request and
 * reused after that, so a node can rewrite the positions in place.
 */
namespace CSharpGL.SurfacePlot
{
    using System.Collections.Generic;

    class PlotModel : IBufferSource
    {
        public const string strPosition = "position";

        public PlotModel(int capacity)
        {
            this.Capacity = capacity;
        }

        #region IBufferSource接口的成员

        VertexBuffer positionBuffer;
        public int Capacity { get; private set; }

        IDrawCommand draw;

        public IEnumerable<VertexBuffer> GetVertexAttribute(string bufferName)
        {
            if (strPosition == bufferName)
            {
                if (this.positionBuffer == null)
                {
                    // Allocated once with room for Capacity vec3 entries; its contents stay unset
                    // until a node maps the buffer and writes it.
                    this.positionBuffer = GLBuffer.Create(typeof(vec3), this.Capacity, VBOConfig.Vec3, BufferUsage.DynamicDraw);
                }
                yield return this.positionBuffer;
            }
            else
            {
                // Because this method is an iterator, the exception is raised only when the result
                // is enumerated, not at the call.
                throw new System.ArgumentException();
            }
        }

        public IEnumerable<IDrawCommand> GetDrawCommand()
        {
            yield return (this.draw == null) ? (this.draw = new DrawArraysCmd(DrawMode.LineStrip, this.Capacity)) : this.draw;
        }

        #endregion IBufferSource接口的成员
    }
}
