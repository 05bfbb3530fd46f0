/*
 * Bootstraps the desktop process and its embedded Chromium runtime. Main hands the arguments to
 * Start, which goes on only when SingleInstanceManager accepts this process. Start then hooks
 * process-wide exception logging, parses launch switches into static fields and constructs App,
 * whose constructor configures and initializes CefSharp before the WPF message loop runs. InitCef
 * reads RemoteDebugPort, NoTimezoneData and disabledtextscalling, so PreProcessArgs must run
 * before the App constructor. Startup and single-instance arguments go to Wrapper, with
 * tel:/callto: links first rebuilt by ProcessCallUri. A native suspend/resume callback, registered
 * before Run and removed in CleanShutdown, tracks the power mode in a static field and pauses or
 * restores plugins on each transition.
 */
using CefSharp;
using CefSharp.Wpf.HwndHost;
using Microsoft.Win32;
using Elderix.WindowsIntegration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using ucamobile.Properties;

namespace ucamobile
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application, ISingleInstanceApp
  {
    #region Config Values

    #endregion 

    #region Private Data

    private const string LOGTAG = "Application";

    // GetSystemMetrics index identifying a remote session
    private const int SM_REMOTESESSION = 0x1000;

    // reference to singleton instance 
    private static App _instance = null;

    // process ID
    internal static int ProcessId = 0;

    // environment e.g. STANDALONE, CITRIX, VMWARE
    internal static string AppEnvironment = "STANDALONE";
    internal static string NoTimezoneData = ""; // if specified the CEF chromium will be launched with no-icu-timezone-data flag.
    internal static string disabledtextscalling = ""; // if specified the CEF chromium will be launched with force-device-scale-factor different from 1.

    // the chrome remote debug port. Default value disables the feature
    internal static int RemoteDebugPort = 0;

    // app specific culture 
    internal static CultureInfo _customCulture = null;

    /// <summary>
    /// Last power mode seen by PowerEventhandler. It starts as Resume, so a resume notification
    /// with no suspend before it is ignored, and repeated notifications of the same kind run their
    /// work only once.
    /// </summary>
    public static PowerModes _currentPowerMode = PowerModes.Resume;

    #endregion

    #region Power Event Handler

    /// <summary>
    /// Held in a static field so the callback delegate inside it stays reachable for as long as
    /// native code may call it after registration.
    /// </summary>
    public static DEVICE_NOTIFY_SUBSCRIBE_PARAMS powerEventParams;
    /// <summary>
    /// Registration handle filled by PowerRegisterSuspendResumeNotification; IntPtr.Zero means not
    /// registered, which RegisterForPowerEvents checks before registering again.
    /// </summary>
    public static IntPtr _hPowerEventHandle = IntPtr.Zero;
    /// <summary>
    /// Unmanaged copy of powerEventParams allocated in RegisterForPowerEvents and released in
    /// UnregisterForPowerEvents, which resets it to IntPtr.Zero.
    /// </summary>
    public static IntPtr _pRecipient = IntPtr.Zero;
    /// <summary>
    /// Power broadcast type values that PowerEventhandler compares against its type argument:
    /// suspend and resume-from-suspend.
    /// </summary>
    public const int PBT_APMSUSPEND = 0x4;
    public const int PBT_APMRESUMESUSPEND = 0x7;
    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr RegisterSuspendResumeNotification(ref DEVICE_NOTIFY_SUBSCRIBE_PARAMS recipient, uint flagsref);
    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool UnregisterSuspendResumeNotification(ref IntPtr registrationHandle);
    /// <summary>
    /// Callback-based suspend/resume registration; the flags value selects whether recipient
    /// carries a callback or a window handle, and the call returns a Win32 status code.
    /// </summary>
    [DllImport("powrprof.dll", SetLastError = true)]
    private static extern uint PowerRegisterSuspendResumeNotification(uint flags,
        ref DEVICE_NOTIFY_SUBSCRIBE_PARAMS recipient, ref IntPtr registrationHandle);
    [DllImport("powrprof.dll", SetLastError = true)]
    private static extern uint PowerUnregisterSuspendResumeNotification(ref IntPtr registrationHandle);

    #endregion

    #region Public Accessors

    public static App Instance
    {
      get { return _instance; }
    }

    public static CultureInfo CustomCulture { get { return _customCulture; } }

    #endregion

    #region Configuration

    /// <summary>
    /// Chromium is initialized in the constructor, so every static switch that InitCef reads must
    /// already be set when Start creates the instance.
    /// </summary>
    public App()
    {
      InitCef();
    }

    /// <summary>
    /// Builds one CefSettings object from static fields, registry values and fixed switches, then
    /// initializes CEF once for the process. Each CefCommandLineArgs.Add puts a Chromium switch
    /// into the settings before Cef.Initialize consumes them at the end. Steps that can fail
    /// (registry, environment detection, culture) catch and log their own exceptions, so a failure
    /// there leaves a switch unset but still lets CEF start.
    /// </summary>
    public void InitCef()
    {
      RegistryKey key = null;
      int? gpuParam = null;
      var settings = new CefSharp.Wpf.HwndHost.CefSettings();

      // Registers the resource scheme on the settings, before initialization, so that pages can
      // load URLs that use the wrapper's custom scheme name.
      settings.RegisterScheme(new CefCustomScheme()
      {
        SchemeName = Wrapper.ResourceSchemeHandlerFactory.SchemeName,       
        SchemeHandlerFactory = new Wrapper.ResourceSchemeHandlerFactory()
      });

      settings.CachePath = AppStorage.getCacheDir();

      // Runs only when the reported CEF version string contains "129"; other runtime versions skip
      // the copy.
      if (Cef.CefVersion.Contains("129"))
      {
        AppStorage.CopyToDefault();
      }

      // A port is set only when PreProcessArgs accepted a value from 1 to 65535.
      // remote-allow-origins "*" lets a DevTools client from any origin connect to that port.
      if (RemoteDebugPort > 0)
      {
        settings.RemoteDebuggingPort = RemoteDebugPort;
        settings.CefCommandLineArgs.Add("remote-allow-origins", "*");
      }

      // disable same origin security to allow the establish websocket from file:/// to localhost i.e. from MiCollab to Plugin.
      settings.CefCommandLineArgs.Add("disable-web-security", "1");

      try
      {
        // CreateSubKey opens the per-user key, or creates it when absent, with write access so the
        // default below can be stored.
        using (key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Elderix\\MiCollab", true))
        {
          // An absent value defaults to 1, so the GPU is disabled unless the user stored 0. A
          // stored value that is not a DWORD makes the cast throw; the catch then leaves gpuParam
          // null and no disable-gpu switch is added.
          gpuParam = (int?)(key?.GetValue("DisableCefGpu") ?? 1);
          if (gpuParam > 0 && gpuParam != null)
          {
            settings.CefCommandLineArgs.Add("disable-gpu", "1");
          }
          // only set if registry not already defined. User can remove this value so there is less chance of this value being used
          if (key.GetValue("DisableCefGpu") == null)
          {
            // Storing 1 on first run makes the default visible in the registry, where it can be
            // set to 0 to enable the GPU on later launches.
            key.SetValue("DisableCefGpu", 1, RegistryValueKind.DWord);
            key.Flush();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "InitCef during launch: handled exception: msg=" + ex.Message + ", stack=" + ex.StackTrace);
      }
      // gpuParam is logged empty when the registry step threw before assigning it.
      Logger.i(LOGTAG, "InitCef: gpu:" + gpuParam);

      //Setting this flag for Operator Panel to work
      settings.CefCommandLineArgs.Add("enable-media-stream", "1");

      // Fills AppEnvironment here so the log lines below can report the platform;
      // Application_Startup runs the detection again later.
      GetAppEnvironment();

      // Both branches pass the same heap-size js-flags value and differ only in the extra timezone
      // flag. The comparison is case-insensitive because the value is uppercased here as well as
      // in PreProcessArgs.
      if (NoTimezoneData.ToUpper() == "YES")
      {
        settings.CefCommandLineArgs.Add("--js-flags", "--max_old_space_size=16000  --no-icu-timezone-data");
        Logger.i(LOGTAG, "ICU timezone data disabled for platform =" + AppEnvironment + ", NoTimezoneData argument=" + NoTimezoneData + " and chromium flag : --js-flags=--max_old_space_size=16000  --no-icu-timezone-data");
      }
      else
      {
        settings.CefCommandLineArgs.Add("--js-flags", "--max_old_space_size=16000");
        Logger.i(LOGTAG, "No ICU timezone data disabled for platform =" + AppEnvironment + ", NoTimezoneData argument=" + NoTimezoneData);
      }

      // Only the exact value YES, in any case, pins the device scale factor to 1; any other
      // --disabledtextscalling= value leaves scaling alone.
      if (disabledtextscalling.ToUpper() == "YES")
      {
        settings.CefCommandLineArgs.Add("force-device-scale-factor", "1");
        Logger.i(LOGTAG, "Scalling disabled = " + disabledtextscalling);
      }

      CefSharpSettings.FocusedNodeChangedEnabled = Wrapper.IsDeviceTouchEnabled(); // required if device is touch enabled      
      CefSharpSettings.SubprocessExitIfParentProcessClosed = true; // In Wrapper::CEFBrowser::Initialize() this is passed to web browser too

      // Reads the stored locale without writing one. If no valid locale is stored, CustomCulture
      // is null and the next line falls back to the current UI thread culture name.
      UpdateCustomCulture(null);
      settings.Locale = CustomCulture?.Name ?? CultureInfo.CurrentCulture.Name;
      Logger.i(LOGTAG, "InitCef: cef-locale:" + (settings.Locale ?? "0") + ", current:" + CultureInfo.CurrentCulture.Name);

      settings.LogSeverity = LogSeverity.Error; // LogSeverity.Info is useful for debugging cef logic.
      settings.LogFile = AppStorage.path("log", "cef-debug.log");
      settings.CefCommandLineArgs.Add("disable-background-timer-throttling", "1");
      settings.CefCommandLineArgs.Add("disable-site-isolation-trials", "1"); // this is to reduce 'unbounded' CPU and memory usage

      // user agent and version reporting
      settings.UserAgentProduct = "Chrome/" + Cef.ChromiumVersion + " MXPartnerNativeApp";

      // disable command line args for security reasons
      settings.CommandLineArgsDisabled = true;

      //Perform dependency check to make sure all relevant resources are in our output directory.
      Cef.Initialize(settings);
    }

    /// <summary>
    /// Sets AppEnvironment from the session type and logs the current Windows user. A SessionName
    /// beginning with RDP gives RDP, and one beginning with ICA gives CITRIX. Otherwise a nonzero
    /// SM_REMOTESESSION metric gives VMWARE, and zero gives STANDALONE. Example: SessionName
    /// "RDP-Tcp#3" is uppercased and cut to "RDP".
    /// </summary>
    private void GetAppEnvironment()
    {
      string env = "STANDALONE";
      // A SessionName shorter than three characters makes Substring throw, and the catch falls
      // back to STANDALONE. A missing SessionName gives null, so the system-metric test decides.
      try
      {
        // try RDP environmental variable
        env = Environment.GetEnvironmentVariable("SessionName")?.ToUpper().Substring(0, 3);

        // present in citrix environment. "picasso" value is for MMC citrix clients, ICA is native.
        env = (env == "RDP") ? "RDP" : (env == "ICA") ? "CITRIX" :

              //use SM_REMOTESESSION (0x1000) to identify environment.
                Wrapper.GetSystemMetrics(SM_REMOTESESSION) != 0 ? "VMWARE" : "STANDALONE";
        Logger.i(LOGTAG, "GetAppEnvironment: environment:" + env + " , Cef Version =" + Cef.CefVersion);
      }
      catch (Exception ex)
      {
        // if an exception is hit assume selecting STANDALONE is the appropriate default.
        Logger.e(LOGTAG, "GetAppEnvironment: Failed to detect the running mode, assuming the application is running in a non citrix environment. " + ex.Message);
        env = "STANDALONE";
      }
      // Written once at the end, so readers never see a partly detected value.
      AppEnvironment = env;

      #region application user per provisioning profile

      // Tries the Windows identity first and then the environment user and domain. Each step
      // swallows its own failure and leaves an empty string, so the final check below always
      // yields a non-empty name for the log.
      string wuser = string.Empty;

      try
      {
        wuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "GetAppEnvironment: Failed to detect current Windows identity." + ex.Message);
        wuser = string.Empty;
      }

      try
      {
        if (string.IsNullOrEmpty(wuser))
        {
          // generic API to return the current windows user
          wuser = Environment.UserDomainName + " \\ + " + Environment.UserName;
        }
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "GetAppEnvironment: Failed to detect current Windows env user." + ex.Message);
        wuser = string.Empty;
      }

      if (string.IsNullOrEmpty(wuser))
      {
        wuser = "unknown";
      }

      Logger.i(LOGTAG, "GetAppEnvironment:Windows user:" + wuser);

      #endregion
    }
    #endregion
    #region upperlayer Code
    /// <summary>
    /// Runs only for the process that SingleInstanceManager accepts; otherwise it returns without
    /// creating the App. The order matters: storage and logging are prepared first, then switches
    /// are parsed into statics, then App is constructed, which initializes CEF. Event handlers and
    /// power registration are attached before Run starts the message loop. Exceptions that reach
    /// this method are logged, and Start then returns normally.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    static void Start(string[] args)
    {
      try
      {

        if (SingleInstanceManager<App>.InitializeInstance(args))
        {
          // Subscribed before anything else can fail, so errors during the rest of startup are
          // still logged.
          AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomainUnhandledException);
          TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
          System.Windows.Forms.Application.ThreadException += Application_ThreadException;

          // Captured once for the process; other code can read it from the static field without
          // querying the process again.
          ProcessId = Process.GetCurrentProcess().Id;

          AppStorage.CheckStoragePath();  //This call is needed to create logger and copy file in default browser directory

          // Must come before new App(): the constructor calls InitCef, which reads the debug port,
          // timezone and scaling fields set here.
          App.PreProcessArgs(args);

          App app = new App();
          app.InitializeComponent();
          // Published only after InitializeComponent succeeds, so Instance stays null if
          // construction fails.
          App._instance = app;
          // Startup and Exit are attached before Run; WPF raises Startup from within Run, so a
          // later subscription would miss it.
          app.Exit += app.Application_Exit; 
          app.Startup += app.Application_Startup; 
          app.DispatcherUnhandledException += App_DispatcherUnhandledException;

          // Registered before Run so suspend/resume callbacks are handled for the whole lifetime
          // of the message loop.
          app.RegisterForPowerEvents();

          app.Run();
        }
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "Start:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "Start:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "Start:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "Start:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "Start:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }


    }

    /// <summary>
    /// WPF requires the entry thread to be STA. Any exception escaping Start ends the process with
    /// exit code 0.
    /// </summary>
    [STAThread]
    [HandleProcessCorruptedStateExceptions]
    static void Main(string[] args)
    {
      try
      {
        App.Start(args);
      }
      catch (Exception)
      {
        Environment.Exit(0);
      }
    }

    /// <summary>
    /// Each argument is trimmed and lowercased, then matched by substring against each known
    /// switch. A switch is used only when splitting on its token leaves exactly one non-empty part.
    /// Example: "--remotedebugport=9222" gives ["9222"], while a bare "--remotedebugport=" gives no
    /// parts and is ignored. Text before the token also gives two parts and is ignored.
    /// </summary>
    private static void PreProcessArgs(string[] args)
    {
      if (args == null || args.Count() < 1)
      {
        return;
      }
      foreach (var arg in args)
      {
        // Matching is case-insensitive because of this lowercase copy. The culture switch below
        // uses the raw arg so the culture name keeps its case.
        string _arg = arg.Trim().ToLower();

        // --remotedebugport
        if (_arg.Contains("--remotedebugport="))
        {
          var a = new string[] { "--remotedebugport=" };
          var pArgs = _arg.Split(a, StringSplitOptions.RemoveEmptyEntries);
          if (pArgs != null && pArgs.Count() == 1)
          {
            int val = -1;
            try
            {
              if (int.TryParse(pArgs[0], out val))
              {
                // Only valid TCP ports 1 to 65535 are accepted; anything else leaves
                // RemoteDebugPort at 0, which keeps remote debugging off.
                if (val > 0 && val < 65536)
                {
                  RemoteDebugPort = val;
                }
              }
            }
            catch
            {
              // use the previously set port value
            }
          }
        }

        // --audioducking
        if (_arg.Contains("--audioducking="))
        {
          // The ducking setting is stored under a per-user key named by the executable's product
          // name, so it persists across launches.
          var a = new string[] { "--audioducking=" };
          var pArgs = _arg.Split(a, StringSplitOptions.RemoveEmptyEntries);
          if (pArgs != null && pArgs.Count() == 1)
          {
            try
            {
              var version = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductName;
              RegistryKey key = null;
              using (key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Elderix\\" + version, true))
              {
                // Starts from the stored value, or 1 when absent. "off" gives 0 and "on" gives 1,
                // and any other word writes the existing value back unchanged. A stored non-DWORD
                // value makes the cast throw, and the catch skips the write.
                int ducking = (int)(key?.GetValue("Ducking") ?? 1);
                if (pArgs[0] == "off")
                {
                  ducking = 0;
                }
                else if (pArgs[0] == "on")
                {
                  ducking = 1;
                }
                key.SetValue("Ducking", ducking, RegistryValueKind.DWord);
                key.Flush();
              }
            }
            catch
            {
              // use the default value
            }
          }
        }

        // --notimezonedata
        if (_arg.Contains("--notimezonedata="))
        {
          var a = new string[] { "--notimezonedata=" };
          var pArgs = _arg.Split(a, StringSplitOptions.RemoveEmptyEntries);
          if (pArgs != null && pArgs.Count() == 1)
          {
            try
            {
              // Stored uppercased; InitCef only acts when the value equals YES.
              NoTimezoneData = pArgs[0].ToUpper();           
            }
            catch
            {
              // use the default value
            }
          }
        }

        // --disabledtextscalling
        if (_arg.Contains("--disabledtextscalling="))
        {
          var a = new string[] { "--disabledtextscalling=" };
          var pArgs = _arg.Split(a, StringSplitOptions.RemoveEmptyEntries);
          if (pArgs != null && pArgs.Count() == 1)
          {
            try
            {
              disabledtextscalling = pArgs[0].ToUpper();
            }
            catch
            {
              // use the default value
            }
          }
        }

        // --culture
        if (!string.IsNullOrWhiteSpace(arg) && arg.ToLower().StartsWith("--culture="))
        {
          // Uses StartsWith on the untrimmed argument, unlike the Contains checks above, so
          // leading spaces or text before "--culture=" keep this switch from matching.
          var c = arg.Remove(0, "--culture=".Length);
          if (c != null && c.Length > 0)
          {
            try
            {
              // CreateSpecificCulture turns a neutral name into a specific one, for example "fr"
              // into "fr-FR". UpdateCustomCulture then persists that name in the registry, so the
              // choice also applies to later launches.
              UpdateCustomCulture(CultureInfo.CreateSpecificCulture(c));
            }
            catch (CultureNotFoundException cx)
            {
              // An unknown culture name clears the custom culture for this run, but the previously
              // stored registry locale remains.
              _customCulture = null;
              Logger.Instance?.logException(cx, LOGTAG);
            }
            catch (Exception ex)
            {
              _customCulture = null;
              Logger.Instance?.logException(ex, LOGTAG);
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs synchronously on the UI thread through Dispatcher.Invoke. Settings are saved first,
    /// then the integration class factory is stopped, the wrapper and contact plugin are disposed,
    /// and power notifications are unregistered. Shutdown runs last. Any exception stops the
    /// sequence at that step, is logged by type, and skips the remaining steps including Shutdown.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    public void CleanShutdown()
    {
      this.Dispatcher?.Invoke(() =>
      {
        try
        {
          Logger.i(LOGTAG, "CleanShutdown");

          // save settings
          Settings.Default.Save();

          // Office stops seeing the program as its running IM provider
          Elderix.Communicator.OfficeIntegration.ClassFactoryInitRoutines.StopClassFactory();

          Wrapper.Instance?.Dispose();

          // Unlike Wrapper above, ContactPlugin.Instance is not null-checked, so a null instance
          // throws and lands in the catch below before power events are unregistered.
          ContactPlugin.Instance.Dispose();

          UnregisterForPowerEvents();

          // ucamobile.Application.Current.Exit() causes a COM exception in CEF in some situations (suspect using IPC and not using the in-memory service).
          // Access violation in 'Exit' is not catchable so it hard exits the program breaking logging and bugsplat.
          // Ok as a clean shutdown has been performed above so exit gracefully
          Shutdown();
        }
        catch (SEHException ex)
        {
          Logger.e(LOGTAG, "CleanShutdown:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
        }
        catch (ExternalException ex)
        {
          Logger.e(LOGTAG, "CleanShutdown:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
        }
        catch (InvalidComObjectException ex)
        {
          Logger.e(LOGTAG, "CleanShutdown:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
        }
        catch (MarshalDirectiveException ex)
        {
          Logger.e(LOGTAG, "CleanShutdown:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
        }
        catch (Exception ex)
        {
          Logger.e(LOGTAG, "CleanShutdown:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
        }

      });


    }

    // ISingleInstanceApp interface
    public bool SignalExternalCommandLineArgs(System.Collections.Generic.IList<string> args)
    {
      // Handles an argument list delivered through the ISingleInstanceApp interface on the UI
      // thread. The list is joined with spaces: an install shutdown marker shows and disposes the
      // main window, and tel:/callto: links are rebuilt and forwarded only when non-empty. Any
      // other text goes to Wrapper.SendInitMessage, and the window is shown and disposed when
      // sending fails. It always returns true.
      System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
      {
        // A null list becomes an empty string, which falls through to the last branch and is sent
        // as an empty init message.
        string text = args != null ? string.Join(" ", args) : "";
        Logger.i(LOGTAG, "SignalExternalCommandLineArgs:args=" + text);
        if (text.Contains("-install:shutdown"))
        {
          ucamobile.MainWindow.Instance?.ForceShowWindow();
          ucamobile.MainWindow.Instance?.SafeDispose();
        }
        else if (text.StartsWith("tel:") || text.StartsWith("callto:"))
        {
          var uri = "";
          // When ProcessCallUri finds nothing, the link is dropped rather than sent raw, unlike
          // Application_Startup, which falls back to the raw text.
          if (!string.IsNullOrEmpty(uri = ProcessCallUri(text)))
          {
            Wrapper.SendInitMessage(uri);
          }
        }
        else
        {
          // prevents UCA windows hiding behind Required window after UC named pipes are reconnected.
          if (!Wrapper.SendInitMessage(text))
          {
            ucamobile.MainWindow.Instance?.ForceShowWindow();
            ucamobile.MainWindow.Instance?.SafeDispose();
          }
        }
      });
      return true;
    }
    #endregion
    #region Application event handlers

    /// <summary>
    /// Runs on the UI thread when WPF starts the application. It re-detects the environment and
    /// starts the wrapper with the startup arguments joined by spaces. A tel:/callto: link is
    /// rebuilt by ProcessCallUri first, and if that yields an empty string the raw text is passed
    /// instead. Exceptions are logged by type and do not stop the application.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void Application_Startup(object sender, StartupEventArgs e)
    {
      try
      {
        System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
        {

          GetAppEnvironment();

          string arg = string.Join(" ", e.Args);
          var uri = "";
          if ((arg.StartsWith("tel:") || arg.StartsWith("callto:")) && !string.IsNullOrEmpty(uri = ProcessCallUri(arg)))
          {
            Wrapper.init(uri);
          }
          else
          {
            Wrapper.init(arg);
          }
          string text = string.Format("Application_Startup: sender({0}), args({1})",
              sender != null ? sender.ToString() : "<null>",
              e.Args != null ? string.Join(",", e.Args) : "null");
          Logger.i(LOGTAG, text);
        });
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "Application_Startup:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "Application_Startup:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "Application_Startup:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "Application_Startup:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "Application_Startup:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    private void Application_Exit(object sender, ExitEventArgs e)
    {
      try
      {
        System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
        {
          Logger.i(LOGTAG, "Application_Exit(" + e.ApplicationExitCode.ToString() + ")");
          // Clearing the singleton makes App.Instance return null once the application has exited.
          _instance = null;
        });
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "Application_Exit:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "Application_Exit:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "Application_Exit:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "Application_Exit:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "Application_Exit:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    /// <summary>
    /// Setting Handled keeps the WPF dispatcher running after an unhandled UI-thread exception; the
    /// exception is only logged.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    static void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      try
      {
        e.Handled = true;
        string msg = string.Format("Dispatcher exception (type={0}): sender({1}), message={2}, stack={3}",
            e.Exception.GetType().Name,
            sender != null ? sender.ToString() : "<null>",
            e.Exception.Message,
            e.Exception.StackTrace);
        Logger.e(LOGTAG, msg);
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "App_DispatcherUnhandledException:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "App_DispatcherUnhandledException:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "App_DispatcherUnhandledException:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "App_DispatcherUnhandledException:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "App_DispatcherUnhandledException:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      try
      {
        // ExceptionObject need not derive from Exception; in that case only the generic text is
        // logged.
        Exception ex = e.ExceptionObject as Exception;
        string msg = "AppDomain exception";
        if (ex != null)
        {
          msg = string.Format("AppDomain exception (type={0}): sender({1}), exception={2}, stack={3}",
            ex.GetType().Name,
            sender != null ? sender.ToString() : "<null>",
            ex.Message,
            ex.StackTrace);
        }
        Logger.e(LOGTAG, msg);
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "AppDomainUnhandledException:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "AppDomainUnhandledException:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "AppDomainUnhandledException:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "AppDomainUnhandledException:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "AppDomainUnhandledException:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
    {
      try
      {
        string msg = string.Format("1st chance exception (type={0}): sender({1}), exception={2}, stack={3}",
            e.Exception.GetType().Name,
            sender != null ? sender.ToString() : "<null>",
            e.Exception.Message,
            e.Exception.StackTrace);
        Logger.e(LOGTAG, msg);
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "CurrentDomain_FirstChanceException:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "CurrentDomain_FirstChanceException:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "CurrentDomain_FirstChanceException:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "CurrentDomain_FirstChanceException:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "CurrentDomain_FirstChanceExceptiont:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    static void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
    {
      try
      {
        // Marking the exception observed keeps the runtime's unobserved-task policy from
        // escalating it; it is then logged.
        e.SetObserved();
        string msg = string.Format("Task exception (type={0}): sender({1}), exception={2}, stack={3}",
            e.Exception.GetType().Name,
            sender != null ? sender.ToString() : "<null>",
            e.Exception.Message,
            e.Exception.StackTrace);
        Logger.e(LOGTAG, msg);
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "TaskScheduler_UnobservedTaskExceptio:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "TaskScheduler_UnobservedTaskExceptio:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "TaskScheduler_UnobservedTaskExceptio:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "TaskScheduler_UnobservedTaskExceptio:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "TaskScheduler_UnobservedTaskExceptio:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    /// <summary>
    /// Logs exceptions raised on Windows Forms threads, which Start routes here through
    /// Application.ThreadException.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
      try
      {
        string msg = string.Format("Thread exception (type={0}): sender({1}), exception={2}, stack={3}",
            e.Exception.GetType().Name,
            sender != null ? sender.ToString() : "<null>",
            e.Exception.Message,
            e.Exception.StackTrace);
        Logger.e(LOGTAG, msg);
      }
      catch (SEHException ex)
      {
        Logger.e(LOGTAG, "Application_ThreadException:SEH Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (ExternalException ex)
      {
        Logger.e(LOGTAG, "Application_ThreadException:External Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (InvalidComObjectException ex)
      {
        Logger.e(LOGTAG, "Application_ThreadException:Invalid COM Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (MarshalDirectiveException ex)
      {
        Logger.e(LOGTAG, "Application_ThreadException:MSH-Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "Application_ThreadException:Exception:" + ex.Message + ", stack:" + ex.StackTrace);
      }
    }

    private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
    {
      Logger.i(LOGTAG, "SystemEvents_PowerModeChanged: mode:" + e.Mode);
      //status change useless. delta between suspend & resume is enough
      //status change compromise the resume state if setpowermode is used
      switch (e.Mode)
      {
        case PowerModes.Suspend:
          _currentPowerMode = PowerModes.Suspend;
          MDMPlugin.Supend(true);
          UcaPlugin.Instance?.DisposeNetworkListener(); // Report network change when we listen to SystemEvents_PowerModeChanged Suspend event
          PspPlugin.Instance?.processAppExit();
          break;
        case PowerModes.Resume:
          _currentPowerMode = PowerModes.Resume;
          MDMPlugin.Supend(false);
          UcaPlugin.Instance?.initNetworkListener(UcaPlugin.Instance?.m_straHosts, UcaPlugin.Instance?.m_iaPorts, UcaPlugin.Instance?.m_straTypes); // Report network change when we listen to SystemEvents_PowerModeChanged Resume event
          break;
        case PowerModes.StatusChange:
          // log only
          break;

      }
    }
    #endregion

    #region Wrapper.CefHost augmentation

    /// <summary>
    /// Persists and reloads the locale under the per-user registry key named by the assembly's
    /// product. A non-empty custom culture is written first, and then the stored value is always
    /// read back, so _customCulture reflects the registry rather than the argument. A null argument
    /// only reads. An empty or invalid stored name, or any registry failure, leaves _customCulture
    /// null.
    /// </summary>
    private static void UpdateCustomCulture(CultureInfo custom = null)
    {
      try
      {
        RegistryKey key = null;
        // FirstOrDefault returns null when the assembly has no product attribute; reading Product
        // then throws and the catch clears the culture.
        string product = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), true).OfType<AssemblyProductAttribute>().FirstOrDefault().Product;
        using (key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Elderix\\" + product, true))
        {
          if (custom != null && !string.IsNullOrWhiteSpace(custom.Name))
          {
            key.SetValue("Locale", custom.Name, RegistryValueKind.String);
            key.Flush();
          }
          string name = (string)key?.GetValue("Locale");
          if (!string.IsNullOrWhiteSpace(name))
          {
            _customCulture = CultureInfo.CreateSpecificCulture(name);
          }
          else
          {
            _customCulture = null;
          }
          Logger.i(LOGTAG, "UpdateCustomCulture:current:" + (_customCulture?.Name ?? "null"));
        }
      }
      catch (Exception ex)
      {
        Logger.e(LOGTAG, "UpdateCustomCulture:exception msg=" + ex.Message + ", stack=" + ex.StackTrace);
        _customCulture = null;
      }
    }

    #endregion


    /// <summary>
    /// Rebuilds a tel:/callto: link keeping only the number and the parameters whose names are in
    /// URIParams. The input is split on the scheme prefixes and on ; ? &amp; separators, empty
    /// parts are dropped, and the first part is always kept as the number. Example:
    /// "callto:123;a=1&amp;b=2", with both parameters accepted, splits to ["123","a=1","b=2"] and
    /// returns "tel:123?a=1&amp;b=2". Input with no parts returns an empty string.
    /// </summary>
    private static string ProcessCallUri(string telUri)
    {
      StringBuilder result = new StringBuilder(telUri.Length);
      // Separators are removed rather than kept, so the output is rebuilt with a single ? and &
      // joins no matter which separators the input used.
      var all = telUri.Split(new string[] { "tel:", "callto:", ";", "?", "&" }, StringSplitOptions.RemoveEmptyEntries);

      List<string> supportedParams = new System.Collections.Generic.List<string>();
      // Every URIParams member is a candidate; a part is kept when its lowercased text starts with
      // a member's lowercased string form.
      var values = Enum.GetValues(typeof(URIParams)) as URIParams[];
      var enums = values?.ToList();

      // divide the call schema into parts
      for (int index = 0; index < (all?.Count() ?? 0); index++)
      {
        Logger.i(LOGTAG, "ProcessCallUri:checking param:" + all[index]);

        // first element is the phone number
        if (index == 0)
        {
          // The first part is kept without checking, so even a bare number with no parameters
          // produces "tel:number".
          supportedParams.Add(all[index]);
        }
        else
        {
          string a = all[index].ToLower();
          // anything else would be the additional parameters and need to match with the supported list
          if (enums?.Exists(listItem =>
          {
            var b = listItem.GetEnumAsString().ToLower();
            return a.StartsWith(b);
          }) == true)
          {
            supportedParams.Add(all[index]);
          }
        }
      }

      Logger.i(LOGTAG, "ProcessCallUri: found supported params:" + string.Join(",", supportedParams));
      // count tracks position: item 0 gets the tel: prefix plus ? when more follow, item 1 is
      // appended directly after that ?, and items 2 and later are each prefixed with &.
      int count = 0;
      supportedParams?.ForEach((item) =>
      {
        if (count == 0)
        {
          result.Append("tel:").Append(item);
          if(supportedParams.Count>1)
          {
            result.Append("?");
          }
        }
        else if (count > 1)
        {
          result.Append("&").Append(item);
        }
        else
        {
          result.Append(item);
        }
        count++;
      });

      Logger.i(LOGTAG, "ProcessCallUri:result:" + result.ToString());
      // count is zero only when the split produced no parts, and then the method returns an empty
      // string.
      if (count > 0)
      {
        return result.ToString();
      }
      return "";
    }

    /// <summary>
    /// Registers PowerEventhandler for native suspend/resume callbacks. An existing registration is
    /// removed first, so calling this twice does not leave two registrations. The returned status
    /// and handle are logged, and exceptions are logged and swallowed, which leaves the handle at
    /// zero.
    /// </summary>
    internal void RegisterForPowerEvents()
    {
      if (IntPtr.Zero != _hPowerEventHandle)
      {
        UnregisterForPowerEvents();
      }
      if (IntPtr.Zero == _hPowerEventHandle)
      {
        try
        {
          Logger.i(LOGTAG, "RegisterForPowerEvents:_hPowerEventHandle:" + _hPowerEventHandle.ToString());
          // The callback goes in a new struct held by the static powerEventParams, and the handle
          // comes back through _hPowerEventHandle.
          powerEventParams = new DEVICE_NOTIFY_SUBSCRIBE_PARAMS();
          powerEventParams.Callback = new PowerEventCallback(PowerEventhandler);
          powerEventParams.Context = IntPtr.Zero;
          _pRecipient = Marshal.AllocHGlobal(Marshal.SizeOf(powerEventParams));
          Marshal.StructureToPtr(powerEventParams, _pRecipient, true);

          // 2 is for full callback(pass in callback) and 0 is for handle callback(pass in window handle)
          uint res = PowerRegisterSuspendResumeNotification(2, ref powerEventParams, ref _hPowerEventHandle);
          Logger.i(LOGTAG, "RegisterForPowerEvents: result:" + res.ToString() + ", handle:" + _hPowerEventHandle.ToString());
        }
        catch (Exception ex)
        {
          Logger.e(LOGTAG, "RegisterForPowerEvents: exception occurred:" + ex.Message);
        }
      }
    }

    /// <summary>
    /// Unregisters unconditionally, even when no handle is held, and logs the status. It then frees
    /// the unmanaged recipient copy and resets both fields to zero, so RegisterForPowerEvents can
    /// run again afterwards.
    /// </summary>
    internal void UnregisterForPowerEvents()
    {
      uint res = PowerUnregisterSuspendResumeNotification(ref _hPowerEventHandle);
      Logger.i(LOGTAG, "UnregisterForPowerEvents:result:" + res.ToString() + ", ptr:" + _hPowerEventHandle.ToString() + ", recipient:" + _pRecipient.ToString());

      // Freed only after the unregister call above, so native code no longer refers to the
      // registration when the memory is released.
      if (IntPtr.Zero != _pRecipient)
      {
        Marshal.FreeHGlobal(_pRecipient);
        _pRecipient = IntPtr.Zero;
      }

      if (IntPtr.Zero != _hPowerEventHandle)
      {
        _hPowerEventHandle = IntPtr.Zero;
      }
    }

    /// <summary>
    /// Native suspend/resume callback. It acts only when the event changes _currentPowerMode, so
    /// repeated notifications of the same kind are ignored. Suspend notifies the wrapper, reports
    /// the network as down, suspends MDM, disposes the network listener and clears the
    /// initial-report flag. Resume notifies the wrapper, resumes MDM and rebuilds the listener from
    /// the plugin's stored hosts, ports and types. Other event types are only logged.
    /// </summary>
    public static int PowerEventhandler(IntPtr context, int type, IntPtr setting)
    {
      Logger.i(LOGTAG, "PowerEventhandler:context:" + (context != IntPtr.Zero ? context.ToString() : "null") + ", type:" + type.ToString() + ", setting:" + (setting != IntPtr.Zero ? setting.ToString() : "null") + ", current:" + _currentPowerMode.ToString());

      switch (type)
      {
        case App.PBT_APMSUSPEND:
          // computer is about to fall asleep
          if (PowerModes.Suspend != _currentPowerMode)
          {
            _currentPowerMode = PowerModes.Suspend;
            Wrapper.Instance?.PowerModeChangedHandler(null, new Microsoft.Win32.PowerModeChangedEventArgs(PowerModes.Suspend));
            // Network down is reported before the listener is disposed, so this report is sent
            // while the listener still exists.
            UcaPlugin.Instance?.reportNetworkStateChange(0, true); // report network down when we listen to power event
            MDMPlugin.Supend(true);
            UcaPlugin.Instance?.DisposeNetworkListener(); // dispose network listener only on power suspend event
            if (UcaPlugin.Instance != null) UcaPlugin.Instance.InitialNetworkStateReported = false; // update the local flag to false to trigger reportNetworkStateChange after 30s
          }
          break;
        case App.PBT_APMRESUMESUSPEND:
          if (PowerModes.Resume != _currentPowerMode)
          {
            _currentPowerMode = PowerModes.Resume;
            Wrapper.Instance?.PowerModeChangedHandler(null, new Microsoft.Win32.PowerModeChangedEventArgs(PowerModes.Resume));
            MDMPlugin.Supend(false);
            // Rebuilds the listener from the lists the plugin already holds; if the plugin is
            // null, the whole call is skipped.
            UcaPlugin.Instance?.initNetworkListener(UcaPlugin.Instance?.m_straHosts, UcaPlugin.Instance?.m_iaPorts, UcaPlugin.Instance?.m_straTypes);  // Recreate UDP network change listener when computer is back awake
          }
          break;
      }

      // Zero is returned for every event type, including ones this switch ignores.
      return 0;
    }
  }
}
