/*
 * Battery report passed to BatteryStatusChanged handlers: level in percent, charging and low
 * flags, each fixed at construction.
 */
using System;

namespace JabraHidTelephonyApi
{
	public sealed class BatteryChangeEventArgs : EventArgs
	{
		public BatteryChangeEventArgs(int levelInPercent, bool charging, bool batteryLow)
		{
			LevelInPercent = levelInPercent;
			Charging = charging;
			BatteryLow = batteryLow;
		}

		public int LevelInPercent { get; private set; }

		public bool Charging { get; private set; }

		public bool BatteryLow { get; private set; }
	}
}
