// Stand-in for System.Device.Location (the Windows location service, System.Device.dll).
namespace System.Device.Location
{
    public enum GeoPositionPermission
    {
        Unknown = 0,
        Granted,
        Denied
    }
}
