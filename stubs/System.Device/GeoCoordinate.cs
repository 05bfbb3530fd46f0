// Stand-in for System.Device.Location (the Windows location service, System.Device.dll).
// A coordinate whose parts are NaN when unknown, as the service reports them.
namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public static readonly GeoCoordinate Unknown = new GeoCoordinate();

        public GeoCoordinate()
        {
        }

        /// <summary>
        /// Unlike the System.Device class, which throws ArgumentOutOfRangeException for a latitude
        /// such as 91, this stub checks no ranges, and its properties cannot be set afterwards.
        /// </summary>
        public GeoCoordinate(double latitude, double longitude, double altitude, double horizontalAccuracy,
                             double verticalAccuracy, double speed, double course)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            HorizontalAccuracy = horizontalAccuracy;
            VerticalAccuracy = verticalAccuracy;
            Speed = speed;
            Course = course;
        }

        public double Latitude { get; } = double.NaN;
        public double Longitude { get; } = double.NaN;
        public double Altitude { get; } = double.NaN;
        public double HorizontalAccuracy { get; } = double.NaN;
        public double VerticalAccuracy { get; } = double.NaN;
        public double Speed { get; } = double.NaN;
        public double Course { get; } = double.NaN;

        public bool IsUnknown => double.IsNaN(Latitude) || double.IsNaN(Longitude);

        public override string ToString()
        {
            return IsUnknown ? "Unknown" : Latitude.ToString("G", Globalization.CultureInfo.InvariantCulture) + ", " + Longitude.ToString("G", Globalization.CultureInfo.InvariantCulture);
        }
    }
}
