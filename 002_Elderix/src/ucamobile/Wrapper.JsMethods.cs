using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CefSharp;
using CefSharp.Wpf.HwndHost;
using Elderix.WindowsIntegration;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ucamobile
{
    /// <summary>
    /// What the pages ask of the host through their JsWrapper: the program itself, mail, the away
    /// timer, settings, the plug-ins' views, further windows, downloads and audio files. Answers
    /// that come later reach the page as UCA_PLUGIN.callback messages.
    /// </summary>
    partial class Wrapper : IMDMObserver<AudioInformation>
    {
        // the name each page knows its JsWrapper by, and the name of the main page
        internal const string JS_OBJECT = "tmts";
        internal const string MAIN_PAGE = "main";

        private const string JSLOGTAG = "Page";

        // pluginUiControl actions; any other (1) moves the view
        private const int PLUGIN_UI_SHOW = 0;
        private const int PLUGIN_UI_REMOVE = 2;

        // downloads, and the decrypted copies of encrypted audio files while they are played
        internal const string DOWNLOAD_DIRECTORY = "downloads";
        internal static readonly string AUDIO_DIRECTORY = Path.Combine(DOWNLOAD_DIRECTORY, "play");

        // the default multimedia device (MDMManager's device mask)
        private const uint AUDIO_DEVICES = 1u;

        // SetThreadExecutionState: keeps the computer from sleeping while set
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        // Simple MAPI: the system's mail client composes the message in its own window
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int MAPI_E_FAILURE = 2;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class MapiMessageW
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct MapiRecipDescW
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct MapiFileDescW
        {
            public int reserved;
            public int flags;
            public int position;
            public string pathName;
            public string fileName;
            public IntPtr fileType;
        }

        [DllImport("mapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int MAPISendMailW(IntPtr session, IntPtr uiParam, MapiMessageW message, int flags, int reserved);

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        // the further pages by their name, and those that are hidden instead of closed
        private readonly Dictionary<string, IWebBrowser> windows = new Dictionary<string, IWebBrowser>();
        private readonly HashSet<string> persistentWindows = new HashSet<string>();

        private readonly object awayLock = new object();
        private Utils.Timeout awayTimer;

        // the file the media device manager plays for the page (a decrypted copy for an encrypted one)
        internal string audioFile;
        private int audioSecond = -1;

        /// <summary>
        /// Offers the page its host as tmts; name is how the page is known to the others.
        /// </summary>
        private void RegisterPage(IJavascriptObjectRepository repository, string name)
        {
            repository.Register(JS_OBJECT, new JsWrapper(this, name), false, BindingOptions.DefaultBinder);
        }

        #region program

        public void log(string message)
        {
            Logger.i(JSLOGTAG, message);
        }

        /// <summary>
        /// Closes the program and starts it again once this process has let go of its single
        /// instance, so the new one does not just hand its arguments back to this one.
        /// </summary>
        public void forceRestart()
        {
            Logger.i(LOGTAG, "forceRestart");
            App app = App.Instance;
            app.Dispatcher.Invoke(() =>
            {
                app.Exit += (s, e) =>
                {
                    SingleInstanceManager<App>.Release();
                    Process.Start(Assembly.GetEntryAssembly().Location);
                };
                MainWindow.Instance.SafeDispose();
            });
        }

        public string getPlatformData()
        {
            var data = new JObject(
                new JProperty("environment", App.AppEnvironment),
                new JProperty("culture", (App.CustomCulture ?? CultureInfo.CurrentCulture).Name),
                new JProperty("version", FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion),
                new JProperty("os", Environment.OSVersion.VersionString));
            Logger.i(LOGTAG, "getPlatformData: " + data.ToString(Formatting.None));
            return data.ToString(Formatting.None);
        }

        /// <summary>
        /// While the page is in telephony mode the computer does not go to sleep, so calls keep
        /// reaching it. The state belongs to the thread that sets it: the UI thread.
        /// </summary>
        public void setTelephonyMode(bool telephonymode)
        {
            Logger.i(LOGTAG, "setTelephonyMode: " + telephonymode);
            OnUiThread(() => SetThreadExecutionState(telephonymode ? ES_CONTINUOUS | ES_SYSTEM_REQUIRED : ES_CONTINUOUS));
        }

        public String loadText(String setting)
        {
            return AppStorage.loadText(setting);
        }

        public void saveText(String setting, String data)
        {
            AppStorage.saveText(setting, data);
        }

        #endregion

        #region mail

        /// <summary>
        /// True when Windows has a default mail client.
        /// </summary>
        public bool checkIfEmailClientInstalled()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = root.OpenSubKey(@"SOFTWARE\Clients\Mail"))
                {
                    if (!string.IsNullOrEmpty(key?.GetValue("") as string))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a new message in the mail client, with the file (a path) attached under
        /// attachmentName; returns the Simple MAPI result, 0 when it was sent.
        /// </summary>
        public int sendEmail(string address, string subject, string body, string filename, string attachmentName)
        {
            Logger.i(LOGTAG, "sendEmail: to:" + address + ", file:" + filename);
            int result = MAPI_E_FAILURE;
            var message = new MapiMessageW { subject = subject, noteText = body };
            try
            {
                if (!string.IsNullOrEmpty(address))
                {
                    message.recips = ToNative(new MapiRecipDescW { recipClass = MAPI_TO, name = address, address = "SMTP:" + address });
                    message.recipCount = 1;
                }
                if (!string.IsNullOrEmpty(filename))
                {
                    message.files = ToNative(new MapiFileDescW { position = -1, pathName = filename, fileName = attachmentName });
                    message.fileCount = 1;
                }
                // the client's compose window is modal: it gets an STA thread of its own
                var thread = new Thread(() =>
                {
                    try
                    {
                        result = MAPISendMailW(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                    }
                    catch (Exception ex)
                    {
                        Logger.e(LOGTAG, "sendEmail: exception:" + ex.Message);
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            finally
            {
                FreeNative(message.recips, typeof(MapiRecipDescW));
                FreeNative(message.files, typeof(MapiFileDescW));
            }
            Logger.i(LOGTAG, "sendEmail: result:" + result);
            return result;
        }

        private static IntPtr ToNative(object structure)
        {
            IntPtr native = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
            Marshal.StructureToPtr(structure, native, false);
            return native;
        }

        private static void FreeNative(IntPtr native, Type type)
        {
            if (native != IntPtr.Zero)
            {
                Marshal.DestroyStructure(native, type);
                Marshal.FreeHGlobal(native);
            }
        }

        #endregion

        #region away timer

        /// <summary>
        /// Tells the page (type "away") when timeoutLength milliseconds pass without an update.
        /// </summary>
        public void startAwayTimer(int timeoutLength)
        {
            Logger.i(LOGTAG, "startAwayTimer: " + timeoutLength);
            lock (awayLock)
            {
                awayTimer?.Stop();
                awayTimer = new Utils.Timeout((uint)timeoutLength, OnAway);
                awayTimer.Start();
            }
        }

        public void stopAwayTimer()
        {
            lock (awayLock)
            {
                awayTimer?.Stop();
                awayTimer = null;
            }
        }

        /// <summary>
        /// Starts the countdown again, with the new length; a stopped timer stays stopped.
        /// </summary>
        public void updateAwayTimer(int timeoutLength)
        {
            lock (awayLock)
            {
                if (awayTimer != null)
                {
                    startAwayTimer(timeoutLength);
                }
            }
        }

        private void OnAway()
        {
            Logger.i(LOGTAG, "away");
            callback("UCA_PLUGIN", new JObject(new JProperty("type", "away")));
        }

        #endregion

        #region plug-in views

        /// <summary>
        /// Shows (0) the plug-in's view at the place the page gives, moves it there (1) or removes
        /// it (2), in the main window's plug-in container.
        /// </summary>
        public void pluginUiControl(int action, String pluginName, String uiName, double left, double top, double width, double height, Int32 zIndex)
        {
            Logger.i(LOGTAG, "pluginUiControl: action:" + action + ", plugin:" + pluginName + ", ui:" + uiName + ", " + left + "," + top + " " + width + "x" + height + ", z:" + zIndex);
            IUIPlugin plugin;
            if (!uiPlugins.TryGetValue(pluginName, out plugin))
            {
                Logger.e(LOGTAG, "pluginUiControl: no plug-in " + pluginName);
                return;
            }
            OnUiThread(() =>
            {
                Canvas container = MainWindow.Instance.pluginContainer;
                FrameworkElement view = container.Children.OfType<FrameworkElement>().FirstOrDefault(v => pluginName.Equals(v.Tag));
                if (action == PLUGIN_UI_SHOW || action == PLUGIN_UI_REMOVE)
                {
                    if (view != null)
                    {
                        container.Children.Remove(view);
                        view = null;
                    }
                    if (action == PLUGIN_UI_REMOVE)
                    {
                        plugin.destroyView();
                        return;
                    }
                    view = plugin.getView(uiName);
                    view.Tag = pluginName;
                    container.Children.Add(view);
                }
                if (view == null)
                {
                    Logger.e(LOGTAG, "pluginUiControl: no view of " + pluginName);
                    return;
                }
                Canvas.SetLeft(view, left);
                Canvas.SetTop(view, top);
                Panel.SetZIndex(view, zIndex);
                view.Width = width;
                view.Height = height;
            });
        }

        #endregion

        #region windows

        /// <summary>
        /// Opens the page at address in a window of its own, with its own tmts; a window of that
        /// name that is open already is shown. A floating window stands on its own, any other
        /// belongs to the main window; a persistent one is hidden when closed, until forced. With
        /// browserBasedLoginFlag the page opens in the user's browser instead, where its login runs.
        /// </summary>
        public void openWindow(String name, String title, String address, double width, double height, double left, double top, bool floating, bool persist, bool browserBasedLoginFlag)
        {
            Logger.i(LOGTAG, "openWindow: name:" + name + ", address:" + address + ", floating:" + floating + ", persist:" + persist + ", browser:" + browserBasedLoginFlag);
            if (browserBasedLoginFlag)
            {
                OpenExternal(address);
                return;
            }
            OnUiThread(() =>
            {
                Window window = FurtherWindow(name);
                if (window == null)
                {
                    var chromium = new ChromiumWebBrowser(address);
                    RegisterPage(chromium.JavascriptObjectRepository, name);
                    window = new Window { Title = title, Content = chromium, Width = width, Height = height, Left = left, Top = top, WindowStartupLocation = WindowStartupLocation.Manual };
                    if (!floating)
                    {
                        window.Owner = MainWindow.Instance;
                    }
                    window.Closing += (s, e) =>
                    {
                        lock (windows)
                        {
                            if (persistentWindows.Contains(name))
                            {
                                e.Cancel = true;
                                window.Hide();
                            }
                        }
                    };
                    window.Closed += (s, e) =>
                    {
                        lock (windows)
                        {
                            windows.Remove(name);
                            persistentWindows.Remove(name);
                        }
                        chromium.Dispose();
                    };
                    lock (windows)
                    {
                        windows[name] = chromium;
                        if (persist)
                        {
                            persistentWindows.Add(name);
                        }
                    }
                }
                window.Show();
                window.Activate();
            });
        }

        public void closeWindow(String name, bool force)
        {
            Logger.i(LOGTAG, "closeWindow: name:" + name + ", force:" + force);
            OnUiThread(() =>
            {
                if (force)
                {
                    lock (windows)
                    {
                        persistentWindows.Remove(name);
                    }
                }
                FurtherWindow(name)?.Close();
            });
        }

        /// <summary>
        /// Hands the window's page a message (type "message").
        /// </summary>
        public void sendWindow(String name, String message)
        {
            IWebBrowser page;
            lock (windows)
            {
                windows.TryGetValue(name, out page);
            }
            if (page == null)
            {
                Logger.e(LOGTAG, "sendWindow: no window " + name);
                return;
            }
            callback(page, "UCA_PLUGIN", new JObject(new JProperty("type", "message"), new JProperty("msg", message)));
        }

        /// <summary>
        /// Hands the main page a message from the page name (type "message").
        /// </summary>
        public void notifyMain(String name, String message)
        {
            callback("UCA_PLUGIN", new JObject(new JProperty("type", "message"), new JProperty("name", name), new JProperty("msg", message)));
        }

        public void showMainWindow(bool bringToFront, bool force)
        {
            Logger.i(LOGTAG, "showMainWindow: front:" + bringToFront + ", force:" + force);
            if (force)
            {
                MainWindow.Instance.ForceShowWindow();
            }
            else
            {
                MainWindow.Instance.ShowWindow(bringToFront);
            }
        }

        /// <summary>
        /// Shows the window, restored; force brings it above the other programs' windows.
        /// </summary>
        public void showWindow(String name, bool bringToFront, bool force)
        {
            Logger.i(LOGTAG, "showWindow: name:" + name + ", front:" + bringToFront + ", force:" + force);
            if (name == MAIN_PAGE)
            {
                showMainWindow(bringToFront, force);
                return;
            }
            OnUiThread(() =>
            {
                Window window = FurtherWindow(name);
                if (window == null)
                {
                    Logger.e(LOGTAG, "showWindow: no window " + name);
                    return;
                }
                window.Show();
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }
                if (bringToFront || force)
                {
                    window.Activate();
                }
                if (force)
                {
                    bool topmost = window.Topmost;
                    window.Topmost = true;
                    window.Topmost = topmost;
                    window.Focus();
                }
            });
        }

        public void setToTopMost(String windowName, bool blTopMost)
        {
            Logger.i(LOGTAG, "setToTopMost: name:" + windowName + ", topmost:" + blTopMost);
            OnUiThread(() =>
            {
                Window window = windowName == MAIN_PAGE ? MainWindow.Instance : FurtherWindow(windowName);
                if (window != null)
                {
                    window.Topmost = blTopMost;
                }
            });
        }

        public void setMinMainWindowSize(int width, int height)
        {
            OnUiThread(() =>
            {
                MainWindow.Instance.MinWidth = width;
                MainWindow.Instance.MinHeight = height;
            });
        }

        public void ResizeMainWindow(double x, double y, double width, double height)
        {
            Logger.i(LOGTAG, "ResizeMainWindow: " + x + "," + y + " " + width + "x" + height);
            OnUiThread(() =>
            {
                MainWindow window = MainWindow.Instance;
                window.WindowState = WindowState.Normal;
                window.Left = x;
                window.Top = y;
                window.Width = width;
                window.Height = height;
            });
        }

        /// <summary>
        /// Whether the program is offered in the notification area (its tray icon).
        /// </summary>
        public void setShowMiCollabOption(Boolean isEnable)
        {
            Logger.i(LOGTAG, "show option: " + isEnable);
            OnUiThread(() => MainWindow.Instance.NotifyIcon.Visible = isEnable);
        }

        /// <summary>
        /// Starts the app for appURL when its scheme is registered or it runs, unless the web is
        /// asked for; otherwise webURL opens, in the user's browser with browserBasedLoginFlag, else
        /// in a window of the program named after the scheme.
        /// </summary>
        public void externalAppOrUrl(String webURL, String appURL, String UriScheme, bool isWebLaunchRequired, String processName, bool browserBasedLoginFlag = false)
        {
            Logger.i(LOGTAG, "externalAppOrUrl: web:" + webURL + ", app:" + appURL + ", scheme:" + UriScheme + ", web required:" + isWebLaunchRequired + ", process:" + processName + ", browser:" + browserBasedLoginFlag);
            bool appInstalled = false;
            if (!string.IsNullOrEmpty(UriScheme))
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(UriScheme))
                {
                    appInstalled = key?.GetValue("URL Protocol") != null;
                }
            }
            appInstalled |= !string.IsNullOrEmpty(processName) && Process.GetProcessesByName(processName).Length > 0;
            if (appInstalled && !isWebLaunchRequired)
            {
                OpenExternal(appURL);
            }
            else if (browserBasedLoginFlag)
            {
                OpenExternal(webURL);
            }
            else
            {
                OnUiThread(() =>
                {
                    MainWindow main = MainWindow.Instance;
                    openWindow(UriScheme, processName, webURL, main.Width, main.Height, main.Left, main.Top, true, false, false);
                });
            }
        }

        private Window FurtherWindow(string name)
        {
            IWebBrowser page;
            lock (windows)
            {
                windows.TryGetValue(name, out page);
            }
            return page == null ? null : Window.GetWindow((DependencyObject)page);
        }

        private static void OnUiThread(Action action)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }

        private static void OpenExternal(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "OpenExternal: " + url + ": " + ex.Message);
            }
        }

        #endregion

        #region downloads

        /// <summary>
        /// Fetches url into AppStorage's downloads, named filename or, without one, after the url's
        /// hash, with the extension; a file there already is kept when allowCached. encrypt keeps it
        /// encrypted (EncryptionService); showSaveDialog also saves it, plain, where the user picks.
        /// Returns the file's path, the user's file with the dialog, or "" on failure or cancel.
        /// </summary>
        public String downloadFile(String url, String extension, bool allowCached, String filename, bool encrypt, bool showSaveDialog)
        {
            Logger.i(LOGTAG, "downloadFile: url:" + url + ", ext:" + extension + ", cached:" + allowCached + ", file:" + filename + ", encrypt:" + encrypt + ", dialog:" + showSaveDialog);
            try
            {
                bool named = !string.IsNullOrEmpty(filename);
                string download = DownloadName(named ? filename : url, !named, extension);
                string path = AppStorage.path(download);
                if (!allowCached || !AppStorage.fileExists(download))
                {
                    byte[] data;
                    using (var client = new WebClient())
                    {
                        data = client.DownloadData(url);
                    }
                    AppStorage.createDirectory(DOWNLOAD_DIRECTORY);
                    if (encrypt)
                    {
                        File.WriteAllText(path, new EncryptionService().Encrypt(Convert.ToBase64String(data)));
                    }
                    else
                    {
                        File.WriteAllBytes(path, data);
                    }
                }
                if (showSaveDialog)
                {
                    string target = AskSavePath(named ? Path.GetFileName(path) : Path.GetFileName(new Uri(url).LocalPath));
                    if (target == null)
                    {
                        return "";
                    }
                    File.WriteAllBytes(target, ReadDownload(path, encrypt));
                    return target;
                }
                return path;
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "downloadFile: exception:" + ex.Message);
                return "";
            }
        }

        public void removeDownload(String filename, bool filenameIsUrl, String extension)
        {
            Logger.i(LOGTAG, "removeDownload: file:" + filename + ", url:" + filenameIsUrl + ", ext:" + extension);
            AppStorage.removeFile(DownloadName(filename, filenameIsUrl, extension));
        }

        /// <summary>
        /// The download's path inside AppStorage.
        /// </summary>
        private static string DownloadName(string name, bool nameIsUrl, string extension)
        {
            string file = nameIsUrl ? Utils.Md5Hash(name) : Path.GetFileName(name);
            if (!string.IsNullOrEmpty(extension))
            {
                file += "." + extension.TrimStart('.');
            }
            return Path.Combine(DOWNLOAD_DIRECTORY, file);
        }

        /// <summary>
        /// A download's content, decrypted when it was kept encrypted.
        /// </summary>
        private static byte[] ReadDownload(string path, bool encrypted)
        {
            if (!encrypted)
            {
                return File.ReadAllBytes(path);
            }
            return Convert.FromBase64String(new EncryptionService().Decrypt(File.ReadAllText(path)));
        }

        private static string AskSavePath(string name)
        {
            string target = null;
            OnUiThread(() =>
            {
                var dialog = new SaveFileDialog { FileName = name };
                if (dialog.ShowDialog(MainWindow.Instance) == true)
                {
                    target = dialog.FileName;
                }
            });
            return target;
        }

        #endregion

        #region audio files

        /// <summary>
        /// Opens the file (a path, or the name of a sound of the program) on the default multimedia
        /// device through the media device manager; an encrypted download is played from a
        /// decrypted copy. The page hears of its length, progress and end (type "audio").
        /// </summary>
        public void loadAudioFile(String filename, bool encrypted)
        {
            Logger.i(LOGTAG, "loadAudioFile: file:" + filename + ", encrypted:" + encrypted);
            unloadAudioFile();
            try
            {
                string file = filename;
                if (encrypted)
                {
                    AppStorage.createDirectory(AUDIO_DIRECTORY);
                    file = AppStorage.path(AUDIO_DIRECTORY, Guid.NewGuid().ToString("N") + Path.GetExtension(filename));
                    File.WriteAllBytes(file, ReadDownload(filename, true));
                }
                audioFile = file;
                audioSecond = -1;
                // the softphone starts the media device manager; without it the page's file starts it
                MDMPlugin.Initialize(Process.GetCurrentProcess().Id);
                MDMPlugin._mdmManager.Open(file, false, -1, AUDIO_DEVICES, this);
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "loadAudioFile: exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Closes the file's player and removes the decrypted copies that no player holds any more.
        /// </summary>
        public void unloadAudioFile()
        {
            string file = audioFile;
            audioFile = null;
            if (file != null)
            {
                AudioCommand("unload", file, manager => manager.StopPlayback(file, true));
            }
            string copies = AppStorage.path(AUDIO_DIRECTORY);
            if (Directory.Exists(copies))
            {
                foreach (string copy in Directory.GetFiles(copies))
                {
                    AppStorage.removeFile(copy);
                }
            }
        }

        public void playAudioFile()
        {
            string file = audioFile;
            AudioCommand("play", file, manager => manager.Playback(file, false, -1, AUDIO_DEVICES));
        }

        public void stopAudioFile()
        {
            string file = audioFile;
            AudioCommand("stop", file, manager => manager.StopPlayback(file));
        }

        public void pauseAudioFile()
        {
            string file = audioFile;
            AudioCommand("pause", file, manager => manager.Pause(file));
        }

        public void setAudioFilePosition(double seconds)
        {
            string file = audioFile;
            AudioCommand("position " + seconds, file, manager => manager.SetCurrentTime(file, seconds));
        }

        private static void AudioCommand(string command, string file, Action<MDMManager> run)
        {
            Logger.i(LOGTAG, "audio file: " + command + ": " + file);
            MDMManager manager = MDMPlugin._mdmManager;
            if (file == null || manager == null)
            {
                Logger.e(LOGTAG, "audio file: no file loaded or no device manager");
                return;
            }
            try
            {
                run(manager);
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "audio file: " + command + ": exception:" + ex.Message);
            }
        }

        public void OnInitialized(AudioInformation info)
        {
            AudioEvent("loaded", new JProperty("duration", info.TotalTime));
        }

        public void OnNext(AudioInformation info)
        {
            // the player reports many times a second; the page hears of each new second
            if ((int)info.CurrentTime != audioSecond)
            {
                audioSecond = (int)info.CurrentTime;
                AudioEvent("playing", new JProperty("position", info.CurrentTime));
            }
        }

        public void OnCompleted()
        {
            AudioEvent("ended");
        }

        public void OnError(Exception error)
        {
            Logger.e(LOGTAG, "audio file: " + error.Message);
            AudioEvent("error");
        }

        private void AudioEvent(string state, params JProperty[] properties)
        {
            callback("UCA_PLUGIN", new JObject(new JProperty("type", "audio"), new JProperty("state", state), properties));
        }

        #endregion
    }
}
