/*
 * Holds the session's capability flags, live state, event handler delegates and HID interface
 * handles, and defines teardown and identity. Dispose works in three stages. Under syncRoot it
 * releases the operation semaphore if this session holds it, then closes it. Next it unsubscribes
 * and disposes hidDevice. Last it detaches handlers from the transport and interfaces and disposes
 * the transport. Each stage nulls its field, so a repeated Dispose skips that stage, and any
 * exception is swallowed. Two sessions are equal only when they share the same runtime type and
 * UsbDevicePath.
 */
using System;
using System.Threading;

internal partial class DeviceSession2 : SessionBase, IDisposable
{
	private bool ringerEnabled;
	private bool audioLinkEnabled;
	private bool communicationLinkEnabled;
	private bool microphoneMuted;
	private bool callOnHold;
	/// <summary>
	/// True while this session holds operationSemaphore; Dispose checks it to release the semaphore
	/// before closing it, then clears it.
	/// </summary>
	private bool semaphoreHeld;
	private byte busylightState;
	private byte messageWaitingState;
	protected bool isHookOff;
	private readonly byte productFamily;
	private readonly object deviceLock;
	private readonly string devicePath;
	private readonly ushort vendorId;
	private readonly ushort productId;
	private readonly bool supportsHookState;
	private readonly bool supportsMicrophoneMute;
	private readonly bool supportsCallOnHold;
	private readonly bool supportsCallerId;
	private readonly bool supportsBatteryStatus;
	private readonly bool supportsLineBusy;
	private readonly bool supportsOutOfRange;
	private readonly bool supportsBusylight;
	private readonly bool supportsMessageWaiting;
	private readonly bool supportsQdConnection;
	private readonly bool supportsJackConnection;
	private readonly bool supportsAudioLink;
	private readonly bool supportsCommunicationLink;
	private readonly bool supportsRinger;
	private Semaphore operationSemaphore;
	private EventHandler deviceRemovedHandlers;
	private EventHandler<SelectionEventArgs> buttonInputHandlers;
	private EventHandler<ItemEventArgs> stateChangedHandlers;
	private EventHandler<StatusEventArgs> batteryChangedHandlers;
	private string serialNumber;
	private string audioDeviceName;
	private Version firmwareVersion;
	private bool isReady;
	private bool isInitialized;
	private bool isLocked;
	private bool hasIoError;
	protected bool isRinging;
	protected bool isMicrophoneMuted;
	protected bool isCallOnHold;
	protected bool isLineBusy;
	protected bool isBusylightOn;
	protected bool isOutOfRange;
	protected bool? lockRequested;
	protected bool? connectionStateOverride;
	protected DeviceService2 transport;
	protected ReportChannelBase hidDevice;
	protected HidDevice telephonyInterface;
	protected HidDevice audioInterface;
	protected HidDevice busylightInterface;
	protected object syncRoot;
	private static Func<HidDevice, bool> isTelephonyInterface;
	private static Func<HidDevice, bool> isAudioInterface;
	private static Func<HidDevice, bool> isBusylightInterface;
	private static Func<HidDevice, bool> isHidInterface;
	private static Func<HidDevice, bool> isCommunicationInterface;
	public virtual void Dispose()
	{
		try
		{
			bool flag = false;
			try
			{
				// flag becomes true only once the lock is actually taken, so the finally block
				// exits the monitor only when it was entered.
				Monitor.Enter(syncRoot, ref flag);
				if (operationSemaphore != null)
				{
					if (semaphoreHeld)
					{
						operationSemaphore.Release();
						semaphoreHeld = false;
					}
					operationSemaphore.Close();
					operationSemaphore.Dispose();
					operationSemaphore = null;
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(syncRoot);
				}
			}
			if (hidDevice != null)
			{
				hidDevice.RemoveVendorMessageListener(OnVendorMessage);
				hidDevice.Dispose();
				hidDevice = null;
			}
			if (transport != null)
			{
				transport.RemoveClosedHandler(OnDeviceClosed);
				if (telephonyInterface != null)
				{
					// A new delegate over the same method compares equal to the one added earlier,
					// so this removes the registered OnEntryChanged handler.
					telephonyInterface.RemoveEntryChangedHandler(new EventHandler<DeviceEventArgs>(OnEntryChanged));
				}
				if (audioInterface != null)
				{
					audioInterface.RemoveEntryChangedHandler(new EventHandler<DeviceEventArgs>(OnEntryChanged));
				}
				if (busylightInterface != null)
				{
					busylightInterface.RemoveEntryChangedHandler(new EventHandler<DeviceEventArgs>(OnEntryChanged));
				}
				transport.Dispose();
				transport = null;
			}
		}
		catch (Exception)
		{
		}
	}
	public override string ToString()
	{
		return Name;
	}
	public override bool Equals(object obj)
	{
		// The exact-type check means sessions of different runtime types never compare equal, even
		// when they have the same UsbDevicePath.
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		// Sessions compare by UsbDevicePath, matching GetHashCode.
		return ((DeviceSession2)obj).UsbDevicePath.Equals(UsbDevicePath);
	}
	public override int GetHashCode()
	{
		// Hashes the same UsbDevicePath that Equals compares, so equal sessions hash alike in
		// dictionaries and sets.
		return UsbDevicePath.GetHashCode();
	}
}
