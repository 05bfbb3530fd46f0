using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Elderix.WindowsIntegration;

namespace ucamobile
{
    /// <summary>
    /// One process of the program per user session. The first holds a named mutex and listens on
    /// a named pipe; a later one writes its arguments (Main's, without the exe path) to the pipe and
    /// ends, and the first hands them to the application's SignalExternalCommandLineArgs.
    /// </summary>
    public static class SingleInstanceManager<T> where T : class, ISingleInstanceApp
    {
        private const string LOGTAG = "SingleInstanceManager";
        private const int CONNECT_TIMEOUT = 5000;

        // held for the life of the first process, or until Release
        private static Mutex _instanceMutex;
        private static string _name;
        private static Thread _listener;
        private static volatile bool _released;

        public static bool InitializeInstance(string[] args)
        {
            string name = typeof(T).Assembly.GetName().Name + "-" + Process.GetCurrentProcess().SessionId + "-" + Environment.UserName;
            bool firstInstance;
            _instanceMutex = new Mutex(true, "Local\\" + name, out firstInstance);
            if (firstInstance)
            {
                _name = name;
                _listener = new Thread(() => Listen(name)) { IsBackground = true, Name = LOGTAG };
                _listener.Start();
            }
            else
            {
                SignalFirstInstance(name, args);
            }
            return firstInstance;
        }

        /// <summary>
        /// The first process stops listening and lets go of the name, so a process started next is
        /// the first one (a restart). Runs on the thread that called InitializeInstance.
        /// </summary>
        public static void Release()
        {
            if (_listener == null || _released)
            {
                return;
            }
            _released = true;
            // an empty message wakes the listener, which then closes its pipe and ends
            SignalFirstInstance(_name, null);
            _listener.Join(CONNECT_TIMEOUT);
            _instanceMutex.ReleaseMutex();
            _instanceMutex.Dispose();
        }

        private static void SignalFirstInstance(string pipeName, string[] args)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
                {
                    pipe.Connect(CONNECT_TIMEOUT);
                    using (var writer = new StreamWriter(pipe, new UTF8Encoding(false)))
                    {
                        foreach (string arg in args ?? new string[0])
                        {
                            writer.WriteLine(arg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.e(LOGTAG, "SignalFirstInstance: exception:" + ex.Message);
            }
        }

        private static void Listen(string pipeName)
        {
            while (true)
            {
                var args = new List<string>();
                try
                {
                    using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.In, 1))
                    {
                        pipe.WaitForConnection();
                        using (var reader = new StreamReader(pipe, Encoding.UTF8))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                args.Add(line);
                            }
                        }
                    }
                }
                catch (IOException ex)
                {
                    // a later process that went away while writing
                    Logger.e(LOGTAG, "Listen: exception:" + ex.Message);
                    continue;
                }
                catch (Exception ex)
                {
                    Logger.e(LOGTAG, "Listen: stopped:" + ex.Message);
                    return;
                }
                if (_released)
                {
                    return;
                }
                try
                {
                    (System.Windows.Application.Current as T)?.SignalExternalCommandLineArgs(args);
                }
                catch (Exception ex)
                {
                    Logger.e(LOGTAG, "Listen: SignalExternalCommandLineArgs exception:" + ex.Message);
                }
            }
        }
    }
}
