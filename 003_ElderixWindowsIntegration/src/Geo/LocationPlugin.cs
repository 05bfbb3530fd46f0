/*
 * Wraps one high-accuracy GeoCoordinateWatcher behind a singleton created on first access. Start
 * builds and starts the watcher on a background task, Stop detaches its handlers and disposes it,
 * and GetCurrentLocation and IsLocationEnabled read from whatever watcher exists, falling back to
 * unknown values when there is none. A static lock makes Start's work, Stop and GetCurrentLocation
 * take turns, so a query never sees the watcher half built or half torn down. Disposing the plugin
 * clears the singleton and stops the watcher.
 */
using System;
using System.Device.Location;
using System.ComponentModel;
using System.Threading.Tasks;
using Elderix.WindowsIntegration;

namespace Elderix.WindowsIntegration.Geo
{
    public class LocationPlugin : WindowsIntegrationBase
    {
        protected static LocationPlugin _instance = null;
        /// <summary>
        /// The instance is created on the first read and kept until Dispose clears _instance, after
        /// which the next read builds a new plugin.
        /// </summary>
        public static LocationPlugin Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new LocationPlugin();
                }
                return _instance;
            }
            private set { }
        }

        #region Destructor
        protected override void Dispose(bool disposing)
        {
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "disposing location plugin:{0},{1},{2}",disposing.ToString(),_disposedValue.ToString(),(_instance != null).ToString());
            // This guard makes a second Dispose call do nothing, so Stop runs at most once per
            // plugin.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_instance != null)
                    {
                        // Clearing the static field means later callers of Instance get a fresh
                        // plugin rather than this disposed one.
                        _instance = null;
                    }
                    // Stop logs its own errors, and this catch also keeps anything else it throws
                    // from escaping Dispose.
                    try
                    {
                        Stop();
                    }
                    catch (Exception)
                    {
                    }
                }

                _disposedValue = true;
                GC.SuppressFinalize(this);
            }
        }
        LocationPlugin()
        {

        }
        ~LocationPlugin()
        {
            
        }
        #endregion


        /// <summary>
        /// The lock is static, so it is shared by every plugin object, not only the current
        /// singleton; it guards _geoStalker and jsonLoc.
        /// </summary>
        private static object _startStopLock = new object();
        /// <summary>
        /// A null watcher means the plugin is stopped, and Start only creates a watcher while this
        /// is null.
        /// </summary>
        private GeoCoordinateWatcher _geoStalker = null;
        private LocationJson jsonLoc;

        //This is a heavier high accuracy location
        public async void Start()
        {
            // TryStart can block for up to 30 seconds, so the work runs on the thread pool and the
            // caller is not held up.
            await Task.Run(() => {
                lock (_startStopLock)
                {
                    bool started = false;
                    // While a watcher exists, Start does nothing, so repeated calls never create a
                    // second watcher.
                    if (_geoStalker == null)
                    {
                        try
                        {
                            _geoStalker = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
                            ((INotifyPropertyChanged)_geoStalker).PropertyChanged += GeoCoordinateWatcher_PropertyChanged;
                            _geoStalker.StatusChanged += GeoCoordinateWatcher_StatusChanged;
                            _geoStalker.PositionChanged += GeoCoordinateWatcher_PositionChanged;
                            // MovementThreshold is in meters, so PositionChanged fires only after
                            // the reported position moves by about 100 m.
                            _geoStalker.MovementThreshold = 100;
                            // The true argument suppresses the permission prompt. Even when this
                            // returns false, the watcher stays in _geoStalker, so Stop must run
                            // before Start can try again.
                            started = _geoStalker.TryStart(true, TimeSpan.FromSeconds(30));
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "started geo:{0}, status:{1}, permission:{2}", started.ToString(), _geoStalker?.Status.ToString(), _geoStalker?.Permission.ToString());
                        }
                        catch (Exception e)
                        {
                            log(ILogger.ELogLevel.eError, GetLogInfo(), "start geo watcher exception:msg{0}", e.Message);
                        }
                    }
                }
            });
        }

        public void Stop()
        {
            lock (_startStopLock)
            {
                try
                {
                    if (_geoStalker != null)
                    {
                        // Handlers are detached before the watcher is stopped and disposed, so no
                        // logging callbacks fire during teardown.
                        _geoStalker.PositionChanged -= GeoCoordinateWatcher_PositionChanged;
                        _geoStalker.StatusChanged -= GeoCoordinateWatcher_StatusChanged;
                    }
                    if (_geoStalker != null)
                    {
                        ((INotifyPropertyChanged)_geoStalker).PropertyChanged -= GeoCoordinateWatcher_PropertyChanged;
                    }
                    _geoStalker?.Stop();
                    _geoStalker?.Dispose();
                    // Setting the field to null marks the plugin as stopped, which lets the next
                    // Start build a new watcher.
                    _geoStalker = null;
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "stopped geo:{0}", (_geoStalker == null).ToString());
                }
                catch (Exception e)
                {
                    // Even after a failed teardown, the field is cleared so a later Start is not
                    // blocked by the old watcher.
                    _geoStalker = null;
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "stop exception:msg:{0}", e.Message);
                }
            }

        }

        public string GetCurrentLocation()
        {
            lock (_startStopLock)
            {
                try
                {
                    // With no watcher, the snapshot carries GeoCoordinate.Unknown, Unknown
                    // permission and NoData status instead of failing.
                    jsonLoc = new LocationJson(CurrentLocation, _geoStalker?.Permission ?? GeoPositionPermission.Unknown, _geoStalker?.Status ?? GeoPositionStatus.NoData);
                }
                catch(Exception c)
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "exception for location query:msg:{0}", c.Message);
                    jsonLoc = null;
                }
            }
            // Serialization runs outside the lock. If SerializeToJson returns null, callers get an
            // empty string rather than null.
            return LocationJson.SerializeToJson(jsonLoc) ?? string.Empty;
            
        }
        protected GeoCoordinate CurrentLocation
        {
            get
            {
                GeoCoordinate location = GeoCoordinate.Unknown;
                try
                {
                    // Position can be null before the first fix, and in that case the result falls
                    // back to GeoCoordinate.Unknown.
                    location = _geoStalker?.Position?.Location ?? GeoCoordinate.Unknown;
                }
                catch (Exception e)
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "CurrentLocation exception:msg{0}", e.Message);
                }
                // The coordinate text is logged only when a real fix exists; otherwise the log
                // says "unknown".
                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "returned location:{0}", !(location?.IsUnknown ?? true) ? location.ToString() : "unknown");
                return location;
            }
            private set { }
        }

        private static async void ReStart()
        {

            if (_instance != null)
            {
                _instance.Stop();
            }
            await Task.Delay(2000).ContinueWith((t =>
            {
                _instance?.Start();
            }
            ));
        }

        public bool IsLocationEnabled
        {
            get
            {
                bool enabled = false;
                try
                {
                   // Both checks must pass. For example, Granted with Initializing gives true,
                   // while Granted with Disabled gives false, and having no watcher gives Unknown
                   // permission and therefore false.
                   enabled = (_geoStalker?.Permission ?? GeoPositionPermission.Unknown) == GeoPositionPermission.Granted &&
                        (_geoStalker?.Status ?? GeoPositionStatus.Disabled) != GeoPositionStatus.Disabled;
                }
                catch
                {
                    enabled = false;
                }
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "returning:{0}",enabled);
                return enabled;
            }
        }

        /// <summary>
        /// The watcher callbacks only write debug log entries; the location itself is read on
        /// demand through CurrentLocation.
        /// </summary>
        private void GeoCoordinateWatcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "Geo watcher position changed:{0}", e.Position?.Location?.ToString()?? "null");
        }

        private void GeoCoordinateWatcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "Geo watcher status changed:{0}", e.Status.ToString());
        }

        private void GeoCoordinateWatcher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "Geo watcher property changed:property{0}", e.PropertyName.ToString());
        }

    }
}
