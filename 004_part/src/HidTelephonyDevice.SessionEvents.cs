using System;
using JabraHidTelephonyApi;

internal sealed partial class HidTelephonyDevice
{
	/// <summary>
	/// The session's events are raised again with this device as sender and the public event
	/// data; the internal enums match the public ones value for value.
	/// </summary>
	private void OnSessionDeviceRemoved(object sender, EventArgs e)
	{
		EventHandler handler = deviceRemoved;
		if (handler != null)
		{
			handler(this, e);
		}
	}

	private void OnSessionButtonInput(object sender, SelectionEventArgs e)
	{
		EventHandler<ButtonInputEventArgs> handler = buttonInput;
		if (handler != null)
		{
			handler(this, new ButtonInputEventArgs((ButtonId)e.Owner(), e.IsConfirmed()));
		}
	}

	private void OnSessionStateChanged(object sender, ItemEventArgs e)
	{
		EventHandler<StateChangeEventArgs> handler = stateChanged;
		if (handler != null)
		{
			handler(this, new StateChangeEventArgs((StateId)e.Item(), e.IsHandled()));
		}
	}

	private void OnSessionBatteryStatusChanged(object sender, StatusEventArgs e)
	{
		EventHandler<BatteryChangeEventArgs> handler = batteryStatusChanged;
		if (handler != null)
		{
			handler(this, new BatteryChangeEventArgs(e.Code(), e.IsActive(), e.IsReady()));
		}
	}
}
