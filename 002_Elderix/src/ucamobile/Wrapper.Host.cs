using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using CefSharp;
using CefSharp.Wpf.HwndHost;
using Elderix.Communicator.OfficeIntegration;
using Elderix.WindowsIntegration;
using Elderix.WindowsIntegration.Geo;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ucamobile
{
    /// <summary>
    /// The browser host: init opens the main window with the page, offers the page its plug-ins
    /// and registers the program with Windows; the plug-ins reach the page through runJS.
    /// </summary>
    partial class Wrapper : IDisposable
    {
        private const string LOGTAG = "Wrapper";

        // the web client, installed in the web folder beside the executable
        internal const string START_PAGE = ResourceSchemeHandlerFactory.SchemeName + "://web/index.html";

        // GetSystemMetrics index of the digitizer's state, and its ready flag
        private const int SM_DIGITIZER = 94;
        private const int NID_READY = 0x80;

        private static Wrapper _instance = null;

        private readonly IWebBrowser browser;
        // start arguments that wait for the page to load
        private readonly List<string> pendingInitMessages = new List<string>();
        private NotificationPlugin notifications;

        /// <summary>
        /// The plug-ins with a view in the main window, by the name the page knows them by.
        /// </summary>
        internal readonly Dictionary<string, IUIPlugin> uiPlugins = new Dictionary<string, IUIPlugin>();

        [DllImport("user32.dll")]
        internal static extern int GetSystemMetrics(int nIndex);

        internal Wrapper(IWebBrowser browser)
        {
            this.browser = browser;
            browser.FrameLoadEnd += OnFrameLoadEnd;
            _instance = this;
        }

        public static Wrapper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Starts the program's window and page; arg (a tel: link or the start arguments) is handed
        /// to the page once it has loaded.
        /// </summary>
        public static void init(string arg)
        {
            Logger.i(LOGTAG, "init: arg:" + arg);

            string exePath = Assembly.GetExecutingAssembly().Location;
            string product = FileVersionInfo.GetVersionInfo(exePath).ProductName;
            Configuration.SetLogger(Logger.Instance);
            Configuration.AppStoragePath = AppStorage.AppDataDirectory;
            Configuration.AppStorageLogPath = AppStorage.getLogDir();
            Configuration.RegisterAsDefaultApp(product, product, exePath);

            // the plug-ins' properties are bound too, which needs the synchronous binding
            CefSharpSettings.WcfEnabled = true;
            var window = new MainWindow();
            var chromium = new ChromiumWebBrowser(START_PAGE);
            var wrapper = new Wrapper(chromium);
            if (!string.IsNullOrEmpty(arg))
            {
                SendInitMessage(arg);
            }
            wrapper.RegisterPlugins(chromium.JavascriptObjectRepository, window);
            wrapper.RegisterPage(chromium.JavascriptObjectRepository, MAIN_PAGE);
            // Office's presence server, with this page for its calls, and the program as Office's IM provider
            ClassFactoryInitRoutines.StartClassFactory(wrapper);
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(true, true);
            window.SetBrowser(chromium);
            window.Show();
        }

        private void RegisterPlugins(IJavascriptObjectRepository repository, MainWindow window)
        {
            var psp = new PspPlugin(this);
            uiPlugins["pspPlugin"] = psp;
            repository.Register("pspPlugin", psp, false, BindingOptions.DefaultBinder);

            repository.Register("ucaPlugin", new UcaPlugin(this), false, BindingOptions.DefaultBinder);

            // the page's presence updates for Office (updateStatusFromClient)
            repository.Register("officePlugin", UCContactManager.Instance, false, BindingOptions.DefaultBinder);

            var contacts = ContactPlugin.Instance;
            contacts.ContactsChanged += (sender) => callback("CONTACT_PLUGIN", new JObject(new JProperty("type", "contactsChanged")));
            repository.Register("contactPlugin", contacts, false, BindingOptions.DefaultBinder);

            notifications = NotificationPlugin.getNotificationPlugin();
            notifications.NotifIcon = window.NotifyIcon;
            notifications.ActivatedCallback += (n) =>
            {
                window.ForceShowWindow();
                callback("NOTIFICATION_PLUGIN", new JObject(new JProperty("type", "activated"), new JProperty("notification", JObject.FromObject(n))));
            };
            notifications.DismissedCallback += (n) =>
                callback("NOTIFICATION_PLUGIN", new JObject(new JProperty("type", "dismissed"), new JProperty("notification", JObject.FromObject(n))));
            notifications.OnFlashStatusRequested += window.FlashTaskbar;
            repository.Register("notificationPlugin", notifications, false, BindingOptions.DefaultBinder);

            repository.Register("locationPlugin", LocationPlugin.Instance, false, BindingOptions.DefaultBinder);
        }

        /// <summary>
        /// Hands the page a start argument: a tel: link or a later launch's arguments. Until the
        /// page has loaded it waits; false when the program has no page.
        /// </summary>
        public static bool SendInitMessage(string message)
        {
            Wrapper wrapper = _instance;
            if (wrapper == null)
            {
                Logger.i(LOGTAG, "SendInitMessage: no page for:" + message);
                return false;
            }
            lock (wrapper.pendingInitMessages)
            {
                if (!wrapper.browser.CanExecuteJavascriptInMainFrame)
                {
                    wrapper.pendingInitMessages.Add(message);
                    return true;
                }
            }
            wrapper.callback("UCA_PLUGIN", new JObject(new JProperty("type", "init"), new JProperty("msg", message)));
            return true;
        }

        private void OnFrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (!e.Frame.IsMain)
            {
                return;
            }
            string[] messages;
            lock (pendingInitMessages)
            {
                messages = pendingInitMessages.ToArray();
                pendingInitMessages.Clear();
            }
            foreach (string message in messages)
            {
                SendInitMessage(message);
            }
        }

        /// <summary>
        /// True when a touch digitizer is ready.
        /// </summary>
        public static bool IsDeviceTouchEnabled()
        {
            return (GetSystemMetrics(SM_DIGITIZER) & NID_READY) != 0;
        }

        /// <summary>
        /// Runs the script in the page without waiting for it; callable from any thread. With no
        /// page loaded the script is dropped.
        /// </summary>
        public void runJS(string script)
        {
            runJS(browser, script);
        }

        private static void runJS(IWebBrowser page, string script)
        {
            try
            {
                if (page.CanExecuteJavascriptInMainFrame)
                {
                    page.ExecuteScriptAsync(script);
                }
                else
                {
                    Logger.d(LOGTAG, "runJS: no page");
                }
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "runJS: exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Hands a message to the page's object of a plug-in, as PspPlugin does with PSP_PLUGIN.
        /// </summary>
        internal void callback(string pageObject, JObject message)
        {
            callback(browser, pageObject, message);
        }

        private static void callback(IWebBrowser page, string pageObject, JObject message)
        {
            runJS(page, "try {" + pageObject + ".callback(" + message.ToString(Formatting.None) + ");} catch(e) {" + JS_OBJECT + ".log(e);}");
        }

        /// <summary>
        /// Tells the page that the computer goes to sleep or has woken up.
        /// </summary>
        public void PowerModeChangedHandler(object sender, PowerModeChangedEventArgs e)
        {
            Logger.i(LOGTAG, "PowerModeChangedHandler: mode:" + e.Mode);
            callback("UCA_PLUGIN", new JObject(new JProperty("type", "power"), new JProperty("mode", e.Mode.ToString())));
        }

        /// <summary>
        /// Stops the plug-ins while the page is still there to hear it, then the browser and CEF.
        /// </summary>
        public void Dispose()
        {
            Logger.i(LOGTAG, "Dispose");
            stopAwayTimer();
            unloadAudioFile();
            PspPlugin.Instance?.processAppExit();
            UcaPlugin.Instance?.DisposeNetworkListener();
            notifications?.Uninitialise();
            LocationPlugin.Instance.Dispose();
            browser.FrameLoadEnd -= OnFrameLoadEnd;
            browser.Dispose();
            Cef.Shutdown();
            _instance = null;
        }

        /// <summary>
        /// Serves the files beside the executable to the page: resource://web/index.html is the
        /// file web\index.html.
        /// </summary>
        public class ResourceSchemeHandlerFactory : ISchemeHandlerFactory
        {
            public const string SchemeName = "resource";

            public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
            {
                var uri = new Uri(request.Url);
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
                if (File.Exists(file))
                {
                    return ResourceHandler.FromFilePath(file);
                }
                Logger.e(LOGTAG, "ResourceSchemeHandlerFactory: not found:" + request.Url);
                return ResourceHandler.ForErrorMessage("Not found: " + request.Url, HttpStatusCode.NotFound);
            }
        }
    }
}
