using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using Elderix.WindowsIntegration;
using Newtonsoft.Json.Linq;
using ucamobile.Headset;

namespace ucamobile
{
    /// <summary>
    /// The program's own plug-in for the page. It watches the network and tells the page
    /// (UCA_PLUGIN.callback, type "network") whether the servers the page named can be reached:
    /// state 1 up, 0 down.
    /// </summary>
    class UcaPlugin
    {
        public const int LOG_LEVEL_DEBUG = (int)ILogger.ELogLevel.eDebug;
        public const int LOG_LEVEL_INFO = (int)ILogger.ELogLevel.eInfo;

        private const string LOGTAG = "UcaPlugin";
        // the first state goes to the page this long after the listener starts, unless a change came first
        private const int INITIAL_REPORT_DELAY = 30000;
        private const int CONNECT_TIMEOUT = 3000;

        private static UcaPlugin _instance = null;

        private readonly Wrapper mWrapper;
        private readonly object stateLock = new object();
        private Timer initialReportTimer;
        private int reportedState = -1;

        // the servers the page watches: host, port and "tcp" or "udp"
        public string[] m_straHosts;
        public int[] m_iaPorts;
        public string[] m_straTypes;

        public UcaPlugin(Wrapper wrapper)
        {
            mWrapper = wrapper;
            _instance = this;
        }

        public static UcaPlugin Instance
        {
            get { return _instance; }
        }

        public bool InitialNetworkStateReported { get; set; }

        public void initNetworkListener(string[] hosts, int[] ports, string[] types)
        {
            Logger.i(LOGTAG, "initNetworkListener: hosts:" + (hosts != null ? string.Join(",", hosts) : "null"));
            DisposeNetworkListener();
            m_straHosts = hosts;
            m_iaPorts = ports;
            m_straTypes = types;
            NetworkChange.NetworkAddressChanged += OnNetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += OnNetworkChanged;
            initialReportTimer = new Timer(INITIAL_REPORT_DELAY) { AutoReset = false };
            initialReportTimer.Elapsed += (s, e) =>
            {
                if (!InitialNetworkStateReported)
                {
                    reportNetworkStateChange(getNetworkState(), true);
                }
            };
            initialReportTimer.Start();
        }

        public void DisposeNetworkListener()
        {
            NetworkChange.NetworkAddressChanged -= OnNetworkChanged;
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkChanged;
            initialReportTimer?.Dispose();
            initialReportTimer = null;
        }

        /// <summary>
        /// Tells the page the state when it differs from the last one reported, or always when
        /// forced.
        /// </summary>
        public void reportNetworkStateChange(int state, bool force)
        {
            lock (stateLock)
            {
                if (!force && state == reportedState)
                {
                    return;
                }
                reportedState = state;
                InitialNetworkStateReported = true;
            }
            Logger.i(LOGTAG, "reportNetworkStateChange: state:" + state + ", force:" + force);
            mWrapper.callback("UCA_PLUGIN", new JObject(new JProperty("type", "network"), new JProperty("state", state)));
        }

        /// <summary>
        /// The page starts the headset integration on login; a later call announces the attached
        /// headsets again.
        /// </summary>
        public void jabraCreateInstance()
        {
            JabraHeadsetIntegrationV2.createInstance();
        }

        // the page's call state, handed to the headset integration once it has started

        public void jabraSetOffHook()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetOffHook();
        }

        public void jabraSetOnHook()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetOnHook();
        }

        public void jabraSetMute()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetMute();
        }

        public void jabraSetUnmute()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetUnmute();
        }

        public void jabraSetRinging()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetRinging();
        }

        public void jabraSetRingingOff()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetRingingOff();
        }

        public void jabraSetCallOnHold()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetCallOnHold();
        }

        public void jabraSetResumeCall()
        {
            JabraHeadsetIntegrationV2.TheInstance?.SetResumeCall();
        }

        private void OnNetworkChanged(object sender, EventArgs e)
        {
            reportNetworkStateChange(getNetworkState(), false);
        }

        /// <summary>
        /// 1 when one of the servers can be reached, or with none named when any network is up.
        /// </summary>
        internal int getNetworkState()
        {
            if (m_straHosts == null || m_straHosts.Length == 0)
            {
                return NetworkInterface.GetIsNetworkAvailable() ? 1 : 0;
            }
            for (int index = 0; index < m_straHosts.Length; index++)
            {
                if (isReachable(index))
                {
                    return 1;
                }
            }
            return 0;
        }

        private bool isReachable(int index)
        {
            try
            {
                if (string.Equals(m_straTypes[index], "udp", StringComparison.OrdinalIgnoreCase))
                {
                    // connecting a datagram socket sends nothing: it succeeds when there is a route
                    using (var socket = new Socket(SocketType.Dgram, ProtocolType.Udp))
                    {
                        socket.Connect(m_straHosts[index], m_iaPorts[index]);
                    }
                    return true;
                }
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(m_straHosts[index], m_iaPorts[index]).Wait(CONNECT_TIMEOUT) && client.Connected;
                }
            }
            catch (Exception ex)
            {
                Logger.d(LOGTAG, "isReachable(" + index + "): " + ex.Message);
                return false;
            }
        }
    }
}
