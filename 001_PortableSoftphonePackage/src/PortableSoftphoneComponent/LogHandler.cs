using System.Text;
using Elderix.WindowsIntegration;

namespace PortableSoftphoneComponent
{
    /// <summary>
    /// Takes the engine's traces and the wrapper's own messages and hands them to the program's
    /// log. Nothing is written before Initialize.
    /// </summary>
    public sealed class LogHandler
    {
        /// <summary>
        /// The engine trace levels that are switched on: a level switches on itself and every
        /// level below it, as bits 0..n of EMxTraceLevel.
        /// </summary>
        public enum ETraceActivationLevels
        {
            eTraceActivationNone = -1,
            eTraceActivationLevel0 = 0,
            eTraceActivationLevel1 = 1,
            eTraceActivationLevel2 = 2,
            eTraceActivationLevel3 = 3,
            eTraceActivationLevel4 = 4,
        }

        /// <summary>
        /// Threshold for the wrapper's own messages: Info is written from eTraceLevelInfo up.
        /// </summary>
        public enum ETraceLevels
        {
            eTraceLevelNone = 0,
            eTraceLevelError = 1,
            eTraceLevelWarning = 2,
            eTraceLevelInfo = 3,
            eTraceLevelDebug = 4,
        }

        private static readonly LogHandler s_instance = new LogHandler();

        private bool m_bInitialized = false;
        private int m_activationMask = 0;
        private ETraceLevels m_traceLevel = ETraceLevels.eTraceLevelNone;

        public static LogHandler Instance
        {
            get
            {
                return s_instance;
            }
        }

        public void Initialize()
        {
            m_bInitialized = true;
        }

        public bool SetTraceActivationLevel(ETraceActivationLevels level)
        {
            // Level n switches on the n + 1 lowest bits; None (-1) switches all off.
            m_activationMask = (1 << ((int)level + 1)) - 1;
            return true;
        }

        public void SetTraceLevel(ETraceLevels level)
        {
            m_traceLevel = level;
        }

        public void Info(string message)
        {
            if (m_bInitialized && m_traceLevel >= ETraceLevels.eTraceLevelInfo)
            {
                Write(message);
            }
        }

        /// <summary>
        /// The engine's trace sink. The text is not terminated: messageSize is its length in bytes.
        /// </summary>
        internal static unsafe void WriteTrace(EMxTraceLevel level, uint traceUniqueId, sbyte* trace, int messageSize)
        {
            LogHandler handler = s_instance;
            if (handler.m_bInitialized && ((int)level & handler.m_activationMask) != 0)
            {
                handler.Write("[" + traceUniqueId + "] " + new string(trace, 0, messageSize, Encoding.UTF8));
            }
        }

        private void Write(string message)
        {
            Configuration.log(ILogger.ELogLevel.eInfo, "PSP", "{0}", message);
        }
    }
}
