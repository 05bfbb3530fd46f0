/*
 * Drives the presence server the way Office does: activation through ClassFactory, the handshake
 * interface, the contact manager and its contacts, the connection-point sink, and the IM providers
 * registry key. The static constructor builds one Wrapper over one recording page, marks the page
 * loaded and starts the class factory before any test runs. Every test therefore shares that
 * server and the UCContactManager singleton, and contacts made by one test are still held in
 * another. xUnit makes a new instance for each test and disposes it afterwards, so the registry
 * key is deleted between tests, and assertions on the page compare the scripts it kept, in order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using CefSharp;
using Elderix.Communicator.OfficeIntegration;
using Microsoft.Office.Uc;
using Microsoft.Win32;
using ucamobile;
using Xunit;

namespace Elderix.Tests
{
    /// <summary>
    /// The Office presence server, called as Office calls it, with the program's page (a browser
    /// that keeps the scripts it is given) handed to it as Wrapper.init does. Registry, the
    /// server's singletons and the program's log are process-wide, so these run alone. What
    /// reaches WPF (App.ProcessId, MainWindow) or ole32 does not run under Mono.
    /// </summary>
    [Collection(WindowsIntegrationState.Name)]
    public class OfficeIntegrationTests : IDisposable
    {
        /// <summary>
        /// Passed to every handshake call; the server answers for this string and gives null for
        /// another, as the handshake test checks.
        /// </summary>
        private const string Version = "15.0.0.0";
        // as the server names it (two backslashes), so Mono's registry shares the server's view of the key
        private const string ImProviders = @"Software\\IM Providers";
        /// <summary>
        /// One page and one wrapper for the whole class, because the server holds a single wrapper,
        /// which the activation test checks is this one.
        /// </summary>
        private static readonly ProgramTests.Page ThePage = new ProgramTests.Page();
        private static readonly Wrapper TheWrapper;

        static OfficeIntegrationTests()
        {
            // the program's log folder is the one ProgramTests redirects
            RuntimeHelpers.RunClassConstructor(typeof(ProgramTests).TypeHandle);
            // The wrapper is built before StartClassFactory so the server already holds it when
            // the first activation comes in.
            TheWrapper = new Wrapper(ThePage);
            ThePage.Loaded = true;
            ClassFactoryInitRoutines.StartClassFactory(TheWrapper);
        }

        /// <summary>
        /// false means a key that is already gone is not an error, so tests that never touched the
        /// registry dispose cleanly.
        /// </summary>
        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(ImProviders, false);
        }

        // Office's sink for a contact's events
        private sealed class Sink : _IContactEvents
        {
            /// <summary>
            /// Each entry is the availability and the attribution string read back from the contact
            /// during the call, joined by a space, e.g. "ucAvailabilityBusy In a call".
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void OnContactInformationChanged(Contact source, ContactInformationChangedEventData data)
            {
                Calls.Add(source.GetContactInformation(ContactInformationType.ucPresenceAvailability) + " " + source.GetContactInformation(ContactInformationType.ucPresenceAttributionString));
            }
        }

        /// <summary>
        /// Done is set only after Source, Result and State are stored, so a test that waits on it
        /// reads all three filled in.
        /// </summary>
        private sealed class Callback : _IContactsAndGroupsCallback
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public object Source, Result, State;

            public void OnLookup(ContactManager source, object result, AsynchronousOperation op)
            {
                Source = source;
                Result = result;
                State = op.AsyncState;
                Done.Set();
            }
        }

        /// <summary>
        /// Creates the server through a fresh ClassFactory with no outer object and requires an
        /// HRESULT of 0; the caller owns the returned pointer and must Release it.
        /// </summary>
        private static IntPtr Activate(Guid riid)
        {
            int hr = new ClassFactory().CreateInstance(IntPtr.Zero, ref riid, out IntPtr unknown);
            Assert.Equal(0, hr);
            return unknown;
        }

        [Fact]
        public void Registry_OfficeFindsTheProgramAsItsImProviderUnlessAnotherOneIs()
        {
            // Starting with no key means the first call writes the program's own entry, which is
            // read back as the value the later steps compare against.
            Registry.CurrentUser.DeleteSubKeyTree(ImProviders, false);
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(true, true);
            string own = ClassFactoryInitRoutines.GetRegistryDefaultIMProvider();
            Assert.False(string.IsNullOrEmpty(own));

            // at the start another provider is left alone, and so it is when the program gives up
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ImProviders))
                key.SetValue("DefaultIMApp", "OtherIM");
            // With the second argument true an existing other provider is kept, and the following
            // give-up call keeps it too, because the entry is not the program's.
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(true, true);
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(false);
            Assert.Equal("OtherIM", ClassFactoryInitRoutines.GetRegistryDefaultIMProvider());

            // the user's own choice takes it over; giving up clears the program's own entry
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(true);
            Assert.Equal(own, ClassFactoryInitRoutines.GetRegistryDefaultIMProvider());
            ClassFactoryInitRoutines.SetRegistryDefaultIMProvider(false);
            // A cleared entry reads back as an empty string, not null.
            Assert.Equal("", ClassFactoryInitRoutines.GetRegistryDefaultIMProvider());
        }

        [Fact]
        public void Activation_TheClassObjectHandsOutTheServerWithThePageAlreadyHandedOn()
        {
            // ole32 is not here, yet the server has the page before any call can come in
            Assert.Same(TheWrapper, OfficeIntegration.Instance.JsWrapper);

            // Each of the three IIDs gives back the very same server object; the pointer is
            // released after the check to return the reference the activation added.
            foreach (string iid in new[] { "00000000-0000-0000-C000-000000000046", "00020400-0000-0000-C000-000000000046", "5936BC58-E681-4799-96C3-C006CDF31740" })
            {
                IntPtr unknown = Activate(new Guid(iid));
                Assert.Same(OfficeIntegration.Instance, Marshal.GetObjectForIUnknown(unknown));
                Marshal.Release(unknown);
            }

            // Asking directly for the handshake interface's own IID is refused with
            // InvalidCastException, and a non-zero outer pointer (aggregation) with a COMException
            // carrying that HRESULT; LockServer only returns 0.
            Guid other = typeof(IUCOfficeIntegration).GUID;
            Assert.Throws<InvalidCastException>(() => new ClassFactory().CreateInstance(IntPtr.Zero, ref other, out IntPtr none));
            Guid unknownIid = new Guid("00000000-0000-0000-C000-000000000046");
            var aggregation = Assert.ThrowsAny<COMException>(() => new ClassFactory().CreateInstance(new IntPtr(1), ref unknownIid, out IntPtr none));
            Assert.Equal(unchecked((int)0x80040110), aggregation.ErrorCode);
            Assert.Equal(0, new ClassFactory().LockServer(true));
        }

        [Fact]
        public void Handshake_AuthenticatesOffice2013AndHandsOutTheClientAndAutomation()
        {
            // The pointer maps back to the managed server itself, as the activation test shows, so
            // releasing it leaves office usable.
            IntPtr unknown = Activate(new Guid("00000000-0000-0000-C000-000000000046"));
            var office = (IUCOfficeIntegration)Marshal.GetObjectForIUnknown(unknown);
            Marshal.Release(unknown);

            Assert.Equal("<authenticationinfo>", office.GetAuthenticationInfo(Version));
            Assert.Null(office.GetAuthenticationInfo("14.0.0.0"));
            // Features are compared as a number, so any change to the supported set shows up here.
            Assert.Equal(255, (int)office.GetSupportedFeatures(Version));

            // The client is already signed in and shares the UCContactManager singleton; the
            // automation request gives UCAutomation, and an interface value outside these two
            // gives null.
            var client = Assert.IsType<UCLyncClient>(office.GetInterface(Version, OIInterface.oiInterfaceILyncClient));
            Assert.Equal(ClientState.ucClientStateSignedIn, client.State);
            Assert.Same(UCContactManager.Instance, client.ContactManager);
            Assert.IsType<UCAutomation>(office.GetInterface(Version, OIInterface.oiInterfaceIAutomation));
            Assert.Null(office.GetInterface(Version, (OIInterface)3));
        }

        [Fact]
        public void Resolution_OfficesSipUriAndTheBareAddressAreOneContact_AlsoThroughLookup()
        {
            ContactManager contacts = new UCLyncClient().ContactManager;
            Contact alice = contacts.GetContactByUri("sip:Alice@example.com");

            Assert.Equal("sip:alice@example.com", alice.Uri);
            Assert.Same(alice, contacts.GetContactByUri("alice@example.com"));
            Assert.Null(contacts.GetContactByUri("sip:alice"));

            var callback = new Callback();
            // The callback gets the manager, the same contact object and the state passed in, and
            // the returned operation carries that state as well; the 5 s wait allows the answer to
            // come later.
            AsynchronousOperation op = contacts.Lookup("sip:alice@example.com", callback, "state");
            Assert.True(callback.Done.WaitOne(5000));
            Assert.Same(contacts, callback.Source);
            Assert.Same(alice, callback.Result);
            Assert.Equal("state", callback.State);
            Assert.Equal("state", op.AsyncState);
        }

        [Fact]
        public void PresenceRead_AnUnreportedContactIsUnknownWithItsAddressAndSettings()
        {
            // bob is never reported by the page, so availability is None, while the IM addresses
            // and the primary email come from his URI without the sip prefix; the display name is
            // empty and the photo null.
            Contact bob = UCContactManager.Instance.GetContactByUri("sip:bob@example.com");

            Assert.Equal(ContactAvailability.ucAvailabilityNone, bob.GetContactInformation(ContactInformationType.ucPresenceAvailability));
            Assert.Equal(new[] { "bob@example.com" }, bob.GetContactInformation(ContactInformationType.ucPresenceInstantMessageAddresses));
            Assert.Equal("", bob.GetContactInformation(ContactInformationType.ucPresenceDisplayName));
            Assert.Null(bob.GetContactInformation(ContactInformationType.ucPresencePhoto));

            // The batch keeps the order asked for: index 1 is the attribution string, and Values
            // lists the email, then the empty attribution.
            ContactInformationDictionary info = bob.BatchGetContactInformation(new[] { ContactInformationType.ucPresencePrimaryEmailAddress, ContactInformationType.ucPresenceAttributionString });
            Assert.Equal(2, info.Count);
            Assert.Equal(ContactInformationType.ucPresenceAttributionString, info.GetKeyAt(1));
            Assert.Equal("bob@example.com", info[ContactInformationType.ucPresencePrimaryEmailAddress]);
            Assert.Equal(new object[] { "bob@example.com", "" }, info.Values);

            ContactSettingDictionary settings = bob.Settings;
            Assert.Equal(ContactSourceTypes.ucContactSourceGlobalAddressList, settings[ContactSetting.ucContactSource]);
            Assert.Equal(true, settings.GetValueAt(1));
            // Without a report from the page the contact offers neither call nor chat.
            Assert.False(bob.CanStart(ModalityTypes.ucModalityAudioVideo));
            Assert.False(bob.CanStart(ModalityTypes.ucModalityInstantMessage));
        }

        [Fact]
        public void Subscription_NewContactsGoToThePageInBatchesAfterTheStartDelay()
        {
            UCContactManager contacts = UCContactManager.Instance;
            // past the 10 s start delay, and more than 2 s after any contact of another test
            Thread.Sleep(10100);
            // Clearing under the page's lock drops scripts sent for other tests, so only this
            // test's subscriptions are compared.
            lock (ThePage.Scripts) ThePage.Scripts.Clear();

            Contact carol = contacts.GetContactByUri("sip:carol@example.com");
            contacts.GetContactByUri("sip:dave@example.com");
            contacts.GetContactByUri("sip:carol@example.com");
            // A gap of over 2 s closes the batch. Within one batch each new address resends the
            // whole list so far: carol, then carol,dave, while the repeated carol adds nothing.
            Thread.Sleep(2100);
            contacts.GetContactByUri("sip:erin@example.com");

            // the gap started a new batch: carol was let go, and asking again subscribes her again
            Assert.NotSame(carol, contacts.GetContactByUri("sip:carol@example.com"));
            // erin opens the second batch, and carol's renewed request joins it after her, which
            // gives the last script.
            Assert.Equal(new[]
            {
                "PRESENCE.subscribePresenceFromBackground('carol@example.com')",
                "PRESENCE.subscribePresenceFromBackground('carol@example.com,dave@example.com')",
                "PRESENCE.subscribePresenceFromBackground('erin@example.com')",
                "PRESENCE.subscribePresenceFromBackground('erin@example.com,carol@example.com')"
            }, ThePage.Scripts);
        }

        [Fact]
        public void PresencePush_ThePagesUpdateReachesTheContactOfficeHoldsByEventAndSink()
        {
            // frank gets both a .NET event handler and a COM sink through his connection point;
            // the sink is unadvised between the two page updates, so it sees only the first while
            // the event sees both.
            Contact frank = UCContactManager.Instance.GetContactByUri("sip:frank@example.com");
            var events = new List<string>();
            frank.OnContactInformationChanged += (source, data) =>
            {
                events.Add(source.GetContactInformation(ContactInformationType.ucPresenceAvailability).ToString());
                Assert.Contains(ContactInformationType.ucPresenceAvailability, data.ChangedContactInformation);
            };
            Guid iid = typeof(_IContactEvents).GUID;
            ((IConnectionPointContainer)frank).FindConnectionPoint(ref iid, out IConnectionPoint point);
            var sink = new Sink();
            point.Advise(sink, out int cookie);

            // the page calls the object Wrapper.init registers as officePlugin
            UCContactManager.Instance.updateStatusFromClient("frank@example.com", "red", "In a call");
            point.Unadvise(cookie);
            UCContactManager.Instance.updateStatusFromClient("frank@example.com", "green", "Available");

            // red gives Busy and green gives Free, the same as in the colour table of the next
            // test.
            Assert.Equal(new[] { "ucAvailabilityBusy", "ucAvailabilityFree" }, events);
            Assert.Equal(new[] { "ucAvailabilityBusy In a call" }, sink.Calls);
            // a reported contact offers Office's call and chat, and nothing else
            Assert.True(frank.CanStart(ModalityTypes.ucModalityAudioVideo));
            Assert.True(frank.CanStart(ModalityTypes.ucModalityInstantMessage));
            // A modality value outside the two above is refused even for a reported contact.
            Assert.False(frank.CanStart((ModalityTypes)4));
        }

        [Fact]
        public void PresencePush_ThePagesColoursMapToOfficesAvailability()
        {
            // arrow and grey both give Offline, and the empty string gives None, the same as a
            // contact that was never reported.
            var expected = new Dictionary<string, ContactAvailability>
            {
                { "green", ContactAvailability.ucAvailabilityFree }, { "yellow", ContactAvailability.ucAvailabilityAway },
                { "red", ContactAvailability.ucAvailabilityBusy }, { "dnd", ContactAvailability.ucAvailabilityDoNotDisturb },
                { "arrow", ContactAvailability.ucAvailabilityOffline }, { "grey", ContactAvailability.ucAvailabilityOffline },
                { "", ContactAvailability.ucAvailabilityNone }
            };
            // TransferPresenceStatus is static, so the table is checked without any contact, page
            // or server call.
            foreach (var colour in expected)
                Assert.Equal(colour.Value, UCContactManager.TransferPresenceStatus(colour.Key));
        }
    }
}
