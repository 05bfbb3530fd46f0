// Stand-in for System.Device.Location (the Windows location service, System.Device.dll), which
// Mono does not have. Only what LocationPlugin uses.
namespace System.Device.Location
{
    public enum GeoPositionAccuracy
    {
        Default = 0,
        High
    }
}
