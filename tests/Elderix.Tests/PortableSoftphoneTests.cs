/*
 * Drives the PortableSoftPhone singleton and the native exports on Module1 through cycles of
 * start, configuration, finalize and stop. Each test builds JSON messages and sends them through
 * the writer pipe, or through sendMessageExtern as a null-terminated UTF-8 buffer. It then either
 * blocks up to ten seconds for the next reply from a message callback, or polls the shared logger
 * for the engine's traces. The constructor installs a fresh logger, and Dispose stops the
 * singleton and removes the logger, so each test starts with the engine stopped whatever the
 * previous one left running.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Elderix.WindowsIntegration;
using Newtonsoft.Json.Linq;
using PortableSoftphone.NET_TestApp.PSP;
using PortableSoftphoneComponent;
using PortableSoftphonePackage;
using Xunit;

namespace Elderix.Tests
{
    /// <summary>
    /// The softphone package as PspPlugin and a native caller drive it: the wrapper, its pipes and
    /// reader, on the stand-in engine. The engine starts the media device manager and writes to
    /// the program's log, both process-wide, so these run alone.
    /// </summary>
    [Collection(WindowsIntegrationState.Name)]
    public class PortableSoftphoneTests : IDisposable
    {
        /// <summary>
        /// Bound for every blocking wait on the engine; Next fails the test once it has passed,
        /// instead of hanging.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// xUnit builds a new instance for each test, so each test's log checks see only the lines
        /// written since its own constructor ran.
        /// </summary>
        private readonly WindowsIntegrationState.Logger _logger = new WindowsIntegrationState.Logger();

        public PortableSoftphoneTests() => Configuration.SetLogger(_logger);

        public void Dispose()
        {
            // Shutdown answers false when the engine is already stopped, as
            // StartAndStopTwiceAndSendingWhileStopped shows, so this also runs after tests that
            // stopped it themselves.
            PortableSoftPhone.Instance.Shutdown();
            Configuration.SetLogger(null);
        }

        /// <summary>
        /// One of Module1's entry points for native callers.
        /// </summary>
        private static MethodInfo ExportMethod(string name)
        {
            // The exports are non-public statics found by name at run time; if the name is absent
            // or the method is public, GetMethod returns null and the caller throws.
            return typeof(PspRustBridge).Assembly.GetType("Module1").GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        }

        private static object Export(string name, params object[] args)
        {
            // Invoke boxes the result: bools are unboxed with a cast, and native pointers come
            // back as System.Reflection.Pointer for Pointer.Unbox.
            return ExportMethod(name).Invoke(null, args);
        }

        /// <summary>
        /// A typed delegate bound to the export lets the test pass a raw pointer, which
        /// reflection's Invoke would only take boxed.
        /// </summary>
        private unsafe delegate int SendMessageExtern(sbyte* msg);

        private static unsafe int SendExtern(string json)
        {
            MethodInfo export = ExportMethod("sendMessageExtern");
            // The appended "\0" ends the C string the export reads; the export's return is
            // compared with the byte count without it, e.g. a 120-byte message is sent as 121
            // bytes and must answer 120.
            byte[] utf8 = Encoding.UTF8.GetBytes(json + "\0");
            // fixed pins the array so the pointer stays valid until the export returns.
            fixed (byte* msg = utf8)
            {
                return ((SendMessageExtern)Delegate.CreateDelegate(typeof(SendMessageExtern), export))((sbyte*)msg);
            }
        }

        private bool Logged(string text)
        {
            // Polls because the engine logs from its own thread; the 10000 ms matches Wait, and
            // only Info lines tagged "PSP" count.
            return WindowsIntegrationState.WaitFor(() => _logger.Has(ILogger.ELogLevel.eInfo, "PSP", text), 10000);
        }

        private sealed class MessageReceiver : IPspMsgCallback
        {
            /// <summary>
            /// Replies arrive on the engine's thread; the blocking queue hands them to the test
            /// thread that waits in Next.
            /// </summary>
            public readonly BlockingCollection<string> Messages = new BlockingCollection<string>();

            public void OnMessageReceived(string message)
            {
                Messages.Add(message);
            }

            /// <summary>
            /// Only plain-string replies are queued; calls with a numeric message id are dropped.
            /// </summary>
            public void OnJsonMessageReceived(int messageId, string properties, IPspMsgCallback.EDataType dataType)
            {
            }

            public JObject Next()
            {
                string message;
                Assert.True(Messages.TryTake(out message, Wait), "no message from the engine");
                return JObject.Parse(message);
            }
        }

        private sealed class VideoReceiver : IPspCallback
        {
            /// <summary>
            /// Answers with no views and ignores every video event; the tests only need a callback
            /// to be registered.
            /// </summary>
            public OpenGLView GetVideoViewForIncomingChannel(ushort channel) { return null; }
            public OpenGLView GetVideoViewForOwnPicture() { return null; }
            public void ResolutionChangedForChannel(ushort channel, int width, int height) { }
            public void ResolutionChangedForSelfView(int width, int height) { }
            public void VideoStateChangedForChannel(ushort channel, IPspCallback.EVideoStates state) { }
        }

        /// <summary>
        /// Indented like PspPlugin's JObject.ToString(), so the messages span several lines.
        /// </summary>
        private static string ConfigurationMessage(ConfigTypes.ConfigId slot)
        {
            // Shape: messageId, then properties keyed by the slot's number, holding the registrar
            // host and port under their numeric ids, since "D" formats an enum as its number.
            return new JObject(
                new JProperty("messageId", MessageIds.MessageIdTopDown.eMessageIdPmesConfiguration),
                new JProperty("properties", new JObject(
                    new JProperty(((int)slot).ToString(), new JObject(
                        new JProperty(ConfigTypes.ConfigId.eConfigRegistrarHost.ToString("D"), "pbx.invalid"),
                        new JProperty(ConfigTypes.ConfigId.eConfigRegistrarPort.ToString("D"), 5060)))))).ToString();
        }

        private static string FinalizeMessage()
        {
            return new JObject(
                new JProperty("messageId", MessageIds.MessageIdTopDown.eMessageIdPmesFinalizeSipStack),
                new JProperty("properties", new JObject(
                    new JProperty(MessageIds.PropertyId.ePropertyBoolean.ToString("D"), "false")))).ToString();
        }

        private static void AssertMessage(MessageIds.MessageIdBottomUp expected, JObject message)
        {
            // Compares numbers, so the reply's messageId must be an integer that matches the
            // enum's value.
            Assert.Equal((int)expected, (int)message["messageId"]);
        }

        [Fact]
        public void StartTalkStopAndStartAgain()
        {
            PortableSoftPhone phone = PortableSoftPhone.Instance;
            MessageReceiver receiver = new MessageReceiver();
            // Two runs with one receiver show that the singleton can be initialized again after
            // Shutdown and still delivers to the same queue.
            for (int run = 0; run < 2; run++)
            {
                Assert.True(phone.Initialize());
                phone.SetCallback(new VideoReceiver());
                phone.SetMsgCallback(receiver);

                // The send returns a positive count while running and -1 when stopped.
                Assert.True(phone.SendDataToWriterPipe(ConfigurationMessage(ConfigTypes.ConfigId.eConfigSlotGlobal)) > 0);
                JObject success = receiver.Next();
                AssertMessage(MessageIds.MessageIdBottomUp.eMessageIdEvConfigSuccess, success);
                // Property "0" is 0 for the global slot; for the first registration slot, the
                // bridge test sees 50 under the same key.
                Assert.Equal(0, (int)success["properties"]["0"]);

                // Waiting for the finalized reply drains it from the queue, so the second run's
                // Next reads that run's configuration answer.
                phone.SendDataToWriterPipe(FinalizeMessage());
                AssertMessage(MessageIds.MessageIdBottomUp.eMessageIdEvMesSipStackFinalized, receiver.Next());

                Assert.True(phone.Shutdown());
            }
        }

        [Fact]
        public void StartAndStopTwiceAndSendingWhileStopped()
        {
            PortableSoftPhone phone = PortableSoftPhone.Instance;
            Assert.True(phone.Initialize());
            // Initialize and Shutdown each succeed only when they change the state; repeating
            // either answers false.
            Assert.False(phone.Initialize());
            Assert.True(phone.Shutdown());
            Assert.False(phone.Shutdown());
            Assert.Equal(-1, phone.SendDataToWriterPipe(FinalizeMessage()));
        }

        [Fact]
        public void DisposeStopsTheEngineAndClearsTheMessageCallback()
        {
            PortableSoftPhone phone = PortableSoftPhone.Instance;
            MessageReceiver receiver = new MessageReceiver();
            phone.Initialize();
            phone.SetMsgCallback(receiver);
            // Dispose both stops the engine and unregisters the message callback, as the two
            // checks below show.
            phone.Dispose();
            Assert.Equal(-1, phone.SendDataToWriterPipe(FinalizeMessage()));

            // Started again, the engine answers, but nobody is told any more.
            phone.Initialize();
            phone.SendDataToWriterPipe(FinalizeMessage());
            Assert.True(phone.Shutdown());
            Assert.Empty(receiver.Messages);
        }

        [Fact]
        public void NativeCallerStartsTalksAndStopsThroughTheBridge()
        {
            // The bridge's log handler is initialized first and set to Info, so its
            // OnMessageReceived lines reach the logger.
            Export("logHandlerInitializeExtern");
            Export("setTraceLevelExtern", (int)LogHandler.ETraceLevels.eTraceLevelInfo);
            Assert.True((bool)Export("startPortableSoftphoneExtern"));

            string configuration = ConfigurationMessage(ConfigTypes.ConfigId.eConfigSlotSipRegistration1);
            Assert.Equal(Encoding.UTF8.GetByteCount(configuration), SendExtern(configuration));
            // The reply is logged as compact one-line JSON, unlike the indented message that was
            // sent.
            Assert.True(Logged("[PspRustBridge::OnMessageReceived] {\"messageId\":1001,\"properties\":{\"0\":50}}"));

            // Below the Info level the bridge's messages are not written.
            Export("setTraceLevelExtern", (int)LogHandler.ETraceLevels.eTraceLevelError);
            SendExtern(FinalizeMessage());
            // The first stop answers true and the second false, like Shutdown on the singleton.
            Assert.True((bool)Export("stopPortableSoftphoneExtern"));
            Assert.False((bool)Export("stopPortableSoftphoneExtern"));
            Assert.DoesNotContain(_logger.Lines, l => l.message.Contains("[PspRustBridge::OnMessageReceived] {\"messageId\":1002"));
        }

        private unsafe delegate void FreeString(sbyte* ptr);

        [Fact]
        public unsafe void NativeCallerGetsACopyOfTheDeviceListAndFreesIt()
        {
            Assert.True((bool)Export("startPortableSoftphoneExtern"));
            // The export returns a native char pointer, which reflection hands back boxed.
            sbyte* devices = (sbyte*)Pointer.Unbox(Export("get_available_devices"));
            // The buffer holds the same text MDMPlugin reports, read as a null-terminated ANSI
            // string.
            Assert.Equal(MDMPlugin.GetAvailableDevices(), System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)devices));
            FreeString free = (FreeString)Delegate.CreateDelegate(typeof(FreeString), ExportMethod("free_string"));
            free(devices);
            // free_string also takes null without failing.
            free(null);
            Assert.True((bool)Export("stopPortableSoftphoneExtern"));
        }

        [Fact]
        public void EngineTracesReachTheLogAtTheActivatedLevels()
        {
            PortableSoftPhone phone = PortableSoftPhone.Instance;
            MessageReceiver receiver = new MessageReceiver();
            Export("logHandlerInitializeExtern");
            // Returns true when the level is accepted; level 0 passes only the engine's errors.
            Assert.True((bool)Export("setTraceActivationLevelExtern", (int)LogHandler.ETraceActivationLevels.eTraceActivationLevel0));
            phone.Initialize();
            phone.SetMsgCallback(receiver);

            // Level 0 carries the engine's errors, level 4 each message it receives.
            phone.SendDataToWriterPipe("no JSON");
            phone.SendDataToWriterPipe(ConfigurationMessage(ConfigTypes.ConfigId.eConfigSlotGlobal));
            // Waiting for the configuration's reply means the engine has read both messages before
            // the log is searched for "PMES received".
            receiver.Next();
            Assert.True(Logged("PMES message is no engine message"));
            Assert.DoesNotContain(_logger.Lines, l => l.message.Contains("PMES received"));

            // Raising the level to 4 adds a trace for each message received, with its JSON after
            // "PMES received".
            Assert.True((bool)Export("setTraceActivationLevelExtern", (int)LogHandler.ETraceActivationLevels.eTraceActivationLevel4));
            phone.SendDataToWriterPipe(FinalizeMessage());
            receiver.Next();
            Assert.True(Logged("PMES received {"));
            phone.Shutdown();
        }
    }
}
