namespace PortableSoftphonePackage
{
    /// <summary>
    /// Holds the helper set through SetHelperDelegate, process-wide.
    /// </summary>
    internal static class ExternalHelperProvider
    {
        internal static IExternalHelper externalHelper = null;
    }
}
