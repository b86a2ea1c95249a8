// Stand-in for the MATLAB Runtime's array types (MathWorks.MATLAB.NET.Arrays, MWArray.dll): the base
// MWArray and MWNumericArray, a plain holder of the numbers handed to and from a MATLAB function.
namespace MathWorks.MATLAB.NET.Arrays
{
    public abstract class MWArray
    {
    }

    public class MWNumericArray : MWArray
    {
        private readonly Array _Data;

        public MWNumericArray(double[,] data) => _Data = (double[,])data.Clone();

        public MWNumericArray(double scalar) => _Data = new[,] { { scalar } };

        /// <summary>A copy of the numbers, in the shape they were given.</summary>
        public Array ToArray() => (Array)_Data.Clone();
    }
}
