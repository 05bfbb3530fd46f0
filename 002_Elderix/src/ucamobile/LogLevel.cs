using Elderix.WindowsIntegration;

namespace ucamobile
{
    /// <summary>
    /// Levels for Logger.log, numbered as the Windows integration library's.
    /// </summary>
    public enum LogLevel
    {
        Debug = (int)ILogger.ELogLevel.eDebug,
        Info = (int)ILogger.ELogLevel.eInfo
    }
}
