/*
 * Manages Windows audio endpoints and video capture sources for the plugin. It keeps a role-tagged
 * list of render and capture players, builds a JSON list of available devices, and sends play,
 * open, stop, pause and seek requests to the matching players. Most public requests are wrapped in
 * an AudioWorkerArguments command and run one at a time on a single BackgroundWorker; while the
 * worker is busy, commands wait in a queue that the completion handler drains in order. The
 * constructor queues "init", which creates the enumerator and player list the other commands use.
 * Endpoint notifications and Suspend queue a "read" that rebuilds both lists and the cached JSON
 * that GetAvailableDevices returns.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using NAudio.Wave;
using NAudio.CoreAudioApi.Interfaces;
using NAudio.CoreAudioApi;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Implements IMMNotificationClient so Windows can call back when endpoints are added, removed,
    /// change state or change default; the callbacks only log and queue a read.
    /// </summary>
    class MDMManager : WindowsIntegrationBase, IMMNotificationClient
    {
        /// <summary>
        /// Created by the "init" command on the worker thread and used by every device read and by
        /// the notification callbacks; it stays null until that command has run.
        /// </summary>
        private MMDeviceEnumerator _deviceEnumerator = null;
        /// <summary>
        /// Player wrappers for render and capture endpoints, each tagged with a Role; null until
        /// "init" runs. Entries survive across reads, and a read removes and disposes only those
        /// whose ID no longer appears among the active devices.
        /// </summary>
        private List<MDMAudioDevice> _audioDevices = null;
        /// <summary>
        /// Flat list of every active render endpoint, capture endpoint and video source, rebuilt
        /// from scratch on each read and serialized into _jsonDevices; unlike _audioDevices it
        /// holds fresh objects each time.
        /// </summary>
        private List<IMDMDevice> _devices = new List<IMDMDevice>(20);
        /// <summary>
        /// Bit 1 is set when a default multimedia render endpoint exists and bit 2 when a default
        /// communications render endpoint is counted; ShouldPlayback compares requested masks
        /// against it. For example 3 means both defaults are present.
        /// </summary>
        private uint _uActiveDevicesMask = 0;
        /// <summary>
        /// Mask of the last playback request, where 4 selects every render player.
        /// InternalStopPlayback resets it to 4; otherwise it is only written to the log.
        /// </summary>
        private uint _currentPlaybackMask = 4u;
        /// <summary>
        /// Static, so the id from the most recently constructed manager is what every device
        /// Initialize call receives.
        /// </summary>
        internal static int _processId = 0;
        /// <summary>
        /// Static lock guarding the rebuild in InternalReadAllDevices and the read in
        /// GetAvailableDevices; being static, it is shared by all instances.
        /// </summary>
        private static object _lockObj = new object();
        private static object _jsonLock = new object();
        /// <summary>
        /// Cached JSON of _devices handed out by GetAvailableDevices. It is replaced only by a
        /// completed read or a changed video read, so while paused it keeps the last list.
        /// </summary>
        private volatile string _jsonDevices = string.Empty;
        /// <summary>
        /// Created later on the WPF dispatcher and read by Shutdown from another thread, hence
        /// volatile.
        /// </summary>
        private volatile MDMVideoDeviceChangeObserver _videoObserver = null;
        /// <summary>
        /// While true, device reads clear the lists but do not enumerate again, and
        /// ReadVideoDevices adds no video sources.
        /// </summary>
        private bool _bPaused = false;
        private BackgroundWorker _audioWorker = null;
        /// <summary>
        /// Commands waiting for the worker, in arrival order; HandleAudioWorkRequest enqueues and
        /// the completion handler dequeues one at a time.
        /// </summary>
        private ConcurrentQueue<AudioWorkerArguments> _audioWorkItems = new ConcurrentQueue<AudioWorkerArguments>();
        /// <summary>
        /// Makes the busy-or-queued check and the decision to start the worker a single step, both
        /// in HandleAudioWorkRequest and in the completion handler.
        /// </summary>
        private readonly object _audioWorkLock = new object();

        /// <summary>
        /// The worker events are wired before "init" is queued, so the completion handler is in
        /// place to start any command that arrives while init is still running.
        /// </summary>
        internal MDMManager(int processId = 0)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "id={0}", processId.ToString());
            _processId = processId;
            _audioWorker = new BackgroundWorker();
            _audioWorker.DoWork += _audioWorker_DoWork;
            _audioWorker.RunWorkerCompleted += _audioWorker_RunWorkerCompleted;

            // TriggerEvent is false, so the first device read raises no availability event.
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.Command = "init";
            args.TriggerEvent = false;
            HandleAudioWorkRequest(args);
        }

        /// <summary>
        /// Runs Dispose(true) only if Dispose has not already run; the flag check keeps shutdown
        /// from running twice.
        /// </summary>
        ~MDMManager()
        {
            if (!_disposedValue)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// Tears down in order: queued commands are dropped first, then the device lists, then the
        /// endpoint callback and enumerator, then the video observer and finally the worker.
        /// </summary>
        private void Shutdown()
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Enter");

            _disposedValue = true;
            try
            {
                // Drains the queue so the completion handler finds nothing left to start; the
                // dequeued commands are discarded without running.
                while (!_audioWorkItems.IsEmpty)
                {
                    try
                    {
                        AudioWorkerArguments args = null;
                        _audioWorkItems.TryDequeue(out args);
                    }
                    catch { }
                }
            }
            catch 
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "exception when cleaing up work items");
            }
            _audioDevices?.Clear();
            _devices.Clear();
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "cleaned up devices");

            // Unregistering before Dispose stops further endpoint callbacks, which would otherwise
            // call GetDevice on a disposed enumerator.
            if (_deviceEnumerator != null)
            {
                _deviceEnumerator.UnregisterEndpointNotificationCallback(this);
                _deviceEnumerator.Dispose();
                _deviceEnumerator = null;
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "cleaned up device enumerator");

            try
            {
                if (_videoObserver != null)
                {
                    // The observer is released on its own thread. From another thread, the release
                    // and close are posted with BeginInvoke and run later, so the field is cleared
                    // before they finish.
                    if (_videoObserver.InvokeRequired)
                    {
                        MDMVideoDeviceChangeObserver observer = _videoObserver;
                        Action del = delegate
                        {
                            observer.Release();
                            observer.Close();
                        };
                        observer.BeginInvoke(del);
                    }
                    else
                    {
                        _videoObserver.Release();
                        _videoObserver.Close();                        
                    }
                    _videoObserver = null;
                }
            }
            catch { }
            
            _audioWorker.Dispose();
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Exit");
        }

        /// <summary>
        /// Queues a "read". If a read is already waiting in the queue, this one is dropped by
        /// HandleAudioWorkRequest, so the bTriggerEvent of the waiting read is the one that counts.
        /// </summary>
        internal void ReadAllDevices(bool bTriggerEvent = false)
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.TriggerEvent = bTriggerEvent;
            args.Command = "read";
            HandleAudioWorkRequest(args);
        }
        /// <summary>
        /// Rebuilds device state in fixed steps: find the default multimedia and communications
        /// render endpoints and add new players, reassign roles so only the current defaults keep
        /// them, list all active render endpoints, add default capture endpoints, list active
        /// capture endpoints, prune stale players, add video sources and serialize. Runs on the
        /// worker thread under the static lock.
        /// </summary>
        internal void InternalReadAllDevices(bool bTriggerEvent = false)
        {
            lock (_lockObj)
            {
                MDMAudioDevice defaultMMDev = null;
                MDMAudioDevice defaultCMDev = null;
                MMDevice mmDev = null;
                MMDeviceCollection mmDevCollection = null;
                MMDevice defMd = null;
                MMDevice defCd = null;
                
                // The mask and _devices are reset before the pause check, so a paused read leaves
                // both empty while _jsonDevices keeps the previous JSON and no event is raised.
                _uActiveDevicesMask = 0;

                _devices.Clear();

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter-paused({0}, prevPlay({1})", _bPaused.ToString(), "not supported");

                if ((_bPaused == true))
                {
                    return;
                }
                try
                {
                    // A missing default endpoint shows up here as an exception, which is logged
                    // and treated as no device.
                    mmDev = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                }
                catch (Exception ex)
                {
                    mmDev = null;
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "excpetion:msg={0}, stack={1}", ex.Message, ex.StackTrace);
                }

                // Bit 1 is set whenever a default multimedia render endpoint exists, even when it
                // is already listed or not active.
                if (mmDev != null)
                {
                    defaultMMDev = new MDMAudioDevice(mmDev);
                    defaultMMDev.Role = Role.Multimedia;

                    // A player is created and initialized only when the endpoint is active and
                    // Contains finds no equal entry; otherwise the existing entry keeps serving,
                    // and the new wrapper is used only for the ID comparisons below.
                    if ((false == _audioDevices.Contains(defaultMMDev)) && (DeviceState.Active == mmDev.State))
                    {
                        defaultMMDev.Initialize(Role.Multimedia, _processId);
                        _audioDevices.Add(defaultMMDev);

                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added device:name:{0},Role:{1},id:{2}", 
                           defaultMMDev.Name, 
                           Role.Multimedia.ToString(),
                           defaultMMDev.ID);
                    }

                    _uActiveDevicesMask |= 1u;
                }
                else
                {
                    // With no default multimedia endpoint, every player still tagged Multimedia is
                    // demoted to Console, so ShouldPlayback no longer picks it by role.
                    for (int i = 0; i < _audioDevices.Count; i++)
                    {
                        if (Role.Multimedia == _audioDevices[i].Role)
                        {
                            _audioDevices[i].Role = Role.Console;
                        }
                    }
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "got no default MM device");
                }
                
                try
                {
                    mmDev = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Communications);
                }
                catch (Exception ex)
                {
                    mmDev = null;
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "excpetion:msg={0}, stack={1}", ex.Message, ex.StackTrace);
                }

                if (mmDev != null)
                {
                    defaultCMDev = new MDMAudioDevice(mmDev);
                    defaultCMDev.Role = Role.Communications;

                    // Bit 2 is set when the communications player is newly added, or when it is
                    // already known and defaultMMDev == defaultCMDev does not hold; when it holds,
                    // defaultCMDev becomes null and bit 2 stays clear.
                    if ((false == _audioDevices.Contains(defaultCMDev)) && (DeviceState.Active == mmDev.State))
                    {
                        defaultCMDev.Initialize(Role.Communications, _processId);
                        _audioDevices.Add(defaultCMDev);
                        _uActiveDevicesMask |= 2u;
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added device:name:{0},Role:{1},id:{2}",
                           defaultCMDev.Name, 
                           Role.Communications.ToString(),
                           defaultCMDev.ID);
                    }
                    else if (defaultMMDev == defaultCMDev)
                    {
                        defaultCMDev = null;
                    }
                    else
                    {
                        _uActiveDevicesMask |= 2u;
                    }
                }
                else
                {
                    for (int i = 0; i < _audioDevices.Count; i++)
                    {
                        if (Role.Communications == _audioDevices[i].Role)
                        {
                            _audioDevices[i].Role = Role.Console;
                        }
                    }
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "got no default CM device");
                }
                mmDev = null;

                // Reconciles roles for render players: a Multimedia player whose ID is not the
                // current default is demoted to Console, and the player matching the default ID is
                // promoted; the same is then done for Communications. The second check sees any
                // role just set by the first, so a player promoted to Multimedia is switched to
                // Communications when its ID also equals defaultCMDev's.
                for (int i = 0; i < _audioDevices.Count; i++)
                {
                    if (_audioDevices[i].Direction == DataFlow.Render.ToString()) 
                    { 
                    
                        if (Role.Multimedia == _audioDevices[i].Role)
                        {                           
                            if ((null == defaultMMDev) || (_audioDevices[i].ID != defaultMMDev.ID))
                            {
                                _audioDevices[i].Role = Role.Console;
                                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "changed category from MM to CON for:{0}",
                                    _audioDevices[i].Name);
                            }
                        }
                        else if (_audioDevices[i].ID == (defaultMMDev?.ID ?? ""))
                        {
                            _audioDevices[i].Role = Role.Multimedia;
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "changed category from Non-MM to MM for:{0}",
                                    _audioDevices[i].Name);
                        }

                            if (Role.Communications == _audioDevices[i].Role)
                            {
                                if ((null == defaultCMDev) || (_audioDevices[i].ID != defaultCMDev.ID))
                                {
                                    _audioDevices[i].Role = Role.Console;
                                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "changed category from CM to CON for:{0}",
                                        _audioDevices[i].Name);
                                }
                            }
                            else if (_audioDevices[i].ID == (defaultCMDev?.ID ?? ""))
                            {
                                _audioDevices[i].Role = Role.Communications;
                                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "changed category from Non-CM to CM for:{0}",
                                        _audioDevices[i].Name);
                            }                        
                    } 
                }

                // These two lookups only feed the log counts that follow.
                List<MDMAudioDevice> defMMDevice = _audioDevices.FindAll(item => item.Role == Role.Multimedia && item.Direction == DataFlow.Render.ToString());

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Default MM Render Devices check:{0}",
                     defMMDevice?.Count.ToString() ?? "null");

                List<MDMAudioDevice> defCMDevice = _audioDevices.FindAll(item => item.Role == Role.Communications && item.Direction == DataFlow.Render.ToString());

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Default CM Render Devices check:{0}",
                     defCMDevice?.Count.ToString() ?? "null");

                // Null properties are kept in the JSON and no indentation is added.
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.NullValueHandling = NullValueHandling.Include;
                jsonSettings.Formatting = Newtonsoft.Json.Formatting.None;

                // A failed enumeration counts as no render endpoints; the prune step further down
                // then removes every render player, since none of their IDs reach _devices.
                try
                {
                    mmDevCollection = _deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active);
                }
                catch (Exception)
                {
                    mmDevCollection = null;
                }

                if ((mmDevCollection != null) && (0 < mmDevCollection.Count))
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "checking all render devs:count:{0}", mmDevCollection.Count.ToString());
                    foreach (MMDevice dev in mmDevCollection)
                    {
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "checking all render devs: device:{0}", 
                            dev.DeviceFriendlyName + "-" + dev.FriendlyName);

                        // Each active render endpoint becomes a fresh entry in _devices with a
                        // Class label: "Communication" when its ID equals the default
                        // communications endpoint, "Default" when it equals the render player
                        // tagged Multimedia, else "None". "Default" is checked second, so it wins
                        // when one endpoint is both.
                        MDMAudioDevice devItem = new MDMAudioDevice(dev);
                        devItem.Class = "None";

                        MDMAudioDevice temp = _audioDevices.Find(item => null != defaultCMDev && defaultCMDev.ID == item.ID);
                        if (null != temp)
                        {
                            // The two sides use different fallbacks, so a null ID on both never
                            // counts as a match.
                            if ((dev?.ID ?? "bla") == (temp?.ID ?? ""))
                            {
                                devItem.Class = "Communication";
                            }
                        }
                        
                        temp = _audioDevices.Find(item => Role.Multimedia == item.Role && DataFlow.Render.ToString() == item.Direction);
                        if ((null != temp) && (dev.ID == temp.ID))
                        {
                            devItem.Class = "Default";
                        }
                        _devices.Add(devItem);

                        // Render endpoints not yet known get a Console player, so every active
                        // render endpoint has a player that mask 4 can reach.
                        if (false == _audioDevices.Contains(devItem))
                        {
                            devItem.Initialize(Role.Console, _processId);
                            _audioDevices.Add(devItem);
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added console device to default devices:device:{0}, dir:{1}:id:{2}",
                                devItem.Name,
                                devItem.Direction,
                                devItem.ID);
                        }
                    }
                }

                /////
                //
                // read capturing devices
                //
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "check replay c:{0},a:{1},p:{2}", _currentPlaybackMask, _uActiveDevicesMask, "not supported");

                // Default capture endpoints are added to _audioDevices with their role set;
                // Initialize is called here only for render players.
                try
                {
                    defMd = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Multimedia);
                    if ((defMd != null) && (DeviceState.Active == defMd.State))
                    {
                        MDMAudioDevice defMdevItem = new MDMAudioDevice(defMd);
                        defMdevItem.Role = Role.Multimedia;

                        if (false == _audioDevices.Contains(defMdevItem))
                        {
                            _audioDevices.Add(defMdevItem);
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added def capture device:{0}", 
                                defMdevItem.Name);
                        }
                    }
                }
                catch (System.Exception)
                {
                    defMd = null;
                }
                try
                {
                    defCd = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Communications);
                    if ((defCd != null) && (DeviceState.Active == defCd.State))
                    {
                        MDMAudioDevice defCdevItem = new MDMAudioDevice(defCd);
                        defCdevItem.Role = Role.Communications;

                        if (false == _audioDevices.Contains(defCdevItem))
                        {
                            _audioDevices.Add(defCdevItem);
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added def capture device:{0}",
                                defCdevItem.Name);
                        }
                    }
                }
                catch (System.Exception)
                {
                    defCd = null;
                }

                try
                {
                    mmDevCollection = _deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);
                }
                catch (Exception)
                {
                    mmDevCollection = null;
                }

                if ((mmDevCollection != null) && (0 < mmDevCollection.Count))
                {
                    foreach (MMDevice dev in mmDevCollection)
                    {
                        MDMAudioDevice devItem = new MDMAudioDevice(dev);
                        devItem.Class = "None";

                        // Class labels follow the render rules, with "Default" checked last so it
                        // wins when the multimedia and communications capture defaults are the
                        // same endpoint.
                        if (dev.ID == (defCd?.ID ?? ""))
                        {
                            devItem.Class = "Communication";
                        }
                        if (dev.ID == (defMd?.ID ?? ""))
                        {
                            devItem.Class = "Default";
                        }
                        _devices.Add(devItem);
                    }
                }

                // Removes and disposes every player whose ID is missing from _devices, meaning the
                // endpoint is no longer active. Setting i to -1 makes the loop's increment restart
                // the scan at index 0 after each removal, so no entry is skipped when the list
                // shifts.
                for (int i = 0; i < _audioDevices.Count; i++)
                {
                    if (null == _devices.Find(item => item.ID == _audioDevices[i].ID))
                    {
                        MDMAudioDevice temp = _audioDevices[i];
                        _audioDevices.Remove(temp);

                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "-removed device from available list:{0}-{1}",
                            (temp?.Name ?? "unknown"),
                            (temp?.Direction ?? "unknown"));

                        temp.Dispose();
                        i = -1;
                        temp = null;
                    }
                }

                // Called with bChanged false: _devices was cleared above, so video sources are
                // simply appended and the serialization below covers them.
                ReadVideoDevices();

                // The new list is assigned as one serialized string, so GetAvailableDevices sees
                // either the old or the new list, never a partial one.
                lock (_jsonLock)
                {
                    _jsonDevices = string.Empty;
                    _jsonDevices = JsonConvert.SerializeObject(_devices, jsonSettings);
                }

                jsonSettings = null;

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "exit({0},{1},{2},{3})",
                    (_audioDevices == null ? "null" : _audioDevices.Count.ToString()),
                    _uActiveDevicesMask.ToString("X"),
                    bTriggerEvent.ToString(),
                    _bPaused.ToString());

                // The event is skipped while another read is still queued, since that read
                // rebuilds the list again; a burst of endpoint notifications then raises fewer
                // events.
                if (bTriggerEvent)
                {
                    if (_audioWorkItems.ToList().Find(item => item.Command == "read") == null)
                    {
                        EventArgs arg = new EventArgs();
                        MDMPlugin.OnAvailableDevicesChanged(this, arg);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached JSON. Taking _lockObj makes it wait while a read is rebuilding, and
        /// the result is empty before the first read has finished.
        /// </summary>
        internal string GetAvailableDevices()
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter");
            string jsonData = string.Empty;
            lock (_lockObj)
            {
                jsonData += _jsonDevices;
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "exit");
            return jsonData;
        }

        /// <summary>
        /// Queued like any other command, so the pause flag changes only when the worker reaches
        /// it.
        /// </summary>
        internal void Suspend(bool bEnablePause)
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.EnablePause = bEnablePause;
            args.Command = "suspend";
            HandleAudioWorkRequest(args);
        }

        /// <summary>
        /// bChanged is true only on a resume, when _bPaused was true and bEnablePause is false;
        /// resuming therefore makes the follow-up read raise the availability event, while pausing
        /// gives false. That read is queued, because the worker is busy running this command.
        /// </summary>
        internal void InternalSuspend(bool bEnablePause)
        {
            bool bChanged = false; 
            
            bChanged = (bEnablePause != _bPaused) && (_bPaused == true);
            
            _bPaused = bEnablePause;

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "paused:{0},{1},{2}", 
                bEnablePause.ToString(), _bPaused.ToString(), bChanged.ToString());

            ReadAllDevices(bChanged);
        }
        /// <summary>
        /// Adds an MDMVideoDevice for each Media Foundation video capture source to _devices. With
        /// bChanged true it first removes and disposes existing video entries, then serializes the
        /// JSON and raises the availability event itself; with false it only appends and leaves
        /// serialization to the caller.
        /// </summary>
        internal void ReadVideoDevices(bool bChanged = false)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "bChanged:" + bChanged.ToString());

            MDMMediaFoundationImport.IMFActivate[] ppDevices;
            MDMMediaFoundationImport.HResult hr = MDMMediaFoundationImport.HResult.S_OK;
            MDMMediaFoundationImport.IMFAttributes pAttributes = null;
            int pcDevices = 0;

            if (bChanged)
            {
                // Iterates backwards so removing an entry does not shift the ones still to be
                // visited.
                for (int i = _devices.Count - 1; i >= 0; i--)
                {
                    MDMVideoDevice item = null;

                    if (_devices[i].Category == "Video")
                    {
                        item = _devices[i] as MDMVideoDevice;
                        _devices.Remove(_devices[i]);
                    }
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
            }

            // While paused, a changed read removes the video entries but returns before adding
            // any, so the JSON is left as it was.
            if (_bPaused == true)
            {
                return;
            }
            // Builds a one-attribute filter selecting video capture sources; each step runs only
            // if the previous HRESULT is non-negative, that is a success code.
            hr = MDMMediaFoundationImport.MFCreateAttributes(out pAttributes, 1);

            if (hr >= 0)
                hr = pAttributes.SetGUID(
                    MDMMediaFoundationImport.MFAttributesCLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE,
                    MDMMediaFoundationImport.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID);

            
            if (hr >= 0)
            {
                // pcDevices gives how many activation objects came back; each is wrapped in an
                // MDMVideoDevice.
                hr = MDMMediaFoundationImport.MFEnumDeviceSources(pAttributes, out ppDevices, out pcDevices);
                if (hr >= 0)
                {
                    for (int i = 0; i < pcDevices; i++)
                    {
                        MDMVideoDevice item = new MDMVideoDevice(ppDevices[i]);
                        _devices.Add(item);

                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "added video device:name:{0}, ID:{1}",
                            item.Name,
                            item.ID);
                    }
                }
            }
            // The attribute store is released whether or not enumeration succeeded.
            if (pAttributes != null)
            {
                Marshal.ReleaseComObject(pAttributes);
            }

            if (bChanged)
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.NullValueHandling = NullValueHandling.Include;
                jsonSettings.Formatting = Newtonsoft.Json.Formatting.None;

                lock (_jsonLock)
                {
                    _jsonDevices = string.Empty;
                    _jsonDevices = JsonConvert.SerializeObject(_devices, jsonSettings);
                }
                EventArgs arg = new EventArgs();
                MDMPlugin.OnAvailableDevicesChanged(this, arg);
            }
        }

        /// <summary>
        /// Decides whether a render player joins a mask-based request. Mask 4 means every render
        /// player; otherwise only players whose Role is not Console qualify, and one plays when its
        /// Role value equals the mask (Multimedia is 1, Communications 2) or when all defaults are
        /// wanted. Any request gives false while _uActiveDevicesMask is 0 or the device is not
        /// Render.
        /// </summary>
        private bool ShouldPlayback(uint requestedRoleMask, ref MDMAudioDevice device)
        {
            bool bRet = false;

            try
            {
                Role deviceRole = device.Role;
                string deviceDiretion = device.Direction;

                if ((0 < requestedRoleMask) && (0 < _uActiveDevicesMask) && (DataFlow.Render.ToString() == deviceDiretion))            
                {    
                    bRet = (4u == requestedRoleMask);
                    if (false == bRet)
                    {                
                        // playback on default devices                    
                        if (Role.Console != deviceRole)
                        {
                            // All non-console players play when both defaults are requested (3) or
                            // when the request asks for a default that is not present. Request 2
                            // with active mask 1 gives 1 < 2, so the multimedia player covers for
                            // the missing communications one; request 1 with mask 3 gives false,
                            // so only the Multimedia player plays.
                            bool bActivePlaybackAllDefaultDevices = (3u == requestedRoleMask) ||
                                                                    (_uActiveDevicesMask < requestedRoleMask);
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "allDefault:{0}, req:{1},uActiveDMask:{2},act<req:{3}",
                                bActivePlaybackAllDefaultDevices.ToString(), requestedRoleMask.ToString(), _uActiveDevicesMask.ToString(), (_uActiveDevicesMask < requestedRoleMask).ToString());
            
                            bRet = ((uint)device.Role == requestedRoleMask) | bActivePlaybackAllDefaultDevices;                            
                        }
                    }
                }        
            }
            catch (System.Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), "exception:msg:{0}, stack:{1}", 
                    ex.Message, ex.InnerException?.StackTrace ?? ex.StackTrace); 
                bRet = false;
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "will playback on device:{0}, res={1}", 
                device.Name ?? "null",
                bRet.ToString());
            return bRet;
        }
        /// <summary>
        /// Queues a "play" command; the default mask 4 targets every render player unless a
        /// deviceId is given.
        /// </summary>
        internal void Playback(string file, bool loop = false, int repeats = -1, uint devices = 4u, 
                               IMDMObserver<AudioInformation> observer = null, string deviceId = "")
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.File = file;
            args.Loop = loop;
            args.Repeats = repeats;
            args.RequestedDevices = devices;
            args.DeviceId = deviceId;
            args.Command = "play";
            args.Observer = observer;
            HandleAudioWorkRequest(args);
        }
        /// <summary>
        /// A non-empty deviceId overrides the mask and plays only on the player with that ID;
        /// otherwise ShouldPlayback filters by mask. With mask 0 and no deviceId the loop body
        /// never runs. When an observer is given, the file is opened with it before playback
        /// starts.
        /// </summary>
        internal void InternalPlayback(string file, bool loop = false, int repeats = -1, uint devices = 4u, 
                                IMDMObserver<AudioInformation> observer = null, string deviceId = "")
        {
            _currentPlaybackMask = devices;

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter:file:{0},loop:{1},repeats:{2},devices:{3},audioDevicesCount:{4},activeDeviceMask:{5},deviceId:{6}",
                file, loop.ToString(), repeats.ToString(), devices.ToString(), _audioDevices.Count.ToString(), _uActiveDevicesMask.ToString("X"), !string.IsNullOrEmpty(deviceId)?deviceId:"no device id");

            for (int i = 0; (i < _audioDevices.Count) && ((devices > 0) || (!string.IsNullOrEmpty(deviceId))); i++)
            {
                MDMAudioDevice device = _audioDevices[i];

                if (!string.IsNullOrEmpty(deviceId))
                {
                    if (device.ID == deviceId)
                    {
                        if (observer != null)
                        {
                            device.Open(file, loop, repeats, observer);
                        }
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "triggered playback on device:{0} with device id:{1}", device.Name, device.ID);
                        device.Playback(file, loop, repeats);
                    }                    
                }
                else if (ShouldPlayback(devices, ref device))
                {
                    if (observer != null)
                    {
                        device.Open(file, loop, repeats, observer);
                    }
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "triggered playback on device:{0}", device.Name);
                    device.Playback(file, loop, repeats);
                }
            }
            return;
        }

        internal void StopPlayback(string file, bool closePlayer = false)
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.File = file;
            args.ClosePlayer = closePlayer;
            args.Command = "stop";
            HandleAudioWorkRequest(args);
        }
        internal void InternalStopPlayback(string file, bool closePlayer = false)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter:file:{0}", file);

            // Stops the file on every render player, regardless of the mask it was started with.
            for (int i = 0; i < _audioDevices.Count; i++)
            {
                MDMAudioDevice device = _audioDevices[i];
                if (DataFlow.Render.ToString() != device.Direction)
                {
                    continue;
                }
                device.StopPlayback(file, closePlayer);
            }
            // Resets the remembered mask to play-on-all.
            _currentPlaybackMask = 4u;
        }

        /// <summary>
        /// Queues an "open" command with the same selection rules as Playback, but with mask 1 by
        /// default, which selects the Multimedia player.
        /// </summary>
        internal double Open(string file, bool loop = false, int repeats = -1, uint devices = 1u,
                            IMDMObserver<AudioInformation> observer = null, string deviceId = "")
        {
            double duration = 0;
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.File = file;
            args.Loop = loop;
            args.Repeats = repeats;
            args.RequestedDevices = devices;
            args.DeviceId = deviceId;
            args.Observer = observer;
            args.Command = "open";
            HandleAudioWorkRequest(args);
            return duration;
        }
        /// <summary>
        /// Opens the file on the selected players; the returned duration is the one reported by the
        /// last player opened, or 0 when none matched.
        /// </summary>
        internal double InternalOpen(string file, bool loop = false, int repeats = -1, uint devices = 1u,
                            IMDMObserver<AudioInformation> observer = null, string deviceId = "")
        {
            double duration = 0;
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter:file:{0},loop:{1},count:{2},devices:{3},count:{4},active mask:{5}", 
                file, loop.ToString(), repeats.ToString(), devices, _audioDevices.Count.ToString(), _uActiveDevicesMask.ToString("X"));

            for (int i = 0; (i < _audioDevices.Count) && ((devices > 0) || (!string.IsNullOrEmpty(deviceId))); i++)
            {
                MDMAudioDevice device = _audioDevices[i];

                if (!string.IsNullOrEmpty(deviceId))
                {
                    if (device.ID == deviceId)
                    {
                        duration = device.Open(file, loop, repeats, observer);
                    }
                }
                else if (ShouldPlayback(devices, ref device))
                {
                    duration = device.Open(file, loop, repeats, observer);
                }
            }
            return duration;
        }
        internal void SetCurrentTime(string file, double position)
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.File = file;
            args.Position = position;
            args.Command = "settime";
            HandleAudioWorkRequest(args);
        }
        /// <summary>
        /// Passes the position to every render player for that file, regardless of the mask used to
        /// start it.
        /// </summary>
        internal void InternalSetCurrentTime(string file, double position)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter:file:{0}, position:{1}", 
                file, position.ToString());

            for (int i = 0; i < _audioDevices.Count; i++)
            {
                MDMAudioDevice device = _audioDevices[i];
                if (DataFlow.Render.ToString() != device.Direction)
                {
                    continue;
                }
                device.SetCurrentTime(file, position);
            }
        }
        /// <summary>
        /// Runs directly on the caller's thread rather than through the worker. Returns the last
        /// non-negative position reported by a render player, or 0 when none reports one; negative
        /// values are ignored.
        /// </summary>
        internal double GetCurrentTime(string file)
        {
            double position = 0;
            for (int i = 0; i < _audioDevices.Count; i++)
            {
                MDMAudioDevice device = _audioDevices[i];
                if (DataFlow.Render.ToString() != device.Direction)
                {
                    continue;
                }
                double devicePosition = device.GetCurrentTime(file);
                if (devicePosition >= 0)
                {
                    position = devicePosition;
                }
            }
            return position;
        }
        internal void Pause(string file)
        {
            AudioWorkerArguments args = new AudioWorkerArguments();
            args.File = file;
            args.Command = "pause";
            HandleAudioWorkRequest(args);
        }
        /// <summary>
        /// Pauses the file on every render player, whatever mask started it.
        /// </summary>
        internal void InternalPause(string file)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter:file:{0}", file);

            for (int i = 0; i < _audioDevices.Count; i++)
            {
                MDMAudioDevice device = _audioDevices[i];
                if (DataFlow.Render.ToString() != device.Direction)
                {
                    continue;
                }
                device.Pause(file);
            }
        }
        /// <summary>
        /// Starts the worker at once when it is idle and nothing is queued; otherwise appends the
        /// command to the queue. A "read" is not queued when another read is already waiting,
        /// because one read rebuilds everything; other commands always queue, so two plays both
        /// run, in order.
        /// </summary>
        private void HandleAudioWorkRequest(AudioWorkerArguments args)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "HandleAudioWorkRequest:isBusy:{0}, items:{1},args:{2}",
                _audioWorker.IsBusy.ToString(),  _audioWorkItems?.Count.ToString() ?? "null",  args.ToString());

            // Requests come from the page, device notifications and the completion handler on
            // different threads, so the check and the start are made under one lock.
            lock (_audioWorkLock)
            {
                // Count is checked as well as IsEmpty; a non-empty queue or a busy worker both
                // mean the command must wait.
                if ((_audioWorkItems?.IsEmpty == false) || ((_audioWorkItems?.Count ?? 0) > 0) || (_audioWorker.IsBusy == true))
                {
                    if (args.Command != "read" || _audioWorkItems.ToList().Find(item => item.Command == "read") == null)
                    {
                        _audioWorkItems.Enqueue(args);
                    }                
                }
                else
                {
                    _audioWorker.RunWorkerAsync(args);

                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "HandleAudioWorkRequest:started audio worker:args:{0}",
                        args.ToString());
                }
            }
        }
        /// <summary>
        /// Reads three values from HKCU\SOFTWARE\Elderix\&lt;product&gt;, where the product is the
        /// executable's file name before ".exe", so "App.exe" gives "App". Each value is read in
        /// its own try, so a failure in one leaves that setting unchanged and the others still
        /// read.
        /// </summary>
        private void ReadAudioConfig()
        {
         
            string productName = null;
            try
            {
                var appInfo = new FileInfo(Configuration.AppExeName);
                // If this fails, productName stays null and the key path has no product part.
                productName = appInfo.Name.Split(new string[] { ".exe" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            catch (System.Exception ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "reading appinfo exception:" + (ex?.Message?.ToString() ?? "null"));
            }
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Elderix\" + productName))
                {
                    // Only 1 or 2 is accepted. When the key is missing, key?.GetValue yields null
                    // and the cast to int throws; the general catch logs it and the technology
                    // stays unchanged.
                    int playerTechVal = (int)(key?.GetValue("PlayerTechnology", -1));
                    if ((playerTechVal > 0) && (playerTechVal < 3))
                    {
                        WavePlayerFactory._currentTechnology = (WavePlayerFactory.EWavePlayerTechnology)playerTechVal;
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "set wave technology to {0}", WavePlayerFactory._currentTechnology.ToString());
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "object disposed exception:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Security.SecurityException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "no permission to access reg key startup:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Exception ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "exception:" + (ex?.Message?.ToString() ?? "null"));
            }
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Elderix\" + productName))
                {
                    // Any positive value enables ducking; the default 1 applies when the key
                    // exists but has no Ducking value.
                    int duckingVal = (int)(key?.GetValue("Ducking", 1));
                    MDMAudioPlayer.IsDuckingEnabled = (duckingVal > 0) ? true : false;
                }
            }
            catch (ObjectDisposedException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking object disposed exception:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Security.SecurityException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking no permission to access reg key startup:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Exception ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking exception:" + (ex?.Message?.ToString() ?? "null"));
            }

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ducking enabled:" + MDMAudioPlayer.IsDuckingEnabled.ToString());

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Elderix\" + productName))
                {
                    // Stored as a percentage: 30 gives 0.3, and a value outside 0..100, such as
                    // 150 giving 1.5, is ignored.
                    double duckingLimit = ((int)(key?.GetValue("DuckingLimit", 30))) / 100F;
                    if ((duckingLimit >= 0) && (duckingLimit <= 1))
                    {
                        MDMAudioPlayer.DuckingLimit = duckingLimit;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking limit object disposed exception:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Security.SecurityException ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking limit no permission to access reg key startup:" + (ex?.Message?.ToString() ?? "null"));
            }
            catch (System.Exception ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "ducking limit exception:" + (ex?.Message?.ToString() ?? "null"));
            }

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ducking limit:" + MDMAudioPlayer.DuckingLimit.ToString());
        }

        /// <summary>
        /// Setting changes the player flag at once and then stores it as a DWORD 1 or 0; a failed
        /// write is logged and the in-memory flag keeps the new value. The key name comes from the
        /// executing assembly's ProductName, not the executable name that ReadAudioConfig uses, so
        /// the stored value is read back only when both give the same product.
        /// </summary>
        internal bool AudioDucking 
        { 
            get { return MDMAudioPlayer.IsDuckingEnabled; }
            set 
            {
                MDMAudioPlayer.IsDuckingEnabled = value;

                try
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    string productName = versionInfo.ProductName;

                    RegistryKey key = null;
                    using (key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Elderix\" + productName, true))
                    {
                        int val = (value) ? 1 : 0;
                        key.SetValue("Ducking", val, RegistryValueKind.DWord);
                        key.Flush();
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "set:" + val.ToString());
                    }
                }
                catch(System.Exception ex)
                {
                    log(ILogger.ELogLevel.eTrace, GetLogInfo(), "could not set Ducking:exception:" + (ex?.Message?.ToString() ?? "null"));
                }
            }
        }

        #region MMNotifyClient
        /// <summary>
        /// Windows calls these notification methods on its own thread; each logs the device and
        /// queues a read with the availability event enabled. Changes to the Console role queue
        /// nothing.
        /// </summary>
        void IMMNotificationClient.OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
        {
            MMDevice changedDevice = _deviceEnumerator.GetDevice(defaultDeviceId);

             log(ILogger.ELogLevel.eInfo, GetLogInfo(), "defaultDeviceId:{0},flow:{1},role:{2},state:{3}",
                 defaultDeviceId, flow.ToString(), role.ToString(), changedDevice.State.ToString());
            
            if ((Role.Multimedia == role) || (Role.Communications == role))
            {
                ReadAllDevices(true);
            }
        }

        /// <summary>
        /// Any added endpoint, render or capture, triggers a full read of all devices.
        /// </summary>
        void IMMNotificationClient.OnDeviceAdded(string pwstrDeviceId)
        {
            MMDevice changedDevice = _deviceEnumerator.GetDevice(pwstrDeviceId);

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "DeviceId:{0},flow:{1},role:{2},state:{3}",
                pwstrDeviceId, changedDevice.DataFlow.ToString(), "unknown", changedDevice.State.ToString());

            ReadAllDevices(true);
        }


        void IMMNotificationClient.OnDeviceRemoved(string deviceId)
        {
            MMDevice changedDevice = _deviceEnumerator.GetDevice(deviceId);

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "DeviceId:{0},flow:{1},role:{2},state:{3}",
                deviceId, changedDevice.DataFlow.ToString(), "unknown", changedDevice.State.ToString());

            ReadAllDevices(true);
        }


        /// <summary>
        /// Every state change queues a read; the read lists only active endpoints, so a device
        /// turning inactive has its player pruned.
        /// </summary>
        void IMMNotificationClient.OnDeviceStateChanged(string deviceId, DeviceState newState)
        {
            MMDevice changedDevice = _deviceEnumerator.GetDevice(deviceId);

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "DeviceId:{0},flow:{1},role:{2},state:{3}, newState:{4}",
                deviceId, changedDevice.DataFlow.ToString(), "unknown", changedDevice.State.ToString(), newState.ToString());

            ReadAllDevices(true);
        }
        /// <summary>
        /// Property changes are ignored and queue no read.
        /// </summary>
        void IMMNotificationClient.OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key)
        {
        }
        #endregion
        #region AudioWorker
        private void _audioWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs after each command and starts the next queued one, if any. The loop repeats only
        /// when a dequeue attempt fails while the queue still reports items, and ends once a
        /// command is started or the queue is empty.
        /// </summary>
        private void _audioWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                try
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AudioWork Completed-Enter:empty:{0}:result:{1},cancelled:{2},error:{3}",
                        _audioWorkItems?.IsEmpty.ToString() ?? "-1",
                        e?.Result?.ToString() ?? "no result",
                        e?.Cancelled.ToString() ?? "no cancel",
                        e?.Error?.Message ?? "no error");
                }
                catch (Exception ex)
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "AudioWork Completed-Enter:log exception:msg:{0}", ex.Message.ToString());
                }


                bool success = false;


                while (true)
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AudioWork Completed:queue empty:{0}-{1}, res:{2}",
                        _audioWorkItems?.IsEmpty.ToString() ?? "-1",
                        _audioWorkItems?.Count.ToString() ?? "-1",
                        success.ToString());

                   
                    lock (_audioWorkLock)
                    {
                        if ((!_audioWorkItems.IsEmpty) || (_audioWorkItems?.Count ?? 0) > 0)
                        {
                            AudioWorkerArguments argument = null;
                            success = _audioWorkItems.TryDequeue(out argument);

                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AudioWork Completed get work item:res:{0},args:{1}",
                                 success.ToString(), (argument != null).ToString());


                            if (success == true)
                            {
                                if (argument != null)
                                {
                                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AudioWork Completed:processing next:args:{0},remain:{1}", 
                                        argument.ToString(), _audioWorkItems?.Count.ToString() ?? "-1");

                                    // RunWorkerAsync is called from the completion handler, so the
                                    // worker has finished its previous run, and the lock keeps a new
                                    // request from starting it in between.
                                    _audioWorker.RunWorkerAsync(argument);
                                }

                            }
                        }
                    }

                    if (true == success)
                    {
                        break;
                    }
                    else if ((_audioWorkItems.IsEmpty) && (_audioWorkItems?.Count ?? 0) <= 0)
                    {
                        break;
                    }
                    

                }
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eTrace, GetLogInfo(), "Exception in WorkerCompleted:msg:{0},inner:{1}", ex?.Message ?? "null", ex?.InnerException?.Message ?? "null");
            }
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AudioWork Completed-Exit");
        }

        /// <summary>
        /// Runs on a worker thread and dispatches on the command string; unknown or null commands
        /// do nothing. The command name is stored as the result, which the completion handler logs.
        /// </summary>
        private void _audioWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AudioWorkerArguments argument = e.Argument as AudioWorkerArguments;
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "DoWork:arg:{0}", argument?.ToString() ?? "null");
            switch (argument?.Command ?? "")
            {
                // "init" is always the first command, queued by the constructor before any other
                // request exists. It creates the enumerator and the device list that every other
                // command uses.
                case "init":
                    {
                        _deviceEnumerator = new MMDeviceEnumerator();
                        _audioDevices = new List<MDMAudioDevice>(3);

                        // Configuration is read before the first device read, so the configured
                        // technology and ducking values are already set when the first players are
                        // initialized.
                        ReadAudioConfig();
                        InternalReadAllDevices(argument.TriggerEvent);
                        // The callback is registered after the first read, so notifications queue
                        // reads only once the lists exist.
                        _deviceEnumerator.RegisterEndpointNotificationCallback(this);

                        // The video observer is created on the WPF application's dispatcher thread
                        // and assigned asynchronously, so the field may still be null for a while
                        // after init completes.
                        System.Windows.Application.Current.Dispatcher.InvokeAsync(() => { _videoObserver = new MDMVideoDeviceChangeObserver(this); });
                    }
                    break;
                
                case "read":
                    {
                        InternalReadAllDevices(argument.TriggerEvent);
                    }
                    break;
                case "play":
                    {
                        InternalPlayback(argument.File, argument.Loop, argument.Repeats, argument.RequestedDevices, argument.Observer, argument.DeviceId);

                    }
                    break;
                case "stop":
                    {
                        InternalStopPlayback(argument.File, argument.ClosePlayer);
                    }
                    break;
                case "suspend":
                    {
                        InternalSuspend(argument.EnablePause);
                    }
                    break;
                case "open":
                    {
                        InternalOpen(argument.File, argument.Loop, argument.Repeats, argument.RequestedDevices, argument.Observer, argument.DeviceId);
                    }
                    break;
                case "settime":
                    {
                        InternalSetCurrentTime(argument.File, argument.Position);
                    }
                    break;
                case "pause":
                    {
                        InternalPause(argument.File);
                    }
                    break;
            }
            e.Result = argument?.Command ?? "no cmd";
        }
        #endregion

        /// <summary>
        /// The flag is set before Shutdown, so a finalizer run or a second Dispose call does
        /// nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Dispose:{0}", disposing.ToString());
            if (!this._disposedValue)
            {
                this._disposedValue = true;
                Shutdown();
                base.Dispose(disposing);
            }
        }
        public override void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Creates the shared manager only once; later calls with another process id are ignored
        /// while one exists.
        /// </summary>
        public static void Initialize(int ProcessId)
        {
            if (MDMPlugin._mdmManager == null)
            {
                MDMPlugin._mdmManager = new MDMManager(ProcessId);
            }
        }
    }
}
