// Stand-in for the Windows Runtime streams (Windows.Storage.Streams), which are not here; a
// stream holds bytes in memory.
using System;
using System.Threading.Tasks;

namespace Windows.Storage.Streams
{
    /// <summary>
    /// LoadAsync takes up to count bytes from the stream into the reader; ReadBytes hands them
    /// out in order.
    /// </summary>
    public sealed class DataReader
    {
        private IRandomAccessStreamWithContentType _stream;
        private int _position;
        private byte[] _loaded = new byte[0];
        private int _read;

        public DataReader(IRandomAccessStreamWithContentType inputStream)
        {
            _stream = inputStream;
        }

        public Task<uint> LoadAsync(uint count)
        {
            byte[] source = ((RandomAccessStream)_stream).Data;
            int n = (int)Math.Min(count, (uint)(source.Length - _position));
            byte[] loaded = new byte[_loaded.Length - _read + n];
            Array.Copy(_loaded, _read, loaded, 0, _loaded.Length - _read);
            Array.Copy(source, _position, loaded, _loaded.Length - _read, n);
            _loaded = loaded;
            _read = 0;
            _position += n;
            return Task.FromResult((uint)n);
        }

        public void ReadBytes(byte[] value)
        {
            if (value.Length > _loaded.Length - _read)
            {
                throw new InvalidOperationException("The operation attempted to access data outside the valid range");
            }
            Array.Copy(_loaded, _read, value, 0, value.Length);
            _read += value.Length;
        }

        public IRandomAccessStreamWithContentType DetachStream()
        {
            var stream = _stream;
            _stream = null;
            return stream;
        }
    }
}
