// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
using System.Threading.Tasks;

namespace Windows.Storage.Streams
{
    public interface IRandomAccessStreamReference
    {
        Task<IRandomAccessStreamWithContentType> OpenReadAsync();
    }
}
