/*
 * Base for integration classes. It forwards their log calls to Configuration.log tagged with the
 * runtime class name, offers a helper that captures the caller's location, and provides an
 * overridable dispose pattern.
 */
using System;
using System.Runtime.CompilerServices;

namespace Elderix.WindowsIntegration
{
    public class WindowsIntegrationBase : IDisposable
    {
        protected bool _disposedValue;

        public WindowsIntegrationBase()
        {
        }
        ~WindowsIntegrationBase()
        {
        }

        protected String GetLogInfo([CallerMemberName] String member = "", [CallerFilePath] String source = "", [CallerLineNumber] Int32 line = 0)
        {
            string[] res = source.Split('\\');
            string file = res != null && res.Length > 0 ? res[res.Length - 1] : source;
            return String.Format(", in:{0},{1},{2}", member, file, line);
        }

        /// <summary>
        /// logInfo is appended to the format before formatting, so a GetLogInfo string ends up at
        /// the end of the message.
        /// </summary>
        protected virtual void log(ILogger.ELogLevel eLevel, string logInfo, string format, object parameter)
        {
            Configuration.log(eLevel, this.GetType().Name, format + logInfo, parameter);
        }

        protected virtual void log(ILogger.ELogLevel eLevel, string logInfo, string format, params object[] parameters)
        {
            Configuration.log(eLevel, this.GetType().Name, format + logInfo, parameters);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Subclasses put their cleanup in an override of Dispose(bool).
        /// </summary>
        public virtual void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing) above.
            Dispose(true);
        }
    }
}
