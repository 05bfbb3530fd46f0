/*
 * Battery snapshot returned by GetBatteryStatus; unlike the event args, every property is
 * settable.
 */
namespace JabraHidTelephonyApi
{
	public sealed class BatteryStatus
	{
		public int LevelInPercent { get; set; }

		public bool Charging { get; set; }

		public bool BatteryLow { get; set; }
	}
}
