using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using PortableSoftphone.NET_TestApp.PSP;
using PortableSoftphonePackage;
using Xunit;

namespace Elderix.Tests
{
    /// <summary>
    /// The softphone package as PspPlugin drives it: the wrapper, its pipes and reader, on the
    /// stand-in engine. One class, so the singleton is never used by two tests at once.
    /// </summary>
    public class PortableSoftphoneTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        private sealed class MessageReceiver : IPspMsgCallback
        {
            public readonly BlockingCollection<string> Messages = new BlockingCollection<string>();

            public void OnMessageReceived(string message)
            {
                Messages.Add(message);
            }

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
            Assert.Equal((int)expected, (int)message["messageId"]);
        }

        [Fact]
        public void StartTalkStopAndStartAgain()
        {
            PortableSoftPhone phone = PortableSoftPhone.Instance;
            MessageReceiver receiver = new MessageReceiver();
            for (int run = 0; run < 2; run++)
            {
                Assert.True(phone.Initialize());
                phone.SetCallback(new VideoReceiver());
                phone.SetMsgCallback(receiver);

                Assert.True(phone.SendDataToWriterPipe(ConfigurationMessage(ConfigTypes.ConfigId.eConfigSlotGlobal)) > 0);
                JObject success = receiver.Next();
                AssertMessage(MessageIds.MessageIdBottomUp.eMessageIdEvConfigSuccess, success);
                Assert.Equal(0, (int)success["properties"]["0"]);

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
            phone.Dispose();
            Assert.Equal(-1, phone.SendDataToWriterPipe(FinalizeMessage()));

            // Started again, the engine answers, but nobody is told any more.
            phone.Initialize();
            phone.SendDataToWriterPipe(FinalizeMessage());
            Assert.True(phone.Shutdown());
            Assert.Empty(receiver.Messages);
        }
    }
}
