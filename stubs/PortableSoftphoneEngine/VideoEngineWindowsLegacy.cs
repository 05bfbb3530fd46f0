// Stand-in for the native softphone engine's video engine (the engine is not in the repository):
// it keeps the callback that would be asked for the video views. No video runs here.
using PortableSoftphonePackage;

internal partial struct VideoEngineWindowsLegacy
{
    private static IPspCallback s_callback;

    internal static void SetCallback(IPspCallback callback)
    {
        s_callback = callback;
    }
}
