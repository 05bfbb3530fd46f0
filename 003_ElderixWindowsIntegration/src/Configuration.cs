/*
 * Holds the library's shared logging hook and storage paths. It also writes per-user registry
 * entries that make an executable the handler for the callto, sip and tel URL schemes, and
 * configures Windows Error Reporting to keep local crash dumps for it. A caller first installs a
 * logger with SetLogger. Every later log call, from this class or forwarded from
 * WindowsIntegrationBase, is prefixed here with the managed thread id, and is dropped without
 * output while no logger is set. AppStorageLogPath should be set before RegisterAsDefaultApp,
 * because registration passes it to WriteDumpConfigToRegistry as the dump folder. Registration
 * then runs four stages under HKEY_CURRENT_USER and stops at the first one that fails, logging the
 * exception message.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using System.Security.Cryptography;
using Microsoft.Toolkit.Uwp.Notifications;
using System.Windows.Forms;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Manager for the Windows Integration Class Library
    /// https://blogs.msdn.microsoft.com/translation/p/how-to-design-a-good-logging-mechanism-for-dlls-to-be-used-by-outside-applications/
    /// https://msdn.microsoft.com/en-us/library/ms172338(v=vs.110).aspx
    /// https://stackoverflow.com/questions/1037410/best-approach-to-enable-application-level-logging-in-c-sharp-library
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Key opened under HKEY_CURRENT_USER in the last registration stage, where the application
        /// is listed by name with a pointer to its capabilities key.
        /// </summary>
        private const string LOCMANDEXPECTEDKEY_REGISTERED_APPLICATIONS = @"SOFTWARE\RegisteredApplications";

        /// <summary>
        /// Stored as the value of the RegisteredApplications entry, so it must equal the key
        /// created in stage three plus its Capabilities subkey; changing one without the other
        /// leaves the entry pointing at a key that is not there.
        /// </summary>
        private const string LOCMANDEXPECTEDKEY_CAPABILITIES = @"SOFTWARE\Clients\Internet Call\MiCollab\Capabilities";

        /// <summary>
        /// Receiver of all log output; null means every log call writes nothing. It is internal, so
        /// other classes in the assembly can reach it.
        /// </summary>
        internal static ILogger _logger = null;

        /// <summary>
        /// Kept only so that its finalizer runs when the instance is collected and clears _logger;
        /// nothing in this class calls it.
        /// </summary>
        private static readonly Finalizer Finalise = new Finalizer();

        /// <summary>
        /// Backing field of AppStoragePath; it starts as the empty string, not null.
        /// </summary>
        private static string _appStoragePath = String.Empty;

        /// <summary>
        /// Backing field of AppStorageLogPath; while it is empty, registration writes no DumpFolder
        /// value for crash dumps.
        /// </summary>
        private static string _appStorageLogPath = String.Empty;

        /// <summary>
        /// Set by RegisterAsDefaultApp to the executable's file name without directory, for example
        /// x.exe for C:\Apps\x.exe; null until registration has run.
        /// </summary>
        internal static string AppExeName { get; set; } = null;


        private sealed class Finalizer
        {
            ~Finalizer()
            {
                // After this runs, every log overload takes its null branch and produces no
                // output.
                _logger = null;
            }
        }

        /// <summary>
        /// Installs or replaces the logger used by every log overload; passing null turns logging
        /// off, and then the start message below is not written either.
        /// </summary>
        public static void SetLogger(ILogger logger)
        {
            _logger = logger;
            // With no arguments this goes to the params overload with an empty array, so the text
            // is used as a format string that has no placeholders.
            log(ILogger.ELogLevel.eInfo, "Elderix.WindowsIntergration", "Start Logging");
        }

        /// <summary>
        /// Single-argument form. The format is prefixed with the managed thread id between pipes
        /// before String.Format, so on thread 7 the format Path={0} reaches the logger as |7|Path=
        /// followed by the argument. The level enum is passed as its int value.
        /// </summary>
        public static void log(ILogger.ELogLevel eLevel, string tag, string format, object parameter)
        {
            if (_logger != null)
            {
                string message = String.Format("|" + Thread.CurrentThread.ManagedThreadId + "|" + format, parameter); ;
                _logger.log((int)eLevel, tag, message);
            }
        }

        /// <summary>
        /// Multi-argument form with the same thread-id prefix; placeholders index into parameters,
        /// and a placeholder beyond the array makes String.Format throw.
        /// </summary>
        public static void log(ILogger.ELogLevel eLevel, string tag, string format, params object[] parameters)
        {
            if (_logger != null)
            {
                string message = String.Format("|" + Thread.CurrentThread.ManagedThreadId + "|" + format, parameters);
                _logger.log((int)eLevel, tag, message);
            }
        }

        /// <summary>
        /// Registers exePath for the current user as the handler of callto, sip and tel links, and
        /// adds the application's own ProgID, client key and RegisteredApplications entry in four
        /// try blocks. A stage counts as done only when rk is non-null after it. If rk ends null,
        /// whether from an exception or a null CreateSubKey, the method logs the message, or "no
        /// msg", and returns, so later stages are skipped while earlier writes stay in place.
        /// </summary>
        public static void RegisterAsDefaultApp(string appDisplayName, string appDescription, string exePath)
        {
            // Logs exe path, description and display name joined with commas, in that order.
            log(ILogger.ELogLevel.eInfo, nameof(Application), "RegisterAsDefaultApp:" + string.Join(",", new string[] { exePath, appDescription, appDisplayName }));

            // Value name whose presence with an empty string, beside the default value, marks a
            // key under Software\Classes as a URL scheme.
            string URLPROTOCOL = "URL Protocol";

            // exePath (the absolute path to the application executable) is passed in as a parameter to support
            // portable edition scenarios where the exe might not reside in the same location every time the app is
            // launched (e.g. run from USB stick or SD Card)
            string _exePath_iconTarget = exePath.Contains(" ") ? string.Format("\"{0}\",0", exePath) : exePath + ",0";      // used for specifying the app icon in the registry keys
            // Like the icon value above, paths containing a space are quoted so the command line
            // is not split. C:\My Apps\x.exe gives "C:\My Apps\x.exe",0 for the icon and "C:\My
            // Apps\x.exe" %1 for the command, while C:\Apps\x.exe gives C:\Apps\x.exe,0 and
            // C:\Apps\x.exe %1. The ,0 picks the first icon resource, and %1 is replaced by the
            // link that was opened.
            string _exePath_eventTarget = exePath.Contains(" ") ? string.Format("\"{0}\"", exePath) + " %1" : exePath + " %1";      // used for specifying the app startup params to receive any event parameters (e.g. tel: scheme) in the registry keys

            // *** HKCU ***

            // HKCU
            string softwareClassesRoot = @"Software\Classes";
            // Reused by every stage; the null check after each try decides whether the next stage
            // runs.
            RegistryKey rk = null;
            // Keeps the caught exception so its message can be logged after the try; it stays null
            // when the failure was a null key with no exception.
            Exception ex = null;

            // collect information for exe crash test
            System.IO.FileInfo sExePath = new FileInfo(exePath);
            // Only the file name is kept, since Windows Error Reporting keys its LocalDumps
            // settings by executable name.
            AppExeName = sExePath.Name;

            // Runs before any scheme registration and whatever its outcome, because its own errors
            // are logged and swallowed. It reads the log path as it stands now.
            WriteDumpConfigToRegistry(sExePath.Name, _appStorageLogPath);

            try
            {
                // CALLTO
                rk = Registry.CurrentUser.OpenSubKey(softwareClassesRoot, RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl).CreateSubKey("callto");
                // Stage one opens Software\Classes with full control, then creates or opens
                // callto. If Software\Classes cannot be opened, the chained CreateSubKey throws on
                // null and the last catch records it.
                if (rk != null)
                {
                    // - CalLto Protocol
                    rk.SetValue(null, "URL:CallTo Protocol", RegistryValueKind.String);
                    // The empty URL Protocol value and the default name above make callto a URL
                    // scheme. DefaultIcon and shell\open\command then give it the icon and the
                    // command line built from exePath.
                    rk.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);

                    using (RegistryKey iconTarget = rk.CreateSubKey("DefaultIcon"))
                    using (RegistryKey shellTarget = rk.CreateSubKey("shell"))
                    {
                        if (iconTarget != null)
                            iconTarget.SetValue(null, _exePath_iconTarget);

                        if (shellTarget != null)
                        {
                            using (RegistryKey openTarget = shellTarget.CreateSubKey("open"))
                            {
                                if (openTarget != null)
                                {
                                    using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                    {
                                        if (commandTarget != null)
                                            commandTarget.SetValue(null, _exePath_eventTarget);
                                    }
                                }
                            }
                        }
                    }

                    // Flushed and closed before rk is reassigned; a closed key is still a non-null
                    // reference, which is what the check after the try relies on.
                    rk.Flush();
                    rk.Close();
                }

                //SIP
                rk = Registry.CurrentUser.OpenSubKey(softwareClassesRoot, true).CreateSubKey("sip");
                // sip gets the same layout as callto, but its parent key is opened with plain
                // write access instead of explicit FullControl rights.
                if (rk != null)
                {
                    rk.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);
                    rk.SetValue(null, "URL:Sip Protocol", RegistryValueKind.String);

                    using (RegistryKey iconTarget = rk.CreateSubKey("DefaultIcon"))
                    using (RegistryKey shellTarget = rk.CreateSubKey("shell"))
                    {
                        if (iconTarget != null)
                            iconTarget.SetValue(null, _exePath_iconTarget);

                        if (shellTarget != null)
                        {
                            using (RegistryKey openTarget = shellTarget.CreateSubKey("open"))
                            {
                                if (openTarget != null)
                                {
                                    using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                    {
                                        if (commandTarget != null)
                                            commandTarget.SetValue(null, _exePath_eventTarget);
                                    }
                                }
                            }
                        }
                    }

                    rk.Flush();
                    rk.Close();
                }

                //TEL
                rk = Registry.CurrentUser.OpenSubKey(softwareClassesRoot, true).CreateSubKey("tel");
                // tel is the last key of stage one, so a null here alone ends the method, even
                // though callto and sip were already written.
                if (rk != null)
                {
                    rk.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);
                    rk.SetValue(null, "URL:Tel Protocol", RegistryValueKind.String);

                    using (RegistryKey iconTarget = rk.CreateSubKey("DefaultIcon"))
                    using (RegistryKey shellTarget = rk.CreateSubKey("shell"))
                    {
                        if (iconTarget != null)
                            iconTarget.SetValue(null, _exePath_iconTarget);

                        if (shellTarget != null)
                        {
                            using (RegistryKey openTarget = shellTarget.CreateSubKey("open"))
                            {
                                if (openTarget != null)
                                {
                                    using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                    {
                                        if (commandTarget != null)
                                            commandTarget.SetValue(null, _exePath_eventTarget);
                                    }
                                }
                            }
                        }
                    }

                    rk.Flush();
                    rk.Close();
                }

            }
            catch (System.Security.SecurityException e)         // No HKCU permission
            {
                // All three catches do the same thing: they clear rk and keep the exception for
                // the log line below.
                rk = null;
                ex = e;
            }
            catch (System.UnauthorizedAccessException e)        // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (Exception e)
            {
                rk = null;
                ex = e;
            }
            // Abort point for stage one; none of the later stages run after it.
            if (rk == null)
            {
                log(ILogger.ELogLevel.eError, nameof(Application), "RegisterAsDefaultApp-Exit: could not access HKCU\\Software\\Classes part 1 (msg={0})", ex != null ? ex.Message : "no msg");
                return;
            }
            rk.Dispose();

            ex = null;
            rk = null;
            try
            {
                // Stage two creates the application's own ProgID under Software\Classes with the
                // same DefaultIcon and shell\open\command layout. Stage three's URLAssociations
                // points callto, tel and sip at this name.
                rk = Registry.CurrentUser.OpenSubKey(softwareClassesRoot, RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl).CreateSubKey("micollab.callto");
                if (rk != null)
                {
                    // - micollab.CalLto Protocol
                    rk.SetValue(null, "URL:micollab.callto");
                    rk.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);

                    using (RegistryKey iconTarget = rk.CreateSubKey("DefaultIcon"))
                    using (RegistryKey shellTarget = rk.CreateSubKey("shell"))
                    {
                        if (iconTarget != null)
                            iconTarget.SetValue(null, _exePath_iconTarget);

                        if (shellTarget != null)
                        {
                            using (RegistryKey openTarget = shellTarget.CreateSubKey("open"))
                            {
                                if (openTarget != null)
                                {
                                    using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                    {
                                        if (commandTarget != null)
                                            commandTarget.SetValue(null, _exePath_eventTarget);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Security.SecurityException e)         // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (System.UnauthorizedAccessException e)        // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (Exception e)
            {
                rk = null;
                ex = e;
            }
            if (rk == null)
            {
                log(ILogger.ELogLevel.eError, nameof(Application), "RegisterAsDefaultApp-Exit: could not access HKCU\\Software\\Classes part 2 (msg={0})", ex != null ? ex.Message : "no msg");
                return;
            }
            // This stage has no explicit Flush or Close; Dispose closes the key.
            rk.Dispose();

            ex = null;
            rk = null;
            // Stage three switches to the client key, which is created directly with CreateSubKey
            // so it need not exist yet. LOCMANDEXPECTEDKEY_CAPABILITIES is this path plus
            // Capabilities.
            softwareClassesRoot = @"SOFTWARE\Clients\Internet Call\MiCollab";
            try
            {
                rk = Registry.CurrentUser.CreateSubKey(softwareClassesRoot, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (rk != null)
                {
                    // - MiCollab
                    rk.SetValue(null, "MiCollab");

                    // - Capabilities
                    using (RegistryKey capabilitiesTarget = rk.CreateSubKey("Capabilities"))
                    {
                        // - Protocols
                        using (RegistryKey protocolsTarget = rk.CreateSubKey("Protocols"))
                        {
                            // Protocols and shell are created under the client key itself, beside
                            // Capabilities, not inside it.
                            using (RegistryKey shellTarget = rk.CreateSubKey("shell"))
                            {
                                // - Capabilities
                                if (capabilitiesTarget != null)
                                {
                                    // Capabilities values come straight from the caller's
                                    // description and display name, plus the same quoted icon
                                    // string used for the schemes.
                                    capabilitiesTarget.SetValue("ApplicationDescription", appDescription);
                                    capabilitiesTarget.SetValue("ApplicationIcon", _exePath_iconTarget);
                                    capabilitiesTarget.SetValue("ApplicationName", appDisplayName);

                                    // - URLAssociations
                                    using (RegistryKey urlAssociations = capabilitiesTarget.CreateSubKey("URLAssociations"))
                                    {
                                        if (urlAssociations != null)
                                        {
                                            // callto, tel and sip all map to the ProgID from stage
                                            // two, so that key's command runs for each. The fourth
                                            // entry maps the application's own scheme name to
                                            // itself.
                                            urlAssociations.SetValue("callto", "micollab.callto", RegistryValueKind.String);
                                            urlAssociations.SetValue("tel", "micollab.callto", RegistryValueKind.String);
                                            urlAssociations.SetValue("sip", "micollab.callto", RegistryValueKind.String);
                                            urlAssociations.SetValue("micollab", "micollab", RegistryValueKind.String);
                                        }
                                    }
                                }

                                // - Protocols
                                if (protocolsTarget != null)
                                {
                                    // - CalLto Protocol
                                    using (RegistryKey callToTarget = protocolsTarget.CreateSubKey("callto"))
                                    using (RegistryKey micollabTarget = protocolsTarget.CreateSubKey("micollab"))
                                    {
                                        // Protocols repeats the scheme layout for callto and for
                                        // the application's own scheme. Each gets a default name,
                                        // an EditFlags DWORD of 2, an empty URL Protocol, an icon
                                        // and an open command.
                                        if (callToTarget != null)
                                        {
                                            callToTarget.SetValue(null, "URL:CallTo Protocol", RegistryValueKind.String);
                                            callToTarget.SetValue("EditFlags", 0x00000002, RegistryValueKind.DWord);
                                            callToTarget.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);

                                            using (RegistryKey iconTarget = callToTarget.CreateSubKey("DefaultIcon"))
                                            using (RegistryKey cmdTarget = callToTarget.CreateSubKey("shell"))
                                            {
                                                if (iconTarget != null)
                                                    iconTarget.SetValue(null, _exePath_iconTarget);

                                                if (cmdTarget != null)
                                                {
                                                    using (RegistryKey openTarget = cmdTarget.CreateSubKey("open"))
                                                    {
                                                        if (openTarget != null)
                                                        {
                                                            using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                                            {
                                                                if (commandTarget != null)
                                                                    commandTarget.SetValue(null, _exePath_eventTarget);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // - micollab Protocol
                                        if (micollabTarget != null)
                                        {
                                            micollabTarget.SetValue(null, "URL:micollab Protocol", RegistryValueKind.String);
                                            micollabTarget.SetValue("EditFlags", 0x00000002, RegistryValueKind.DWord);
                                            micollabTarget.SetValue(URLPROTOCOL, string.Empty, RegistryValueKind.String);

                                            using (RegistryKey iconTarget = micollabTarget.CreateSubKey("DefaultIcon"))
                                            using (RegistryKey cmdTarget = micollabTarget.CreateSubKey("shell"))
                                            {
                                                if (iconTarget != null)
                                                    iconTarget.SetValue(null, _exePath_iconTarget);

                                                if (cmdTarget != null)
                                                {
                                                    using (RegistryKey openTarget = cmdTarget.CreateSubKey("open"))
                                                    {
                                                        if (openTarget != null)
                                                        {
                                                            using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                                            {
                                                                if (commandTarget != null)
                                                                    commandTarget.SetValue(null, _exePath_eventTarget);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // - Shell, default
                                if (shellTarget != null)
                                {
                                    // Default open command on the client key itself, using the
                                    // same %1 command line.
                                    using (RegistryKey openTarget = shellTarget.CreateSubKey("open"))
                                    {
                                        if (openTarget != null)
                                        {
                                            using (RegistryKey commandTarget = openTarget.CreateSubKey("command"))
                                            {
                                                if (commandTarget != null)
                                                    commandTarget.SetValue(null, _exePath_eventTarget);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Security.SecurityException e)         // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (System.UnauthorizedAccessException e)        // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (Exception e)
            {
                rk = null;
                ex = e;
            }
            // Abort point for stage three; stage four is then skipped.
            if (rk == null)
            {
                log(ILogger.ELogLevel.eError, nameof(Application), "RegisterAsDefaultApp-Exit: could not access HKLM\\Software\\Classes part 3 (msg={0})", ex != null ? ex.Message : "no msg");
                return;
            }
            rk.Dispose();

            ex = null;
            rk = null;
            // Stage four lists the application in RegisteredApplications, with the Capabilities
            // path as the value, which ties the two keys together.
            softwareClassesRoot = LOCMANDEXPECTEDKEY_REGISTERED_APPLICATIONS;
            try
            {
                // With writable true, CreateSubKey opens the key if it already exists, so other
                // values there are kept and only this one value is set or replaced.
                rk = Registry.CurrentUser.CreateSubKey(softwareClassesRoot, true);
                if (rk != null)
                {
                    // - MiCollab
                    rk.SetValue("MiCollab", LOCMANDEXPECTEDKEY_CAPABILITIES, RegistryValueKind.String);
                }
            }
            catch (System.Security.SecurityException e)         // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (System.UnauthorizedAccessException e)        // No HKCU permission
            {
                rk = null;
                ex = e;
            }
            catch (Exception e)
            {
                rk = null;
                ex = e;
            }
            if (rk == null)
            {
                log(ILogger.ELogLevel.eError, nameof(Application), "RegisterAsDefaultApp-Exit: could not access HKLM\\RegisteredApplications (msg={0})", ex != null ? ex.Message : "no msg");
                return;
            }
            rk.Dispose();

            // Reached only when all four stages produced a key.
            log(ILogger.ELogLevel.eInfo, nameof(Application), "RegisterAsDefaultApp-Exit");
        }

        // https://docs.microsoft.com/en-us/windows/desktop/wer/collecting-user-mode-dumps
        // registry keys under HKEY_CURRENT_USER\Software\Microsoft\Windows\Windows Error Reporting
        // LocalDumps Subkey - The LocalDumps subkey for WER contains settings for applications that store dumps locally
        public static void WriteDumpConfigToRegistry(string appExeName, string fldPath, int dumpCount = 2, int dumpType = 2, int dumpFlags = 0)
        {
            // Writes CustomDumpFlags, DumpCount and DumpType under LocalDumps\<appExeName> in the
            // current user's Windows Error Reporting key; with the defaults these are 0, 2 and 2.
            // The numbers are logged as strings through the params overload.
            log(ILogger.ELogLevel.eInfo, nameof(Application), "WriteDumpConfigToRegistry: name:{0},path:{1},count:{2},type:{3},flags:{4}", appExeName, fldPath, dumpCount.ToString(), dumpType.ToString(), dumpFlags.ToString());

            const string softwareClassesRoot = "Software\\Microsoft\\Windows\\Windows Error Reporting";
            RegistryKey microsoftTarget = null;

            try
            {
                // If the Windows Error Reporting key is missing, OpenSubKey returns null and the
                // chained CreateSubKey throws; the catch logs it and no dump setting is written.
                // LocalDumps itself is created when absent.
                microsoftTarget = Registry.CurrentUser.OpenSubKey(softwareClassesRoot, RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl).CreateSubKey("LocalDumps");
                if (microsoftTarget != null)
                {
                    // Subkey named after the executable, for example LocalDumps\x.exe, opened
                    // writable; repeated calls overwrite the same values.
                    using (RegistryKey appTarget = microsoftTarget.CreateSubKey(appExeName, true))
                    {
                        // DumpFolder is written as an expandable string, so environment variables
                        // in the path are expanded when it is read. An empty or null path writes
                        // no DumpFolder at all.
                        if (appTarget != null)
                        {
                            // https://docs.microsoft.com/en-us/windows/desktop/debug/minidumpwritedump#remarks
                            appTarget.SetValue("CustomDumpFlags", dumpFlags, RegistryValueKind.DWord);

                            // Maximum dumps to keep in the folder after which WER starts deleting old ones
                            appTarget.SetValue("DumpCount", dumpCount, RegistryValueKind.DWord);

                            // The type of dump wer should take
                            appTarget.SetValue("DumpType", dumpType, RegistryValueKind.DWord);

                            // Folder where WER stores the dumps
                            if (!string.IsNullOrEmpty(fldPath))
                                appTarget.SetValue("DumpFolder", fldPath, RegistryValueKind.ExpandString);

                            appTarget.Flush();
                        }
                    }
                    microsoftTarget.Flush();
                    microsoftTarget.Close();
                    microsoftTarget.Dispose();
                }
            }
            catch (Exception e)         // No HKCU permission
            {
                // Every error is logged and swallowed, so callers never see a failure; the exit
                // line below is logged either way.
                log(ILogger.ELogLevel.eError, nameof(Application), "WriteDumpConfigToRegistry- HKCU could not configure WER (msg={0})", e != null ? e.Message : "no msg");
            }

            log(ILogger.ELogLevel.eInfo, nameof(Application), "WriteDumpConfigToRegistry-Exit");
        }

        /// <summary>
        /// The setter logs the new value, shown as &lt;null&gt; when null, before storing it; the
        /// getter returns the empty string until it is set.
        /// </summary>
        public static string AppStoragePath
        {
            get { return _appStoragePath; }
            set { log(ILogger.ELogLevel.eInfo, "Elderix.WindowsIntergration", "Path={0}", value != null ? value : "<null>"); _appStoragePath = value; }
        }

        /// <summary>
        /// Read by RegisterAsDefaultApp as the crash dump folder; unlike AppStoragePath, its setter
        /// does not log.
        /// </summary>
        public static string AppStorageLogPath
        {
            get { return _appStorageLogPath; }
            set
            {
                _appStorageLogPath = value;
            }
        }
    }
}
