/*
 * Runs the program's non-UI classes against a temporary home: the static constructor points
 * XDG_CONFIG_HOME and XDG_DATA_HOME there, so every path AppStorage builds lands under Home. Tests
 * that face the browser give a Wrapper a recording Page and compare the scripts it is handed, each
 * a UCA_PLUGIN.callback call wrapped in try/catch. The other tests write files, open a loopback
 * listener or a registry key, and then check the program's files, status codes or return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CefSharp;
using Elderix.WindowsIntegration;
using Microsoft.Win32;
using NAudio.Wave;
using PortableSoftphoneComponent;
using ucamobile;
using Xunit;

namespace Elderix.Tests
{
    /// <summary>
    /// The program ucamobile where no WPF type is on the path: its storage, call-link parameters,
    /// log, start arguments, network reports and the page's host methods (downloads, audio files,
    /// away timer, mail, messages between pages), with a page that records the scripts it is given.
    /// AppStorage's folders are redirected to a temporary home before it is first used. The
    /// library's logger is process-wide, so these run with the library's tests, alone.
    /// </summary>
    [Collection(WindowsIntegrationState.Name)]
    public class ProgramTests
    {
        /// <summary>
        /// A new Guid for each process gives each run its own home, so files left by an earlier run
        /// can't satisfy the asserts.
        /// </summary>
        private static readonly string Home = Path.Combine(Path.GetTempPath(), "elderix-program-" + Guid.NewGuid().ToString("N"));

        static ProgramTests()
        {
            // Roaming data maps to XDG_CONFIG_HOME and local data to XDG_DATA_HOME; the storage
            // test below relies on this split.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "roaming"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "local"));
        }

        /// <summary>
        /// The page in the browser that a Wrapper runs its scripts in: it runs nothing, it keeps
        /// the scripts. The Office and headset tests use it too.
        /// </summary>
        internal sealed class Page : IWebBrowser, IFrame
        {
            /// <summary>
            /// Timer threads add scripts, so ExecuteJavaScriptAsync locks the list; the tests read
            /// it after their waits.
            /// </summary>
            public readonly List<string> Scripts = new List<string>();
            public bool Loaded;

            /// <summary>
            /// False until Load, so a Wrapper must hold back its scripts; StartArgument shows
            /// nothing arrives before then.
            /// </summary>
            public bool CanExecuteJavascriptInMainFrame { get { return Loaded; } }
            public bool IsMain { get { return true; } }
            public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

            public IFrame GetMainFrame() { return this; }
            public void ExecuteJavaScriptAsync(string code) { lock (Scripts) Scripts.Add(code); }
            /// <summary>
            /// Loaded is set before FrameLoadEnd is raised, so a handler that sends the held
            /// scripts finds the page ready.
            /// </summary>
            public void Load() { Loaded = true; FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(this)); }
            public void Dispose() { }
        }

        private sealed class Request : IRequest
        {
            /// <summary>
            /// The scheme handler factory reads only the URL.
            /// </summary>
            public string Url { get; set; }
        }

        private static void Write(string path, string text)
        {
            // Creates the parent folders first, so any path under Home can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        [Fact]
        public void Start_MovesStorageToAppDataOnceAndTheCacheIntoDefault()
        {
            string local = Path.Combine(Home, "local", "Elderix", "ucamobile");
            Assert.Equal(Path.Combine(Home, "roaming", "Elderix", "ucamobile"), AppStorage.AppDataDirectory);
            Write(Path.Combine(local, "d", "login"), "old");
            Write(Path.Combine(local, "c", "Cookies"), "cookie");
            Write(Path.Combine(local, "c", "Local Storage", "leveldb", "x.ldb"), "ldb");

            // The "d" folder moves into AppData and is then removed from the local folder.
            AppStorage.CheckStoragePath();
            Assert.Equal("old", File.ReadAllText(AppStorage.path("d", "login")));
            Assert.False(Directory.Exists(Path.Combine(local, "d")));

            // a later start leaves AppData as it is
            Write(Path.Combine(local, "d", "login"), "older");
            // AppData already holds login, so the newer local "older" is not copied and "old"
            // stays.
            AppStorage.CheckStoragePath();
            Assert.Equal("old", File.ReadAllText(AppStorage.path("d", "login")));

            // Cookies and Local Storage move from c into c\Default, keeping their subfolders.
            AppStorage.CopyToDefault();
            Assert.Equal("cookie", File.ReadAllText(AppStorage.path("c", "Default", "Cookies")));
            Assert.Equal("ldb", File.ReadAllText(AppStorage.path("c", "Default", "Local Storage", "leveldb", "x.ldb")));
            Assert.False(Directory.Exists(AppStorage.path("c", "Local Storage")));

            // a folder that can't be moved whole keeps the old cache
            Directory.Delete(AppStorage.path("c", "Default", "Local Storage"), true);
            Write(AppStorage.path("c", "Session Storage", "s.log"), "new");
            Write(AppStorage.path("c", "Default", "Session Storage", "s.log"), "kept");
            AppStorage.CopyToDefault();
            Assert.Equal("new", File.ReadAllText(AppStorage.path("c", "Session Storage", "s.log")));
        }

        [Fact]
        public void CallLink_EveryUriParamNamesItsRfc3966Parameter()
        {
            // Enum values come in declaration order, and each name carries its trailing "=" for
            // direct use in a URI.
            var names = Enum.GetValues(typeof(URIParams)).Cast<URIParams>().Select(p => p.GetEnumAsString());
            Assert.Equal(new[] { "ext=", "isub=", "phone-context=" }, names);
        }

        [Fact]
        public void Logger_WritesTheProgramsAndTheLibrarysLinesToTodaysFile()
        {
            // This line is written before the library's logger is set, through the program's own
            // Logger.
            Logger.i("ProgramTests", "program line");
            Configuration.SetLogger(Logger.Instance);
            Configuration.log(ILogger.ELogLevel.eWarning, "Library", "library line {0}", 7);
            // An exception is logged at eError with its type name and message.
            Logger.Instance.logException(new InvalidOperationException("broken"), "ProgramTests");
            // Reset so later tests' library lines don't go to this file.
            Configuration.SetLogger(null);

            Assert.StartsWith(AppStorage.getLogDir(), Logger.LogFile);
            string[] lines = File.ReadAllLines(Logger.LogFile);
            Assert.Contains(lines, l => l.Contains("eInfo") && l.Contains("ProgramTests: program line"));
            Assert.Contains(lines, l => l.Contains("eWarning") && l.EndsWith("| Library: |" + System.Threading.Thread.CurrentThread.ManagedThreadId + "|library line 7"));
            Assert.Contains(lines, l => l.Contains("eError") && l.Contains("InvalidOperationException: broken"));
        }

        [Fact]
        public void Softphone_TheEnginesMessagesReachTheLogFromThePagesLevelOn()
        {
            Configuration.SetLogger(Logger.Instance);
            // The Info level lets LogHandler.Info through; its lines are tagged "PSP".
            Logger.initialisePspLogHandler((int)LogHandler.ETraceLevels.eTraceLevelInfo);
            LogHandler.Instance.Info("engine message");
            Configuration.SetLogger(null);

            Assert.Contains(File.ReadAllLines(Logger.LogFile), l => l.Contains("eInfo") && l.Contains("PSP: ") && l.EndsWith("engine message"));
        }

        [Fact]
        public void StartArgument_WaitsForThePageThenReachesIt()
        {
            var page = new Page();
            new Wrapper(page);

            // Returns true even before the page has loaded; the message is held and sent once
            // FrameLoadEnd fires.
            Assert.True(Wrapper.SendInitMessage("tel:+4912345?ext=12"));
            Assert.Empty(page.Scripts);
            page.Load();
            // Quotes in the argument are escaped as JSON, so the script holds \" inside the msg
            // string.
            Assert.True(Wrapper.SendInitMessage("--say \"hi\""));

            Assert.Equal(new[]
            {
                "try {UCA_PLUGIN.callback({\"type\":\"init\",\"msg\":\"tel:+4912345?ext=12\"});} catch(e) {tmts.log(e);}",
                "try {UCA_PLUGIN.callback({\"type\":\"init\",\"msg\":\"--say \\\"hi\\\"\"});} catch(e) {tmts.log(e);}"
            }, page.Scripts);
        }

        [Fact]
        public void Network_ReportsEachChangeToThePageAndTheSuspendAlways()
        {
            var page = new Page();
            var uca = new UcaPlugin(new Wrapper(page));
            page.Load();

            // Trace: 1 is reported, the repeated 1 is dropped, 0 is reported, and 0 with true is
            // reported again, giving 1, 0, 0; true forces a report of an unchanged state.
            uca.reportNetworkStateChange(1, false);
            uca.reportNetworkStateChange(1, false);
            uca.reportNetworkStateChange(0, false);
            uca.reportNetworkStateChange(0, true);
            // A suspend is reported every time, as a power message with its mode name.
            Wrapper.Instance.PowerModeChangedHandler(null, new PowerModeChangedEventArgs(PowerModes.Suspend));

            Assert.True(uca.InitialNetworkStateReported);
            Assert.Equal(new[] { "{\"type\":\"network\",\"state\":1}", "{\"type\":\"network\",\"state\":0}",
                "{\"type\":\"network\",\"state\":0}", "{\"type\":\"power\",\"mode\":\"Suspend\"}" },
                page.Scripts.Select(s => s.Replace("try {UCA_PLUGIN.callback(", "").Replace(");} catch(e) {tmts.log(e);}", "")));
        }

        [Fact]
        public void Network_StateIsUpWhileAServerTakesConnections()
        {
            // Port 0 lets the system pick a free port, which is read back below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var uca = new UcaPlugin(new Wrapper(new Page()));
            // Parallel arrays: each index names one host, port and connection type to probe.
            uca.m_straHosts = new[] { "127.0.0.1" };
            uca.m_iaPorts = new[] { port };
            uca.m_straTypes = new[] { "tcp" };

            // The state is 1 while the listener accepts and 0 once Stop makes connecting fail.
            Assert.Equal(1, uca.getNetworkState());
            listener.Stop();
            Assert.Equal(0, uca.getNetworkState());
        }

        [Fact]
        public void Page_IsServedFromTheFilesBesideTheProgram()
        {
            // The file sits beside the test binaries; the space in its name tests URL decoding.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "app page.html");
            Write(file, "<html/>");
            var factory = new Wrapper.ResourceSchemeHandlerFactory();

            // The host "web" and the path map to BaseDirectory\web\..., with %20 decoded to a
            // space; a missing file yields 404.
            var found = (ResourceHandler)factory.Create(null, null, "resource", new Request { Url = "resource://web/app%20page.html" });
            var missing = (ResourceHandler)factory.Create(null, null, "resource", new Request { Url = "resource://web/none.html" });

            Assert.Equal(HttpStatusCode.OK, found.StatusCode);
            Assert.Equal("<html/>", new StreamReader(found.Stream).ReadToEnd());
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            found.Dispose();
            File.Delete(file);
        }

        private const string Callback = "try {UCA_PLUGIN.callback(";

        [Fact]
        public void Download_IsKeptPlainOrEncryptedFetchedAgainUnlessCachedAndRemoved()
        {
            string source = Path.Combine(Home, "source.bin");
            // Bytes 0 to 255 repeating, 5000 in all, so a change in content or length shows.
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            // Write creates the folder, then WriteAllBytes replaces the empty text with the binary
            // content.
            Write(source, "");
            File.WriteAllBytes(source, content);
            string url = new Uri(source).AbsoluteUri;
            var wrapper = new Wrapper(new Page());

            // "bin" and ".bin" both give a ".bin" file; with no name, the file is named by the
            // URL's MD5 hash, and with a name and encryption it takes that name.
            string plain = wrapper.downloadFile(url, "bin", false, "", false, false);
            string secret = wrapper.downloadFile(url, ".bin", false, "voicemail", true, false);
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Utils.Md5Hash("abc"));
            Assert.Equal(AppStorage.path("downloads", Utils.Md5Hash(url) + ".bin"), plain);
            Assert.Equal(AppStorage.path("downloads", "voicemail.bin"), secret);
            Assert.Equal(content, File.ReadAllBytes(plain));
            // The encrypted file holds text; decrypting yields the Base64 form of the original
            // bytes.
            Assert.Equal(content, Convert.FromBase64String(new EncryptionService().Decrypt(File.ReadAllText(secret))));

            File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
            // With the third argument true, an existing file is returned unfetched, so the old
            // content stays.
            Assert.Equal(plain, wrapper.downloadFile(url, "bin", true, null, false, false));
            Assert.Equal(content, File.ReadAllBytes(plain));
            // With it false, the file is fetched again and takes the new three bytes.
            wrapper.downloadFile(url, "bin", false, null, false, false);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(plain));

            // Passing true hashes the URL to find the file; false takes the name as given.
            wrapper.removeDownload(url, true, "bin");
            wrapper.removeDownload("voicemail", false, "bin");
            Assert.False(File.Exists(plain));
            Assert.False(File.Exists(secret));
            // A source that can't be read gives an empty string, not a path.
            Assert.Equal("", wrapper.downloadFile(url + ".missing", "bin", false, "", false, false));
        }

        [Fact]
        public void AudioFile_AnEncryptedDownloadPlaysFromADecryptedCopyThatUnloadRemoves()
        {
            string source = Path.Combine(Home, "tone.wav");
            Write(source, "");
            // 16000 mono samples at 8000 Hz make 2.0 seconds, the length checked below.
            using (var writer = new WaveFileWriter(source, new WaveFormat(8000, 16, 1)))
                for (int i = 0; i < 16000; i++)
                    writer.WriteSample((float)Math.Sin(i / 3.0));
            var wrapper = new Wrapper(new Page());
            string secret = wrapper.downloadFile(new Uri(source).AbsoluteUri, "wav", false, "message", true, false);

            try
            {
                // true marks the file as encrypted, so a decrypted copy is written under
                // downloads\play and played from there.
                wrapper.loadAudioFile(secret, true);
                string copy = wrapper.audioFile;
                Assert.StartsWith(AppStorage.path("downloads", "play"), copy);
                using (var reader = new MDMAudioFileReader(copy))
                    Assert.Equal(2.0, reader.TotalTime.TotalSeconds, 3);

                // Unloading clears audioFile and deletes the decrypted copy.
                wrapper.unloadAudioFile();
                Assert.Null(wrapper.audioFile);
                Assert.False(File.Exists(copy));
            }
            finally
            {
                // Shuts MDMPlugin down whatever the asserts did.
                MDMPlugin.Shutdown();
            }
        }

        [Fact]
        public void AwayTimer_TellsThePageWhenItRunsOutUnlessStopped()
        {
            var page = new Page();
            var wrapper = new Wrapper(page);
            page.Load();

            // Updating to 50 ms shortens the 60-second timer, so the away message arrives within
            // the wait.
            wrapper.startAwayTimer(60000);
            wrapper.updateAwayTimer(50);
            Assert.True(WindowsIntegrationState.WaitFor(() => page.Scripts.Count > 0));
            // After a restart and a stop, the update starts nothing; the 300 ms sleep gives a 50
            // ms timer time to fire if it would, and the list must still hold one script.
            wrapper.startAwayTimer(60000);
            wrapper.stopAwayTimer();
            wrapper.updateAwayTimer(50);
            System.Threading.Thread.Sleep(300);

            Assert.Equal(new[] { Callback + "{\"type\":\"away\"});} catch(e) {tmts.log(e);}" }, page.Scripts);
        }

        [Fact]
        public void Window_TellsTheMainPageWhichPageSpeaks()
        {
            var page = new Page();
            var wrapper = new Wrapper(page);
            page.Load();

            // The page name becomes "name", and its message is embedded as an escaped JSON string,
            // not as an object.
            new JsWrapper(wrapper, "chat").notifyMain("{\"unread\":2}");
            Assert.Equal(new[] { Callback + "{\"type\":\"message\",\"name\":\"chat\",\"msg\":\"{\\\"unread\\\":2}\"});} catch(e) {tmts.log(e);}" }, page.Scripts);
        }

        [Fact]
        public void Mail_IsOfferedWhenWindowsNamesADefaultMailClient()
        {
            var wrapper = new Wrapper(new Page());
            // The default value of Clients\Mail under the current user names the mail client; once
            // the key is deleted, the check answers false.
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Clients\Mail"))
                key.SetValue("", "Mail");
            Assert.True(wrapper.checkIfEmailClientInstalled());
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Clients\Mail");
            Assert.False(wrapper.checkIfEmailClientInstalled());
        }
    }
}
