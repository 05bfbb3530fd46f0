// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
using System.Threading.Tasks;

namespace Windows.Storage.Streams
{
    internal sealed class RandomAccessStreamReference : IRandomAccessStreamReference
    {
        private readonly byte[] _data;

        internal RandomAccessStreamReference(byte[] data)
        {
            _data = data;
        }

        public Task<IRandomAccessStreamWithContentType> OpenReadAsync()
        {
            return Task.FromResult<IRandomAccessStreamWithContentType>(new RandomAccessStream(_data));
        }
    }
}
