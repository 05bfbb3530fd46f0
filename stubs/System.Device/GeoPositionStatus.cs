// Stand-in for System.Device.Location (the Windows location service, System.Device.dll).
namespace System.Device.Location
{
    public enum GeoPositionStatus
    {
        Ready = 0,
        Initializing,
        NoData,
        Disabled
    }
}
