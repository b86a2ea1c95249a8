using System.Runtime.Serialization.Formatters.Binary;

namespace GarviMex.Core
{
    /// <summary>
    /// The program's binary wave file (.bin): one [Serializable] object graph, such as a
    /// <see cref="WfmPack"/>, in the .NET binary serialization format. The wave export writes it with
    /// <see cref="Serialize{T}"/>, the waveform file tool reads it back with <see cref="Deserialize{T}"/>.
    /// </summary>
    public static class BinaryConvert
    {
        /// <summary>Writes <paramref name="value"/> to <paramref name="stream"/>.</summary>
        public static void Serialize<T>(Stream stream, T value)
        {
            new BinaryFormatter().Serialize(stream, value);
        }

        /// <summary>
        /// Reads one object from <paramref name="stream"/>: the <typeparamref name="T"/> it holds, or
        /// default when it holds an object of another type. A stream that is no serialized object throws.
        /// </summary>
        public static T Deserialize<T>(Stream stream)
        {
            return new BinaryFormatter().Deserialize(stream) is T value ? value : default;
        }
    }
}
