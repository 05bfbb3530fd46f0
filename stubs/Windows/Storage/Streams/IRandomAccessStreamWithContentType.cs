// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
namespace Windows.Storage.Streams
{
    public interface IRandomAccessStreamWithContentType
    {
        bool CanRead { get; }
        ulong Size { get; }
    }
}
