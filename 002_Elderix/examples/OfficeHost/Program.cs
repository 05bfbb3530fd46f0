/*
 * Plays Office's side against the program's in-process presence server and prints each answer.
 * Main starts the class factory, asks it for the server object and pulls from it the client and
 * automation interfaces. It then looks contacts up and reads their information, settings and what
 * they can start. Next it listens for changes, pushes a presence update the way the page would,
 * and tries a conversation in each mode. It ends by stopping the factory. The provider's registry
 * values are printed at the start and again at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using Elderix.Communicator.OfficeIntegration;
using Microsoft.Office.Uc;
using Microsoft.Win32;

namespace OfficeHost
{
    /// <summary>
    /// Does Office's part against the program's presence server, in Office's order, and prints
    /// what comes back. The program's own start and stop of the server (Wrapper.init,
    /// App.CleanShutdown) are done here as they do it; the page is not here.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Passed as the version argument to every IUCOfficeIntegration call below.
        /// </summary>
        const string Version = "15.0.0.0";

        // Office's sink for a contact's events, advised through the contact's connection point
        class ContactSink : _IContactEvents
        {
            /// <summary>
            /// Reads availability and attribution afresh from the contact and prints only how many
            /// items the event data lists, so the printed values are the contact's current ones.
            /// </summary>
            public void OnContactInformationChanged(Contact source, ContactInformationChangedEventData data)
            {
                Console.WriteLine("  sink:  " + source.Uri + " " + source.GetContactInformation(ContactInformationType.ucPresenceAvailability)
                    + " '" + source.GetContactInformation(ContactInformationType.ucPresenceAttributionString) + "', " + data.ChangedContactInformation.Length + " changed");
            }
        }

        /// <summary>
        /// Completion callback for ContactManager.Lookup; Done lets Main block until OnLookup has
        /// run.
        /// </summary>
        class LookupCallback : _IContactsAndGroupsCallback
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public void OnLookup(ContactManager source, object result, AsynchronousOperation op)
            {
                // AsyncState carries the state object Main handed to Lookup, "bob".
                Console.WriteLine("Lookup: OnLookup " + ((Contact)result).Uri + " state " + op.AsyncState);
                Done.Set();
            }
        }

        static void Main()
        {
            ClassFactoryInitRoutines.StartClassFactory(null);
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(true, true);
            // Printed now and again after StopClassFactory, so the registry values can be compared
            // with the server running and stopped.
            PrintProvider();

            // CoCreateInstance: the class object hands out the server
            Guid iidUnknown = new Guid("00000000-0000-0000-C000-000000000046");
            // The factory is called directly, not through COM activation. Asking for IID_IUnknown
            // gives a raw IUnknown, which GetObjectForIUnknown wraps; the cast on the next line
            // then queries for IUCOfficeIntegration.
            int hr = new ClassFactory().CreateInstance(IntPtr.Zero, ref iidUnknown, out IntPtr unknown);
            var office = (IUCOfficeIntegration)Marshal.GetObjectForIUnknown(unknown);
            Console.WriteLine("CreateInstance: hr " + hr);
            Console.WriteLine("GetAuthenticationInfo: " + office.GetAuthenticationInfo(Version));
            // Cast to int so the raw flag value is printed, not the enum names.
            Console.WriteLine("GetSupportedFeatures: " + (int)office.GetSupportedFeatures(Version));
            var client = (ILyncClient)office.GetInterface(Version, OIInterface.oiInterfaceILyncClient);
            var automation = (IAutomation)office.GetInterface(Version, OIInterface.oiInterfaceIAutomation);
            Console.WriteLine("GetInterface: " + client.GetType().Name + " " + client.State + ", " + automation.GetType().Name);

            ContactManager contacts = client.ContactManager;
            // GetContactByUri answers at once, while Lookup answers later through the callback.
            Contact alice = contacts.GetContactByUri("sip:alice@example.com");
            Console.WriteLine("GetContactByUri: " + alice.Uri);
            var lookup = new LookupCallback();
            contacts.Lookup("sip:bob@example.com", lookup, "bob");
            // Waits at most 5000 ms; the result is ignored, so a lookup that never calls back only
            // delays Main.
            lookup.Done.WaitOne(5000);

            ContactInformationDictionary info = alice.BatchGetContactInformation(new[] { ContactInformationType.ucPresenceAvailability,
                ContactInformationType.ucPresencePrimaryEmailAddress, ContactInformationType.ucPresenceAttributionString });
            // The COM dictionaries are read by index through GetKeyAt and GetValueAt.
            for (int i = 0; i < info.Count; i++)
                Console.WriteLine("BatchGetContactInformation: " + info.GetKeyAt(i) + " = " + info.GetValueAt(i));
            ContactSettingDictionary settings = alice.Settings;
            for (int i = 0; i < settings.Count; i++)
                Console.WriteLine("Settings: " + settings.GetKeyAt(i) + " = " + settings.GetValueAt(i));
            // Printed before and after the page's presence update below, so any change in the
            // modalities shows.
            Console.WriteLine("CanStart: IM " + alice.CanStart(ModalityTypes.ucModalityInstantMessage) + ", audio/video " + alice.CanStart(ModalityTypes.ucModalityAudioVideo));

            // There are two listening routes: the interop event here and the ContactSink advised
            // on the connection point. Their lines are tagged "event:" and "sink:".
            alice.OnContactInformationChanged += (source, data) =>
                Console.WriteLine("  event: " + source.Uri + " " + source.GetContactInformation(ContactInformationType.ucPresenceAvailability));
            Guid iidEvents = typeof(_IContactEvents).GUID;
            ((IConnectionPointContainer)alice).FindConnectionPoint(ref iidEvents, out IConnectionPoint point);
            point.Advise(new ContactSink(), out int cookie);
            // the page's presence update, as it calls the officePlugin that Wrapper.init registers
            Console.WriteLine("page: updateStatusFromClient alice@example.com green Available");
            // Called on the singleton in this process, standing in for the page, so it should
            // raise the change events advised above.
            UCContactManager.Instance.updateStatusFromClient("alice@example.com", "green", "Available");
            Console.WriteLine("CanStart: IM " + alice.CanStart(ModalityTypes.ucModalityInstantMessage) + ", audio/video " + alice.CanStart(ModalityTypes.ucModalityAudioVideo));

            // The one settings key lines up by position with the value array passed to
            // StartConversation, "tel:+4930123".
            var remote = new[] { AutomationModalitySettings.uiaConversationContextRemoteEndpointUri };
            // Each mode is tried in turn; an exception is printed and the loop goes on to the next
            // mode.
            foreach (var mode in new[] { AutomationModalities.uiaConversationModeAudio, AutomationModalities.uiaConversationModeVideo, AutomationModalities.uiaConversationModeInstantMessage })
            {
                try
                {
                    automation.StartConversation(mode, new[] { alice.Uri }, remote, new object[] { "tel:+4930123" });
                    Console.WriteLine("StartConversation " + mode + ": started");
                }
                catch (Exception e)
                {
                    Console.WriteLine("StartConversation " + mode + ": " + e.GetType().Name + ": " + e.Message);
                }
            }

            ClassFactoryInitRoutines.StopClassFactory();
            PrintProvider();
        }

        // what Office reads: HKCU\Software\IM Providers\DefaultIMApp, then that provider's key
        static void PrintProvider()
        {
            // OpenSubKey returns null when the provider has no key, so the ?. and ?? print "none";
            // a using on null is allowed.
            string provider = ClassFactoryInitRoutines.GetRegistryDefaultIMProvider();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\IM Providers\" + provider))
                Console.WriteLine("IM provider: " + provider + ", UpAndRunning " + (key?.GetValue("UpAndRunning") ?? "none") + ", ProcessId " + (key?.GetValue("ProcessId") ?? "none"));
        }
    }
}
