namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Receives every log line of this library once the host hands it to
    /// Configuration.SetLogger. The level arrives as the int value of ELogLevel.
    /// </summary>
    public interface ILogger
    {
        enum ELogLevel
        {
            eTrace = 0,
            eDebug,
            eInfo,
            eNotice,
            eWarning,
            eError,
            FATAL
        }

        void log(int level, string tag, string message);
    }
}
