/*
 * Connects Jabra SDK headsets to the app's JavaScript call UI. createInstance builds the only
 * instance. Its Init creates the SDK device service, takes a snapshot of the attached devices into
 * AvailableDevices and subscribes to attach, detach and button events. The Set* command methods
 * walk every device in AvailableDevices and send hook, ringer, hold and mute states to them.
 * Translated button presses are turned into runJS calls. The bHold and bIsRinging flags carry
 * ringing and hold state between the command methods and the button handler, and attach/detach
 * notify JavaScript when the device list goes from empty to non-empty or back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JabraSDK;
using Elderix.WindowsIntegration;

namespace ucamobile.Headset
{
	/// <summary>
	/// Singleton wrapper around the SDK's device service. Only createInstance calls the private
	/// constructor, and callers reach the object through TheInstance.
	/// </summary>
	class JabraHeadsetIntegrationV2
	{

        /// <summary>
        /// Set once, by the first call to createInstance. It stays null until then, so TheInstance
        /// returns null before that call.
        /// </summary>
        private static JabraHeadsetIntegrationV2 _instance = null;
        /// <summary>
        /// Base64 text of the UTF-8 bytes of the client id string. The static constructor fills it
        /// in, and Init passes it to SetClientId.
        /// </summary>
        private static string AppId = string.Empty;
        public static IDeviceService DeviceService;
        public static IIntegrationService IntegrationServices;
        /// <summary>
        /// Starts as a copy of the SDK's device list when Init runs. After that, DeviceAttached and
        /// DeviceDetached keep it up to date. Every command method loops over it.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<IDevice> AvailableDevices = null;
        private static readonly object initLock = new object();
        /// <summary>
        /// Client identifier that the finalizer passes to DisconnectClient.
        /// </summary>
        private static readonly Guid ClientGuid = Guid.Parse("00000000-0000-0000-0000-000000000000".ToUpper(System.Globalization.CultureInfo.InvariantCulture));
        private IServiceFactory _serviceFactory;
        private bool _isFirstScanDone;
        /// <summary>
        /// True while a call is held. SetCallOnHold and the Flash button set it. SetResumeCall,
        /// SetOffHook, SetOnHook and the Flash button clear it. The hook button reads it to ignore
        /// an on-hook press for a held call.
        /// </summary>
        private bool bHold = false;
        /// <summary>
        /// True after SetRinging. SetRingingOff, SetOffHook and SetOnHook clear it. It tells the
        /// hook button to send AcceptCall, and tells SetOffHook/SetOnHook whether the ringer needs
        /// stopping.
        /// </summary>
        private bool bIsRinging = false;
        /// <summary>
        /// Held by DeviceAttached, DeviceDetached and IsConnected2Headset while they read or change
        /// AvailableDevices.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Runs before the first use of the class, so _instance is still null here and the log
        /// always shows false.
        /// </summary>
        static JabraHeadsetIntegrationV2()
        {
            AppId = System.Convert.ToBase64String(Encoding.UTF8.GetBytes("YOUR_JABRA_APP_ID"));
            Logger.i(nameof(JabraHeadsetIntegrationV2), "CTOR-static: created instance:" + ((_instance != null) ? "true" : "false"));
        }

        /// <summary>
        /// Only reachable through createInstance. All SDK setup happens in Init.
        /// </summary>
        private JabraHeadsetIntegrationV2()
        {
            Init();
        }

        /// <summary>
        /// Undoes what Init set up. It removes the event handlers from the service and from each
        /// listed device, marks the integration client as disconnected and disconnects it, and
        /// disposes the device service last, after its handlers are gone.
        /// </summary>
        ~JabraHeadsetIntegrationV2()
        {
            if (DeviceService != null)
            {
                DeviceService.FirstScanDone -= OnFirstScanDone;
                DeviceService.DeviceRemoved -= DeviceDetached;
                DeviceService.DeviceAdded -= DeviceAttached;
                DeviceService.RawButtonInput -= ButtonInDataRawHid;
                DeviceService.TranslatedButtonInput -= ButtonInDataTranslated;
            }

            if (AvailableDevices != null)
            {
                foreach (IDevice device in AvailableDevices)
                {
                    device.StateChanged -= Device_StateChanged;
                }
            }
            if (IntegrationServices != null)
            {
                IntegrationServices.ClientState = ClientStateId.Disconnected;
                IntegrationServices.DisconnectClient(ClientGuid);
            }
            if (DeviceService != null)
                ((IDisposable)DeviceService).Dispose();
        }

        /// <summary>
        /// The order of steps matters. The client id has to be set on the factory before
        /// CreateDeviceService, and the device list is copied before any handlers are attached. An
        /// exception at any step is logged and swallowed, which leaves whatever fields were set
        /// before it.
        /// </summary>
        private void Init()
        {
            Logger.i(nameof(JabraHeadsetIntegrationV2), "Init-enter:");
            try
            {
                _isFirstScanDone = false;
                _serviceFactory = new ServiceFactory();
                _serviceFactory.SetClientId(AppId);
                // Keeps the service from reporting devices from other vendors, so AvailableDevices
                // holds only SDK-brand devices.
                _serviceFactory.DetectNonJabraDevice = false;

                DeviceService = _serviceFactory.CreateDeviceService();

                // A null SDK list becomes an empty collection, so later Count checks and foreach
                // loops still work.
                if (DeviceService.AvailableDevices != null) {
                    AvailableDevices = new System.Collections.ObjectModel.ObservableCollection<IDevice>(DeviceService.AvailableDevices);
                }
                else
                {
                    AvailableDevices = new System.Collections.ObjectModel.ObservableCollection<IDevice>();
                }

                DeviceService.FirstScanDone += OnFirstScanDone;
                DeviceService.DeviceRemoved += DeviceDetached;
                DeviceService.DeviceAdded += DeviceAttached;
                DeviceService.RawButtonInput += ButtonInDataRawHid;
                DeviceService.TranslatedButtonInput += ButtonInDataTranslated;

                Logger.i(nameof(JabraHeadsetIntegrationV2), "Init:" + (DeviceService?.SdkVersion ?? "unknown version"));
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "Init:exception:msg:" + e.Message);
			}
            Logger.i(nameof(JabraHeadsetIntegrationV2), "Init-exit:");
        }

        /// <summary>
        /// First call constructs the instance and runs Init. Any later call leaves the existing
        /// instance in place and only re-announces availability, as explained below. The
        /// announcement happens only when at least one device is listed.
        /// </summary>
        internal static async void createInstance()
        {
            Logger.i(nameof(JabraHeadsetIntegrationV2), "createInstance: created instance:" + ((_instance != null) ? "true" : "false"));
            if (_instance == null)
            {
                _instance = new JabraHeadsetIntegrationV2();
            }
            else
            {
                // Jabra wants "readvertising the device availability event on login-success from JS"
                // restore instance may have notified devices BEFORE JS has been setup for callbacks
                if (AvailableDevices != null && AvailableDevices.Count > 0) {
                    Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("HEADSET.deviceAttached(\"Jabra\")");
                    Logger.i(nameof(JabraHeadsetIntegrationV2) , "createInstance:republished availability:" + AvailableDevices.Count); 
                }
            }
        }
        /// <summary>
        /// Answers a call on every listed device. Each device is locked, put off-hook, and has its
        /// ringer and hold cleared if the flags say so. Example: bIsRinging true with two devices
        /// means both get SetRinger(false), and then the flag is reset once.
        /// </summary>
        public void SetOffHook()
        {
            try { 
                // A per-device try lets one failing headset be skipped without stopping the
                // others. The outer try catches errors from the enumeration itself, such as a null
                // list.
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), string.Format("SetOffHook:device:{0},isLocked:{1},bHold:{2}, isRinging:{3},HookState supported:{4}, isDongleDevice:{5}", device.Name ?? "unknown", device.IsLocked.ToString(), bHold, bIsRinging, device.IsHookStateSupported.ToString(), device.IsDongleDevice.ToString()));
                        bool bLocked = false;
                        bLocked = device.Lock();
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetOffHook:device:" + (device.Name ?? "unknown") + ", locked device:result:" + bLocked.ToString());
                        device.SetHookState(true);
                        if (bIsRinging)
                        {
                            device.SetRinger(false);
                        }
                        if (bHold)
                        {
                            device.SetCallOnHold(false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetOffHook:exception occurred when processing Offhook for device:" + (device?.Name ?? "null") + ", msg:" + e.Message);
                    }
                }
                // Flags are reset after the loop, so every device in this pass sees the same
                // ringing and hold state.
                bIsRinging = false;
                bHold = false;
            }
            catch(Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetOffHook:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Ends the call, but only on devices that are locked, as SetOffHook or the ringing methods
        /// leave them. Unlocked devices are logged and skipped.
        /// </summary>
        public async void SetOnHook()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetOnHook(" + (device.Name ?? "unknown") + "):HookState supported:" + device.IsHookStateSupported.ToString() + ", locked:"+ (device.IsLocked.ToString()??"null") + ", bRinging:" + bIsRinging.ToString() + ", bHold:" + bHold.ToString());
                        if (device.IsLocked)
                        {
                            if (bIsRinging)
                            {
                                device.SetRinger(false);
                            }
                            Logger.i(nameof(JabraHeadsetIntegrationV2), "SetOnHook(" + (device.Name ?? "unknown") + "):stopped ringer");
                            // A held call is first brought back off-hook and taken off hold, the
                            // same sequence SetResumeCall uses, before the final on-hook and
                            // unlock.
                            if (bHold)
                            {
                                device.SetHookState(true);
                                device.SetCallOnHold(false);
                            }
                            device.SetHookState(false);
                            device.Unlock();
                            Logger.i(nameof(JabraHeadsetIntegrationV2), "SetOnHook(" + (device.Name ?? "unknown") + "): hooked on device");
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetOnHook:exception occurred when processing OnHook on device:" + device.Name + ", msg:" + e.Message);
                    }
                }
                bIsRinging = false;
                bHold = false;
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetOnHook:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Sets the microphone to muted on locked devices only. It changes neither flag.
        /// </summary>
        public async void SetMute()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetMute:device:" + (device.Name ?? "unknown") + ",muteSupported:" + device.IsMicrophoneMuteSupported.ToString() + ",isMuted:" + device.IsMicrophoneMuted.ToString() + ",LineBusy:" + device.IsLineBusy.ToString());
                       if (device.IsLocked)
                        {
                            device.SetMicrophoneMuted(true);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetMute:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetMute:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Counterpart of SetMute: clears the mute on locked devices only.
        /// </summary>
        public async void SetUnmute()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetUnmute:device:" + (device.Name ?? "unknown") + ",muteSupported:" + device.IsMicrophoneMuteSupported.ToString() + ",isMuted:" + device.IsMicrophoneMuted.ToString() + ",LineBusy:" + device.IsLineBusy.ToString());
                        if (device.IsLocked)
                        {
                            device.SetMicrophoneMuted(false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetUnmute:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetUnmute:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Locks each device and starts its ringer. bIsRinging is set inside the loop, so with an
        /// empty list the flag keeps its old value.
        /// </summary>
        public async void SetRinging()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), string.Format("SetRinging:device:{0},isLocked:{1},isRinging:{2}, isOnHold:{3}", device.Name ?? "unknown", device.IsLocked.ToString(), device.IsRinging.ToString(), bHold));
                        bool bLocked = false;
                        bLocked = device.Lock();
                        Logger.i(nameof(JabraHeadsetIntegrationV2), string.Format("SetRinging:device:{0}, ringlock:{1}", device.Name ?? "unknown", bLocked));
                        // Setting the flag before SetRinger means it is still true if SetRinger
                        // throws, so a later hook press can still produce AcceptCall.
                        bIsRinging = true;
                        device.SetRinger(true);
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetRinging:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetRinging:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Stops the ringer. Like SetRinging it locks each device first, so a device that was never
        /// rung also ends up locked.
        /// </summary>
        public async void SetRingingOff()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), string.Format("SetRinging:device:{0},isLocked:{1},isRinging:{2}, isOnHold:{3}", device.Name ?? "unknown", device.IsLocked.ToString(), device.IsRinging.ToString(), bHold));
                        bool bLocked = false;
                        bLocked = device.Lock();
                        Logger.i(nameof(JabraHeadsetIntegrationV2), string.Format("SetRinging:device:{0}, ringlock:{1}", device.Name ?? "unknown", bLocked));
                        bIsRinging = false;
                        device.SetRinger(false);
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetRinging:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetRinging:exception:msg:" + e.Message);
            }
        }

        /// <summary>
        /// Holds the call on locked devices: hold on, then hook off. bHold becomes true only if at
        /// least one device is locked.
        /// </summary>
        public async void SetCallOnHold()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetCallOnHold:device:"+(device.Name??"unknown")+",isLocked:"+device.IsLocked.ToString());
                        if (device.IsLocked)
                        {
                            bHold = true;
                            device.SetCallOnHold(true);
                            device.SetHookState(false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetCallOnHold:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetCallOnHold:exception:msg:" + e.Message);
            }
        }
        /// <summary>
        /// Resumes on every device whatever its lock state: hook off, then hold off. bHold is
        /// cleared after both try blocks, so it resets even when the loop throws.
        /// </summary>
        public void SetResumeCall()
        {
            try
            {
                foreach (IDevice device in AvailableDevices)
                {
                    try
                    {
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "SetResumeCall:device:" + (device.Name??"unknown") + ",isRinging:" + device.IsRinging.ToString() + ",isOffHook:" + device.IsOffHook.ToString() + ",isOnHold:"+device.IsOnHold.ToString() + ",isMusted:" + device.IsMicrophoneMuted.ToString());
                        device.SetHookState(true);
                        device.SetCallOnHold(false);
                    }
                    catch(Exception e)
                    {
                        Logger.e(nameof(JabraHeadsetIntegrationV2), "SetResumeCall:device exception:msg:" + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.e(nameof(JabraHeadsetIntegrationV2), "SetResumeCall:exception:msg:" + e.Message);
            }
            // Runs outside the try, so the flag is reset on every path.
            bHold = false;
        }

        public static JabraHeadsetIntegrationV2 TheInstance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// True while at least one device is listed. Reading under lockObject keeps the check in
        /// step with attach/detach.
        /// </summary>
        public bool IsConnected2Headset
        {
            get
            {
                lock (lockObject)
                {
                    return AvailableDevices != null ? (AvailableDevices.Count > 0) : false;
                }
            }
        }

        /// <summary>
        /// Only records the event. Nothing else in the class reads _isFirstScanDone.
        /// </summary>
        private void OnFirstScanDone(object sender, EventArgs e)
        {
            _isFirstScanDone = true;
            Logger.i(nameof(JabraHeadsetIntegrationV2), "OnFirstScanDone");
        }


        /// <summary>
        /// Drops the device's state handler and removes it from the list. When the list becomes
        /// empty, HEADSET.deviceDetached is sent once. Exceptions from these steps are swallowed.
        /// </summary>
        private void DeviceDetached(object sender, DeviceRemovedEventArgs deviceRemovedEventArgs)
        {
            lock (lockObject)
            {
                var device = deviceRemovedEventArgs.Device;
                Logger.i(nameof(JabraHeadsetIntegrationV2), "DeviceDetached:name:" + (!string.IsNullOrEmpty(device.Name) ? device.Name : "device w/o name") + ", ID:" + device.DeviceId + ", isDongle:" + device.IsDongleDevice);

                try
                {
                    device.StateChanged -= Device_StateChanged;
                    AvailableDevices.Remove(device);
                    // Example: with two devices attached, the first detach leaves a Count of 1 and
                    // sends nothing, and the second detach leaves 0 and notifies JavaScript.
                    if(AvailableDevices.Count<1)
                        Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("HEADSET.deviceDetached(\"Jabra\")");
                }
                catch
                {

                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Adds a newly reported device unless the list already holds it. The check avoids a
        /// duplicate entry and a second StateChanged subscription when the SDK reports a device
        /// that the Init snapshot already contains.
        /// </summary>
        private void DeviceAttached(object sender, DeviceAddedEventArgs deviceAddedEventArgs)
        {
            var device = deviceAddedEventArgs.Device;
            lock (lockObject)
            {
                Logger.i(nameof(JabraHeadsetIntegrationV2), "DeviceAttached:name:" + (!string.IsNullOrEmpty(device.Name) ? device.Name : "device w/o name") + ", ID:" + device.DeviceId + ", isDongle:" + device.IsDongleDevice);

                if (!AvailableDevices.Contains(device))
                {
                    // Read before Add, so it is true only when going from zero devices to one.
                    // Example: an empty list notifies on the first device, and a second device
                    // sees Count 1 and sends nothing.
                    bool isFirst = AvailableDevices.Count < 1;
                    device.StateChanged += Device_StateChanged;
                    AvailableDevices.Add(device);

                    if(isFirst)
                        Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("HEADSET.deviceAttached(\"Jabra\")");
                }
                GC.Collect();
            }

        }

        /// <summary>
        /// Logging only. It is subscribed for devices added through DeviceAttached.
        /// </summary>
        private void Device_StateChanged(object sender, StateChangeEventArgs e)
        {
            Logger.i(nameof(JabraHeadsetIntegrationV2), "Device_StateChanged:sender:" + (((sender as IDevice)?.Name)?.ToString()??"null") + ",state:" + ((e == null) ? null : e.State.ToString() ?? "null") + ", value:" + (e?.Value.ToString()??"null"));
        }

        /// <summary>
        /// Logging only. Raw HID reports are not acted on, and the empty catch keeps logging errors
        /// from reaching the SDK.
        /// </summary>
        private void ButtonInDataRawHid(object sender, RawButtonInputEventArgs rawButtonInputEventArgs)
        {

            try
            {
                Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataRawHid:sender:" + (((sender as IDevice)?.Name)?.ToString()??"null") + ",deviceId:" + rawButtonInputEventArgs.DeviceId + ",Usage: " + rawButtonInputEventArgs.Usage + ",UsagePage:" + rawButtonInputEventArgs.UsagePage + ",Value:" + (rawButtonInputEventArgs.Value?.ToString()??"null"));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps a translated headset button to device updates and JavaScript calls. The device is
        /// found by matching DeviceId. If nothing matches, device is null, every IsLocked == true
        /// check fails, and only Reject still reaches JavaScript. Any exception is swallowed.
        /// </summary>
        private void ButtonInDataTranslated(object sender, TranslatedButtonInputEventArgs translatedButtonInputEventArgs)
        {
            try
            {
                Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated:sender:" + sender.ToString() + ",deviceId:" + translatedButtonInputEventArgs.DeviceId + ",ButtonId: " + translatedButtonInputEventArgs.ButtonId + ",Value:" + (translatedButtonInputEventArgs.Value?.ToString() ?? "null"));
                // Process the button input event and show the result in the user interface
                if (AvailableDevices == null || AvailableDevices.Count == 0) 
                {
                    // not connected device
                    return;
                }

                var device = AvailableDevices.Where(list => list.DeviceId == translatedButtonInputEventArgs.DeviceId).FirstOrDefault();
                var btnId = translatedButtonInputEventArgs.ButtonId;
                // A null Value compares unequal to true, so a missing value counts as false, that
                // is, on-hook or unmuted.
                var paramValue = translatedButtonInputEventArgs.Value == true;
                Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated:device:" + (device?.Name ?? "unknown")+", isLocked:"+(device?.IsLocked.ToString()??"unknown")+",ButtonId: " + translatedButtonInputEventArgs.ButtonId + ",paramValue:" + paramValue.ToString());
                switch (btnId)
                {
                    // Hook press on a locked device. The new state is echoed back to the device
                    // first. True while ringing sends AcceptCall. False sends EndCall unless bHold
                    // is set, because holding puts the device on-hook.
                    case ButtonId.Hook:
                        if (device?.IsLocked == true)
                        {
                            // Echoing the state keeps the device's hook state equal to what the
                            // button reported, whatever JavaScript does next.
                            device?.SetHookState(paramValue);
                            if (paramValue == true)
                            {
                                if (bIsRinging)
                                {
                                    Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"AcceptCall\")");
                                }
                            }
                            else
                            {
                                if (bHold)
                                {
                                    ((ILogger)Logger.Instance).log(UcaPlugin.LOG_LEVEL_INFO, nameof(JabraHeadsetIntegrationV2), "Ignore HookSwitch(false) for a held call...");
                                }
                                else
                                {
                                    Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"EndCall\")");
                                }
                            }
                        }
                        else
                        {
                            ((ILogger)Logger.Instance).log(UcaPlugin.LOG_LEVEL_INFO, nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated: unsolicited Hook event received");
                        }
                        break;
                    // Toggles hold through the call UI rather than through jabraClient. This path
                    // leaves bHold and the device state as they are.
                    case ButtonId.OnHold:
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated:OnHold");
                        if (device?.IsLocked == true)
                        {
                            Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("CALL_UI.doToggleHold(null, true)");
                        }
                        break;
                    // Applies the reported mute state to the device, then tells JavaScript to
                    // toggle mute.
                    case ButtonId.Mute:
                        if (device?.IsLocked == true)
                        {
                            device?.SetMicrophoneMuted(paramValue);
                            Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"ToggleMute\")");
                        }
                        break;
                    case ButtonId.Ringer:
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated:Ringer");
                        break;
                    // Sent with no lock check, so it fires even when the device was not found.
                    case ButtonId.Reject:
                        Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"RejectCall\")");
                        break;
                    case ButtonId.PseudoOffHook:
                        Logger.i(nameof(JabraHeadsetIntegrationV2), "ButtonInDataTranslated:PseudoOffHook");
                        break;
                    // Toggles hold on a locked device, using bHold as the current state. Example:
                    // with bHold false it sends HoldCall, sets hold on and hook off, and flips the
                    // flag. The next press sends ResumeCall and undoes those steps in reverse
                    // order.
                    case ButtonId.Flash:
                        if (device?.IsLocked == true)
                        {
                            if (!bHold)
                            {
                                Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"HoldCall\")");
                                bHold = true;
                                device?.SetCallOnHold(true);
                                device?.SetHookState(false);

                            }
                            else
                            {
                                Elderix.Communicator.OfficeIntegration.OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"ResumeCall\")");
                                bHold = false;
                                device?.SetHookState(true);
                                device?.SetCallOnHold(false);
                            }
                        }
                        break;
                }
            }
            catch
            {

            }
        }


    }
}
