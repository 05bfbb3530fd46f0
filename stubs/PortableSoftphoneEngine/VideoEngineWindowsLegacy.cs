// Stand-in for the native softphone engine's video engine (the engine is not in the repository):
// it takes the callback that would be asked for the video views. No video runs here, so nothing asks it.
using PortableSoftphonePackage;

internal partial struct VideoEngineWindowsLegacy
{
    internal static void SetCallback(IPspCallback callback)
    {
    }
}
