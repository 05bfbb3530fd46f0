// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the data of a translated
// button input.
using System;

namespace JabraSDK
{
	public sealed class TranslatedButtonInputEventArgs : EventArgs
	{
		public TranslatedButtonInputEventArgs(int deviceId, ButtonId buttonId, bool? value)
		{
			DeviceId = deviceId;
			ButtonId = buttonId;
			Value = value;
		}

		public int DeviceId { get; private set; }

		public ButtonId ButtonId { get; private set; }

		public bool? Value { get; private set; }
	}
}
