// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the data of a device state
// change; the state is the library's.
using System;
using JabraHidTelephonyApi;

namespace JabraSDK
{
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
