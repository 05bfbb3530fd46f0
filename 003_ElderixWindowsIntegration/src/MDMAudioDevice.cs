/*
 * Wraps one Core Audio endpoint (an NAudio MMDevice) and keeps a list of MDMAudioPlayer objects,
 * at most one per file path, that play through it. The constructors capture the endpoint's
 * identity strings once. Initialize then creates the session and player lists and subscribes to
 * session-creation and master-volume events. Playback and ClonePlayers add to the player list
 * directly, so they need Initialize to have run first. Endpoint and session volume changes are
 * pushed to every player through AdjustVolume. Two instances are equal when ID and Direction
 * match, and Dispose undoes the subscriptions and disposes the players.
 */
using NAudio.CoreAudioApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using NAudio.CoreAudioApi.Interfaces;
using ILogger = Elderix.WindowsIntegration.ILogger;
using System.Linq;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// class to encapsulate a audio device, for use by managers extending the IMDMDevice interface
    /// </summary>
    internal class MDMAudioDevice : WindowsIntegrationBase, IEquatable<MDMAudioDevice>, IAudioSessionEventsHandler, IMDMDevice
    {
        /// <summary>
        /// The wrapped endpoint; Dispose sets it to null once its event handlers are removed.
        /// </summary>
        private MMDevice _device;
        /// <summary>
        /// Stays Multimedia until Initialize or the Role setter replaces it.
        /// </summary>
        private Role _role = Role.Multimedia;
        /// <summary>
        /// Sessions accepted by AudioSessionManager_OnSessionCreated, each with this instance
        /// registered as event client; Dispose unregisters and clears them.
        /// </summary>
        private List<AudioSessionControl> _sessions;
        /// <summary>
        /// Stays null until Initialize runs; PlayerExists looks players up here by their File
        /// value.
        /// </summary>
        private List<MDMAudioPlayer> _audioPlayers = null;
        /// <summary>
        /// Set by Initialize; Dispose only removes the device event handlers when it is true.
        /// </summary>
        private bool _bInitialized = false;
        /// <summary>
        /// -1 makes IsFromProcess accept a session from any running process.
        /// </summary>
        private int _processId = -1;
        /// <summary>
        /// Prefix for every log message; it starts as _name and Initialize replaces it with
        /// DeviceFriendlyName.
        /// </summary>
        private string _logDevice = string.Empty;
        private string _defaultDeviceType = String.Empty;
        private string _direction = String.Empty;
        private string _name = String.Empty;
        private string _friendlyName = String.Empty;
        private string _deviceFriendlyName = String.Empty;
        private string _id = String.Empty;

        #region construction and destruction
        /// <summary>
        /// Runs the one-argument constructor first to capture identity, then Initialize to
        /// subscribe to events.
        /// </summary>
        internal MDMAudioDevice(MMDevice device, Role role, int processId) : this(device)
        {
            Initialize(role, processId);
        }

        /// <summary>
        /// A null device gives empty ID and Direction and "unknown" for the three name fields.
        /// </summary>
        internal MDMAudioDevice(MMDevice device) : this()
        {
            _device = device;
            _direction = device?.DataFlow.ToString() ?? "";
            // Prefers FriendlyName and falls back to DeviceFriendlyName when it is empty; with a
            // null device the comparison null > 0 is false, so the fallback gives "unknown".
            _name = (device?.FriendlyName.Length > 0) ? device.FriendlyName : _device?.DeviceFriendlyName ?? "unknown";
            _friendlyName = _device?.FriendlyName ?? "unknown";
            _deviceFriendlyName = _device?.DeviceFriendlyName ?? "unknown";
            _id = device?.ID ?? "";
            _logDevice = _name;
        }

        private MDMAudioDevice() : base() { }

        /// <summary>
        /// The finalizer hands the current disposed flag to Dispose(bool), which only does work
        /// when that argument is true.
        /// </summary>
        ~MDMAudioDevice()
        {
            Dispose(_disposedValue);
        }
        #endregion

        #region public/internal properties
        internal MMDevice Device
        {
            get { return _device; }
        }

        internal Role Role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// Returns true as soon as one player reports playing, and false when the list is null or
        /// empty.
        /// </summary>
        internal bool IsPlaying
        {
            get
            {
                bool bPlaying = false;
                for (int i = 0; _audioPlayers != null && i < _audioPlayers.Count; i++)
                {
                    if (_audioPlayers[i]?.IsPlaying ?? false)
                    {
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "MDMAudioDevice.IsPlaying-found playing audio player");
                        bPlaying = true;
                        break;
                    }
                }
                return bPlaying;
            }
        }

        /// <summary>
        /// Returns the list field itself, so callers such as ClonePlayers on another instance read
        /// and can change this device's players.
        /// </summary>
        internal List<MDMAudioPlayer> Players => _audioPlayers;

        public string Category => "Audio";

        /// <summary>
        /// Holds whatever string the caller assigns; nothing in this class reads it.
        /// </summary>
        public string Class
        {
            get
            {
                return _defaultDeviceType;
            }
            set
            {
                _defaultDeviceType = value;
            }
        }

        public string Direction => _direction;

        public string Name => _name;

        internal string FriendlyName => _friendlyName;

        internal string DeviceFriendlyName => _deviceFriendlyName;

        public string ID => _id;
        #endregion

        #region public/internal methods
        /// <summary>
        /// The log prefix becomes DeviceFriendlyName here, so a null device throws before any field
        /// changes. Both lists get capacity 3. A failed subscription is only logged, and
        /// _bInitialized is still set, so Dispose will still try to remove the handlers.
        /// </summary>
        internal void Initialize(Role role, int processId)
        {
            _logDevice = _device.DeviceFriendlyName;
            _processId = processId;
            _role = role;
            _sessions = new List<AudioSessionControl>(3);
            _audioPlayers = new List<MDMAudioPlayer>(3);
            try
            {
                _device.AudioSessionManager.OnSessionCreated += AudioSessionManager_OnSessionCreated;
                _device.AudioEndpointVolume.OnVolumeNotification += AudioEndpointVolume_OnVolumeNotification;
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), _logDevice + ":exception: could not register for session events:msg:{0}", ex.Message);
            }
            _bInitialized = true;
        }

        /// <summary>
        /// Returns true when processId belongs to a running process and either no reference id was
        /// given or the ids match. Example: id 1234 with reference -1 gives true if 1234 is
        /// running; with reference 5678 it gives false.
        /// </summary>
        private bool IsFromProcess(uint processId, int referenceProcessId = -1)
        {
            bool bResult = false;
            try
            {
                // GetProcessById throws when no process with that id is running, which leads to
                // the catch block and a false result.
                Process p = System.Diagnostics.Process.GetProcessById((int)processId);
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":got {0}--{1}, process:{2}", processId.ToString(), referenceProcessId, (p != null) ? p.ProcessName : "no name");
                bResult = (referenceProcessId != -1) ? ((int)processId == referenceProcessId) : true;
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), _logDevice + ":exception:msg={0}, stack={1}", ex.Message, ex.StackTrace);
                bResult = false;
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":returns {0}", bResult.ToString());
            return bResult;
        }

        /// <summary>
        /// Reuses the player already tied to this file, or creates and stores a new one. Start then
        /// runs with the loop and repeats passed here, so a reused player takes the new settings.
        /// </summary>
        internal MDMAudioPlayer Playback(string file, bool loop, int repeats)
        {
            MDMAudioPlayer audioPlayer = PlayerExists(file);
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":file:{0},loop:{1},repeats:{2},player:{3}, _audioplayers:{4}", file, loop.ToString(), repeats.ToString(), (null != audioPlayer) ? "1" : "0", (_audioPlayers != null).ToString());
            if (null == audioPlayer)
            {
                audioPlayer = new MDMAudioPlayer(this, file, loop, repeats);
                _audioPlayers.Add(audioPlayer);
            }
            audioPlayer.Start(loop, repeats);
            // Matches the player to the current session-level mute state and volume rather than
            // the endpoint master volume.
            audioPlayer.AdjustVolume(Device.AudioSessionManager.SimpleAudioVolume.Mute, Device.AudioSessionManager.SimpleAudioVolume.Volume);
            return audioPlayer;
        }

        /// <summary>
        /// Passing "all" as file matches every player. Players are always stopped, and they are
        /// only removed and disposed when closePlayer is true.
        /// </summary>
        internal void StopPlayback(string file, bool closePlayer = false)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":file:{0},close:{1},players:{2}", file, closePlayer.ToString(), (_audioPlayers?.Count ?? 0).ToString());
            // Walking backwards keeps the remaining indices valid after Remove shifts later items
            // down.
            for (int i = (_audioPlayers?.Count ?? 0) - 1; i >= 0; i--)
            {
                if (_audioPlayers[i].File == file || file == "all")
                {
                    _audioPlayers[i].Stop();
                    if (closePlayer)
                    {
                        MDMAudioPlayer playerToClose = _audioPlayers[i];

                        _audioPlayers.Remove(playerToClose);
                        playerToClose.Dispose();
                        playerToClose = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first player whose File equals file, or null when none matches or the list
        /// is null.
        /// </summary>
        private MDMAudioPlayer PlayerExists(string file) => _audioPlayers?.Find((item) => item.File == file);

        /// <summary>
        /// Only a file without a player is opened. The observer is subscribed and then told the
        /// duration through OnInitialized with position 0. For a file that already has a player the
        /// result is 0 and the observer gets nothing.
        /// </summary>
        internal double Open(string file, bool loop, int repeats, IMDMObserver<AudioInformation> observer)
        {
            double dDuration = 0f;
            MDMAudioPlayer audioPlayer = PlayerExists(file);
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":file:{0},loop:{1},repeats:{2},player:{3}", file, loop.ToString(), repeats.ToString(), (null != audioPlayer) ? "1" : "0");
            if (null == audioPlayer)
            {
                audioPlayer = new MDMAudioPlayer(this, file, loop, repeats);
                audioPlayer.Subscribe(observer);
                // Unlike Playback, this add is skipped when the list is null, but Open still runs
                // on the new player.
                _audioPlayers?.Add(audioPlayer);
                dDuration = audioPlayer.Open();
                observer?.OnInitialized(new AudioInformation(file, 0f, dDuration));
            }
            return dDuration;
        }

        /// <summary>
        /// Applies the position to every player with a matching File.
        /// </summary>
        internal void SetCurrentTime(string file, double position)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":file:{0},position:{1}", file, position.ToString());
            // The -1 fallback makes the loop run zero times when the list is null.
            for (int i = 0; i < (_audioPlayers?.Count ?? -1); i++)
            {
                if (_audioPlayers[i].File == file)
                    _audioPlayers[i].CurrentTime = position;
            }
        }
        /// <summary>
        /// Returns -1 when no player matches; if several match, the last one's position wins.
        /// </summary>
        internal double GetCurrentTime(string file)
        {
            double dPos = -1;
            for (int i = 0; i < (_audioPlayers?.Count ?? -1); i++)
            {
                if (_audioPlayers[i].File == file)
                    dPos = _audioPlayers[i].CurrentTime;
            }
            return dPos;
        }

        /// <summary>
        /// Pauses every player whose File matches; no player is created or removed.
        /// </summary>
        internal void Pause(string file)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":file:{0}", file);
            for (int i = 0; i < (_audioPlayers?.Count ?? -1); i++)
            {
                if (_audioPlayers[i].File == file)
                    _audioPlayers[i].Pause();
            }
        }

        /// <summary>
        /// Moves playback of origin's currently playing players onto this device. Each one is
        /// recreated here with origin's loop, repeats, ducking and observers, then started and set
        /// to origin's position. Origin's players are left untouched, and players that are not
        /// playing are skipped.
        /// </summary>
        internal void ClonePlayers(ref MDMAudioDevice origin)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":origin:{0},players:{1}", ((null != origin && origin.Device != null) ? origin.Device.DeviceFriendlyName : (null != origin).ToString()), ((null != origin && origin.Players != null) ? origin.Players.Count.ToString() : "null"));
            if (null == origin || origin.Players == null)
                return;
            for (int i = 0; i < origin.Players.Count; i++)
            {
                string file = origin.Players[i].File;
                bool isPlaying = origin.Players[i].IsPlaying;
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":player({0}) is playing({1})", file, isPlaying.ToString());
                if (isPlaying)
                {
                    bool loop = origin.Players[i].Loop;
                    int repeats = origin.Players[i].Repeats;
                    MDMAudioPlayer player = PlayerExists(file); // player in destination
                    if (player == null)
                    {
                        player = new MDMAudioPlayer(this, file, loop, repeats, origin.Players[i].Ducking, origin.Players[i].Observers);
                        _audioPlayers.Add(player);
                    }
                    // PlayerExists inside Playback now finds the player added above, so no second
                    // player is created; this call starts it and applies the session volume.
                    Playback(file, loop, repeats);
                    // The position is copied after Start so that starting does not override it.
                    player.CurrentTime = origin.Players[i].CurrentTime;
                }
            }
        }


        #endregion
        #region implement's IEquatable
        /// <summary>
        /// Two nulls are equal. One null against an instance is unequal because Equals(null)
        /// returns false. Otherwise the result comes from Equals.
        /// </summary>
        public static bool operator ==(MDMAudioDevice a, MDMAudioDevice b)
        {
            return ((object)a == null && (object)b == null) ? true :
                (((object)a == null) ? false : a.Equals(b)) || (((object)b == null) ? false : b.Equals(a));
        }

        public static bool operator !=(MDMAudioDevice a, MDMAudioDevice b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {

            if ((obj == null) || !(obj is MDMAudioDevice))
                return false;

            return Equals((obj as MDMAudioDevice));
        }

        /// <summary>
        /// Equality needs both the same endpoint ID and the same DataFlow string, so one ID seen as
        /// Render and as Capture gives two unequal objects.
        /// </summary>
        public bool Equals(MDMAudioDevice other)
        {
            if ((object)other == null)
                return false;
            else
            {
                bool bResult = (ID ?? "-1") == (other?.ID ?? "-3");
                bool bDirectionResult = Direction == (other?.Direction ?? string.Empty);
                return bResult && bDirectionResult;
            }
        }

        /// <summary>
        /// Hashes by ID so that objects that are equal share a hash. When _device is null, for
        /// example after Dispose, it falls back to the object's own hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (_device == null) ? base.GetHashCode() : ID.GetHashCode();
        }
        #endregion

        #region AudioEndpointVolumeCallback
        /// <summary>
        /// Fired by the endpoint when its master volume or mute state changes; the new values are
        /// forwarded to every player.
        /// </summary>
        private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            try
            {
                // adjust players in this device
                _audioPlayers?.ForEach((item) => { item.AdjustVolume(data.Muted, data.MasterVolume); });
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": master volume changed:data:guid:{0}, mVolume:{1}, muted:{2}", data.Guid.ToString(), data.MasterVolume.ToString(), data.Muted.ToString());
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), _logDevice + ": exception:msg:{0}, stack:{1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region AudioSessionManagerCallback
        /// <summary>
        /// Keeps a new session only when IsFromProcess accepts its process and no tracked session
        /// has the same session identifier. A kept session gets this instance registered for its
        /// events, which arrive through the IAudioSessionEventsHandler members below.
        /// </summary>
        private void AudioSessionManager_OnSessionCreated(object sender, IAudioSessionControl newSession)
        {
            try
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":OnSessionCreated: enter");
                AudioSessionControl _session = new AudioSessionControl(newSession);
                bool bResult = IsFromProcess(_session.GetProcessID, _processId);
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":OnSessionCreated:info:dName:{0}, procId:{1}, result:{2}, sysSoundSession:{3}, state: {4}, ident:{5}, inst:{6}",
                    _session.DisplayName, _session.GetProcessID.ToString(), bResult.ToString(), _session.IsSystemSoundsSession.ToString(), _session.State.ToString(), _session.GetSessionIdentifier, _session.GetSessionInstanceIdentifier);
                if (bResult)
                {
                    bool bIsThere = false;
                    // The loop stops at the first session with a matching identifier, which
                    // prevents double registration.
                    for (int i = 0; i < _sessions.Count && bIsThere == false; i++)
                    {
                        bIsThere = _sessions[i].GetSessionIdentifier == _session.GetSessionIdentifier;
                    }

                    if (!bIsThere)
                    {
                        _session.RegisterEventClient(this);
                        _sessions.Add(_session);
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":OnSessionCreated: added session:{0}", _session.GetSessionIdentifier);
                    }
                }
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), _logDevice + ":OnSessionCreated: exception: msg:{0}, stack:{1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region IAudioSessionEventsHandler callbacks
        /// <summary>
        /// A volume change on a tracked session is forwarded to every player, just as an endpoint
        /// master change is.
        /// </summary>
        void IAudioSessionEventsHandler.OnVolumeChanged(float volume, bool isMuted)
        {
            _audioPlayers?.ForEach(item => { item.AdjustVolume(isMuted, volume); });
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session volume changed:volume:{0}, muted:{1}", volume.ToString(), isMuted.ToString());
        }

        /// <summary>
        /// This and the remaining session callbacks only log the event.
        /// </summary>
        void IAudioSessionEventsHandler.OnDisplayNameChanged(string displayName)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session display name changed:name:{0}", displayName);
        }

        void IAudioSessionEventsHandler.OnIconPathChanged(string iconPath)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":session  path changed:path:{0}", iconPath);
        }

        void IAudioSessionEventsHandler.OnChannelVolumeChanged(uint channelCount, IntPtr newVolumes, uint channelIndex)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session channel volume changed:count:{0}, index{1}", channelCount.ToString(), channelIndex.ToString());
        }

        void IAudioSessionEventsHandler.OnGroupingParamChanged(ref Guid groupingId)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session grouping changed:grouping id:{0}", groupingId.ToString());
        }

        void IAudioSessionEventsHandler.OnStateChanged(AudioSessionState state)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session state changed:state change:{0}", state.ToString());
        }

        void IAudioSessionEventsHandler.OnSessionDisconnected(AudioSessionDisconnectReason disconnectReason)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": session disconnect:reason:{0}", disconnectReason.ToString());
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Runs Dispose(true) only once, while base.Dispose runs on every call.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposedValue)
                Dispose(true);

            base.Dispose();
        }

        // dispose all resources (also called from the destructor)
        protected override void Dispose(bool disposing)
        {
            // The flag is set before any cleanup so a repeated or reentrant call does nothing.
            // Steps run in order: unregister sessions, remove endpoint handlers, then dispose
            // players.
            if (disposing && !_disposedValue)
            {
                _disposedValue = true;

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":destroying-enter");

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":destroying-clearing sessions");
                if (_sessions != null)
                {
                    for (int i = 0; i < _sessions.Count; i++)
                    {
                        _sessions[i].UnRegisterEventClient(this);
                    }
                    _sessions.Clear();
                }
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":destroying-clearing session events");
                // _device is nulled only in this branch, so an instance where Initialize never ran
                // keeps its reference.
                if (_device != null && _bInitialized)
                {
                    _device.AudioSessionManager.OnSessionCreated -= AudioSessionManager_OnSessionCreated;
                    _device.AudioEndpointVolume.OnVolumeNotification -= AudioEndpointVolume_OnVolumeNotification;
                    _device = null;
                }

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":destroying-audioplayers");
                if (_audioPlayers != null)
                {
                    // Players are disposed from last to first and their slots set to null before
                    // the list is cleared and released.
                    for (int i = _audioPlayers.Count - 1; i >= 0; i--)
                    {
                        _audioPlayers[i]?.Dispose();
                        _audioPlayers[i] = null;
                    }
                    _audioPlayers.Clear();
                    _audioPlayers = null;
                }
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":destroying-exit");
            }
        }
        #endregion
    }
}
