/*
 * Registers this application as one client of a shared telephony registration and forwards its
 * focus and device settings there. ConnectClient checks its arguments, creates the
 * TelephonyClientRegistration object if there is none, and registers the id. On success it
 * subscribes OnRegistryChanged, publishes name and version, caches the focus and creates a
 * per-client subkey under the current user's hive. While connected the setters forward to the
 * registration and swallow any failure; while not connected they do nothing. DisconnectClient with
 * the matching id undoes all of this and disposes the registration, so the next ConnectClient
 * builds a new one.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using JabraHidTelephonyApi;

internal sealed partial class IntegrationClient : IIntegrationService
{
	private Guid connectedClientId;
	private bool isConnected;
	/// <summary>
	/// Last known focus; OnRegistryChanged compares a fresh read against it so FocusChanged fires
	/// only on a real change.
	/// </summary>
	private bool isInFocus;
	/// <summary>
	/// These three flags make each enable call go out once per connection; DisconnectClient clears
	/// them.
	/// </summary>
	private bool audioInputDeviceSet;
	private bool audioOutputDeviceSet;
	private bool callControlDeviceSet;
	private TelephonyClientRegistration integration;
	private EventHandler focusChanged;
	public ClientStateId ClientState
	{
		set
		{
			// Any failure from the registration is swallowed, so setting this never throws. Only
			// ReadyForTelephony marks the client ready; any other value clears it.
			if (isConnected)
			{
				try
				{
					integration.SetReadyForTelephony(value == ClientStateId.ReadyForTelephony);
				}
				catch (Exception)
				{
				}
			}
		}
	}
	public string AudioInputDeviceName
	{
		set
		{
			if (isConnected)
			{
				try
				{
					// The enabling call is sent once per connection; the flag is reset on
					// disconnect.
					if (!audioInputDeviceSet)
					{
						integration.SetAudioInputEnabled(true);
						audioInputDeviceSet = true;
					}
					integration.SetAudioInputDevice(value);
				}
				catch (Exception)
				{
				}
			}
		}
	}
	public string AudioOutputDeviceName
	{
		set
		{
			if (isConnected)
			{
				try
				{
					if (!audioOutputDeviceSet)
					{
						integration.SetAudioOutputEnabled(true);
						audioOutputDeviceSet = true;
					}
					integration.SetAudioOutputDevice(value);
				}
				catch (Exception)
				{
				}
			}
		}
	}
	public string CallControlDeviceName
	{
		set
		{
			if (isConnected)
			{
				try
				{
					if (!callControlDeviceSet)
					{
						integration.SetCallControlEnabled(true);
						callControlDeviceSet = true;
					}
					integration.SetCallControlDevice(value);
				}
				catch (Exception)
				{
				}
			}
		}
	}
	/// <summary>
	/// Reads the registration live. It gives false when not connected or when the query throws.
	/// </summary>
	public bool IsInFocus
	{
		get
		{
			if (isConnected)
			{
				try
				{
					return integration.HasFocus();
				}
				catch (Exception)
				{
				}
			}
			return false;
		}
	}
	/// <summary>
	/// The loop retries until no other thread swapped the delegate between the read and the
	/// exchange. This makes add and remove lock-free.
	/// </summary>
	public event EventHandler FocusChanged
	{
		add
		{
			EventHandler eventHandler = focusChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref focusChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = focusChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref focusChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}
	internal IntegrationClient()
	{
		connectedClientId = Guid.Empty;
	}
	/// <summary>
	/// Argument checks run before the connected check. So bad arguments throw ArgumentException
	/// even on a second connect.
	/// </summary>
	public bool ConnectClient(Guid clientId, string userAppName, Version userAppVersion)
	{
		if (clientId.Equals(Guid.Empty))
		{
			throw new ArgumentException(ResourceStrings.vi(83580719), ResourceStrings.vi(83580732));
		}
		if (string.IsNullOrEmpty(userAppName))
		{
			throw new ArgumentException(ResourceStrings.vi(83580683), ResourceStrings.vi(83580783));
		}
		if (userAppVersion == null)
		{
			throw new ArgumentNullException(ResourceStrings.vi(83580798), ResourceStrings.vi(83580738));
		}
		if (isConnected)
		{
			throw new InvalidOperationException(ResourceStrings.vi(83580838));
		}
		// The object is kept after a failed RegisterClient and reused on the next call. A
		// constructor failure returns false and leaves the field null.
		if (integration == null)
		{
			try
			{
				integration = new TelephonyClientRegistration();
			}
			catch (Exception)
			{
				integration = null;
				return false;
			}
		}
		isConnected = integration.RegisterClient(clientId);
		if (isConnected)
		{
			integration.AddChangedHandler(OnRegistryChanged);
			connectedClientId = clientId;
			integration.SetAppName(userAppName);
			integration.SetAppVersion(userAppVersion);
			integration.SetRegistered(true);
			// The initial focus is cached here, so the first registry change is compared against
			// the state at connect time.
			isInFocus = integration.HasFocus();
			// The subkey name is formatted from resource strings and the client id;
			// DisconnectClient deletes the same name.
			Registry.CurrentUser.CreateSubKey(string.Format(ResourceStrings.vi(83580804), clientId.ToString(ResourceStrings.vi(83580867))));
		}
		return isConnected;
	}
	public void DisconnectClient(Guid clientId)
	{
		// This passes only for the connected id. While not connected, connectedClientId is
		// Guid.Empty, so calling with Guid.Empty also passes.
		if (!(clientId != connectedClientId))
		{
			try
			{
				Registry.CurrentUser.DeleteSubKey(string.Format(ResourceStrings.vi(83580804), connectedClientId.ToString(ResourceStrings.vi(83580867))));
			}
			catch (Exception)
			{
			}
			// State is cleared before the registration teardown, so it is reset even if that
			// teardown throws.
			isConnected = false;
			audioInputDeviceSet = false;
			audioOutputDeviceSet = false;
			callControlDeviceSet = false;
			connectedClientId = Guid.Empty;
			if (integration != null)
			{
				try
				{
					integration.SetRegistered(false);
					integration.RemoveChangedHandler(OnRegistryChanged);
					integration.UnregisterClient();
					integration.Dispose();
				}
				catch (Exception)
				{
				}
				finally
				{
					// The registration is dropped even when a teardown step throws.
					integration = null;
				}
			}
		}
	}
}
