/// <summary>
/// Called with a physical device that arrived or was removed.
/// </summary>
internal delegate void DeviceEventHandler(DevicePathReader device);
