/*
 * Converts a GeoCoordinate, plus permission and status enums, into a flat object whose lowercase
 * property names match the browser Coordinates and Position fields, then turns it into compact
 * JSON. The constructor fills the seven numeric properties only for a known coordinate, so a
 * missing or unknown one leaves them all null. Permission and status become enum names.
 * SerializeToJson relies on settings that the constructor builds on first use, and Dump gives a
 * plain text line for logs.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Device.Location;

namespace Elderix.WindowsIntegration.Geo
{
  // https://developer.mozilla.org/en-US/docs/Web/API/Coordinates
  // https://developer.mozilla.org/en-US/docs/Web/API/Position

  // A LocationJson instance can be created/initialized by instantiating with a 
  // GeoCoordinate and a permission and status enum. Coordinate values that are
  // NaN are stored as null.

  internal class LocationJson
  {

    public LocationJson(GeoCoordinate winCoord = null, GeoPositionPermission perm = GeoPositionPermission.Unknown, GeoPositionStatus stat = GeoPositionStatus.NoData)
    {
      // The settings are static and built by the first constructor call; every later instance
      // reuses them.
      if (null == _serializerSettings)
      {
        _serializerSettings = new JsonSerializerSettings();
        // Including nulls keeps every coordinate key in the JSON, so a NaN or unknown value is
        // written as null instead of being left out.
        _serializerSettings.NullValueHandling = NullValueHandling.Include;
        _serializerSettings.FloatParseHandling = FloatParseHandling.Double;
        _serializerSettings.Formatting = Formatting.None;
      }

      // An IsUnknown coordinate carries no position, so all coordinate properties keep their
      // default of null.
      if (null != winCoord && !winCoord.IsUnknown)
      {
        accuracy = double.IsNaN(winCoord.HorizontalAccuracy) ? (double?)null : winCoord.HorizontalAccuracy;
        altitude = double.IsNaN(winCoord.Altitude) ? (double?)null : winCoord.Altitude;
        altitudeAccuracy = double.IsNaN(winCoord.VerticalAccuracy) ? (double?)null : winCoord.VerticalAccuracy;
        heading = double.IsNaN(winCoord.Course) ? (double?)null : winCoord.Course;
        latitude = double.IsNaN(winCoord.Latitude) ? (double?)null : winCoord.Latitude;
        longitude = double.IsNaN(winCoord.Longitude) ? (double?)null : winCoord.Longitude;
        speed = double.IsNaN(winCoord.Speed) ? (double?)null : winCoord.Speed;
      }
      // ToString gives the member name, e.g. GeoPositionStatus.NoData becomes "NoData".
      permission = perm.ToString();
      status = stat.ToString();
    }

    [DefaultValue(0.0d)] public double? accuracy { get; set; }
    [DefaultValue(0.0d)] public double? altitude { get; set; }
    [DefaultValue(0.0d)] public double? altitudeAccuracy { get; set; }
    [DefaultValue(0.0d)] public double? heading { get; set; }
    [DefaultValue(0.0d)] public double? latitude { get; set; }
    [DefaultValue(0.0d)] public double? longitude { get; set; }
    [DefaultValue(0.0d)] public double? speed { get; set; }

    [DefaultValue("Unknown")] public string permission { get; set; }
    [DefaultValue("NoData")] public string status { get; set; }

    [JsonIgnore] protected static JsonSerializerSettings _serializerSettings;

    public static string SerializeToJson(LocationJson obj)
    {
      string json = null;
      try
      {
        // Any serializer exception is swallowed, so the caller gets an empty string instead of a
        // throw.
        json = JsonConvert.SerializeObject(obj, _serializerSettings);
      }
      catch (Exception)
      {
        json = null;
      }
      return json ?? string.Empty;
    }

    public string Dump()
    {
      // Writes only the seven coordinate values, printing the word null for each missing one;
      // permission and status are not included.
      var builder = new StringBuilder();
      builder.AppendFormat(
                           "accuracy:{0},altitude:{1},altitudeAccuracy:{2},heading:{3},latitude:{4},longitude:{5},speed:{6}",
                           (accuracy?.ToString() ?? "null"),
                           (altitude?.ToString() ?? "null"),
                           (altitudeAccuracy?.ToString() ?? "null"),
                           (heading?.ToString() ?? "null"),
                           (latitude?.ToString() ?? "null"),
                           (longitude?.ToString() ?? "null"),
                           (speed?.ToString() ?? "null"));
      return builder.ToString();
    }

  }
}
