/*
 * Plays a single audio file on a single device through NAudio and reports the file's progress to
 * observers. Open or Start builds the player lazily: CreateWavePlayer picks a DirectSound or
 * WaveOut output from the factory's static technology setting, and CreateInputStream chains the
 * file reader into a SampleChannel and a MeteringSampleProvider. While the file plays, the
 * channel's meter event pushes the current position to observers. When playback stops, the handler
 * either replays the file for looping and counted repeats or sends completion or an error. The
 * ducking switch, the ducking limit, the stop lock and the device count are static, so every
 * player shares them.
 */
using NAudio.Dsp;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Elderix.WindowsIntegration
{
    class MDMAudioPlayer : WindowsIntegrationBase, IEquatable<MDMAudioPlayer>, IObservable<AudioInformation>
    {
        #region members
        private static bool _isDuckingEnabled = true;
        /// <summary>
        /// This is the ceiling for the product of master volume, session volume and file volume
        /// when ducking is on. DuckInboundVolume scales the file volume down so that the product
        /// does not exceed it.
        /// </summary>
        private static double _duckingLimit = 0.3;
        private bool _loop = false;
        /// <summary>
        /// A value of -1 means repeat without end while looping. Any other value counts the plays
        /// that remain, including the current one.
        /// </summary>
        private int _repeats = -1;
        private MDMAudioDevice _device = null;
        private MDMAudioFileReader _fileReader = null;
        private IWavePlayer _wavePlayer = null;
        private string _file = string.Empty;
        private string _logDevice = string.Empty;
        private List<IObserver<AudioInformation>> _observers = null;
        /// <summary>
        /// Holds the last WaveOut device count read by any player, and is logged when a wave player
        /// is created.
        /// </summary>
        public static volatile int devCount = 0;
        private bool _bDucking = true;
        /// <summary>
        /// Set by Pause and cleared by Start, so unmuting does not resume a pause that a caller
        /// asked for.
        /// </summary>
        private bool _bPaused = false;
        /// <summary>
        /// The lock is static, so calls to Stop on every player run one at a time.
        /// </summary>
        static object _stopLock = new object();
        #endregion members
        #region Constructor, destructor
        /// <summary>
        /// The device must not be null, because its name and direction are read at once to build
        /// the prefix for log lines.
        /// </summary>
        internal MDMAudioPlayer(MDMAudioDevice device, string file, bool loop, int repeats)
        {
            _device = device;
            _file = file;
            _loop = loop;
            _repeats = repeats;
            _logDevice = _device.Name + _device.Direction;
            _observers = new List<IObserver<AudioInformation>>();
        }

        /// <summary>
        /// Each observer goes through Subscribe, so null entries and duplicates in the list are
        /// skipped.
        /// </summary>
        internal MDMAudioPlayer(MDMAudioDevice device, string file, bool loop, int repeats, bool ducking,
            List<IObserver<AudioInformation>> observers) : this (device, file,loop, repeats)
        {
            _bDucking = ducking;
            foreach(IObserver<AudioInformation> observer in observers)
            {
                Subscribe(observer);
            }
        }
        ~MDMAudioPlayer()
        {
            Dispose(_disposedValue);
        }
        #endregion Constructor, destructor
        #region Public methods
        /// <summary>
        /// Prepares playback without starting it and returns the file length in seconds. It clears
        /// ducking first, so neither the reader nor the channel is ducked. Any failure, including a
        /// reader that was never created, is caught and yields -1.
        /// </summary>
        internal double Open()
        {
            double totalTime = 0;
            try
            {
                _bDucking = false;
                if(_wavePlayer == null)
                {
                    InitWavePlayer(false);
                }
                totalTime = _fileReader.TotalTime.TotalSeconds;
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":secs={0}", totalTime);
            }
            catch(Exception e)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception:msg:{0},stack:{1}", e.Message, e.StackTrace);
                totalTime = -1;
            }
            return totalTime;
        }


        /// <summary>
        /// Stores the new loop and repeat settings and clears any caller pause. It then either
        /// builds and plays a new player, or reapplies the volume and resumes the existing one from
        /// its current position.
        /// </summary>
        internal void Start(bool loop, int repeats)
        {
            try
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                    _logDevice + ":Start-Enter:waveplayer({0}, isPlaying:{1})",
                    (_wavePlayer != null).ToString(),
                    _wavePlayer?.PlaybackState.ToString() ?? "null");
                _loop = loop;
                _repeats = repeats;
                _bPaused = false;
                if (_wavePlayer == null)
                {
                    InitWavePlayer();
                }
                else
                {
                    // Reapplies the volume on every start, because master or session volume may
                    // have changed since the last play.
                    if (_bDucking)
                    {
                        _fileReader.Volume = DuckInboundVolume();
                    }
                    else
                    {
                        _fileReader.Volume = AudioDevice.Device.AudioSessionManager.SimpleAudioVolume.Volume;
                    }
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":session volume:{0}", AudioDevice.Device.AudioSessionManager.SimpleAudioVolume.Volume.ToString());
                    _wavePlayer.Play();
                }
            }
            catch (Exception e)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception:msg:{0},stack:{1}", e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// Muting pauses playback; unmuting sets the volume and resumes playback that muting paused.
        /// </summary>
        internal void AdjustVolume (bool bMuteState, float fVolume)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":muteState:{0},playback state:{1}, volume:{2}",
                new object[] { bMuteState.ToString(), (_wavePlayer != null) ? _wavePlayer.PlaybackState.ToString() : "-1", fVolume.ToString() });
            // A player that is stopped or was never created is left alone, so muting never revives
            // a finished file.
            if (_wavePlayer != null && _wavePlayer.PlaybackState != PlaybackState.Stopped)
            {
                if (bMuteState)
                {
                    _wavePlayer.Pause();
                }
                else
                {
                    if (!_bDucking)
                    {
                        _fileReader.Volume = fVolume;
                    }
                    else
                    {
                        _fileReader.Volume = DuckInboundVolume();
                    }
                    // Resumes only a pause that muting caused: a pause that Pause requested stays
                    // paused until Start is called.
                    if(_wavePlayer.PlaybackState == PlaybackState.Paused && !_bPaused)
                    _wavePlayer.Play();
                }
            }
        }
        /// <summary>
        /// Halts playback and rewinds, so that a later Start plays the file from the beginning.
        /// </summary>
        internal void Stop()
        {
            lock (_stopLock)
            {
                try
                {
                    // The loop flag is cleared before the player is stopped, so the stop handler
                    // treats the stop as finished and notifies completion instead of replaying.
                    _loop = false;
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + "playbackstate:{0}, file reader:CanSeek:{1},CanRead:{2},",
                        _wavePlayer?.PlaybackState.ToString() ?? "unknown",
                        (_fileReader as Stream)?.CanSeek.ToString() ?? "unknown",
                        (_fileReader as Stream)?.CanRead.ToString() ?? "unknown");
                    if (_wavePlayer != null && _wavePlayer.PlaybackState != PlaybackState.Stopped)
                    {
                        _wavePlayer.Stop();
                    }
                    // The rewind happens only when the reader is a seekable Stream. Otherwise the
                    // position is kept.
                    if ((_fileReader as Stream)?.CanSeek ?? false)
                    {
                        (_fileReader as Stream)?.Seek(0, SeekOrigin.Begin);
                    }
                    // This resets the repeat count to its endless value. Looping still stays off
                    // until Start supplies new settings.
                    _repeats = -1;
                }
                catch (Exception e)
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception:msg:{0},stack:{1}", e.Message, e.StackTrace);
                }
            }
        }
        /// <summary>
        /// Pauses as muting does, keeping the position; only Start resumes it.
        /// </summary>
        internal void Pause()
        {
            // Pausing goes through the mute path, so it only takes effect while a player exists
            // and has not stopped.
            AdjustVolume(true, 0f);
            _bPaused = true;
        }
        #endregion Public methods
        #region Private methods
        /// <summary>
        /// With playInstant false, as Open uses it, the pipeline is built without starting
        /// playback.
        /// </summary>
        private void InitWavePlayer(bool playInstant = true)
        {
            try
            {
                // The desired latency is given in milliseconds.
                int latency = 100;
                _wavePlayer = CreateWavePlayer(this, latency);
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":waveplayer:{0}",
                    _wavePlayer != null ? "1" : "0");
                if (_wavePlayer != null)
                {
                    // Attaches the stop handler before Init and Play, so the first stop already
                    // drives looping and observer notification.
                    _wavePlayer.PlaybackStopped += _wavePlayer_PlaybackStopped;
                    var stream = CreateInputStream();
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "provider:{0}",
                        stream != null ? "1" : "0");
                    if (stream != null)
                    {
                        _wavePlayer.Init(stream);
                        // When ducking is on, the reader volume is set after Init, because
                        // CreateInputStream only creates the reader at that point.
                        if (_bDucking)
                        {
                            _fileReader.Volume = DuckInboundVolume();
                        }
                        if (playInstant)
                        {
                            _wavePlayer.Play();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception:msg:{0},stack:{1}", e.Message, e.StackTrace);

            }
        }
        /// <summary>
        /// Builds the pipeline as reader, then SampleChannel, then MeteringSampleProvider. It
        /// returns null on any failure, and the caller then skips Init and Play.
        /// </summary>
        private ISampleProvider CreateInputStream()
        {
            ISampleProvider provider = null;
            try
            {
                Stream stream = CreateStream();
                _fileReader = new MDMAudioFileReader(_file, stream);
                // The second argument forces stereo output, so mono files are expanded to two
                // channels.
                var channel = new SampleChannel(_fileReader, true);
                if(_bDucking)
                {
                    channel.Volume = DuckInboundVolume();
                }
                // This event fires for each block that is read, and it drives the position updates
                // sent to observers.
                channel.PreVolumeMeter += SampleChannel_PreVolumeMeter;
                provider = new MeteringSampleProvider(channel);
            }
            catch (Exception e)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception:msg:{0},stack:{1}", e.Message, e.StackTrace);
                provider = null;
            }
            return provider;
        }
        /// <summary>
        /// Each update carries only the file and its current position, so TotalTime in these
        /// notifications is always 0.
        /// </summary>
        private void SampleChannel_PreVolumeMeter(object sender, StreamVolumeEventArgs e)
        {
            if (IsPlaying)
            {
                // Iterates over a copy, so an observer may unsubscribe during OnNext without
                // breaking the enumeration of the live list.
                foreach (IObserver<AudioInformation> observer in new List<IObserver<AudioInformation>>(_observers))
                {
                    observer.OnNext(new AudioInformation(_file, CurrentTime));
                }
            }
        }
        /// <summary>
        /// Looks up a path that is not rooted as a resource embedded in the entry assembly, adding
        /// a fixed prefix. A rooted path, or a resource name that does not match, returns null. The
        /// reader receives both the file and this stream.
        /// </summary>
        internal Stream CreateStream()
        {
            Stream stream = null;
            bool isPathRooted = false;
            try
            {
                // An exception here, for example from invalid path characters, is treated as not
                // rooted, so the resource lookup is tried instead.
                isPathRooted = Path.IsPathRooted(_file);
            }
            catch
            {
                isPathRooted = false;
            }
            if (!isPathRooted)
            {
                string ns = "ucamobile.";
                stream = Assembly.GetEntryAssembly().GetManifestResourceStream(ns + _file);
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                _logDevice + ":returned:stream:{0},file:{1}", 
                stream != null ? "1" : "0", _file);
            return stream;
        }
        /// <summary>
        /// Computes the volume to apply to the file. When ducking is enabled, the file's initial
        /// volume is capped so that master times session times file does not exceed DuckingLimit.
        /// When ducking is disabled, the session volume is returned. A muted master or session
        /// volume counts as -1 in the product.
        /// </summary>
        internal float DuckInboundVolume()
        {
            float masterVolume = _device.Device.AudioEndpointVolume.Mute ? -1 : _device.Device.AudioEndpointVolume.MasterVolumeLevelScalar;
            float sessionVolume = _device.Device.AudioSessionManager.SimpleAudioVolume.Mute ? -1 : _device.Device.AudioSessionManager.SimpleAudioVolume.Volume;
            float fileVolume = _fileReader.InitialVolume;
            float returnedVolume = 0;
            // This product is the divisor further down. It is used only when the full product
            // exceeds the positive limit, so it cannot be zero there.
            float masterVolumes = masterVolume * sessionVolume;
            double allVolumes = masterVolume * sessionVolume * fileVolume;
            double limitScalar = DuckingLimit;
            StringBuilder builder = new StringBuilder();
            builder.Append(":ducking:" + IsDuckingEnabled.ToString() + ", session muted:" + _device.Device.AudioSessionManager.SimpleAudioVolume.Mute.ToString()
                + ", device muted:" + _device.Device.AudioEndpointVolume.Mute.ToString() + Environment.NewLine);
            builder.Append("volumes:master:" + masterVolume.ToString() + ", file:" + fileVolume.ToString() + ", session:" + sessionVolume.ToString() + Environment.NewLine);
            builder.Append("limitScalar:" + limitScalar.ToString() + Environment.NewLine);
            string s = builder.ToString();
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + s);
            if (IsDuckingEnabled)
            {
                // Worked example: master 0.5, session 1.0 and file 0.8 give a product of 0.4,
                // which is above 0.3. The file volume becomes 0.3 / 0.5 = 0.6, and the effective
                // level is 0.5 × 1.0 × 0.6 = 0.3.
                if(allVolumes  > limitScalar)
                {
                    fileVolume = (float)(limitScalar / masterVolumes);
                }
                returnedVolume = fileVolume;
            }
            else
            {
                // With ducking disabled, the file plays at the session level, and its own initial
                // volume is ignored.
                returnedVolume = sessionVolume;
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                _logDevice + ":returning volume:{0} at master volume:{1}, sessionVolume:{2}, allVolume:{3}",
                new object[] { returnedVolume, masterVolume.ToString(), sessionVolume.ToString(), (masterVolume * sessionVolume * returnedVolume).ToString() });
            return returnedVolume;
        }
        #endregion private methods
        #region Operators
        /// <summary>
        /// Two nulls compare equal, and a null on either side against an object compares unequal.
        /// Otherwise the comparison is delegated to Equals, tried in both directions.
        /// </summary>
        public static bool operator ==(MDMAudioPlayer a, MDMAudioPlayer b)
        {
            bool result = (object)a == (object)b;
            if (!result)
            {
                // compare the data
                if((object)a != null)
                {
                    result = a.Equals(b) || ((object)b != null && b.Equals(a));
                }
            }
            return result;
        }
        public static bool operator !=(MDMAudioPlayer a, MDMAudioPlayer b)
        {
            return !(a == b);
        }
        #endregion Operators
        #region Equality
        public override bool Equals(object obj)
        {
            return Equals(obj as MDMAudioPlayer);
        }
        /// <summary>
        /// Two players are equal when they play the same file on devices with the same ID. A player
        /// whose device has been cleared equals only itself.
        /// </summary>
        public bool Equals(MDMAudioPlayer other)
        {
            bool result = (object) this == (object)other;
            if (!result && (object)other != null)
            {
                if (_device != null && other._device != null)
                {
                    result = (_device.ID == other._device.ID) && (File == other.File);
                }
            }
            return result;
        }
        public override int GetHashCode()
        {
            return _device != null ? _device.GetHashCode() : base.GetHashCode();
        }
        #endregion Equality

        #region Dispose
        /// <summary>
        /// Only the first call with disposing true releases anything. The flag is set first, so
        /// reentrant calls skip the teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                _logDevice + ":enter({0},{1})",
                disposing.ToString(), _disposedValue.ToString());
            if (disposing && !_disposedValue)
            {
                _disposedValue = true;
                // The stop handler is detached before Stop, so disposal does not trigger a replay
                // or completion notifications for observers.
                if (_wavePlayer != null)
                {
                    _wavePlayer.PlaybackStopped -= _wavePlayer_PlaybackStopped;
                }
                _wavePlayer?.Stop();
                (_wavePlayer as IDisposable)?.Dispose();
                _wavePlayer = null;
                // The reader is released after the player is stopped and disposed, so no further
                // reads reach it.
                _fileReader?.Release();
                _fileReader = null;
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":stopped");
                _device = null;
                if (_observers != null)
                {
                    _observers.Clear();
                    _observers = null;
                }
            }
            base.Dispose(disposing);
            log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                _logDevice + ":exit({0},{1})",
                disposing.ToString(), _disposedValue.ToString());
        }
        #endregion Dispose

        #region Properties
        internal String File { get { return _file; } }
        /// <summary>
        /// True while the file is audibly playing. It is also true for a player that will keep
        /// going, such as one looping endlessly or one with repeats above 1, even in the gap
        /// between plays.
        /// </summary>
        internal bool IsPlaying
        {
            get
            {
                bool b = false;
                if (_wavePlayer != null)
                {
                    b = _wavePlayer.PlaybackState == PlaybackState.Playing ||
                    (_loop && (_repeats == -1 || _repeats > 1));
                }
                return b;
            }
        }
        internal MDMAudioDevice AudioDevice { get { return _device; } }
        internal List<IObserver<AudioInformation>> Observers
        {
            get { return _observers; }
        }
        internal bool Ducking
        {
            get { return _bDucking; }
            set
            {
                _bDucking = value;
            }
        }
        internal bool Loop { get { return _loop; } }
        internal int Repeats { get { return _repeats; } }

        /// <summary>
        /// The position in seconds, which reads 0 before a reader exists. Setting it seeks the
        /// reader and does nothing without one.
        /// </summary>
        internal double CurrentTime
        {
            get { return _fileReader != null?_fileReader.CurrentTime.TotalSeconds:0;}
            set
            {
                if (_fileReader != null)
                {
                    _fileReader.CurrentTime = TimeSpan.FromSeconds(value);
                }
            }
                
        }
        internal static bool IsDuckingEnabled
        {
            get { return _isDuckingEnabled; }
            set {
                _isDuckingEnabled = value;
            }
        }
        internal static double DuckingLimit
        {
            get
            {
                return _duckingLimit;
            }
            set
            {
                _duckingLimit = value;       
            }
        }
        #endregion Properties

        #region Event Handlers
        /// <summary>
        /// Runs when NAudio reports that playback has stopped. On a clean stop it replays the file
        /// for looping or remaining repeats, or otherwise rewinds it. Observers hear completion or
        /// the error only when playback is finished or has failed.
        /// </summary>
        private void _wavePlayer_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            try
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":loop:{0},repeats:{1}, exception:{2}",
                    _loop.ToString(), _repeats.ToString(), e.Exception != null ? e.Exception.Message : "<null>");
                // The finished check reads the count before it is decremented. With loop on and
                // repeats at 3, the first two stops drop the count to 2 and then 1 and replay the
                // file, and the third stop is finished, so the file plays three times.
                bool finished = !_loop || (_repeats != -1 && _repeats <= 1);
                if (e.Exception == null)
                {
                    if (_loop)
                    {
                        if (_repeats == -1)
                        {
                            (_fileReader as Stream)?.Seek(0, SeekOrigin.Begin);
                            _wavePlayer.Play();
                        }
                        else if (_repeats > 1)
                        {
                            // Counts down one play that remains, and the file is then rewound and
                            // replayed.
                            _repeats--;
                            (_fileReader as Stream)?.Seek(0, SeekOrigin.Begin);
                            _wavePlayer.Play();
                        }
                    }
                    else    // not loop; reset the reader for next consumption
                    {
                        (_fileReader as Stream)?.Seek(0, SeekOrigin.Begin);
                    }
                }
                if (finished || e.Exception != null)
                {
                    // Iterates over a copy, so observers may unsubscribe inside OnCompleted or
                    // OnError.
                    foreach (IObserver<AudioInformation> observer in new List<IObserver<AudioInformation>>(_observers))
                    {
                        if (e.Exception != null)
                        {
                            // The playback exception is wrapped as the inner exception of a new
                            // one, so observers receive both.
                            observer.OnError(new Exception("audio playback failed", e.Exception));
                        }
                        else
                        {
                            observer.OnCompleted();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":exception from player: msg:{0}, stack:{1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion Event Handlers

        #region IObservable
        /// <summary>
        /// Null observers and duplicates are not added. A handle is still returned, and disposing
        /// it removes the observer from the list that this player shares.
        /// </summary>
        public IDisposable Subscribe(IObserver<AudioInformation> observer)
        {
            if (observer != null && !_observers.Contains(observer))
            {
                _observers.Add(observer);
            }
            return new AudioInformationUnsubscriber(_observers, observer);
        }

        #endregion IObservable

        #region Test Utilities
        /// <summary>
        /// Creates the wave player for the currently selected technology
        /// </summary>
        public IWavePlayer CreateWavePlayer(MDMAudioPlayer player, int latency)
        {
            IWavePlayer wavePlayer = null;
            // Logs the active technology, the thread state and the last device count before
            // choosing an output.
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ": tech:{0},thread state:{1}, count:{2}",
                WavePlayerFactory._currentTechnology.ToString(), Thread.CurrentThread.ThreadState.ToString(), devCount.ToString());
            switch (WavePlayerFactory._currentTechnology)
            {
                case WavePlayerFactory.EWavePlayerTechnology.eDirectSound:
                    try
                    {
                        // First throws when no DirectSound device GUID appears in the device ID.
                        // The catch then falls through to the WaveOut branch, so a device that
                        // does not match still gets an output.
                        if (DirectSoundOut.Devices.Any())
                        {
                            var device = DirectSoundOut.Devices.First(x => (player.AudioDevice.ID.Contains(x.Guid.ToString())));
                            if (device != null)
                            {
                                wavePlayer = new DirectSoundOut(device.Guid, latency);
                            }
                            else
                            {
                                goto case WavePlayerFactory.EWavePlayerTechnology.eWaveOut;
                            }
                        }
                    }
                    catch
                    {
                        goto case WavePlayerFactory.EWavePlayerTechnology.eWaveOut;
                    }
                    break;
                case WavePlayerFactory.EWavePlayerTechnology.eWaveOut:
                    try
                    {
                        // The count is stored in the shared static field before the devices are
                        // searched.
                        MDMAudioPlayer.devCount = WaveOut.DeviceCount;
                        if (MDMAudioPlayer.devCount > 0)
                        {
                            // Stays -1 when no device's product name is a prefix of either
                            // friendly name, and -1 is then assigned as the device number.
                            int index = -1;
                            var waveOut = new WaveOutEvent();
                            for (int i = 0; i < MDMAudioPlayer.devCount; i++)
                            {
                                var caps = WaveOut.GetCapabilities(i);
                                Configuration.log(ILogger.ELogLevel.eInfo, typeof(WavePlayerFactory).Name,
                                    "caps for index {0}: info:productName:{1}, playerDevice:{2}, eq:{3}", i.ToString(),
                                    caps.ProductName, AudioDevice.Name, (caps.ProductName == AudioDevice.Name).ToString());
                                //compare for the base class and not the full name as the full name appears truncated
                                if (AudioDevice.DeviceFriendlyName.StartsWith(caps.ProductName) ||
                                            AudioDevice.FriendlyName.StartsWith(caps.ProductName))
                                {
                                    // The first device that matches wins, so among devices whose
                                    // product names share a prefix, the lowest index is chosen.
                                    index = i;
                                    break;
                                }
                            }
                            Configuration.log(ILogger.ELogLevel.eInfo, typeof(WavePlayerFactory).Name,
                                "set index:{0}", index.ToString());
                            waveOut.DeviceNumber = index;
                            waveOut.DesiredLatency = latency;
                            wavePlayer = waveOut;
                        }
                    }
                    catch (Exception e)
                    {
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), _logDevice + ":Exception at WaveOut:{0}", e?.Message ?? "no msg");
                    }
                    break;
                // For these settings, this call returns null and switches the shared technology to
                // DirectSound, so later players take the DirectSound branch.
                case WavePlayerFactory.EWavePlayerTechnology.eNone:
                case WavePlayerFactory.EWavePlayerTechnology.eWasapi:
                    WavePlayerFactory._currentTechnology = WavePlayerFactory.EWavePlayerTechnology.eDirectSound;
                    break;
            }
            return wavePlayer;
        }
        #endregion Test Utilities
    }
}
