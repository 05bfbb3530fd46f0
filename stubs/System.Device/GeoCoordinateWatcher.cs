// Stand-in for System.Device.Location.GeoCoordinateWatcher (the Windows location service,
// System.Device.dll). What the service would report, its permission, status and fix, is read at
// TryStart from the JSON file named by ELDERIX_STUB_SYSTEM_DEVICE, e.g.
// {"permission":"Granted","status":"Ready","latitude":45.42,"longitude":-75.69,"altitude":null,
//  "horizontalAccuracy":10,"verticalAccuracy":null,"speed":null,"course":null}
// Unset or unreadable, the service has no data and the watcher does not start.
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json.Linq;

namespace System.Device.Location
{
    public class GeoCoordinateWatcher : IDisposable, INotifyPropertyChanged
    {
        private const string DataVariable = "ELDERIX_STUB_SYSTEM_DEVICE";

        private GeoPositionStatus _status = GeoPositionStatus.NoData;
        private GeoPositionPermission _permission = GeoPositionPermission.Unknown;
        private GeoPosition<GeoCoordinate> _position = new GeoPosition<GeoCoordinate>(DateTimeOffset.MinValue, GeoCoordinate.Unknown);

        /// <summary>
        /// desiredAccuracy is dropped; the real watcher keeps it as DesiredAccuracy.
        /// </summary>
        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy)
        {
        }

        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;
        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Only stored: no fix is filtered by distance, whereas the real watcher raises
        /// PositionChanged only after a move of at least this many metres.
        /// </summary>
        public double MovementThreshold { get; set; }
        public GeoPositionStatus Status => _status;
        public GeoPositionPermission Permission => _permission;
        public GeoPosition<GeoCoordinate> Position => _position;

        /// <summary>
        /// Reads the service's state once and reports it through the events. True when the
        /// service is ready with a fix.
        /// </summary>
        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            // suppressPermissionPrompt and timeout are ignored: nothing prompts and nothing waits,
            // unlike System.Device, which can ask the user and waits up to timeout for the
            // provider to start.
            JObject data = null;
            string path = Environment.GetEnvironmentVariable(DataVariable);
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                data = JObject.Parse(File.ReadAllText(path));
            }
            if (data == null)
            {
                return false;
            }

            _permission = (GeoPositionPermission)Enum.Parse(typeof(GeoPositionPermission), (string)data["permission"] ?? "Unknown");
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Permission)));
            if (_permission != GeoPositionPermission.Granted)
            {
                SetStatus(GeoPositionStatus.Disabled);
                return false;
            }

            SetStatus((GeoPositionStatus)Enum.Parse(typeof(GeoPositionStatus), (string)data["status"] ?? "NoData"));
            if (_status == GeoPositionStatus.Ready && !double.IsNaN(Read(data, "latitude")))
            {
                var location = new GeoCoordinate(Read(data, "latitude"), Read(data, "longitude"), Read(data, "altitude"),
                    Read(data, "horizontalAccuracy"), Read(data, "verticalAccuracy"), Read(data, "speed"), Read(data, "course"));
                _position = new GeoPosition<GeoCoordinate>(DateTimeOffset.Now, location);
                _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Position)));
                PositionChanged?.Invoke(this, new GeoPositionChangedEventArgs<GeoCoordinate>(_position));
            }
            return _status == GeoPositionStatus.Ready;
        }

        public void Stop()
        {
            SetStatus(GeoPositionStatus.Disabled);
        }

        public void Dispose()
        {
            _propertyChanged = null;
            PositionChanged = null;
            StatusChanged = null;
        }

        private void SetStatus(GeoPositionStatus status)
        {
            if (_status != status)
            {
                _status = status;
                _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
                StatusChanged?.Invoke(this, new GeoPositionStatusChangedEventArgs(status));
            }
        }

        private static double Read(JObject data, string name)
        {
            JToken token = data[name];
            return (token == null || token.Type == JTokenType.Null) ? double.NaN : (double)token;
        }
    }
}
