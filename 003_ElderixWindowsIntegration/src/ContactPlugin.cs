/*
 * Reads contacts from Outlook through COM interop and, when available, from a UWP contact plugin,
 * and keeps the results in shared collections. Each contact is stored as one JSON string, pictures
 * are stored as base64 data URIs keyed by contact id, and folder names are kept as list names.
 * InitializeAsync clears the collections and runs the cached registry check. It then calls
 * ReadOutlookContacts, which goes through ReadAddressLists and ReadFolder down to DeviceContact
 * and JSON, and afterwards hands the folder names to the UWP plugin. UWP change events merge into
 * the same collections, and _bIsInitializing decides whether a merge also raises ContactsChanged.
 * The nested email and phone list classes wrap DataTables that serialize as arrays of row objects.
 */
using System;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Diagnostics;

using Windows.Foundation.Metadata;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// This is the placeholder object for the windows URI based Contacts package
    /// This object is an all-in-one container
    /// </summary>
    [AllowForWeb]
    [ComVisible(true)]
    [MarshalingBehavior(MarshalingType.Agile)]
    [Threading(ThreadingModel.Both)] 
    public partial class ContactPlugin : WindowsIntegrationBase
    {

        //This perhaps should be converted to an object
        protected List<string> _contacts;
        /// <summary>
        /// Keys are contact ids (for Outlook contacts "Personal_" plus the item's EntryID). Values
        /// are "data:image/jpeg;base64,..." strings. A UWP merge overwrites entries that have the
        /// same key.
        /// </summary>
        protected Dictionary<string, string> _contactPictures;
        /// <summary>
        /// Holds every address-list folder found during a read as "Outlook-" plus the folder name,
        /// whether or not the filter selected it. UWP group names that are not already present are
        /// appended to it.
        /// </summary>
        protected List<string> _contactLists;

        /// <summary>
        /// Assigned in ReadOutlookContacts from CreateOutlookApplicationSafe and handed to every
        /// DeviceContact. ShutdownOutlook clears it, and it is only called when this code launched
        /// Outlook itself.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application _outlookObj;

        // Set to true when Outlook interop is confirmed unavailable or cannot start.
        // Once set, all subsequent Outlook parts are skipped for the rest of the session.
        private bool _outlookCreateFailed;

        // Cached result of registry-based Outlook availability check.
        // Set once and never cleared so CheckOutlookConfigurationStatus is only called once.
        private bool? _outlookAvailable;
        /// <summary>
        /// Stays null until CanUseOutlookInterop has finished one load attempt that ended in
        /// success or in one of the three caught load errors.
        /// </summary>
        private bool? _outlookInteropAvailable;

        /// <summary>
        /// This will point to the UWP instance of the contact plugin if UWP is available.
        /// This will be used to merge the contacts returned from the Outlook part to the UWP
        /// bundle
        /// </summary>
        protected ContactPlugin _uwpContactPlugin;

        /// <summary>
        /// Starts true. While true, UWP change events only merge data and do not raise
        /// ContactsChanged. ReadOutlookContacts and InitializeAsync set it back to false once the
        /// Outlook part is done.
        /// </summary>
        protected bool _bIsInitializing = true;

        /// <summary>
        /// Private instance variables
        /// </summary>
        protected static ContactPlugin _instance;
        /// <summary>
        /// Shared by every contact serialization in ReadFolder, so all entries in _contacts use the
        /// same compact JSON shape.
        /// </summary>
        protected JsonSerializerSettings _serializerSettings = new JsonSerializerSettings();

        /// <summary>
        /// Event when the ContactList changed. Call this when the database changes arrived
        /// There are more than one contact list, but good enough for now
        /// </summary>
        public event ContactsChangedEventHandler ContactsChanged;

        /// <summary>
        /// Protected default constructor and initialization of instance variables
        /// </summary>
        protected ContactPlugin()
            : base()
        {
            // Null properties such as a missing firstName are written as JSON null rather than
            // left out, so every serialized contact carries the same property names.
            // Formatting.None keeps each contact on a single line.
            _serializerSettings.NullValueHandling = NullValueHandling.Include;
            _serializerSettings.Formatting = Formatting.None;
            // Capacities are only starting sizes (500 contacts, 500 pictures, 5 lists); the
            // collections grow past them as needed.
            if (_contacts == null)
            {
                _contacts = new List<string>(500);
            }
            if (_contactPictures == null)
            {
                _contactPictures = new Dictionary<string, string>(500);
            }
            if (_contactLists == null)
            {
                _contactLists = new List<string>(5);
            }
        }

        /// <summary>
        /// This only applies in UWP context
        /// </summary>
        /// <param name="enableUWP">do we want to hook up with the UWP implementation?</param>
        private ContactPlugin(bool enableUWP)
            :this()
        {
            // The outer try catches anything thrown outside the inner block, such as the log call.
            // Both catch paths leave _uwpContactPlugin null, so the instance then works with
            // Outlook data only.
            try
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "constructing contact plugin:{0}", enableUWP.ToString());
                // With enableUWP false there is no companion, and InitializeAsync raises
                // ContactsChanged itself right after the Outlook read.
                if (enableUWP)
                {
                        try
                        {
                            //std c# class
                            _uwpContactPlugin = UWP.ContactPluginUWP.Instance;

                            // Subscribing routes every UWP contact update into this instance's
                            // collections through _uwpContactPlugin_ContactsChanged. Dispose
                            // removes this handler before disposing the companion.
                            _uwpContactPlugin.ContactsChanged += _uwpContactPlugin_ContactsChanged;
                        }
                        catch (Exception ex)
                        {
                            // A failed UWP construction is not fatal: it is logged and the plugin
                            // continues without the companion.
                            log(ILogger.ELogLevel.eError, GetLogInfo(), "exception when creating UWP instance: {0}", ex.Message != null ? ex.Message : "no info available");                        
                            _uwpContactPlugin = null;
                        }
                }
            }
            catch (Exception ex2)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), "exception when creating UWP instance: {0}", ex2.Message != null ? ex2.Message : "no info available");
                _uwpContactPlugin = null;
            }
        }

        /// <summary>
        /// The finalizer body is empty. Dispose calls GC.SuppressFinalize, so a disposed instance
        /// skips finalization.
        /// </summary>
        ~ContactPlugin()
        {
        }

        /// <summary>
        /// Access the contact list
        /// </summary>
        [ComVisible(true)]
        public IReadOnlyList<string> Contacts
        {
            // Returns the live list, not a copy. Callers see later Clear and Add calls from reads
            // and UWP merges, and after Dispose the property returns null.
            get { return _contacts; }
        }

        /// <summary>
        /// Look up a contact's picture with its id, which is also the value of devicePictureUrl in
        /// the contact's JSON when a picture was found.
        /// </summary>
        public IReadOnlyDictionary<string, string> ContactPictures
        {
            get { return _contactPictures; }
        }

        [ComVisible(true)]
        public IReadOnlyList<string> ContactLists
        {
            // Example: an Outlook contacts folder named "Contacts" shows up here as
            // "Outlook-Contacts", the same string a filter must match in ReadAddressLists.
            get { return _contactLists; }
        }

        /// <summary>
        /// Checks whether Microsoft.Office.Interop.Outlook is loadable in the current process.
        /// Works from SYSTEM context: GAC/assembly-path check, no COM needed.
        /// Cached in _outlookInteropAvailable — never re-attempted after first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanUseOutlookInterop()
        {
            // Any earlier hard failure, whether here or in CreateOutlookApplicationSafe,
            // short-circuits the check without touching the cached value.
            if (_outlookCreateFailed)
                return false;

            // After the first load attempt the stored answer is reused, so the assembly load is
            // tried at most once per instance.
            if (_outlookInteropAvailable.HasValue)
                return _outlookInteropAvailable.Value;

            try
            {
                // The assembly is loaded by simple name only, with no version or public key token,
                // so the runtime's normal probing decides which copy is found.
                var aName = new System.Reflection.AssemblyName("Microsoft.Office.Interop.Outlook");
                System.Reflection.Assembly.Load(aName);
                _outlookInteropAvailable = true;
            }
            catch (Exception ex) when (ex is System.IO.FileNotFoundException
                                    || ex is System.IO.FileLoadException
                                    || ex is BadImageFormatException)
            {
                // Only missing-file, file-load and bad-image errors are caught here. Any other
                // exception from Load passes to the caller and leaves the cache null, so the next
                // call tries again.
                _outlookInteropAvailable = false;
                _outlookCreateFailed = true;
                log(ILogger.ELogLevel.eInfo, GetLogInfo(),
                    "Outlook interop assembly unavailable - skipping Outlook contacts: {0}",
                    ex.Message != null ? ex.Message : "no info available");
            }

            // Every path that reaches this line has just stored a value, so GetValueOrDefault
            // returns that stored value.
            return _outlookInteropAvailable.GetValueOrDefault();
        }

        /// <summary>
        /// Safe wrapper around the Outlook Application creation. Runs the COM activation on a
        /// background thread and waits up to timeoutMs milliseconds. Returns null on any failure
        /// and sets _outlookCreateFailed so the same condition is not retried repeatedly.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application CreateOutlookApplicationSafe(int timeoutMs = 5000)
        {
            // ReadOutlookContacts passes 5000 ms explicitly, which is the same as the default. A
            // null return means no Outlook, whatever the cause.
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "CreateOutlookApplicationSafe: enter (timeoutMs={0})", timeoutMs);
            if (_outlookCreateFailed)
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "CreateOutlookApplicationSafe: skipped - Outlook interop previously marked unavailable");
                return null;
            }

            // These locals are captured by the lambda and written on the worker thread. They are
            // read below only after Wait returned true, which makes the worker's writes visible
            // here.
            Microsoft.Office.Interop.Outlook.Application created = null;
            Exception capturedException = null;

            // The lambda catches every exception, so the task always ends normally and Wait never
            // rethrows. Failures arrive only through capturedException.
            var actTask = Task.Run(() =>
            {
                try
                {
                    created = new Microsoft.Office.Interop.Outlook.Application();
                }
                catch (Exception ex)
                {
                    capturedException = ex;
                }
            });

            // Wait returns false when the timeout expires. The worker keeps running on its
            // thread-pool thread, and if activation finishes later, the object it creates is never
            // used.
            bool completed = actTask.Wait(timeoutMs);
            if (!completed)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), "CreateOutlookApplicationSafe: COM activation timed out after {0}ms - marking Outlook interop unavailable", timeoutMs);
                // After a timeout the flag makes both this method and CanUseOutlookInterop return
                // early for the rest of the instance's life, so no further activation is
                // attempted.
                _outlookCreateFailed = true;
                // Do NOT wait for the background thread to finish - return immediately
                return null;
            }

            if (capturedException != null)
            {
                // Only these four exception types count as permanent. Any other exception, such as
                // a COMException from activation, returns null but allows a later attempt on the
                // next read.
                if (capturedException is System.IO.FileNotFoundException
                    || capturedException is System.DllNotFoundException
                    || capturedException is TypeLoadException
                    || capturedException is BadImageFormatException)
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "CreateOutlookApplicationSafe: Outlook interop unavailable: {0}", capturedException.Message);
                    _outlookCreateFailed = true;
                }
                else
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "CreateOutlookApplicationSafe: exception creating Outlook Application: {0}", capturedException.Message);
                }
                // Both failure kinds return null, and ReadOutlookContacts treats null as "no
                // Outlook" and sets its result to false.
                return null;
            }

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "CreateOutlookApplicationSafe: Outlook interop initialized");
            return created;
        }

        /// <summary>
        /// This function reads the outlook contact list
        /// </summary>
        /// <param name="filter">a list of folder names to read. If omitted, we are reading all available folders</param>
        /// <returns></returns>
        [ComVisible(true)]
        protected async Task<bool> ReadOutlookContacts(List<string> filter=null)
        {
            // The work runs on a thread-pool thread. The result is true only when the
            // configuration check passes, an Application is obtained and ReadAddressLists returns
            // true, or when a retry after a retryable COM error succeeds.
            return await Task.Run<bool>(async () =>
            {


                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "({0})", filter != null ? String.Join(",", filter) : "null");

                // bStarted records whether this call launched Outlook, meaning no OUTLOOK process
                // existed beforehand. Only in that case is the session logged off at the end.
                bool bStarted = false;
                bool result = true; //optimism

                Microsoft.Office.Interop.Outlook.NameSpace nameSpace = null;

                try
                {
                    // When called from InitializeAsync this cached check has already returned
                    // true. A false result is turned into an exception so that the generic catch
                    // below logs it and returns false.
                    if (CheckOutlookConfigurationStatus() == false)
                    {
                        result = false;
                        throw new Exception("no Outlook configured");
                    }

                    //is a Outlook instance already running?
                    int intOutlookCount = Process.GetProcessesByName("OUTLOOK").Count();
                    // The count checks processes named OUTLOOK. Both branches create the
                    // Application the same way; only the branch for a not-yet-running Outlook
                    // probes the inbox and sets bStarted.
                    if (intOutlookCount > 0)
                    {
                        // With Outlook already running, activation attaches to that process, and
                        // this code does not log off the session afterwards.
                        _outlookObj = CreateOutlookApplicationSafe(5000);

                        //hook into the running instance here
                        if (_outlookObj != null)
                        {
                            nameSpace = _outlookObj.Session;
                        }
                    }
                    else
                    {
                        _outlookObj = CreateOutlookApplicationSafe(5000);

                        if (_outlookObj != null)
                        {
                            nameSpace = _outlookObj.Session;
                            try
                            {
                                // The returned folder is not used; this call only exercises the
                                // freshly created session. A failure is logged and does not stop
                                // the read.
                                nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
                            }
                            catch (Exception ex)
                            {
                                log(ILogger.ELogLevel.eError, GetLogInfo(), "EXCEPTION: could not access inbox:msg={0}, stack={1}", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null && ex.StackTrace.Length > 0 ? ex.StackTrace : "no stack");
                            }
                            // bStarted is set even when the inbox access failed, so the session
                            // started here is still logged off later.
                            bStarted = true;
                        }
                    }

                    // Null means interop is unavailable, activation failed or activation timed
                    // out. ReadAddressLists is then skipped, but the collections are still cleared
                    // below.
                    if (_outlookObj == null)
                    {
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "no outlook available");
                        result = false; //only UWP is available
                    }
                    else
                    {
                        // Version and IsTrusted are COM property reads. A COMException thrown here
                        // goes to the outer handler, which may retry.
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ver({0}), trust({1})", _outlookObj.Version, _outlookObj.IsTrusted.ToString());
                    }

                    try
                    {
                        // The collections are cleared even when result is already false, so a
                        // failed Outlook read leaves them empty. A retry clears them again, so
                        // repeated reads do not duplicate entries.
                        _contacts.Clear(); //in case we are re-reading
                        _contactPictures.Clear();
                        _contactLists.Clear();

                        if (result == true)
                        {
                            // ReadAddressLists returns a bool that becomes the result here. COM
                            // exceptions pass through to the retry handling below.
                            result = await ReadAddressLists(nameSpace, filter);
                        }
                    }
                    catch (COMException)
                    {
                        // COM errors are rethrown so the outer handler can check the HRESULT and
                        // decide on a retry. Any other exception only marks this attempt as
                        // failed.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        log(ILogger.ELogLevel.eError, GetLogInfo(), "exception accessing contactList:msg={0}, stack={1}", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null ? ex.StackTrace : "no stack");
                        result = false;
                    }
                }
                catch (COMException ex)
                {
                    // Converts the signed HResult into its unsigned bit pattern by way of hex
                    // text. Example: an HResult of -1 formats as "FFFFFFFF" and parses to
                    // 0xFFFFFFFF, which is compared against the enum values.
                    uint hResult = 0;
                    try
                    {
                        int intResult = ex.HResult;
                        string tmp = intResult.ToString("X");
                        hResult = uint.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                        // If parsing fails, the fallback 1000 matches no enum member, so the error
                        // is treated as non-retryable.
                        hResult = 1000;
                    }

                    log(ILogger.ELogLevel.eError, GetLogInfo(), "COMException:HResult:{0}", hResult.ToString("X"));

                    // The list holds every EComExceptionHResult member. The enum currently has one
                    // member, so only that HRESULT triggers a retry.
                    List<EComExceptionHResult> comHresultList =
                       Enum.GetValues(typeof(EComExceptionHResult))
                           .OfType<EComExceptionHResult>()
                           .ToList<EComExceptionHResult>();

                    bool bResult = comHresultList.Exists(listItem => ((uint)listItem) == hResult);
                    if (bResult == true)
                    {
                        // If this call started Outlook, the session is logged off before the wait
                        // so that the retry starts with a fresh activation.
                        if (bStarted == true)
                        {
                            ShutdownOutlook(ref nameSpace);
                            bStarted = false;
                        }

                        log(ILogger.ELogLevel.eError, GetLogInfo(), "COMException: retrying in 1 min with list:{0}", filter != null ? String.Join(", ", filter) : "null");
                        try
                        {
                            // The wait is a fixed 60000 ms. The retry is a recursive call with the
                            // same filter, and this method places no limit on how many times that
                            // can repeat.
                            await Task.Delay(1 * 60 * 1000);
                        }
                        catch (Exception delayEx)
                        {
                            log(ILogger.ELogLevel.eError, GetLogInfo(), "COMException: exception while waiting:{0}", delayEx.HResult.ToString("X"));
                        }
                        // The recursive call clears and refills the collections itself and resets
                        // _bIsInitializing. Its boolean becomes this call's result.
                        bResult = await ReadOutlookContacts(filter);
                        result = bResult;
                        log(ILogger.ELogLevel.eError, GetLogInfo(), "COMException: retry result:{0}", result.ToString());
                    }
                    else
                    {
                        // For a non-retryable COM error the collections keep whatever ReadFolder
                        // had already added before the exception.
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "exception while reading contacts: msg={0}, stack={1}", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null ? ex.StackTrace : "no stack");
                }

                // After a retry, bStarted was reset at the logoff above, so the outer call does
                // not log off a second time.
                if (bStarted == true)
                {
                    ShutdownOutlook(ref nameSpace);
                }

                // Reset on every path out of the lambda, including failures, so later UWP events
                // will raise ContactsChanged.
                _bIsInitializing = false;

                return result;
            });
        }

        /// <summary>
        /// Wrapper around shutting down the outlook application
        /// </summary>
        /// <param name="ns"></param>
        protected void ShutdownOutlook(ref NameSpace ns)
        {
            // Logoff runs only on a non-null namespace. If Logoff throws, the two assignments are
            // skipped and the namespace and _outlookObj stay set.
            try
            {
                ns?.Logoff();
                ns = null;
                _outlookObj = null;
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), "exception while finalizing Outlook: msg={0}, stack={1}", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null ? ex.StackTrace : "no stack");
            }

        }


        /// <summary>
        /// Read all public and personal address lists
        /// </summary>
        /// <param name="ns"></param>
        /// <param name="filter">The list of folders to be read within the address lists.
        /// If omitted, all folders are read. The folder name in the filter must match
        /// the newly generated folder name within the address list</param>
        /// <returns>has the AddressList been successfully read</returns>
        protected async Task<bool> ReadAddressLists(NameSpace ns, List<string> filter=null)
        {
            // Runs on a thread-pool thread. A null namespace returns true without reading
            // anything. COM errors propagate to the caller, and any other exception returns false
            // while keeping the contacts added so far.
            return await Task.Run<bool>(async () =>
            {

                bool result = true;
                try
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "{0}", ns != null ? "ns" : "no ns");
                    if (ns != null)
                    {
                        AddressLists addLists = ns.AddressLists;
                        // Lists with an empty or null name are skipped. Only custom and Outlook
                        // address-list types are opened; every other type is only logged.
                        foreach (AddressList item in addLists)
                        {
                            OlAddressListType type = item.AddressListType;

                            string strName = item.Name != null ? item.Name : String.Empty;
                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AB({0}), type({1})", strName, type);

                            if (strName.Length > 0)
                            {
                                // Other address-list types are logged by the line above and never
                                // opened.
                                if (type == OlAddressListType.olCustomAddressList
                                    || type == OlAddressListType.olOutlookAddressList)
                                {
                                    // GetContactsFolder is called twice and its result is cast to
                                    // Folder. If the cast fails, the exception lands in the
                                    // generic catch, which ends the whole loop with false.
                                    Folder f = item.GetContactsFolder() != null ? (Folder)item.GetContactsFolder() : null;
                                    bool b = false;
                                    string fldName = "Outlook-unknown";
                                    if (f != null)
                                    {
                                        fldName = "Outlook-" + f.Name;

                                        // The filter is matched case-insensitively against the
                                        // generated name. Example: a filter entry
                                        // "outlook-contacts" matches the folder "Contacts".
                                        // ReadFolder's result is only logged and never affects the
                                        // return value.
                                        if (filter == null || (filter != null && (filter.Exists(listItem => listItem.ToLower() == fldName.ToLower()))))
                                        {
                                            b = await ReadFolder(f);
                                        }

                                        // Every folder found is recorded, even when the filter
                                        // skipped it, so _contactLists lists all Outlook folders
                                        // that were seen.
                                        _contactLists.Add(fldName);
                                    }
                                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "AB({0}), folder({1}), res({2})", strName, fldName, b);
                                }

                            }
                        }
                    }
                }
                catch (COMException)
                {
                    // COM errors go up to ReadOutlookContacts, where the HRESULT decides whether
                    // to retry.
                    throw;
                }
                catch (Exception ex)
                {
                    result = false;
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "exception: msg={0}, stack={1}", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null ? ex.StackTrace : "no stack");
                }
                return result;
            });
        }


        /// <summary>
        /// This function will read both outlook contacts and UWP contacts and fill in the package.
        /// The Device contact provider can read a bundle of CVS files and fill in the package
        /// The idea is to extend the provider with outlook access
        /// </summary>
        /// <param name="filter">The filter is a list of group names - only these groups will be
        /// disclosed in the resulting Contact package</param>
        /// <returns>the combined result of both Outlook attempt and the UWP attempt</returns>
        [ComVisible(true)]
        public virtual async Task<bool> InitializeAsync(List<string> filter = null)
        {
            // Runs on a thread-pool thread. The returned value is the UWP result when a UWP
            // companion exists, and otherwise the Outlook result. ContactsChanged is raised
            // directly here only when there is no companion, when UWP returns false, or after an
            // exception.
            return await Task.Run<bool>(async () =>
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "enter({0}, {1})",
                    filter != null ? String.Join(",", filter) : "null",
                    _uwpContactPlugin != null ? 1 : 0);
                bool result = false;
                try
                {
                    // Set before clearing so that UWP events arriving during the Outlook read only
                    // merge data and do not notify listeners.
                    _bIsInitializing = true;
                    // When Outlook is not configured, this is the only place the collections are
                    // cleared. Otherwise ReadOutlookContacts clears them again before reading.
                    _contactLists.Clear();
                    _contacts.Clear();
                    _contactPictures.Clear();

                    //start outlook processing
                    if (CheckOutlookConfigurationStatus())
                    {
                        // The configuration check is cached, so after the first call this branch
                        // costs only a field read.
                        result = await ReadOutlookContacts(filter);
                    }
                    else
                    {
                        result = false;
                    }

                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "result outlook={0}", result.ToString());
                    // From here on, every UWP change event also raises ContactsChanged.
                    _bIsInitializing = false;

                    if (_uwpContactPlugin != null)
                    {
                        List<string> list = null;
                        // The list is null when Outlook failed and no filter was given. Otherwise
                        // it holds the Outlook folder names followed by the filter entries.
                        // Example: folders ["Outlook-Contacts"] and filter ["Family"] give
                        // ["Outlook-Contacts","Family"].
                        if (result == true || filter != null)
                        {
                            list = new List<string>(_contactLists);

                            if (filter != null)
                            {
                                list.AddRange(filter);
                            }
                        }
                        // This overwrites the Outlook result, so the method's return value now
                        // reflects only the UWP initialization.
                        result = await _uwpContactPlugin.InitializeAsync(list);

                        // When UWP initialization returns true, this method raises nothing itself.
                        // Listeners are then notified only if the UWP plugin raises its own event,
                        // which _uwpContactPlugin_ContactsChanged forwards.
                        if (result == false)
                        {
                            this.OnContactsChanged();
                        }
                    }
                    else
                    {
                        this.OnContactsChanged();
                    }
                }
                catch (Exception enh)
                {
                    // Listeners are still notified after an exception, with whatever the
                    // collections hold, and result keeps its last assigned value.
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "exception: " + enh.StackTrace);
                    this.OnContactsChanged();
                }

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "exit({0})", _bIsInitializing);
                return result;
            });
        }

        /// <summary>
        /// This function will read the content of the given folder
        /// </summary>
        /// <param name="folder">The folder in must be a part of an address list.
        /// The list only contains folders selected by the contact plugin provider</param>
        /// <returns>At this point we are not interested in the results</returns>
        private async Task<bool> ReadFolder(Microsoft.Office.Interop.Outlook.Folder folder)
        {
            // Runs on a thread-pool thread. Each ContactItem with a first or last name becomes one
            // JSON string in _contacts, and a picture attachment, if found, becomes an entry in
            // _contactPictures. Returns true on every path except a COMException, which
            // propagates.
            return await Task.Run<bool>(async () =>
            {


                int contactsAddedCount = 0;
                try
                {
                    log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ReadFolder() {0},{1}", folder != null ? folder.FolderPath : "no folder specified", folder != null ? folder.Name : "no folder name");

                    if (folder != null)
                    {
                        // Items are enumerated through the COM collection. Entries that are not
                        // ContactItem are dropped by the OfType filter below.
                        Microsoft.Office.Interop.Outlook.Items items = folder.Items;
                        Microsoft.Office.Interop.Outlook.Folders folders = folder.Folders;
                        if (items != null)
                        {
                            // Every picture is saved to this one fixed file, read back, and then
                            // overwritten by the next contact's picture. The file is deleted once
                            // after the loop.
                            string strPathPic = System.IO.Path.Combine(Configuration.AppStoragePath, "ContactPicture.jpg");
                            // Counting enumerates the COM item collection an extra time, only to
                            // produce the log line below.
                            int count = items.OfType<Microsoft.Office.Interop.Outlook.ContactItem>() != null ? items.OfType<Microsoft.Office.Interop.Outlook.ContactItem>().Count() : -1;

                            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ReadFolder()- items in folder:{0}, got {1} items type of contact", items.Count.ToString(), count.ToString());
                            foreach (ContactItem c in items.OfType<ContactItem>())
                            {
                                DeviceContact tmp = null;
                                try
                                {
                                    // If conversion throws, the contact is skipped with a warning,
                                    // and the else branch below then logs whatever name it can
                                    // read.
                                    tmp = new DeviceContact(c, _outlookObj);
                                }
                                catch (Exception)
                                {
                                    tmp = null;
                                    log(ILogger.ELogLevel.eWarning, GetLogInfo(), "ReadFolder()-could not read contact details");
                                }
                                if (tmp != null)
                                {
                                    // Attachments are matched by exact, case-sensitive file name.
                                    // Only the attachment named "ContactPicture.jpg" is treated as
                                    // the picture.
                                    foreach (Attachment a in c.Attachments)
                                    {
                                        try
                                        {
                                            //is it a picture?
                                            if ("ContactPicture.jpg" == a.FileName)
                                            {
                                                System.IO.FileStream reader = null;

                                                // SaveAsFile writes the attachment to the shared
                                                // temporary path, which is opened again right below
                                                // to read the bytes.
                                                a.SaveAsFile(strPathPic);

                                                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "ReadFolder() got picture for contact={0}", c.LastNameAndFirstName);

                                                try
                                                {
                                                    reader = new System.IO.FileStream(strPathPic, System.IO.FileMode.Open);
                                                    Byte[] pictureData = new Byte[reader.Length];
                                                    // The picture is stored when the read returned any
                                                    // bytes. devicePictureUrl is set to the contact's
                                                    // id, which is the key clients use to look up the
                                                    // picture in ContactPictures.
                                                    if (await reader.ReadAsync(pictureData, 0, (int)reader.Length) > 0)
                                                    {
                                                        tmp.devicePictureUrl = tmp.id;
                                                        // Dictionary.Add throws on a duplicate id. The catch
                                                        // below logs it, and the contact keeps its
                                                        // devicePictureUrl, which was set before Add.
                                                        _contactPictures.Add(tmp.id, "data:image/jpeg;base64," + Convert.ToBase64String(pictureData));
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                        log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadFolder() exception could not read image:{0}", ex.Message);
                                                }
                                                // Once the stream was opened, the attachment loop
                                                // stops after this first picture. If opening failed,
                                                // reader is null and the loop continues to the next
                                                // attachment.
                                                if (reader != null)
                                                {
                                                    reader.Close();
                                                    reader.Dispose();
                                                    break;
                                                }
                                                else
                                                {
                                                    reader = null;
                                                }
                                            }
                                        }
                                        catch (Exception ex2)
                                        {
                                            log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadFolder() exception while reading contact picture:{0}", ex2.Message);
                                        }
                                    }
                                }

                                // Only contacts with a non-empty first or last name are kept.
                                // DeviceContact copies CompanyAndFullName into lastName when both
                                // are empty, so company-only entries pass when that value is
                                // non-empty.
                                if (tmp != null &&
                                    ((tmp.firstName != null && tmp.firstName.Length > 0)
                                    || (tmp.lastName != null && tmp.lastName.Length > 0)))
                                {
                                    // Serialization happens after the picture step, so
                                    // devicePictureUrl is already included in the JSON.
                                    string tmpStr = JsonConvert.SerializeObject(tmp, _serializerSettings);

                                    _contacts.Add(tmpStr);
                                    contactsAddedCount++;
                                }
                                else
                                {
                                    // The name is looked up only for the log line: FullName first,
                                    // then LastNameAndFirstName, then CompanyName. Each read is
                                    // guarded because property reads on COM items can throw.
                                    string name = string.Empty;

                                    //try to capture a name
                                    try
                                    {
                                        name = c.FullName;
                                    }
                                    catch (Exception)
                                    {
                                        name = string.Empty;
                                    }
                                    try
                                    {
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            name = c.LastNameAndFirstName;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        name = string.Empty;
                                    }

                                    try
                                    {
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            name = c.CompanyName;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        name = string.Empty;
                                    }

                                    log(ILogger.ELogLevel.eDebug, GetLogInfo(), "ReadFolder() no name set for contact({0})", string.IsNullOrEmpty(name) ? "unknown" : name);
                                }
                                tmp = null;
                            } //end foreach

                            //cleanup the stray file
                            if (System.IO.File.Exists(strPathPic))
                            {
                                // A failed delete is logged and the file stays until the next read
                                // overwrites it.
                                try
                                {
                                    System.IO.File.Delete(strPathPic);
                                }
                                catch (Exception ex)
                                {
                                    log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadFolder() could not delete image file({0})", ex.Message);
                                }
                            }
                        } //end if items is not null
                    }
                }
                catch (COMException)
                {
                    // COM errors pass up through ReadAddressLists to the retry logic in
                    // ReadOutlookContacts.
                    throw;
                }
                catch (Exception ex) //maybe we should handle this one
                {
                    // Any other exception ends this folder. Contacts added before it stay in
                    // _contacts, and the method still returns true.
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadFolder() exception={0}, stack={1}", ex.Message, ex.StackTrace);
                }

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ReadFolder() {0}: added {1} contacts - exit", (folder != null ? folder.FolderPath : "unknown"), contactsAddedCount);
                // Returns true whether zero or many contacts were added, so callers cannot tell an
                // empty folder from a full one.
                return true; //for now, returns no info - here we want to return true only if any contacts added
            });
        }

        /// <summary>
        /// Cleans up once, guarded by _disposedValue. It clears and nulls the collections, resets
        /// the static singleton, and detaches and disposes the UWP companion. Afterwards the
        /// collection properties return null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "disposing contact plugin:{0},{1},{2},{3},{4},{5},{6}",
                                disposing.ToString(),
                                _disposedValue.ToString(),
                                _instance != null,
                                _contactLists != null, _contacts != null, _contactPictures != null, _uwpContactPlugin != null
                    );

                if (!_disposedValue)
                {
                    if (disposing)
                    {
                        // The static field is cleared even if it points to another instance. The
                        // next Instance access then builds a fresh plugin.
                        if (_instance != null)
                        {
                            _instance = null;
                        }
                        if (_contactLists != null)
                        {
                            _contactLists.Clear();
                            _contactLists = null;
                        }

                        if (_contacts != null)
                        {
                            _contacts.Clear();
                            _contacts = null;
                        }
                        if (_contactPictures != null)
                        {
                            _contactPictures.Clear();
                            _contactPictures = null;
                        }
                        _contacts = null;
                        _serializerSettings = null;

                        if (_uwpContactPlugin != null)
                        {
                            // The handler is detached before disposing the companion. A later UWP
                            // event would otherwise reach _uwpContactPlugin_ContactsChanged, whose
                            // collection fields are now null.
                            _uwpContactPlugin.ContactsChanged -= _uwpContactPlugin_ContactsChanged;
                            _uwpContactPlugin.Dispose();
                        }
                        _uwpContactPlugin = null;
                    }

                    _disposedValue = true;
                    GC.SuppressFinalize(this);
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // Referenced assembly (e.g. Microsoft.Office.Interop.Outlook) was not present at
                // runtime.  The finalizer / Dispose should not propagate this as a fatal crash.
                log(ILogger.ELogLevel.eWarning, GetLogInfo(),
                    "disposing contact plugin skipped missing assembly dependency: {0}",
                    ex.Message != null ? ex.Message : "no msg");
                // The instance is marked disposed even if cleanup stopped partway, so a second
                // Dispose call does nothing.
                _disposedValue = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Decides once per instance whether Outlook should be tried. The steps are: interop load,
        /// ProgID registration, App Paths exe existence, the per-user Office key, and finally
        /// profile subkeys under the 15.0 and 16.0 keys. Every stage after the ProgID check
        /// reassigns _outlookAvailable, and the cached answer is whether either profile key has
        /// subkeys.
        /// </summary>
        protected bool CheckOutlookConfigurationStatus()
        {
            if (_outlookAvailable.HasValue)
            {
                return _outlookAvailable.Value;
            }

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "CheckOutlookConfigurationStatus()");

            if (!CanUseOutlookInterop())
            {
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Outlook interop assembly unavailable - treating Outlook as not configured");
                _outlookAvailable = false;
                return false;
            }

            //check for 2013+ - is Outlook.exe actually installed?
            //First: try COM ProgID registration
            try
            {
                // GetTypeFromProgID returns null when the ProgID is not registered, and that false
                // result is cached. An exception sets false but does not return, and the per-user
                // key check later overwrites that value.
                Type progIdType = Type.GetTypeFromProgID("Outlook.Application");
                _outlookAvailable = progIdType != null;
                if (_outlookAvailable == false)
                {
                    return false;
                }
            }
            catch
            {
                _outlookAvailable = false;
            }

            try
            {
                // Also check the Windows App Paths registry
                string appPathExe = null;
                // Both the native and the WOW6432Node views of App Paths are checked in order. The
                // first key with a non-empty default value wins.
                string[] appPathKeys = new[] {
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\OUTLOOK.EXE",
                    "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths\\OUTLOOK.EXE"
                };
                foreach (var k in appPathKeys)
                {
                    try
                    {
                        using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(k))
                        {
                            if (key != null)
                            {
                                // Passing null to GetValue reads the key's default (unnamed)
                                // value, which holds the executable path.
                                appPathExe = key.GetValue(null) as string;
                                if (!string.IsNullOrEmpty(appPathExe))
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignore
                    }
                }

                // A missing App Paths entry does not fail the check. Only a registered path whose
                // file does not exist makes Outlook unavailable.
                if (!string.IsNullOrEmpty(appPathExe))
                {
                    // Surrounding quotes are stripped before File.Exists, so a value stored as a
                    // quoted path is tested as the bare path.
                    appPathExe = appPathExe.Trim('"');
                    if (!System.IO.File.Exists(appPathExe))
                    {
                        log(ILogger.ELogLevel.eInfo, GetLogInfo(), "Outlook exe not found at registered path({0}) - skipping Outlook contacts", appPathExe);
                        _outlookAvailable = false;
                        return false;
                    }
                    else
                    {
                        log(ILogger.ELogLevel.eDebug, GetLogInfo(), "Outlook exe verified at ({0})", appPathExe);
                    }
                }
                else
                {
                    log(ILogger.ELogLevel.eDebug, GetLogInfo(), "Outlook App Paths not found in registry - proceeding with caution");
                }
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "could not verify Outlook exe existence: {0}", ex.Message);
            }

            try
            {
                // The existence of this per-user key only allows the profile checks below; on its
                // own it never makes the final answer true.
                using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                    "SOFTWARE\\\\Microsoft\\\\Office"))
                {
                    _outlookAvailable = key != null; //key (per user) exists
                }
            }
            catch (Exception)
            {
                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "could not access common outlook reg key");
                _outlookAvailable = false;
            }

            // The per-user key exists; the reset below means only a profile subkey under a version
            // key can make the result true.
            if (_outlookAvailable == true)
            {
                //at this point we know that Office is registered for the user
                _outlookAvailable = false; //person could have removed all versions

                // Each flag becomes true only when its key exists and contains at least one
                // profile subkey.
                bool bOL2013 = false;
                bool bOL2016 = false;

                try
                {
                    using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                        "SOFTWARE\\\\Microsoft\\\\Office\\\\15.0\\\\Outlook\\\\Profiles"))
                    {
                        if (key != null)
                        {
                            // SubKeyCount greater than zero means at least one profile exists
                            // under this version key. An empty Profiles key counts as no profile.
                            bOL2013 = key.SubKeyCount > 0;
                            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "check O2013: profiles={0}", bOL2013.ToString());
                        }
                    }
                }
                catch (Exception)
                {
                    log(ILogger.ELogLevel.eDebug, GetLogInfo(), "could not find O2013");
                    bOL2013 = false;
                }

                try
                {
                    using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                        "SOFTWARE\\\\Microsoft\\\\Office\\\\16.0\\\\Outlook\\\\Profiles"))
                    {
                        if (key != null)
                        {
                            bOL2016 = key.SubKeyCount > 0;
                        }
                    }
                }
                catch (Exception)
                {
                    log(ILogger.ELogLevel.eDebug, GetLogInfo(), "could not find O2016");
                    bOL2016 = false;
                }

                log(ILogger.ELogLevel.eDebug, GetLogInfo(), "outlook 2013: {0}, outlook 2016:{1}", bOL2013.ToString(), bOL2016.ToString());
                // Either version having at least one profile is enough. Example: 15.0 with no
                // profiles and 16.0 with one profile gives true.
                _outlookAvailable = bOL2013 || bOL2016;
            }

            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "check outlook({0})", _outlookAvailable);
            return _outlookAvailable.GetValueOrDefault();
        }

        /// <summary>
        /// Call this to raise the ContactsChanged event
        /// </summary>
        protected virtual void OnContactsChanged()
        {
            // Handlers run synchronously on the calling thread, which is a thread-pool thread when
            // called from InitializeAsync or from a UWP event.
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "handler({0}), isInitializing({1})", ContactsChanged != null ? "1" : "0", _bIsInitializing);
            ContactsChanged?.Invoke(this);
        }

        /// <summary>
        /// The UWP contacts are kept here.
        /// When the UWP implementation raises events, it means somebody added a UWP contact
        /// </summary>
        /// <param name="sender"></param>
        private void _uwpContactPlugin_ContactsChanged(object sender)
        {
            // UWP contacts not yet in the list are appended. Picture entries with the same key are
            // overwritten by the UWP value.
            IReadOnlyList<string> uwpContacts = _uwpContactPlugin.Contacts;
            IReadOnlyList<string> uwpContactsGroups = _uwpContactPlugin.ContactLists;
            IReadOnlyDictionary<string, string> uwpPictures = _uwpContactPlugin.ContactPictures;

            // Contains compares the full JSON strings, so a UWP contact counts as a duplicate only
            // when its serialized text is identical. Each check scans the whole list.
            _contacts.AddRange(uwpContacts.Where(x => !_contacts.Contains(x)).ToList());
            _contactLists.AddRange(uwpContactsGroups.Where(x => !_contactLists.Contains(x)).ToList());
            // ToList takes a snapshot of the UWP pictures before copying them. The indexer
            // assignment adds new keys and replaces existing ones without throwing.
            uwpPictures.ToList().ForEach(x =>
            {
                _contactPictures[x.Key] = x.Value;
            });

            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "{0},{1},{2},{3}", uwpContacts.Count, uwpContactsGroups.Count, uwpPictures.Count, _bIsInitializing);
            // During initialization merges stay silent. InitializeAsync handles notification once
            // the Outlook part is done.
            if (_bIsInitializing == false)
            {
                OnContactsChanged();
            }
        }

        /// <summary>
        /// Creates the singleton lazily with the UWP hookup enabled. After Dispose has cleared
        /// _instance, the next access builds a fresh instance.
        /// </summary>
        [ComVisible(true)]
        public static ContactPlugin Instance
        {
            get
            {
                // Only the first access, or the first access after Dispose, logs the OS major and
                // minor version, for example "10.0".
                if (_instance == null)
                {
                    //just make sure we're informing the log 
                    Configuration.log(ILogger.ELogLevel.eInfo, "Application", "OS Version:{0}", Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString());

                    // The private constructor with true tries to attach
                    // UWP.ContactPluginUWP.Instance and subscribe to its change event.
                    _instance = new ContactPlugin(true);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Internal class to be transferred over to UWP contact provider
        /// </summary>
        public class ContactEmailList
        {
            /// <summary>
            /// Holds the rows of a DataTable named "email" with string columns name and address.
            /// The parameterless constructor leaves the table null. A null or empty list gives a
            /// table with no columns and no rows.
            /// </summary>
            protected DataTable _emailList;
            protected string cName = "name";
            protected string cAddress = "address";
            public ContactEmailList()
            {
            }

            public ContactEmailList(IList<ContactEmailListItem> list)
            {
                _emailList = new System.Data.DataTable("email");
                if (list == null)
                {
                    return;
                }
                foreach (ContactEmailListItem item in list)
                {
                    // The row count is zero only before the first row is added, so the two columns
                    // are created exactly once, just before the first row.
                    if (_emailList.Rows.Count == 0)
                    {
                        _emailList.Columns.Add(cName, System.Type.GetType("System.String"));
                        _emailList.Columns.Add(cAddress, System.Type.GetType("System.String"));
                    }

                    System.Data.DataRow row = _emailList.NewRow();

                    row[cName] = item.name;
                    row[cAddress] = item.address;

                    _emailList.Rows.Add(row);
                }
            }

            /// <summary>
            /// Json.NET writes a DataTable as an array of row objects, for example
            /// [{"name":"Work","address":"..."}], which is how emails appear in the contact JSON.
            /// </summary>
            public DataTable email
            {
                get { return _emailList; }
                set { _emailList = value; }
            }

            /// <summary>
            /// name holds a category label chosen by DeviceContact, such as "Work" or "Other",
            /// rather than a person's name.
            /// </summary>
            public class ContactEmailListItem
            {
                private string _name;
                private string _address;

                public ContactEmailListItem(string name, string address)
                {
                    _name = name;
                    _address = address;
                }

                public string name
                {
                    get { return _name; }
                    set { _name = value; }
                }

                public string address
                {
                    get { return _address; }
                    set { _address = value; }
                }
            }
        } //end inner class ContactEmailList

        /// <summary>
        /// Same pattern as ContactEmailList, with a DataTable named "phone" and three string
        /// columns: name, number and dialType. The column names are static, so every instance
        /// shares them.
        /// </summary>
        public class ContactPhoneList
        {
            protected DataTable _phoneList;

            protected static string cName = "name";
            protected static string cNumber = "number";
            protected static string cType = "dialType";
            /// <summary>
            /// Every phone item gets this dial type at construction. It can be changed later
            /// through the dialType setter.
            /// </summary>
            protected static string cTypeValue = "Phone";
            public ContactPhoneList()
            {
            }
            /// <summary>
            /// The finalizer only drops the table reference and releases nothing else.
            /// </summary>
            ~ContactPhoneList()
            {
               _phoneList = null;
            }
            public ContactPhoneList(IList<ContactPhoneListItem> list)
            {
                _phoneList = new System.Data.DataTable("phone");
                if (list == null)
                {
                    return;
                }
                foreach (ContactPhoneListItem item in list)
                {
                    if (_phoneList.Rows.Count == 0)
                    {
                        _phoneList.Columns.Add(cName, System.Type.GetType("System.String"));
                        _phoneList.Columns.Add(cNumber, System.Type.GetType("System.String"));
                        _phoneList.Columns.Add(cType, System.Type.GetType("System.String"));
                    }

                    System.Data.DataRow row = _phoneList.NewRow();

                    row[cName] = item.name;
                    row[cNumber] = item.number;
                    row[cType] = item.dialType;

                    _phoneList.Rows.Add(row);
                }
            }

            public DataTable phone
            {
                get { return _phoneList; }
                set { _phoneList = value; }
            }

            public class ContactPhoneListItem
            {
                private string _name;
                private string _number;
                private string _dialType;

                /// <summary>
                /// name is a category label such as "Work", "Mobile", "Home" or "Other", and
                /// dialType starts as cTypeValue.
                /// </summary>
                public ContactPhoneListItem(string name, string number)
                {
                    _name = name;
                    _number = number;
                    _dialType = ContactPhoneList.cTypeValue;
                }

                public string name
                {
                    get { return _name; }
                    set { _name = value; }
                }

                public string number
                {
                    get { return _number; }
                    set { _number = value; }
                }

                public string dialType
                {
                    get { return _dialType; }
                    set { _dialType = value; }
                }
            }
        } //end inner class ContactPhoneList
        /// <summary>
        /// Canonical DeviceContact class
        /// </summary>
        public partial class DeviceContact
        {
            //We dont really care. This is the device contact package
            //respecting the Elderix Device Contact Provider interface, but
            //bundled into one class without initialization through JSON

            protected string _firstName;
            protected string _lastName;
            protected string _id;
            protected ContactEmailList _emails;
            protected ContactPhoneList _phones;
            protected string _presences;
            protected string _pictureUrl;
            protected string _devicePictureUrl;

            protected Microsoft.Office.Interop.Outlook.Application _outlookContext;

            /// <summary>
            /// The parameterless constructor leaves every field null, including presences. This
            /// differs from the Outlook constructor, which sets presences to "presence:null".
            /// </summary>
            public DeviceContact()
            {
                _firstName = null;
                _lastName = null;
                _id = null;
                _emails = null;
                _phones = null;
                _pictureUrl = null;
                _devicePictureUrl = null;
            }
            /// <summary>
            /// parse an Outlook contact into a Elderix Device Contact package
            /// </summary>
            /// <param name="c">Contact to be read</param>
            public DeviceContact(Microsoft.Office.Interop.Outlook.ContactItem c, Microsoft.Office.Interop.Outlook.Application outlookContext)
            {
                // With a null ContactItem every field stays null except presences. Otherwise
                // names, id, phones and emails are filled from the item.
                _firstName = null;
                _lastName = null;
                _id = null;
                _emails = null;
                _phones = null;
                // Contacts built from Outlook always serialize presences as "presence:null".
                _presences = "presence:null";
                _pictureUrl = null;
                _devicePictureUrl = null;

                _outlookContext = outlookContext;

                if (c != null)
                {
                    if (c.FirstName != null && c.FirstName.Length > 0)
                    {
                        _firstName = c.FirstName;
                    }
                    if (c.LastName != null && c.LastName.Length > 0)
                    {
                        _lastName = c.LastName;
                    }

                    // When both first and last name are empty, CompanyAndFullName goes into
                    // lastName. This lets the name check in ReadFolder accept company-only
                    // entries.
                    if (_firstName == null && _lastName == null)
                    {
                        _lastName = c.CompanyAndFullName;
                    }

                    // Example: an EntryID of "00AB" gives the id "Personal_00AB". The same id is
                    // used as the picture key.
                    _id = "Personal_" + c.EntryID;

                    //Get phone data
                    List<ContactPhoneList.ContactPhoneListItem> phList = new List<ContactPhoneList.ContactPhoneListItem>();
                    ContactPhoneList.ContactPhoneListItem phListItem;
                    // Numbers are added in a fixed order with fixed labels, and empty fields are
                    // skipped. Duplicates are kept, so one number stored as both primary and
                    // business appears twice, each time under "Work".
                    if (c.PrimaryTelephoneNumber != null && c.PrimaryTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Work", c.PrimaryTelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.BusinessTelephoneNumber != null && c.BusinessTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Work", c.BusinessTelephoneNumber);
                        phList.Add(phListItem);
                    }
                   if (c.Business2TelephoneNumber != null && c.Business2TelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Work", c.Business2TelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.MobileTelephoneNumber != null && c.MobileTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Mobile", c.MobileTelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.ISDNNumber != null && c.ISDNNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Work", c.ISDNNumber);
                        phList.Add(phListItem);
                    }
                    if (c.CarTelephoneNumber != null && c.CarTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Mobile", c.CarTelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.OtherTelephoneNumber != null && c.OtherTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Other", c.OtherTelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.HomeTelephoneNumber != null && c.HomeTelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Home", c.HomeTelephoneNumber);
                        phList.Add(phListItem);
                    }
                    if (c.Home2TelephoneNumber != null && c.Home2TelephoneNumber.Length > 0)
                    {
                        phListItem = new ContactPhoneList.ContactPhoneListItem("Home", c.Home2TelephoneNumber);
                        phList.Add(phListItem);
                    }
                    // The phone list is built even when no numbers were found, which gives a table
                    // with no columns and no rows.
                    _phones = new ContactPhoneList(phList);

                    //Get email data
                    List<ContactEmailList.ContactEmailListItem> emailList = new List<ContactEmailList.ContactEmailListItem>();
                    if (c.Email1Address != null && c.Email1Address.Length > 0)
                    {
                        ContactEmailList.ContactEmailListItem item = ParseEmailAddress("Work", c.Email1Address, c.Email1AddressType);
                        emailList.Add(item);
                    }
                    if (c.Email2Address != null && c.Email2Address.Length > 0)
                    {
                        ContactEmailList.ContactEmailListItem item = ParseEmailAddress("Work", c.Email2Address, c.Email2AddressType);
                        emailList.Add(item);
                    }
                    if (c.Email3Address != null && c.Email3Address.Length > 0)
                    {
                        ContactEmailList.ContactEmailListItem item = ParseEmailAddress("Other", c.Email3Address, c.Email3AddressType);
                        emailList.Add(item);
                    }

                    // Each email item comes from ParseEmailAddress with the address and its
                    // address type. Slots 1 and 2 are labelled "Work" and slot 3 "Other".
                    _emails = new ContactEmailList(emailList);
                }
            }

            /// <summary>
            /// Canonical Elderix Device Contact JSON package
            /// </summary>
            public string _isPersonal
            {
                // A get-only constant that Json.NET still writes, so every serialized contact
                // carries "_isPersonal":"true".
                get { return "true"; }
            }

            public string firstName
            {
                get { return _firstName; }
                set { _firstName = value; }
            }
            public string lastName
            {
                get { return _lastName; }
                set { _lastName = value; }
            }
            /// <summary>
            /// The getter always returns "Personal" and the setter discards its value, so
            /// deserializing cannot change the contact type.
            /// </summary>
            public string contactType
            {
                get { return "Personal"; }
                set { ;}
            }
            public string id
            {
                get { return _id; }
                set { _id = value; }
            }
            public ContactPhoneList phones
            {
                get { return _phones; }
                set { _phones = value; }
            }
            public ContactEmailList emails
            {
                get { return _emails; }
                set { _emails = value; }
            }

            public string presences
            {
                get { return _presences; }
                set { _presences = value; }
            }
            public string devicePictureUrl
            {
                get { return _devicePictureUrl; }
                set { _devicePictureUrl = value; }
            }

        }
        /// <summary>
        /// Lists the COM HRESULTs that make ReadOutlookContacts wait one minute and retry. Values
        /// are compared as unsigned bit patterns.
        /// </summary>
        internal enum EComExceptionHResult : uint
        {
            eRPC_E_SERVERCALL_RETRYLATER = 0x8001010A
        }
    } //end class ContactPlugin
} //end namespace
