// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
using System;

namespace Windows.Storage.Streams
{
    public interface IRandomAccessStreamWithContentType : IDisposable
    {
        bool CanRead { get; }
        ulong Size { get; }
    }
}
