using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Value is the new state of a button that has one (a hook switch going off hook gives true),
	/// true for a press of a plain button, and null when the device gives no state.
	/// </summary>
	public sealed class ButtonInputEventArgs : EventArgs
	{
		public ButtonInputEventArgs(ButtonId button, bool? value)
		{
			Button = button;
			Value = value;
		}

		public ButtonId Button { get; private set; }

		public bool? Value { get; private set; }
	}
}
