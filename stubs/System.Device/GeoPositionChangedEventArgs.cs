// Stand-in for System.Device.Location (the Windows location service, System.Device.dll).
namespace System.Device.Location
{
    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; }
    }
}
