/// <summary>
/// Called with a USB device info that arrived or was removed.
/// </summary>
internal delegate void InfoEventHandler(PackageKey info);
