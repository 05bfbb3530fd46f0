/*
 * Connects Jabra HID telephony headsets to the office integration's JavaScript client. A lazily
 * created singleton gets a device service, keeps an observable list of attached devices, and
 * subscribes to each device's button and state events, adding and removing those subscriptions as
 * devices come and go. Button presses on locked devices become jabraClient.Receive(...) script
 * calls, while the public Set* methods push call state (hook, ringer, mute, hold) from the
 * application to every listed device. A single bHold flag, shared by all devices, carries hold
 * state in both directions; SetRinging and SetOffHook lock devices, and most other actions skip
 * unlocked devices, so one of those must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Elderix.Communicator.OfficeIntegration;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using JabraHidTelephonyApi;

namespace ucamobile.Headset
{
    class JabraHeadsetIntegration
    {
        /// <summary>
        /// Set either by the TheInstance getter under initLock or by createInstance storing the
        /// object its background task returned from that same getter.
        /// </summary>
        private static JabraHeadsetIntegration m_TheInstance = null;
        /// <summary>
        /// Guards the null check and construction in TheInstance so concurrent first callers build
        /// only one instance.
        /// </summary>
        private static readonly object initLock = new Object();

        /// <summary>
        /// Created in Init; stays null if service creation throws, and then the finalizer skips
        /// cleanup.
        /// </summary>
        private IDeviceService deviceService;
        /// <summary>
        /// Starts as a copy of the service's device list at Init and is then kept in step by the
        /// DeviceAdded and DeviceRemoved handlers; every Set* method iterates it.
        /// </summary>
        private ObservableCollection<IHidTelephonyDevice> availableDevices;
        /// <summary>
        /// One hold flag for all devices: set by the Flash button or SetCallOnHold, cleared by
        /// resume, SetOnHook, SetOffHook and SetRinging, and read by the Hook branch to ignore a
        /// hook-off that belongs to a held call.
        /// </summary>
        private bool bHold;

        private JabraHeadsetIntegration()
        {
            // Construction does all device discovery and subscription, so it is reached only
            // through TheInstance.
            Init();
        }
        /// <summary>
        /// Creates the singleton instance in the background.
        /// </summary>
        public static async void createInstance()
        {

            // On the first call the logged instance is null.
            Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "createInstance :" + m_TheInstance);
            if (m_TheInstance == null)
            {
                // Task.Run moves the device discovery in Init off the caller's thread, and going
                // through TheInstance keeps construction under initLock; being async void, the
                // caller cannot await completion.
                m_TheInstance = await Task.Run(() =>
                {

                    return TheInstance;
                });
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~JabraHeadsetIntegration(){
            // Only the service events are detached here; handlers attached to individual devices
            // are left as they are.
            if (deviceService != null)
            {
                deviceService.DeviceAdded -= DeviceService_DeviceAdded;
                deviceService.DeviceRemoved -= DeviceService_DeviceRemoved;
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Dispose device service!");
                deviceService.Dispose();
            }
        }

        /// <summary>
        /// Returns a singleton instance
        /// </summary>
        public static JabraHeadsetIntegration TheInstance
        {
            get
            {
                // Both the background task from createInstance and any direct caller meet here, so
                // the lock decides which one constructs.
                lock (initLock)
                {
                    if (m_TheInstance == null)
                    {
                        m_TheInstance = new JabraHeadsetIntegration();
                    }

                    return m_TheInstance;
                }
            }
        }

        /// <summary>
        /// Init headset
        /// </summary>
        private void Init()
        {
            Logger.Instance.log(UcaPlugin.LOG_LEVEL_DEBUG, "JabraHeadsetIntegration", "Init");
            try
            {
                 // Any exception in this block is only logged, leaving the fields unset and the
                 // instance without devices.
                 deviceService = ServiceFactory.CreateDeviceService();

                // Copied into an ObservableCollection so later adds and removals do not touch the
                // service's own list.
                availableDevices = new ObservableCollection<IHidTelephonyDevice>(deviceService.AvailableDevices);

                // These handlers keep availableDevices current for devices that appear or
                // disappear after this point.
                deviceService.DeviceAdded += DeviceService_DeviceAdded;
                deviceService.DeviceRemoved += DeviceService_DeviceRemoved;

                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Init: found devices " + availableDevices.Count);
                // Devices present at start get the same two handlers that
                // DeviceService_DeviceAdded attaches to later arrivals.
                foreach (var device in availableDevices)
                {
                    device.ButtonInput += SelectedDevice_ButtonInput;
                    device.StateChanged += SelectedDevice_StateChanged;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }

        }

        /// <summary>
        /// Handler for ButtonInput events
        /// </summary>
        private void SelectedDevice_ButtonInput(object sender, ButtonInputEventArgs buttonInputEventArgs)
        {
            try
            {
                 IHidTelephonyDevice device = sender as IHidTelephonyDevice;
                string text = string.Format("ButtonInput from {0}: {1} ({2})", device.AudioDeviceName, buttonInputEventArgs.Button, buttonInputEventArgs.Value);

                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", text);
                // Only Hook, Mute, Reject and Flash cause script calls; every other button is
                // logged and ignored.
                switch (buttonInputEventArgs.Button)
                {
                    case ButtonId.Hook:
                        // True means the headset went off-hook; it answers only when the device is
                        // both ringing and locked, the state SetRinging leaves it in.
                        if (buttonInputEventArgs.Value.Value)
                        {
                            // answer waiting call
                            if(device != null && device.IsRinging == true && device.IsLocked) {
                                // Accept incomming call
                            	OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"AcceptCall\")");
                            }

                        } else {
                            // False means on-hook; it ends the call only on a locked device and
                            // only when no call is held.
                            if(device != null && device.IsLocked == true)
                            {
                                // if the call is on hold, the connection is already gone for Jabra -> no hook off needed!
                                if(bHold == true)
                                {
                                    Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Ignore HookSwitch(false) for a held call...");
                                }
                                else
                                {
                                    // end call
                                	OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"EndCall\")");
                                }
                            }
                        }
                        break;
                    case ButtonId.Mute:
                        // Toggle mute
                        if(device != null && device.IsLocked == true)
                        {
                        	OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"ToggleMute\")");
                        }
                        break;
                    case ButtonId.Reject:
                        // Reject waiting call
                        if(device != null && device.IsLocked == true)
                        {
                            OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"RejectCall\")");
                        }
                        break;
                    case ButtonId.Flash:
                        // toggle call-on-hold
                        if(device != null && device.IsLocked == true)
                        {
                            // The shared flag decides the direction: the first Flash sends
                            // HoldCall, sets bHold, puts the device on hold and hook off; the next
                            // Flash sends ResumeCall and undoes it in reverse order. The hook-off
                            // here is what the bHold check in the Hook branch ignores.
                            if(bHold == false)
                            {
                                OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"HoldCall\")");

                                bHold = true;
                                device.SetCallOnHold(true);
                                device.SetHookState(false);
                            }
                            else
                            {
                                OfficeIntegration.Instance.JsWrapper.runJS("jabraClient.Receive(\"ResumeCall\")");

                                bHold = false;
                                device.SetHookState(true);
                                device.SetCallOnHold(false);
                            }
                        }
                        break;

                    // These buttons reach the log above but trigger nothing.
                    case ButtonId.VolumeUp:
                        break;
                    case ButtonId.VolumeDown:
                        break;
                    case ButtonId.Redial:
                        break;
                    case ButtonId.Digit0:
                        break;
                    case ButtonId.Digit1:
                        break;
                    case ButtonId.Digit2:
                        break;
                    case ButtonId.Digit3:
                        break;
                    case ButtonId.Digit4:
                        break;
                    case ButtonId.Digit5:
                        break;
                    case ButtonId.Digit6:
                        break;
                    case ButtonId.Digit7:
                        break;
                    case ButtonId.Digit8:
                        break;
                    case ButtonId.Digit9:
                        break;
                    case ButtonId.A:
                        break;
                    case ButtonId.B:
                        break;
                    case ButtonId.C:
                        break;
                    case ButtonId.D:
                        break;
                    case ButtonId.Star:
                        break;
                    case ButtonId.Pound:
                        break;
                    case ButtonId.LineBusy:
                        break;
                    case ButtonId.Ring:
                        break;
                    case ButtonId.SpeedDial:
                        break;
                    case ButtonId.TransferDrop:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Handler for StateChanged events
        /// </summary>
        private void SelectedDevice_StateChanged(object sender, StateChangeEventArgs stateChangeEventArgs)
        {
            try
            {
                 IHidTelephonyDevice device = sender as IHidTelephonyDevice;
                string text = string.Format("StateChanged for {0}: {1} ({2})", device.AudioDeviceName, stateChangeEventArgs.State, stateChangeEventArgs.Value);

                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", text);

                // Every state case, Unknown, Busy, Idle and others, takes no action beyond the log
                // line above.
                switch (stateChangeEventArgs.State)
                {
                    case StateId.Unknown:
                        // nothing...
                        break;
                    case StateId.Busy:
                        break;
                    case StateId.Idle:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Handler for DeviceRemoved events
        /// </summary>
        private void DeviceService_DeviceRemoved(object sender, DeviceRemovedEventArgs deviceRemovedEventArgs)
        {
            try
            {
                // A null device is ignored; otherwise both handlers are detached before the device
                // leaves the list, and Remove does nothing if it was never added.
                IHidTelephonyDevice device = deviceRemovedEventArgs.Device;

                if (device != null)
                {
                    device.ButtonInput -= SelectedDevice_ButtonInput;
                    device.StateChanged -= SelectedDevice_StateChanged;

                    availableDevices.Remove(device);
                    Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Device removed: " + device.AudioDeviceName);
                }

            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Handler for DeviceAdded events
        /// </summary>
        private void DeviceService_DeviceAdded(object sender, DeviceAddedEventArgs deviceAddedEventArgs)
        {
            try
            {
                // Each added device gets both handlers, joins the list used by the Set* methods,
                // and the script side is told a Jabra headset is attached.
                IHidTelephonyDevice device = deviceAddedEventArgs.Device;
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Device added: " + device);
                device.ButtonInput += SelectedDevice_ButtonInput;
                device.StateChanged += SelectedDevice_StateChanged;

                availableDevices.Add(device);

                OfficeIntegration.Instance.JsWrapper.runJS("HEADSET.deviceAttached(\"Jabra\")");
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send OnHook to all Jabra devices
        /// </summary>
        public void SetOnHook()
        {
            try
            {
                // Only locked devices are hung up; the try wraps the whole loop, so an exception
                // on one device is logged and later devices stay unchanged.
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    if(device != null && device.IsLocked == true)
                    {
                        // The ringer is stopped first so a call rejected while ringing leaves no
                        // device ringing.
                        if(device.IsRinging)
                        {
                            device.SetRinger(false);
                        }
                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send OnHook to  " + device.AudioDeviceName);
                        // A held device is first resumed (hook on, hold off) so it leaves hold
                        // before the final hook-off.
                        if(bHold == true)
                        {
                            bHold = false;
                            device.SetHookState(true);
                            device.SetCallOnHold(false);
                        }
                        device.SetHookState(false);
                        // After unlocking, the Hook, Mute, Reject and Flash buttons and the mute
                        // and hold methods skip this device until SetOffHook or SetRinging locks
                        // it again.
                        device.Unlock();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send OffHook to all Jabra devices
        /// </summary>
        public void SetOffHook()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Unlike most methods here, this one does not require a locked device: it
                    // locks each one itself, so it can start a call on any attached headset.
                    if(device != null)
                    {
                        device.Lock();
                        bHold = false;

                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send OffHook to  " + device.AudioDeviceName);
                        // Going off-hook also silences a ringer left on by SetRinging, as when the
                        // call is answered from the application.
                        device.SetHookState(true);
                        if(device.IsRinging)
                        {
                            device.SetRinger(false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send mute to all Jabra devices
        /// </summary>
        public void SetMute()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Unlocked devices are skipped, so muting does nothing until a call has locked
                    // the device.
                    if(device != null && device.IsLocked == true)
                    {
                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send Mute to  " + device.AudioDeviceName);
                        device.SetMicrophoneMuted(true);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send unmute to all Jabra devices
        /// </summary>
        public void SetUnmute()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Mirrors SetMute: the same locked-only rule, with the microphone turned back
                    // on.
                    if(device != null && device.IsLocked == true)
                    {
                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send unmute to  " + device.AudioDeviceName);
                        device.SetMicrophoneMuted(false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send Ringing to all Jabra devices
        /// </summary>
        public void SetRinging()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Locking here is what lets the Hook button answer, since that branch needs
                    // IsRinging and IsLocked together.
                    if(device != null)
                    {
                        device.Lock();
                        // A new incoming call starts with no held state, whatever the previous
                        // call left behind.
                        bHold = false;

                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send Ringing to  " + device.AudioDeviceName);
                        device.SetRinger(true);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send CallOnHold to all Jabra devices
        /// </summary>
        public void SetCallOnHold()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Hold is set before hook-off, the same order the Flash button uses, and bHold
                    // is raised so the resulting hook-off is not treated as the end of the call.
                    if(device != null && device.IsLocked == true)
                    {
                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send CallOnHold to  " + device.AudioDeviceName);

                        bHold = true;
                        device.SetCallOnHold(true);
                        device.SetHookState(false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }

        /// <summary>
        /// Send ResumeCall to all Jabra devices
        /// </summary>
        public void SetResumeCall()
        {
            try
            {
                foreach (IHidTelephonyDevice device in availableDevices)
                {
                    // Reverse of SetCallOnHold: hook goes back on before hold is cleared, matching
                    // the Flash button's resume path.
                    if(device != null && device.IsLocked == true)
                    {
                        Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", "Send ResumeCall to  " + device.AudioDeviceName);

                        bHold = false;
                        device.SetHookState(true);
                        device.SetCallOnHold(false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.log(UcaPlugin.LOG_LEVEL_INFO, "JabraHeadsetIntegration", e.ToString());
            }
        }
    }
}
