// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
namespace Windows.Storage.Streams
{
    internal sealed class RandomAccessStream : IRandomAccessStreamWithContentType
    {
        internal RandomAccessStream(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }

        public bool CanRead => true;

        public ulong Size => (ulong)Data.Length;

        public void Dispose()
        {
        }
    }
}
