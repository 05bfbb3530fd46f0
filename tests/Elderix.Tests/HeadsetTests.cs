/*
 * Tests the headset library and the program's headset integration against in-memory fakes.
 * FakeInterface plays one HID interface: it records writes to its LED-page outputs, answers
 * encoded vendor requests through a settable Responder, and raises input items through Press.
 * FakeTransport groups interfaces into one physical device, and DeviceFactory turns it into a
 * session type chosen by its product id. The tests cover the message codec, the request/reply
 * session built on it, and string reading from byte buffers. They also cover native caps layouts,
 * the serializer and shared registry behind focus, device locking, the mapping of input items, and
 * one end-to-end run of page, plug-in and headset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elderix.Communicator.OfficeIntegration;
using JabraHidTelephonyApi;
using ucamobile;
using ucamobile.Headset;
using Xunit;

namespace Elderix.Tests
{
    /// <summary>
    /// The headset library, and the program's headset integration over the maker's SDK stand-in.
    /// The integration, the page's host and the cross-process lock are process-wide, so these run
    /// with the library's tests, alone.
    /// </summary>
    [Collection(WindowsIntegrationState.Name)]
    public class HeadsetTests
    {
        /// <summary>
        /// The page starts the integration on login and drives it with the call's state through the
        /// program's plug-in; a headset plugged in, its buttons and its removal reach the page as
        /// scripts, and the page's commands reach the headset's outputs.
        /// </summary>
        [Fact]
        public void ProgramIntegration_PageAndHeadsetDriveEachOther()
        {
            // the program's log and storage go to the program tests' temporary home
            RuntimeHelpers.RunClassConstructor(typeof(ProgramTests).TypeHandle);
            // Loaded is set so that scripts reach the page, and every script the integration runs
            // is collected in page.Scripts for the final assertion.
            var page = new ProgramTests.Page { Loaded = true };
            var plugin = new UcaPlugin(new Wrapper(page));
            // The telephony interface is on usage page 11 and offers four LED-page outputs. Every
            // write to one of them lands in telephony.Writes as "usage:state", with the usage in
            // decimal, so 0x18 shows up as "24".
            var telephony = new FakeInterface(11, 0x17, 0x18, 0x09, 0x20);
            // Product id 0x0410 makes DeviceFactory build the session type mapped to it in
            // DeviceFactoryPicksTheModelByProductIdAndDropsDevicesWithoutHook, and
            // HidTelephonyDevice wraps that session.
            var headset = new HidTelephonyDevice(DeviceFactory.Create(new FakeTransport(0x0410, telephony)));
            // The Office server's page is process-wide, so it is saved here and restored in the
            // finally block; later tests then see the same wrapper as before this one.
            Wrapper officePage = OfficeIntegration.Instance.JsWrapper;
            // Wrapper.init hands its page to the Office server, through which the integration calls the page
            ClassFactoryInitRoutines.StartClassFactory(Wrapper.Instance);
            try
            {
                // Creating the instance before the headset is added means that service.Add is what
                // produces the first HEADSET.deviceAttached script.
                plugin.jabraCreateInstance();
                var service = (JabraSDK.DeviceService)JabraHeadsetIntegrationV2.DeviceService;
                service.Add(headset);
                // a press on a headset the program has not locked is no call's
                telephony.Press(11, 0x20, true);
                // The release leaves the hook input at false again, so the press after
                // jabraSetRinging counts as a fresh off-hook and is reported as AcceptCall.
                telephony.Press(11, 0x20, false);
                // Ringing makes the program take the device's lock, and it drives the output that
                // shows up as "24:True", the first recorded write.
                plugin.jabraSetRinging();
                telephony.Press(11, 0x20, true);
                plugin.jabraSetOffHook();
                // In the expected scripts this press follows AcceptCall as ToggleMute, and the
                // 0x21 press after it as HoldCall.
                telephony.Press(11, 0x2F, true);
                telephony.Press(11, 0x21, true);
                // the device went on hook for the hold: no hang-up
                telephony.Press(11, 0x20, false);
                // A second 0x21 press while on hold is expected as ResumeCall; only the 0x20
                // release after it becomes EndCall.
                telephony.Press(11, 0x21, true);
                telephony.Press(11, 0x20, false);
                plugin.jabraSetOnHook();
                // Calling create again with the headset still attached makes the integration
                // announce it a second time, which is why deviceAttached appears twice in the
                // scripts before deviceDetached.
                plugin.jabraCreateInstance();
                service.Remove(headset);
            }
            finally
            {
                OfficeIntegration.Instance.JsWrapper = officePage;
                // Disposing the headset here, inside finally, releases its session even when an
                // assertion in the try block has already failed.
                headset.Dispose();
            }

            // These are all twelve writes in order, from the first ringer write to the last two
            // writes after the hang-up.
            Assert.Equal(new[] { "24:True", "23:True", "23:True", "24:False", "9:True", "32:True", "23:False", "23:False", "23:True", "32:False", "23:False", "23:False" }, telephony.Writes);
            // No script comes from the press made before any call. Each later press yields one
            // jabraClient message, except the release during hold.
            Assert.Equal(new[] { "HEADSET.deviceAttached(\"Jabra\")", "jabraClient.Receive(\"AcceptCall\")", "jabraClient.Receive(\"ToggleMute\")",
                "jabraClient.Receive(\"HoldCall\")", "jabraClient.Receive(\"ResumeCall\")", "jabraClient.Receive(\"EndCall\")",
                "HEADSET.deviceAttached(\"Jabra\")", "HEADSET.deviceDetached(\"Jabra\")" }, page.Scripts);
        }

        [Fact]
        public void MessageCodecPacksHeaderKindAndPayloadAndReadsThemBack()
        {
            // The header fields are set one by one through method-style setters, and Encode then
            // packs them into a byte array.
            var message = new HidMessage();
            message.DeviceId(4);
            message.Sequence(9);
            message.Command(18);
            message.MessageKind(HidMessage.MessageKind2.Write);
            message.Payload(new byte[] { 1, 2, 3 });

            byte[] raw = HidMessageCodec.Encode(message);
            // The eight bytes are five header bytes followed by the three payload bytes, which
            // matches the Length of 8 checked after decoding.
            Assert.Equal(new byte[] { 1, 4, 9, 136, 18, 1, 2, 3 }, raw);

            HidMessage decoded = HidMessageCodec.Decode(raw);
            Assert.Equal(HidMessage.MessageKind2.Write, decoded.MessageKind());
            Assert.Equal(8, decoded.Length());
            Assert.Equal(new byte[] { 1, 2, 3 }, decoded.Payload());
            // A report longer than the declared length (HID reports are padded) keeps only the payload.
            Assert.Equal(new byte[] { 1, 2, 3 }, HidMessageCodec.Decode(raw.Concat(new byte[20]).ToArray()).Payload());
            // A four-byte buffer, shorter than the five header bytes seen in raw, decodes to null
            // rather than throwing.
            Assert.Null(HidMessageCodec.Decode(new byte[4]));

            message.Payload(new byte[59]);
            // A 59-byte payload makes Encode throw ArgumentOutOfRangeException, so Encode enforces
            // an upper bound on the payload size.
            Assert.Throws<ArgumentOutOfRangeException>(() => HidMessageCodec.Encode(message));
            message.Payload(null);
            message.Channel(0);
            // With the payload cleared, a channel of 0 alone is enough to make Encode throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => HidMessageCodec.Encode(message));
        }

        [Fact]
        public void RequestTakesTheReplyWithItsSequenceAndHandsOtherMessagesToListeners()
        {
            var vendor = new FakeInterface(65280);
            var heard = new List<HidMessage>();
            // The Responder returns three reports for a single request. The first is an event
            // carrying the request's own sequence, the second is a reply with the next sequence,
            // and the third is a reply with the matching sequence and payload 7.
            vendor.Responder = request => new[] {
                Reply(request, HidMessage.MessageKind2.Event, request.Sequence(), 13),
                Reply(request, HidMessage.MessageKind2.Reply, (byte)(request.Sequence() + 1), 18),
                Reply(request, HidMessage.MessageKind2.Reply, request.Sequence(), 18, 7) };
            using (var session = new ClientSession(new FakeTransport(0, vendor)))
            {
                session.AddMessageListener((sender, e) => heard.Add(e.Message()));
                // Request waits until a Reply whose sequence matches the request arrives. The
                // event and the mismatched reply are passed to message listeners instead of being
                // taken as the answer.
                HidMessage reply = session.Request(KnownMessages.ReadDeviceInfo);

                Assert.Equal(new byte[] { 7 }, reply.Payload());
                // The session opens the vendor interface on its own when the first request is
                // made; the test never calls Open.
                Assert.True(vendor.IsOpen);
                Assert.Equal(KnownMessages.ReadDeviceInfo.Sequence(), reply.Sequence());
                // The listener sees exactly the two messages Request skipped, in the order they
                // arrived; the matching reply is not handed to it.
                Assert.Equal(new[] { HidMessage.MessageKind2.Event, HidMessage.MessageKind2.Reply }, heard.Select(m => m.MessageKind()).ToArray());

                vendor.Responder = request => new[] { Reply(request, HidMessage.MessageKind2.Reply, request.Sequence(), 254, 250) };
                // A reply with command 254 is turned into a ProtocolException, and the error's
                // Info carries the first payload byte as a ProtocolErrorCode.
                var error = Assert.Throws<ProtocolException>(() => session.Request(KnownMessages.ReadTelephonyStatus));
                Assert.Equal(ProtocolErrorCode.Code250, error.Info());

                vendor.Responder = request => new byte[0][];
                // The Responder now sends nothing, so RequestWithTimeout throws TimeoutException
                // once its 50 ms run out.
                Assert.Throws<TimeoutException>(() => session.RequestWithTimeout(KnownMessages.ReadLineState, 50));
            }
        }

        [Fact]
        public void ByteStringReaderReadsPrefixedAndZeroEndedText()
        {
            // Byte 1 holds 3 as a length prefix for "abc", and byte 5 is a zero terminator, so the
            // same buffer serves both reading modes.
            byte[] data = { 9, 3, (byte)'a', (byte)'b', (byte)'c', 0, (byte)'x' };
            Assert.Equal("abc", ByteStringReader.ReadAsciiString(data, 1, true));
            // Starting at index 2 in zero-ended mode reads up to the 0 at index 5, which gives
            // "abc".
            Assert.Equal("abc", ByteStringReader.ReadAsciiString(data, 2, false));
            // The prefix 2 limits the read to two bytes, so the third byte, 0x63, is ignored.
            Assert.Equal("ab", ByteStringReader.ReadUtf8String(new byte[] { 2, 0x61, 0x62, 0x63 }, 0, true));
            // With no zero byte the read runs to the end of the buffer, and the two bytes are
            // decoded as one UTF-8 character.
            Assert.Equal("\u00e9", ByteStringReader.ReadUtf8String(new byte[] { 0xC3, 0xA9 }, 0, false));
            Assert.Equal(string.Empty, ByteStringReader.ReadAsciiString(null, 0, false));
            Assert.Equal(string.Empty, ByteStringReader.ReadAsciiString(data, 7, false));
            // The prefix at index 0 is 9, but only six bytes follow it, so the read gives an empty
            // string instead of throwing.
            Assert.Equal(string.Empty, ByteStringReader.ReadAsciiString(data, 0, true));
            // Index 5 holds the zero terminator, so a zero-ended read starting there is empty.
            Assert.Equal(string.Empty, ByteStringReader.ReadAsciiString(data, 5, false));
        }

        [Fact]
        public void CapsStructsReadTheNativeLayout()
        {
            // hid.dll's button and value caps: LinkUsage at 8, LinkUsagePage at 10, and four 32-bit
            // logical and physical limits from 40
            byte[] native = new byte[72];
            BitConverter.GetBytes((ushort)0x05).CopyTo(native, 8);
            BitConverter.GetBytes((ushort)0x0B).CopyTo(native, 10);
            BitConverter.GetBytes(-1).CopyTo(native, 40);
            BitConverter.GetBytes(1).CopyTo(native, 44);
            BitConverter.GetBytes(-100).CopyTo(native, 48);
            BitConverter.GetBytes(100).CopyTo(native, 52);
            // The array is pinned so its address stays fixed while Marshal copies it into each
            // struct. The same 72 bytes are read once as ButtonCaps and once as ValueCaps.
            var handle = GCHandle.Alloc(native, GCHandleType.Pinned);
            try
            {
                var button = Marshal.PtrToStructure<HidNative.ButtonCaps>(handle.AddrOfPinnedObject());
                Assert.Equal(new[] { 0x05, 0x0B }, new int[] { button.linkUsage, button.linkUsagePage });
                var value = Marshal.PtrToStructure<HidNative.ValueCaps>(handle.AddrOfPinnedObject());
                Assert.Equal(new[] { 0x05, 0x0B }, new int[] { value.linkUsage, value.linkUsagePage });
                // The four limits were written as 32-bit integers and are read back as signed
                // values, so -1 and -100 keep their sign.
                Assert.Equal(new long[] { -1, 1, -100, 100 }, new long[] { value.logicalMin, value.logicalMax, value.physicalMin, value.physicalMax });
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void SessionSerializerReadsBackWhatItSaved()
        {
            var record = new ProfileRecord();
            record.Id(Guid.NewGuid());
            record.Revision(42);
            record.Properties()["AppName"] = "Elderix";
            var snapshot = new StoreSnapshot();
            snapshot.Names(new List<string> { "first", "second" });
            snapshot.Records(new Dictionary<Guid, ProfileRecord> { { record.Id(), record } });
            var stream = new MemoryStream();
            new SessionSerializer().Save(stream, snapshot);
            // The stream is rewound so that Load reads from the start of what Save wrote.
            stream.Position = 0;

            StoreSnapshot loaded = new SessionSerializer().Load(stream);
            Assert.Equal(new[] { "first", "second" }, loaded.Names());
            ProfileRecord copy = loaded.Records()[record.Id()];
            Assert.Equal(42, copy.Revision());
            Assert.Equal("Elderix", copy.Properties()["AppName"]);
            // An empty stream loads as null rather than as an empty snapshot.
            Assert.Null(new SessionSerializer().Load(new MemoryStream()));
        }

        [Fact]
        public void IntegrationClientConnectsTakesFocusWhenReadyAndDisconnects()
        {
            // Each test creates its own client through the factory. Focus, however, is coordinated
            // across clients through the shared registry wrapped by SharedRegistry.
            IIntegrationService client = ServiceFactory.CreateIntegrationService();
            var clientId = Guid.NewGuid();
            var focusChanged = new ManualResetEventSlim();
            // FocusChanged may be raised on another thread, which is why the test blocks on an
            // event with a timeout instead of checking a flag right away.
            client.FocusChanged += (sender, e) => focusChanged.Set();
            Assert.Throws<ArgumentException>(() => client.ConnectClient(Guid.Empty, "Elderix", new Version(1, 0)));

            // The registry marker's key and Guid format are hidden strings (ResourceStrings gives
            // their ids), so the marker is not written; the client has registered before that.
            Record.Exception(() => client.ConnectClient(clientId, "Elderix", new Version(1, 0)));
            Assert.False(client.IsInFocus);

            // Declaring the client ready for telephony is what makes it take focus, and connecting
            // alone is not enough, as the assertion before this shows.
            client.ClientState = ClientStateId.ReadyForTelephony;
            Assert.True(focusChanged.Wait(5000));
            Assert.True(client.IsInFocus);
            client.AudioInputDeviceName = "Headset";

            // After disconnecting, the client is no longer in focus.
            client.DisconnectClient(clientId);
            Assert.False(client.IsInFocus);

            // a client that connects again enables its devices again
            Record.Exception(() => client.ConnectClient(clientId, "Elderix", new Version(1, 0)));
            client.AudioInputDeviceName = "Headset";
            using (var registry = new SharedRegistry())
                Assert.Equal("True", registry.Properties(clientId)["AudioInputEnabled"]);
            client.DisconnectClient(clientId);
        }

        /// <summary>
        /// The registry that the clients share, as another softphone on the machine reads it.
        /// </summary>
        private sealed class SharedRegistry : SharedClientRegistry
        {
            /// <summary>
            /// Subclassing gives the test access to the protected ReadStore, so it can read the
            /// same shared store the clients write to.
            /// </summary>
            public SharedRegistry() : base("HidTelephonyClientRegistryLock", "HidTelephonyClientRegistry", 65536) { }
            public Dictionary<string, string> Properties(Guid clientId) { return ReadStore().Records()[clientId].Properties(); }
        }

        [Fact]
        public void AFocusChangeReachesBothClientsItMovesBetween()
        {
            // The test runs once with two clients and once with three. With three, the middle
            // client must receive no change at all.
            foreach (int count in new[] { 2, 3 })
            {
                var clients = new List<IIntegrationService>();
                var ids = new List<Guid>();
                var changes = new List<SemaphoreSlim>();
                for (int i = 0; i < count; i++)
                {
                    IIntegrationService client = ServiceFactory.CreateIntegrationService();
                    var changed = new SemaphoreSlim(0);
                    client.FocusChanged += (sender, e) => changed.Release();
                    ids.Add(Guid.NewGuid());
                    Record.Exception(() => client.ConnectClient(ids[i], "Elderix", new Version(1, 0)));
                    clients.Add(client);
                    changes.Add(changed);
                }
                // The first client takes focus first, and its own notification is consumed here
                // before the moves begin.
                clients[0].ClientState = ClientStateId.ReadyForTelephony;
                Assert.True(changes[0].Wait(5000));

                // The focus goes back and forth between the first and the last client; each move is
                // told to both, and to nobody else.
                for (int move = 1; move <= 10; move++)
                {
                    // Odd moves send focus to the last client and even moves send it back to the
                    // first. For example, move 1 goes to index count - 1, and move 2 goes to index
                    // 0.
                    IIntegrationService to = clients[move % 2 == 1 ? count - 1 : 0];
                    to.ClientState = ClientStateId.ReadyForTelephony;
                    // Each semaphore is waited on once per move, so every move must release
                    // exactly one notification to the first client and one to the last.
                    Assert.True(changes[0].Wait(5000), "first client, move " + move);
                    Assert.True(changes[count - 1].Wait(5000), "last client, move " + move);
                    Assert.True(to.IsInFocus);
                }
                // The pause gives any late notification time to arrive, so that the zero counts
                // below also rule out extra or duplicated changes.
                Thread.Sleep(200);
                Assert.All(changes, changed => Assert.Equal(0, changed.CurrentCount));
                for (int i = 0; i < count; i++)
                {
                    clients[i].DisconnectClient(ids[i]);
                }
            }
        }

        [Fact]
        public void DeviceFactoryPicksTheModelByProductIdAndDropsDevicesWithoutHook()
        {
            var models = new Dictionary<int, Type> {
                { 0x2100, typeof(BlinkingRingerDevice) }, { 0x8120, typeof(PulsingDevice) },
                { 0x9330, typeof(HidDeviceSession) }, { 0x0410, typeof(DeviceSession2) } };
            foreach (var model in models)
            {
                // Each FakeInterface offers output 0x17. The product id alone then decides which
                // SessionBase subclass the factory returns.
                SessionBase session = DeviceFactory.Create(new FakeTransport(model.Key, new FakeInterface(11, 0x17)));
                Assert.IsType(model.Value, session);
                session.Dispose();
            }
            // An interface offering only output 0x18, without 0x17, makes Create return null for a
            // product id that otherwise yields a session.
            Assert.Null(DeviceFactory.Create(new FakeTransport(0x0410, new FakeInterface(11, 0x18))));
        }

        [Fact]
        public void CommandsNeedTheLockAndDriveTheTelephonyOutputs()
        {
            var telephony = new FakeInterface(11, 0x17, 0x18, 0x09, 0x20);
            IHidTelephonyDevice device = new HidTelephonyDevice(DeviceFactory.Create(new FakeTransport(0x0410, telephony)));
            // Both devices use product id 0x0410, so the lock is shared between them, and only one
            // of the two can hold it at a time.
            IHidTelephonyDevice other = new HidTelephonyDevice(DeviceFactory.Create(new FakeTransport(0x0410, new FakeInterface(11, 0x17))));
            Assert.True(device.IsHookStateSupported && device.IsMicrophoneMuteSupported && device.IsCallOnHoldSupported);
            // Driving an output without first holding the lock throws DeviceNotLockedException.
            Assert.Throws<DeviceNotLockedException>(() => device.SetRinger(true));

            Assert.True(device.Lock());
            Assert.False(other.Lock());
            device.SetRinger(true);
            // SetRinger(true) turns into a single write of usage 0x18, shown as "24".
            Assert.Equal(new[] { "24:True" }, telephony.Writes);

            device.Unlock();
            Assert.Throws<DeviceNotLockedException>(() => device.SetHookState(false));
            // Once the first device has unlocked, the other device can take the lock.
            Assert.True(other.Lock());
            other.Dispose();
            device.Dispose();
        }

        [Fact]
        public void InputItemsBecomeButtonsStatesAndTheDialedNumber()
        {
            var telephony = new FakeInterface(11, 0x17);
            IHidTelephonyDevice device = new HidTelephonyDevice(DeviceFactory.Create(new FakeTransport(0x0410, telephony)));
            var buttons = new List<string>();
            var states = new List<string>();
            device.ButtonInput += (sender, e) => buttons.Add(e.Button + ":" + e.Value);
            device.StateChanged += (sender, e) => states.Add(e.State + ":" + e.Value);
            device.Lock();

            // The device is locked before any press, so the input items are reported. The 0x20
            // press also starts the off-hook state that the dialed digits need.
            telephony.Press(11, 0x20, true);
            telephony.Press(11, 0xB1, true);
            telephony.Press(11, 0xBB, true);
            // This press is on usage page 12 and the next on page 9; both are reported as buttons
            // but change no state and add nothing to the number.
            telephony.Press(12, 0xE9, true);
            telephony.Press(9, 7, true);
            // Digit1 and Pound together give "1#" while the device is still off hook.
            Assert.Equal("1#", device.GetPhoneNumber(PhoneNumberId.Dialed));
            telephony.Press(11, 0x20, false);

            Assert.Equal(new[] { "Hook:True", "Digit1:True", "Pound:True", "VolumeUp:True", "Reject:True", "Hook:False" }, buttons);
            Assert.Equal(new[] { "OffHook:True", "OffHook:False" }, states);
            // Going on hook moves the dialed number into Redial and clears Dialed.
            Assert.Equal("1#", device.GetPhoneNumber(PhoneNumberId.Redial));
            Assert.Equal(string.Empty, device.GetPhoneNumber(PhoneNumberId.Dialed));
            device.Dispose();
        }

        /// <summary>
        /// A vendor reply as the headset sends it, encoded.
        /// </summary>
        private static byte[] Reply(HidMessage request, HidMessage.MessageKind2 kind, byte sequence, byte command, params byte[] payload)
        {
            // The reply is built with Encode, the same codec the session decodes with, so a test
            // controls only the kind, sequence, command and payload.
            var reply = new HidMessage();
            reply.MessageKind(kind);
            reply.Sequence(sequence);
            reply.Command(command);
            reply.Payload(payload);
            return HidMessageCodec.Encode(reply);
        }

        /// <summary>
        /// One HID interface: its LED-page outputs, the writes made to them, and input items or
        /// vendor reports raised as the device would.
        /// </summary>
        private sealed class FakeInterface : HidDevice
        {
            private readonly int[] ledOutputs;
            private EventHandler<DataReceivedEventArgs> dataReceived;
            private EventHandler<DeviceEventArgs> entryChanged;

            public FakeInterface(ushort usagePage, params int[] ledOutputs)
            {
                // VendorId holds the usage page here. FakeTransport matches interfaces on it, and
                // IsReady looks for the one with 65280.
                VendorId = usagePage;
                this.ledOutputs = ledOutputs;
            }

            public List<string> Writes { get; } = new List<string>();
            public Func<HidMessage, byte[][]> Responder { get; set; }
            public ushort VendorId { get; private set; }
            public bool IsOpen { get; private set; }
            public void Open() { IsOpen = true; }
            public void Close() { IsOpen = false; }
            public void Dispose() { Close(); }
            /// <summary>
            /// The fake reports only LED-page (page 8) outputs from its list. The ledOutputs passed
            /// to the constructor therefore decide which outputs a session finds.
            /// </summary>
            public bool ContainsItem(int usagePage, int usageId, MediaKind kind, ItemGroup group) { return usagePage == 8 && group == ItemGroup.Output && ledOutputs.Contains(usageId); }
            public void SetItemState(int usagePage, int usageId, bool state) { Writes.Add(usageId + ":" + state); }
            public bool GetFeatureState(int usagePage, int usageId) { throw new NotSupportedException(); }
            public void SetReportState(int usagePage, int usageId, bool state) { throw new NotSupportedException(); }
            public void SetOutputItem(int usagePage, int usageId, bool state) { SetItemState(usagePage, usageId, state); }
            /// <summary>
            /// Byte writes are passed to WriteItemValue, which is where vendor requests are
            /// answered.
            /// </summary>
            public void WriteOutputBytes(int usagePage, int usageId, byte[] data) { WriteItemValue(usagePage, usageId, data); }
            public void AddDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler) { dataReceived += handler; }
            public void RemoveDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler) { dataReceived -= handler; }
            public void AddEntryChangedHandler(EventHandler<DeviceEventArgs> handler) { entryChanged += handler; }
            public void RemoveEntryChangedHandler(EventHandler<DeviceEventArgs> handler) { entryChanged -= handler; }

            public void WriteItemValue(int usagePage, int usageId, byte[] data)
            {
                // The written bytes are decoded as a request, so the Responder can copy its
                // sequence into the replies it makes.
                HidMessage request = HidMessageCodec.Decode(data);
                foreach (byte[] report in Responder(request))
                {
                    // Each report is padded with zeros to 64 bytes, as the fake's HID reports are.
                    // A report longer than 64 bytes would make the padding length negative and
                    // throw.
                    dataReceived(this, new DataReceivedEventArgs { Data = report.Concat(new byte[64 - report.Length]).ToArray() });
                }
            }

            public void Press(ushort usagePage, ushort usage, bool active)
            {
                // A press raises entryChanged with the usage page and usage of the item and
                // whether it is now active. The session turns this into button and state events.
                entryChanged(this, new DeviceEventArgs { Value = new LayoutPartition { UsagePage = usagePage, Usage = usage }, IsActive = active });
            }
        }

        /// <summary>
        /// One physical device made of the given interfaces, serial number "SN" + product id.
        /// </summary>
        private sealed class FakeTransport : DeviceService2
        {
            private readonly ReadOnlyCollection<HidDevice> interfaces;

            public FakeTransport(int productId, params HidDevice[] interfaces)
            {
                // Priority holds the product id, and Label and Path are built from it. For 0x0410,
                // Label is "SN1040" and Path contains "pid_0410".
                Priority = productId;
                this.interfaces = interfaces.ToList().AsReadOnly();
            }

            public string Name { get { return "Headset"; } }
            public int Size { get { return 2830; } }
            public int Priority { get; private set; }
            public Version Version { get { return new Version(1, 0); } }
            public string Label { get { return "SN" + Priority; } }
            public string Path { get { return @"\\?\hid#vid_0b0e&pid_" + Priority.ToString("x4") + "#1#{4d1e55b2-f16f-11cf-88cb-001111000030}"; } }
            /// <summary>
            /// A device counts as ready only if one of its interfaces has VendorId 65280, the value
            /// the vendor interface is built with in the request test.
            /// </summary>
            public bool IsReady { get { return interfaces.Any(device => device.VendorId == 65280); } }
            public bool IsSupportedDeviceType { get { return true; } }
            public ReadOnlyCollection<HidDevice> GetInterfaces() { return interfaces; }
            public void AddClosedHandler(EventHandler handler) { }
            public void RemoveClosedHandler(EventHandler handler) { }
            public void Dispose() { }

            public bool ContainsItem(int reportId, int bitIndex, int bitLength, MediaKind kind, ItemGroup group)
            {
                // The interface whose VendorId equals reportId is looked up, and bitIndex and
                // bitLength are passed on as its usage page and usage. No matching interface gives
                // false.
                HidDevice device = interfaces.FirstOrDefault(item => item.VendorId == reportId);
                return device != null && device.ContainsItem(bitIndex, bitLength, kind, group);
            }
        }
    }
}
