using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Each event carries one state flag: State names it and Value gives its new setting.
	/// </summary>
	public sealed class StateChangeEventArgs : EventArgs
	{
		public StateChangeEventArgs(StateId state, bool value)
		{
			State = state;
			Value = value;
		}

		public StateId State { get; private set; }

		public bool Value { get; private set; }
	}
}
