// Stand-in for the native softphone engine's message exchange, PIAL::PMES (the engine is not in the
// repository; no SIP stack or media runs here). It reads the app's JSON messages, each a
// length-prefixed UTF-8 string, from one pipe and answers on the other: a configuration message with
// eMessageIdEvConfigSuccess for each slot, eMessageIdPmesFinalizeSipStack with
// eMessageIdEvMesSipStackFinalized. Like the native engine it starts and stops the media device
// manager and hands its traces to Module1.LogToCallback. It ends when the app closes its end of the
// input pipe.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PortableSoftphone.NET_TestApp.PSP;

namespace PIAL
{
    internal unsafe struct PMES
    {
        // GCHandle of the engine thread.
        private IntPtr m_thread;

        /// <summary>
        /// Starts the engine on the two pipe ends it is handed; it owns and closes them.
        /// </summary>
        internal static PMES* Create(int readFd, int writeFd)
        {
            PMES* pmes = (PMES*)Marshal.AllocHGlobal(sizeof(PMES));
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "PMES";
            pmes->m_thread = GCHandle.ToIntPtr(GCHandle.Alloc(thread));
            thread.Start(new int[] { readFd, writeFd });
            return pmes;
        }

        /// <summary>
        /// Waits for the engine to end (the app closes its input first), then frees it.
        /// </summary>
        internal static void Destroy(PMES* pmes)
        {
            GCHandle thread = GCHandle.FromIntPtr(pmes->m_thread);
            ((Thread)thread.Target).Join();
            thread.Free();
            Marshal.FreeHGlobal((IntPtr)pmes);
        }

        private static void Run(object state)
        {
            int[] fds = (int[])state;
            Module1.initialize_mdm(Process.GetCurrentProcess().Id);
            using (BinaryReader reader = new BinaryReader(new AnonymousPipeClientStream(PipeDirection.In, new SafePipeHandle(new IntPtr(fds[0]), true)), Encoding.UTF8))
            using (BinaryWriter writer = new BinaryWriter(new AnonymousPipeClientStream(PipeDirection.Out, new SafePipeHandle(new IntPtr(fds[1]), true)), Encoding.UTF8))
            {
                Trace(EMxTraceLevel.eLevel2, "PMES started");
                try
                {
                    while (true)
                    {
                        Answer(reader.ReadString(), writer);
                    }
                }
                catch (EndOfStreamException)
                {
                }
                Trace(EMxTraceLevel.eLevel2, "PMES stopped");
            }
            Module1.shutdown_mdm();
        }

        private static void Answer(string message, BinaryWriter writer)
        {
            Trace(EMxTraceLevel.eLevel4, "PMES received " + message);
            JObject properties;
            int messageId;
            try
            {
                JObject request = JObject.Parse(message);
                messageId = (int)request["messageId"];
                properties = request["properties"] as JObject ?? new JObject();
            }
            catch (Exception e)
            {
                Trace(EMxTraceLevel.eLevel0, "PMES message is no engine message: " + e.Message);
                return;
            }
            switch ((MessageIds.MessageIdTopDown)messageId)
            {
                case MessageIds.MessageIdTopDown.eMessageIdPmesConfiguration:
                    foreach (JProperty slot in properties.Properties())
                    {
                        int id;
                        if (int.TryParse(slot.Name, out id))
                        {
                            Send(writer, MessageIds.MessageIdBottomUp.eMessageIdEvConfigSuccess, new JObject(new JProperty("0", id)));
                        }
                        else
                        {
                            Trace(EMxTraceLevel.eLevel0, "PMES configuration rejected for slot " + slot.Name);
                        }
                    }
                    break;
                case MessageIds.MessageIdTopDown.eMessageIdPmesFinalizeSipStack:
                    Send(writer, MessageIds.MessageIdBottomUp.eMessageIdEvMesSipStackFinalized, new JObject());
                    break;
            }
        }

        private static void Send(BinaryWriter writer, MessageIds.MessageIdBottomUp messageId, JObject properties)
        {
            JObject reply = new JObject(new JProperty("messageId", (int)messageId), new JProperty("properties", properties));
            string text = reply.ToString(Formatting.None);
            Trace(EMxTraceLevel.eLevel4, "PMES sends " + text);
            writer.Write(text);
            writer.Flush();
        }

        private static void Trace(EMxTraceLevel level, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            fixed (byte* trace = bytes)
            {
                Module1.LogToCallback(level, 0u, (sbyte*)trace, bytes.Length);
            }
        }
    }
}
