using System;
using System.IO;
using System.Threading;
using Elderix.WindowsIntegration;
using PortableSoftphoneComponent;

namespace ucamobile
{
    /// <summary>
    /// The program's log: one file a day in AppStorage's log folder. The Windows integration
    /// library logs through it too (Configuration.SetLogger), and so does the softphone engine once
    /// initialisePspLogHandler has connected it.
    /// </summary>
    public class Logger : ILogger
    {
        private const string LOGTAG = "Logger";

        private static readonly Logger _instance = new Logger();

        private readonly object _fileLock = new object();

        public static Logger Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Today's log file.
        /// </summary>
        public static string LogFile
        {
            get { return Path.Combine(AppStorage.getLogDir(), "ucamobile-" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        public static void i(string tag, string message)
        {
            _instance.log((int)ILogger.ELogLevel.eInfo, tag, message);
        }

        public static void e(string tag, string message)
        {
            _instance.log((int)ILogger.ELogLevel.eError, tag, message);
        }

        public static void d(string tag, string message)
        {
            _instance.log((int)ILogger.ELogLevel.eDebug, tag, message);
        }

        public void log(LogLevel level, string tag, string message)
        {
            log((int)level, tag, message);
        }

        public void logException(Exception ex, string tag)
        {
            log((int)ILogger.ELogLevel.eError, tag, ex.GetType().Name + ": " + ex.Message + ", stack:" + ex.StackTrace);
        }

        /// <summary>
        /// Switches on the softphone engine's traces at the page's level (0-4); the engine's
        /// LogHandler writes them, and the wrapper's own messages, to this log.
        /// </summary>
        public static void initialisePspLogHandler(int level)
        {
            LogHandler.Instance.Initialize();
            LogHandler.Instance.SetTraceActivationLevel((LogHandler.ETraceActivationLevels)level);
            LogHandler.Instance.SetTraceLevel((LogHandler.ETraceLevels)level);
            i(LOGTAG, "initialisePspLogHandler: level:" + level);
        }

        /// <summary>
        /// One line per call: time, level, thread, tag and message. A log that cannot be written is
        /// dropped, as there is nowhere left to report it.
        /// </summary>
        public void log(int level, string tag, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} |{2}| {3}: {4}{5}",
                DateTime.Now, (ILogger.ELogLevel)level, Thread.CurrentThread.ManagedThreadId, tag, message, Environment.NewLine);
            lock (_fileLock)
            {
                try
                {
                    // AppStorage does not create the log folder itself
                    Directory.CreateDirectory(AppStorage.getLogDir());
                    File.AppendAllText(LogFile, line);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
