using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Elderix.WindowsIntegration;
using Elderix.WindowsIntegration.Geo;
using Elderix.WindowsIntegration.UWP;
using Microsoft.Win32;
using NAudio.Wave;
using Newtonsoft.Json.Linq;
using Windows.UI.Notifications;
using Xunit;

namespace Elderix.Tests
{
    // Registry, environment, singletons and the logger are process-wide: these run alone.
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class WindowsIntegrationState
    {
        /// <summary>
        /// Every class that needs the process-wide state names this collection in its Collection
        /// attribute, HeadsetTests included. DisableParallelization keeps the collection from
        /// running alongside other collections.
        /// </summary>
        public const string Name = "Elderix.WindowsIntegration process state";

        internal class Logger : ILogger
        {
            /// <summary>
            /// The queue accepts entries from any thread, so plug-ins can log from their worker
            /// threads while a test enumerates the lines.
            /// </summary>
            public readonly ConcurrentQueue<(int level, string tag, string message)> Lines = new ConcurrentQueue<(int, string, string)>();
            public void log(int level, string tag, string message) => Lines.Enqueue((level, tag, message));
            /// <summary>
            /// The level is compared as the enum's int value; the message only has to contain the
            /// text, and the tag must match exactly.
            /// </summary>
            public bool Has(ILogger.ELogLevel level, string tag, string text) => Lines.Any(l => l.level == (int)level && l.tag == tag && l.message.Contains(text));
        }

        /// <summary>
        /// The condition is polled every 20 ms and the result is true as soon as it holds. With the
        /// default 5000, it returns false once waited reaches 5020, after 251 sleeps.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            for (int waited = 0; !condition(); waited += 20)
            {
                if (waited > milliseconds) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        // Points a stand-in at a data file for the duration of a test.
        internal sealed class StubData : IDisposable
        {
            private readonly string _variable, _path;
            public StubData(string variable, string json)
            {
                _variable = variable;
                _path = Path.GetTempFileName();
                File.WriteAllText(_path, json.Replace('\'', '"'));
                Environment.SetEnvironmentVariable(variable, _path);
            }
            public void Dispose()
            {
                Environment.SetEnvironmentVariable(_variable, null);
                File.Delete(_path);
            }
        }
    }

    [Collection(WindowsIntegrationState.Name)]
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh logger, set in the
        /// constructor and removed in Dispose.
        /// </summary>
        private readonly WindowsIntegrationState.Logger _logger = new WindowsIntegrationState.Logger();
        private const string Wer = @"Software\Microsoft\Windows\Windows Error Reporting";

        public ConfigurationTests() => Configuration.SetLogger(_logger);

        public void Dispose()
        {
            Configuration.SetLogger(null);
            // DeleteSubKeyTree with false ignores keys that a test never created, so Dispose works
            // after any of the tests.
            foreach (var key in new[] { @"Software\Classes\callto", @"Software\Classes\sip", @"Software\Classes\tel", @"Software\Classes\micollab.callto", @"SOFTWARE\Clients\Internet Call\MiCollab", Wer + @"\LocalDumps\ucamobile.exe" })
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RegisteredApplications", true)?.DeleteValue("MiCollab", false);
        }

        [Fact]
        public void PluginLogReachesTheLoggerWithLevelTagAndThreadPrefix()
        {
            // Setting the logger is enough to produce this line, so it is already there before the
            // test itself logs anything.
            Assert.True(_logger.Has(ILogger.ELogLevel.eInfo, "Elderix.WindowsIntergration", "Start Logging"));

            bool enabled = LocationPlugin.Instance.IsLocationEnabled;

            // The plug-in prefixes each line with "|thread id|". The id is that of the calling
            // thread, since IsLocationEnabled logs on the thread that reads it.
            string prefix = "|" + Thread.CurrentThread.ManagedThreadId + "|returning:" + enabled;
            Assert.Contains(_logger.Lines, l => l.level == (int)ILogger.ELogLevel.eInfo && l.tag == "LocationPlugin" && l.message.StartsWith(prefix) && l.message.Contains(", in:IsLocationEnabled,"));

            Configuration.SetLogger(null);
            // With the logger removed, Configuration.log drops the line quietly instead of
            // throwing.
            Configuration.log(ILogger.ELogLevel.eError, "t", "{0}", "dropped");
            Assert.DoesNotContain(_logger.Lines, l => l.message.Contains("dropped"));
        }

        [Fact]
        public void RegisterAsDefaultAppRegistersTheSchemesAndCrashDumps()
        {
            // The parent keys are created first so that registration starts from the same keys
            // whatever the machine's state is.
            Registry.CurrentUser.CreateSubKey(@"Software\Classes").Dispose();
            Registry.CurrentUser.CreateSubKey(Wer).Dispose();
            // The log path becomes the crash-dump folder written under LocalDumps.
            Configuration.AppStorageLogPath = "/home/user/Elderix/log";

            Configuration.RegisterAsDefaultApp("Elderix", "Calls", "/opt/Elderix App/ucamobile.exe");

            foreach (var scheme in new[] { "tel", "callto", "sip", "micollab.callto" })
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + scheme))
                {
                    Assert.Equal("", key.GetValue("URL Protocol"));
                    // The executable's path contains a space, so it is quoted in the command and
                    // in the icon value; the icon uses resource index 0.
                    Assert.Equal("\"/opt/Elderix App/ucamobile.exe\" %1", key.OpenSubKey(@"shell\open\command").GetValue(null));
                    Assert.Equal("\"/opt/Elderix App/ucamobile.exe\",0", key.OpenSubKey("DefaultIcon").GetValue(null));
                }
            }
            using (var urls = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Clients\Internet Call\MiCollab\Capabilities\URLAssociations"))
                Assert.Equal("micollab.callto", urls.GetValue("tel"));
            using (var apps = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RegisteredApplications"))
                Assert.Equal(@"SOFTWARE\Clients\Internet Call\MiCollab\Capabilities", apps.GetValue("MiCollab"));
            using (var dumps = Registry.CurrentUser.OpenSubKey(Wer + @"\LocalDumps\ucamobile.exe"))
            {
                // DumpCount, DumpType and CustomDumpFlags are fixed values written on each
                // registration, alongside the configured folder.
                Assert.Equal(2, dumps.GetValue("DumpCount"));
                Assert.Equal(2, dumps.GetValue("DumpType"));
                Assert.Equal(0, dumps.GetValue("CustomDumpFlags"));
                Assert.Equal("/home/user/Elderix/log", dumps.GetValue("DumpFolder"));
            }
            Assert.True(_logger.Has(ILogger.ELogLevel.eInfo, "Application", "RegisterAsDefaultApp-Exit"));
        }

        [Fact]
        public void RegistrationQuotesOnlyPathsWithSpacesAndSurvivesAMissingErrorReportingKey()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Classes").Dispose();
            // Deleting the error-reporting key makes the crash-dump setup fail. That failure is
            // logged as an error, and the registration still runs to its exit log.
            Registry.CurrentUser.DeleteSubKeyTree(Wer, false);

            Configuration.RegisterAsDefaultApp("Elderix", "Calls", "/opt/elderix/ucamobile.exe");

            using (var command = Registry.CurrentUser.OpenSubKey(@"Software\Classes\tel\shell\open\command"))
                Assert.Equal("/opt/elderix/ucamobile.exe %1", command.GetValue(null));
            Assert.True(_logger.Has(ILogger.ELogLevel.eError, "Application", "could not configure WER"));
            Assert.True(_logger.Has(ILogger.ELogLevel.eInfo, "Application", "RegisterAsDefaultApp-Exit"));
        }
    }

    public class EncryptionServiceTests
    {
        [Fact]
        public void TextEncryptsAndDecryptsBack()
        {
            var service = new EncryptionService();
            // The second text contains non-ASCII characters, to check that encoding survives the
            // round trip.
            foreach (var text in new[] { "hello", "Grüße, ünï – €" })
            {
                string cipher = service.Encrypt(text);
                Assert.NotEqual(text, cipher);
                // A separate instance decrypts, so the result does not depend on state held by the
                // instance that encrypted.
                Assert.Equal(text, new EncryptionService().Decrypt(cipher));
            }
        }

        [Fact]
        public void EmptyAndGarbageDecryptToEmpty()
        {
            var service = new EncryptionService();
            Assert.Equal("", service.Decrypt(""));
            // Input that is not base64, and base64 that is not a cipher, both decrypt to an empty
            // string rather than throwing.
            Assert.Equal("", service.Decrypt("not base64!"));
            Assert.Equal("", service.Decrypt(Convert.ToBase64String(new byte[8])));
            // Encrypting null gives something that decrypts to an empty string.
            Assert.Equal("", service.Decrypt(service.Encrypt(null)));
        }
    }

    [Collection(WindowsIntegrationState.Name)]
    public class NotificationTests : IDisposable
    {
        private const string AppId = "com.elderix.ucamobile";
        private readonly NotificationPluginUWP _toasts;
        private readonly List<string> _events = new List<string>();

        public NotificationTests()
        {
            // The constructor's COM registration (RegistrationServices) is not in Mono: the plugin
            // is joined here as the constructor joins it.
            _toasts = (NotificationPluginUWP)FormatterServices.GetUninitializedObject(typeof(NotificationPluginUWP));
            _toasts.clearAllToasts();
            NotificationActivator.NotificationActivated += _toasts.OnActivated;
            _toasts.ActivatedCallback += n => _events.Add("activated:" + n.notifyId);
            _toasts.DismissedCallback += n => _events.Add("dismissed:" + n.notifyId + ":" + n.dismissalReason);
            _toasts.OnFlashStatusRequested += flash => _events.Add("flash:" + flash);
        }

        public void Dispose()
        {
            NotificationActivator.NotificationActivated -= _toasts.OnActivated;
            _toasts.clearAllToasts();
        }

        /// <summary>
        /// Toasts are tagged with the notification's type, and this returns the first one in the
        /// history with that tag, or null.
        /// </summary>
        private static ToastNotification Shown(string tag) =>
            ToastNotificationManager.History.GetHistory(AppId).FirstOrDefault(t => t.Tag == tag);

        /// <summary>
        /// The collated fields describe the toast that is to replace this one when it is dismissed;
        /// clearOnDismiss asks for the call toast to be removed.
        /// </summary>
        private static NotificationPlugin.Notification Call(string type, string id) => new NotificationPlugin.Notification
        {
            type = type, notifyId = id, title = "Ann", text = "is calling", scenario = "incoming-call",
            imgData = "data:image/png;base64,iVBORw0KGgo=", clearOnDismiss = true,
            collatedId = "c" + id, collatedType = "missed", collatedTitle = "Missed", collatedText = "1 missed call"
        };

        [Fact]
        public void ToastsShowActivateDismissCollateAndClear()
        {
            _toasts.showToast(Call("call", "7"));
            // Showing happens asynchronously, so the history is polled until the toast appears.
            Assert.True(WindowsIntegrationState.WaitFor(() => Shown("call") != null));
            XElement toast = XElement.Parse(Shown("call").Content.GetXml());
            // The scenario "incoming-call" appears in the toast's XML as "incomingCall".
            Assert.Equal("incomingCall", (string)toast.Attribute("scenario"));
            Assert.Contains("is calling", toast.ToString());

            // Windows hands the toast's launch arguments to the COM activator when it is clicked.
            new NotificationActivator().Activate(AppId, (string)toast.Attribute("launch"), null, 0);
            // Activation runs ActivatedCallback with the notification's id, and the toast is no
            // longer found afterwards.
            Assert.Equal(new[] { "activated:7" }, _events);
            Assert.Empty(_toasts.FindToasts("call", "7"));

            _toasts.showToast(Call("call", "8"));
            // FindToasts returns the new toast right after showToast, while the history only gets
            // it later, which is what the WaitFor below waits for.
            var second = (ToastNotification)Assert.Single(_toasts.FindToasts("call", "8"));
            Assert.True(WindowsIntegrationState.WaitFor(() => Shown("call") == second));
            second.Dismiss(ToastDismissalReason.UserCanceled);
            Assert.Contains("dismissed:8:UserCanceled", _events);
            // Dismissing the call toast brings in the collated "missed" toast, which is shown with
            // SuppressPopup set, and removes the call toast.
            Assert.True(WindowsIntegrationState.WaitFor(() => Shown("missed") != null));
            Assert.True(Shown("missed").SuppressPopup);
            Assert.Null(Shown("call"));

            // The collated toast is cleared by its collatedId, "c8", and not by the call's id.
            _toasts.clearToast("missed", "c8");
            Assert.Null(Shown("missed"));
            _toasts.FlashTaskbar(true);
            // FlashTaskbar only passes its argument to OnFlashStatusRequested.
            Assert.Equal("flash:True", _events.Last());
            _toasts.showToast(Call("chat", "9"));
            Assert.True(WindowsIntegrationState.WaitFor(() => Shown("chat") != null));
            _toasts.clearAllToasts();
            Assert.Empty(ToastNotificationManager.History.GetHistory(AppId));
            // FindToasts(null) asks for toasts of every type, and nothing is left after
            // clearAllToasts.
            Assert.Empty(_toasts.FindToasts(null));
        }

        [Fact]
        public void ASecondIncomingCallToastWaitsForTheFirst()
        {
            _toasts.showToast(Call("incoming", "1"));
            _toasts.showToast(Call("incoming", "2"));
            // The pause gives the second toast time to appear if it were going to, so the single
            // result means it is being held back.
            Thread.Sleep(700);
            Assert.Single(_toasts.FindToasts("incoming"));
            Assert.Single(_toasts.FindToasts("incoming", "1"));

            _toasts.clearToast("incoming", "1");
            // Clearing the first incoming-call toast lets the waiting second one be shown.
            Assert.True(WindowsIntegrationState.WaitFor(() => _toasts.FindToasts("incoming", "2").Length == 1, 3000));
        }

        [Fact]
        public void ToastsFollowTheUsersSetting()
        {
            Assert.True(_toasts.isNotificationToastEnabled());
            using (new WindowsIntegrationState.StubData("ELDERIX_STUB_WINDOWS", "{'notificationSetting':'DisabledForUser'}"))
                Assert.False(_toasts.isNotificationToastEnabled());
        }

        [Fact]
        public void WithoutToastSupportTheFactoryFallsBackToTrayBalloons()
        {
            // No COM class registration under Mono, so the toast plugin cannot be made here.
            NotificationPlugin plugin = NotificationPlugin.getNotificationPlugin();
            Assert.Equal(typeof(NotificationPlugin), plugin.GetType());
            // Before any balloon has been shown the check is false; once the icon is set and a
            // balloon is shown it is true.
            Assert.False(plugin.isNotificationToastEnabled());

            var events = new List<string>();
            plugin.ActivatedCallback += n => events.Add("activated:" + n.notifyId);
            plugin.DismissedCallback += n => events.Add("dismissed:" + n.notifyId);
            plugin.OnFlashStatusRequested += flash => events.Add("flash:" + flash);
            using (var icon = new NotifyIcon())
            {
                plugin.NotifIcon = icon;
                // This calls NotifyIcon's non-public OnBalloonTip methods by reflection, raising
                // the events as the user's actions would.
                Action<string> user = name => typeof(NotifyIcon).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty });

                plugin.showToast(new NotificationPlugin.Notification { type = "call", notifyId = "42", title = "Ann", text = "is calling" });
                Assert.True(icon.Visible);
                // The icon's Tag is the type followed by the id, "call" + "42", and clicks and
                // closes are matched to the notification through it.
                Assert.Equal("call42", icon.Tag);
                Assert.True(plugin.isNotificationToastEnabled());
                user("OnBalloonTipClosed");
                user("OnBalloonTipClicked");
                user("OnBalloonTipClicked");
                // The first click reports the activation, and the second click on the same balloon
                // reports nothing more.
                Assert.Equal(new[] { "dismissed:42", "activated:42" }, events);

                plugin.showToast(new NotificationPlugin.Notification { type = "call", notifyId = "43", title = "Bob", text = "is calling" });
                plugin.clearToast("chat");
                plugin.clearToast("call", "44");
                // Clearing another type or another id of the same type does not end the flashing.
                Assert.DoesNotContain(events, e => e.StartsWith("flash"));
                plugin.clearToast("call");
                user("OnBalloonTipClicked");
                // After the call toasts are cleared, the last event is a request to stop flashing.
                Assert.Equal("flash:False", events.Last());
            }
        }
    }

    [Collection(WindowsIntegrationState.Name)]
    public class ContactTests : IDisposable
    {
        /// <summary>
        /// The presence of this profile key decides whether Outlook contacts are read at all, as
        /// the two tests show with and without it.
        /// </summary>
        private const string Profile = @"SOFTWARE\Microsoft\Office\16.0\Outlook\Profiles\ElderixTest";
        private readonly string _storage = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        /// <summary>
        /// Work holds an ordinary contact, the user's own card (p2) and a contact with only a
        /// company. Family has an empty display name, and Secret is hidden.
        /// </summary>
        private readonly WindowsIntegrationState.StubData _people = new WindowsIntegrationState.StubData("ELDERIX_STUB_WINDOWS", @"{'contactLists':[
            {'displayName':'Work','sourceDisplayName':'Mail','contacts':[
                {'id':'p1','firstName':'Bob','lastName':'Lee','emails':[{'kind':'Work','address':'bob@acme.test'}],'phones':[{'kind':'Mobile','number':'+1 555 0100'}],'thumbnail':'iVBORw0KGgo='},
                {'id':'p2','firstName':'Me','isMe':true},
                {'id':'p3','jobInfo':[{'companyName':'Globex'}]}]},
            {'displayName':'','sourceDisplayName':'Family','contacts':[{'id':'p4','firstName':'Fay'}]},
            {'displayName':'Secret','isHidden':true,'contacts':[{'id':'p5','firstName':'Sam'}]}]}");

        public ContactTests() => Configuration.AppStoragePath = _storage;

        public void Dispose()
        {
            // ContactPlugin is a singleton, so disposing it lets the next test initialize it
            // afresh.
            ContactPlugin.Instance.Dispose();
            _people.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(Profile, false);
            Configuration.AppStoragePath = "";
            Directory.Delete(_storage, true);
        }

        /// <summary>
        /// Contacts holds one JSON string per contact.
        /// </summary>
        private static List<JObject> Read(ContactPlugin plugin) => plugin.Contacts.Select(JObject.Parse).ToList();

        [Fact]
        public void OutlookAndPeopleContactsAreReadThroughTheFilter()
        {
            Registry.CurrentUser.CreateSubKey(Profile).Dispose();
            // Outlook offers a contacts folder, a custom list and a global address list. Ann's
            // first e-mail is an Exchange address that the exchangeUsers entry maps to an SMTP
            // address.
            using (new WindowsIntegrationState.StubData("ELDERIX_STUB_OUTLOOK", @"{'addressLists':[
                {'name':'Contacts','type':'olOutlookAddressList','folder':{'name':'Contacts','folderPath':'\\\\me\\Contacts','items':[
                    {'EntryID':'A1','FirstName':'Ann','LastName':'Ames','BusinessTelephoneNumber':'+1 555 0101','MobileTelephoneNumber':'+1 555 0102',
                     'Email1Address':'/o=org/cn=ann','Email1AddressType':'EX','Email2Address':'ann@home.test','Email2AddressType':'SMTP',
                     'Attachments':[{'FileName':'ContactPicture.jpg','data':'/9j/4AAQ'}]},
                    {'EntryID':'B2','CompanyName':'Acme','CompanyAndFullName':'Acme'},
                    {'EntryID':'C3'}]}},
                {'name':'Team','type':'olCustomAddressList','folder':{'name':'Team','items':[{'EntryID':'D4','FirstName':'Dan'}]}},
                {'name':'Directory','type':'olExchangeGlobalAddressList','folder':{'name':'Directory','items':[{'EntryID':'E5','FirstName':'Eve'}]}}],
                'exchangeUsers':[{'address':'/o=org/cn=ann','primarySmtpAddress':'ann@org.test'}]}"))
            {
                ContactPlugin plugin = ContactPlugin.Instance;
                int changed = 0;
                plugin.ContactsChanged += sender => changed++;

                // The filter selects which lists' contacts are read. ContactLists below still
                // names every list except the global one and the hidden one.
                Assert.True(plugin.InitializeAsync(new List<string> { "OUTLOOK-contacts", "people-work" }).Result);

                var contacts = Read(plugin);
                // Ids get the "Personal_" prefix. C3 has no fields and p2 is the user's own card,
                // and neither is kept; the Team and Family lists are outside the filter.
                Assert.Equal(new[] { "Personal_A1", "Personal_B2", "Personal_p1", "Personal_p3" }, contacts.Select(c => (string)c["id"]));
                JObject ann = contacts[0];
                Assert.Equal("Ann", (string)ann["firstName"]);
                Assert.Equal(new[] { "+1 555 0101", "+1 555 0102" }, ann["phones"]["phone"].Select(p => (string)p["number"]));
                // The Exchange address is replaced by the primary SMTP address from exchangeUsers,
                // and its place in the order is kept.
                Assert.Equal(new[] { "ann@org.test", "ann@home.test" }, ann["emails"]["email"].Select(e => (string)e["address"]));
                Assert.Equal("Personal_A1", (string)ann["devicePictureUrl"]);
                // A contact with only a company name gets that name as its last name.
                Assert.Equal("Acme", (string)contacts[1]["lastName"]);
                Assert.Equal("Globex", (string)contacts[3]["lastName"]);
                Assert.Equal("Mobile", (string)contacts[2]["phones"]["phone"][0]["name"]);
                // Family's list has an empty display name, so its name is built from the source
                // instead, "People-Family".
                Assert.Equal(new[] { "Outlook-Contacts", "Outlook-Team", "People-Work", "People-Family" }, plugin.ContactLists);
                // Pictures are stored as data URIs keyed by contact id, labelled image/jpeg for
                // both sources. Only the two contacts with a picture appear.
                Assert.Equal("data:image/jpeg;base64,/9j/4AAQ", plugin.ContactPictures["Personal_A1"]);
                Assert.Equal("data:image/jpeg;base64,iVBORw0KGgo=", plugin.ContactPictures["Personal_p1"]);
                Assert.Equal(2, plugin.ContactPictures.Count);
                Assert.Equal(1, changed);
                // The Outlook attachment used for the picture is not left behind in the app
                // storage folder.
                Assert.False(File.Exists(Path.Combine(_storage, "ContactPicture.jpg")));
            }
        }

        [Fact]
        public void WithoutAnOutlookProfileEveryVisiblePeopleListIsRead()
        {
            ContactPlugin plugin = ContactPlugin.Instance;
            int changed = 0;
            plugin.ContactsChanged += sender => changed++;

            // Without the profile key, every People list that is not hidden is read. p5 from
            // Secret and the user's own card p2 are therefore missing.
            Assert.True(plugin.InitializeAsync().Result);

            Assert.Equal(new[] { "Personal_p1", "Personal_p3", "Personal_p4" }, Read(plugin).Select(c => (string)c["id"]));
            Assert.Equal(new[] { "People-Work", "People-Family" }, plugin.ContactLists);
            Assert.Equal(1, changed);
        }
    }

    [Collection(WindowsIntegrationState.Name)]
    public class LocationTests : IDisposable
    {
        /// <summary>
        /// LocationPlugin is a singleton, so each test stops it for the next one.
        /// </summary>
        public void Dispose() => LocationPlugin.Instance.Stop();

        [Fact]
        public void StartReportsThePositionAsJsonUntilStopped()
        {
            var plugin = LocationPlugin.Instance;
            using (new WindowsIntegrationState.StubData("ELDERIX_STUB_SYSTEM_DEVICE", "{'permission':'Granted','status':'Ready','latitude':45.4215,'longitude':-75.6972,'altitude':null,'horizontalAccuracy':10,'verticalAccuracy':null,'speed':0,'course':null}"))
            {
                plugin.Start();
                // Start works asynchronously, so the test polls until the position has been taken.
                Assert.True(WindowsIntegrationState.WaitFor(() => plugin.IsLocationEnabled));
            }
            // The position is read after the data file has been removed, so the plug-in keeps the
            // last reading.
            JObject json = JObject.Parse(plugin.GetCurrentLocation());
            Assert.Equal(45.4215, (double)json["latitude"]);
            Assert.Equal(-75.6972, (double)json["longitude"]);
            // horizontalAccuracy appears as accuracy and course as heading; values that are null
            // in the source stay JSON nulls.
            Assert.Equal(10.0, (double)json["accuracy"]);
            Assert.Equal(0.0, (double)json["speed"]);
            Assert.Equal(JTokenType.Null, json["altitude"].Type);
            Assert.Equal(JTokenType.Null, json["heading"].Type);
            Assert.Equal("Granted", (string)json["permission"]);
            Assert.Equal("Ready", (string)json["status"]);

            plugin.Stop();
            Assert.False(plugin.IsLocationEnabled);
            json = JObject.Parse(plugin.GetCurrentLocation());
            Assert.Equal(JTokenType.Null, json["latitude"].Type);
            Assert.Equal("Unknown", (string)json["permission"]);
            // After Stop the position is cleared, the permission becomes Unknown and the status
            // NoData.
            Assert.Equal("NoData", (string)json["status"]);
        }

        [Fact]
        public void ADeniedPermissionLeavesLocationDisabled()
        {
            var plugin = LocationPlugin.Instance;
            using (new WindowsIntegrationState.StubData("ELDERIX_STUB_SYSTEM_DEVICE", "{'permission':'Denied'}"))
            {
                plugin.Start();
                // The polling waits until the denial shows up in the report, which happens
                // asynchronously.
                Assert.True(WindowsIntegrationState.WaitFor(() => plugin.GetCurrentLocation().Contains("Denied")));
            }
            Assert.False(plugin.IsLocationEnabled);
            JObject json = JObject.Parse(plugin.GetCurrentLocation());
            // A denied permission is reported with status Disabled and no position.
            Assert.Equal("Disabled", (string)json["status"]);
            Assert.Equal(JTokenType.Null, json["latitude"].Type);
        }
    }

    [Collection(WindowsIntegrationState.Name)]
    public class MediaDeviceTests
    {
        [Fact]
        public void DevicesStayEmptyUntilReadAndShutdownReleasesTheManager()
        {
            // Core Audio and WPF are not in Mono, so every worker run fails and no device is read.
            // A request made while "init" is queued or running waits its turn; Shutdown also
            // ends a manager whose "init" never made the device list.
            MDMPlugin.Initialize(System.Diagnostics.Process.GetCurrentProcess().Id);
            // Supend is a method name as the plug-in spells it; the call is expected to return
            // without throwing while init is still pending or has failed.
            Assert.Null(Record.Exception(() => MDMPlugin.Supend(true)));
            Assert.Equal("", MDMPlugin.GetAvailableDevices());
            MDMPlugin.Shutdown();
            Assert.Equal("", MDMPlugin.GetAvailableDevices());
            // Supend after Shutdown is also called without an assertion, so this test does not
            // check what it does then.
            MDMPlugin.Supend(false);
        }

        [Fact]
        public void RequestsFromSeveralThreadsAreQueuedWhileTheWorkerRuns()
        {
            // The page and device notifications ask from different threads; a request that finds
            // the worker idle must not race another one into starting it twice.
            var refused = new ConcurrentQueue<Exception>();
            // There are 30 rounds, each with 8 threads making 50 calls, so 400 concurrent requests
            // per round and 12000 in all. Threads with an even number pass true.
            for (int round = 0; round < 30; round++)
            {
                MDMPlugin.Initialize(System.Diagnostics.Process.GetCurrentProcess().Id);
                Thread.Sleep(50);
                using (var go = new ManualResetEventSlim())
                {
                    var threads = Enumerable.Range(0, 8).Select(n => new Thread(() =>
                    {
                        // Every thread blocks on the event until all have started, so the calls
                        // start together and contend for the worker.
                        go.Wait();
                        for (int i = 0; i < 50; i++)
                        {
                            // Any exception a call throws is collected instead of ending the
                            // thread, so the final assertion can report that none occurred.
                            try { MDMPlugin.Supend(n % 2 == 0); } catch (Exception e) { refused.Enqueue(e); }
                        }
                    })).ToList();
                    threads.ForEach(t => t.Start());
                    go.Set();
                    threads.ForEach(t => t.Join());
                }
                MDMPlugin.Shutdown();
            }
            Assert.Empty(refused);
        }

        private static string WriteTone(string path)
        {
            // 16000 samples at 8000 Hz mono make 2.0 seconds of a 440 Hz tone with amplitude 0.5.
            using (var writer = new WaveFileWriter(path, new WaveFormat(8000, 16, 1)))
                for (int i = 0; i < 16000; i++)
                    writer.WriteSample((float)(0.5 * Math.Sin(2 * Math.PI * 440 * i / 8000)));
            return path;
        }

        [Fact]
        public void AudioFileReaderDecodesSeeksAndScalesAWav()
        {
            string path = WriteTone(Path.GetTempFileName() + ".wav");
            try
            {
                using (var reader = new MDMAudioFileReader(path))
                {
                    Assert.Equal(2.0, reader.TotalTime.TotalSeconds, 3);
                    var samples = new float[8000];
                    // 8000 samples are one second of audio, so the position moves to 1.0 s.
                    Assert.Equal(8000, reader.Read(samples, 0, 8000));
                    Assert.Equal(1.0, reader.CurrentTime.TotalSeconds, 3);
                    // The peak is checked within a range because the samples are stored as 16-bit
                    // values and read back.
                    Assert.InRange(samples.Max(), 0.45f, 0.55f);

                    reader.CurrentTime = TimeSpan.FromSeconds(1.5);
                    Assert.Equal(1.5, reader.CurrentTime.TotalSeconds, 3);

                    reader.CurrentTime = TimeSpan.Zero;
                    reader.Volume = 0.5f;
                    var halved = new float[8000];
                    reader.Read(halved, 0, 8000);
                    // After rewinding, a volume of 0.5 scales each sample, checked here on sample
                    // 2 to four decimal places.
                    Assert.Equal(samples[2] * 0.5f, halved[2], 4);
                }
                using (var stream = File.OpenRead(path))
                using (var reader = new MDMAudioFileReader("ringtone.wav", stream))
                    Assert.Equal(2.0, reader.TotalTime.TotalSeconds, 3);
                // A missing file throws FileNotFoundException from the constructor.
                Assert.Throws<FileNotFoundException>(() => new MDMAudioFileReader(path + ".missing.wav"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
