// Stand-in for System.Device.Location (the Windows location service, System.Device.dll).
namespace System.Device.Location
{
    public class GeoPosition<T>
    {
        public GeoPosition(DateTimeOffset timestamp, T position)
        {
            Timestamp = timestamp;
            Location = position;
        }

        public DateTimeOffset Timestamp { get; }
        public T Location { get; }
    }
}
