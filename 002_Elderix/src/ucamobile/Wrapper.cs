/*
 * Provides hex digest helpers, a one-shot restartable timeout and an adapter that relays
 * script-facing calls to a Wrapper. The hash helpers encode a string as UTF-8, hash it, and write
 * each byte as two lowercase hex digits. Timeout wraps a non-repeating System.Timers.Timer: Reset
 * or Start arms it, Stop disarms it, and Elapse forces expiry. Natural and forced expiry both run
 * TimerElapsed, which updates the flags before invoking the Elapsed callback. JsWrapper holds a
 * Wrapper and a name and forwards each IJSMethods call unchanged, except that notifyMain also
 * passes the name.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ucamobile
{
    static class Utils
    {
        public static string Sha1Hash(string input)
        {
            using (SHA1Managed hasher = new SHA1Managed())
            {
                // SHA-1 yields 20 bytes, so the returned string is always 40 hex characters.
                Byte[] hash = hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

                // Capacity is two characters per byte because "x2" pads to two digits, e.g. byte
                // 10 becomes "0a" rather than "a".
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach(byte b in hash)
                    sb.Append(b.ToString("x2"));

                return sb.ToString();
            }
        }

        static public string Md5Hash(string input)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                Byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                // MD5 yields 16 bytes, so the returned string is always 32 hex characters.
                Byte[] hashBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder(hashBytes.Length * 2);
                foreach (byte hashByte in hashBytes)
                    sb.Append(hashByte.ToString("x2"));

                return sb.ToString();
            }
        }

        /// <summary>
        /// Single-shot countdown that can be re-armed, with an optional context object that the
        /// callback can read through ContextData.
        /// </summary>
        public class Timeout
        {
            /// <summary>
            /// Set only by Reset, so Start, which calls Reset with no argument, clears any earlier
            /// context to null.
            /// </summary>
            public object ContextData { get; private set; }

            public uint Miliseconds { get; private set; }
            public bool IsElapsed { get; private set; }
            public bool IsRunning { get; private set; }

            public delegate void ElapsedHandler();
            /// <summary>
            /// Public delegate field, so callers can add handlers after construction; it is invoked
            /// with no arguments.
            /// </summary>
            public ElapsedHandler Elapsed;

            private System.Timers.Timer _Timer;

            public Timeout(uint _miliseconds, ElapsedHandler _handler = null)
            {
                IsElapsed = false;
                IsRunning = false;

                Miliseconds = _miliseconds;
                // System.Timers.Timer rejects an interval of zero with an ArgumentException, so a
                // Timeout of 0 ms cannot be built.
                _Timer = new System.Timers.Timer((double)Miliseconds);
                // AutoReset off makes the timer fire once per arming instead of repeating every
                // interval.
                _Timer.AutoReset = false;
                _Timer.Elapsed += TimerElapsed;

                // The handler is added with +=, so handlers attached later through Elapsed run
                // alongside it.
                if (_handler != null)
                    Elapsed += _handler;
            }

            public void Reset(object data = null)
            {
                ContextData = data;
                // Stopping before starting restarts the countdown from the full interval even if
                // the timer is already running.
                _Timer.Stop();
                _Timer.Start();
                IsElapsed = false;
                IsRunning = true;
            }

            public void Start()
            {
                // Same as Reset(null), so any stored ContextData is discarded.
                Reset();
            }

            public void Stop()
            {
                // IsElapsed is left unchanged, so a stopped timeout keeps reporting whether it had
                // already fired.
                _Timer.Stop();
                IsRunning = false;
            }

            public void Elapse()
            {
                // Fires only while not yet elapsed, which includes a timeout that was never
                // started, so the callback can run once without Start.
                if (IsElapsed == false)
                {
                    // Stopping first keeps a pending natural expiry from invoking the callback a
                    // second time.
                    _Timer.Stop();
                    // Sender and args are unused by TimerElapsed, so null is passed for both.
                    TimerElapsed(null, null);
                }
            }

            /// <summary>
            /// On natural expiry this runs on a thread-pool thread, but through Elapse it runs on
            /// the caller's thread, so handlers may be called from either.
            /// </summary>
            private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs args)
            {
                // Flags are updated before the callback so the handler sees IsElapsed true and
                // IsRunning false.
                IsElapsed = true;
                IsRunning = false;

                // Elapsed is null when no handler was given or attached.
                if (Elapsed != null)
                    Elapsed();
            }
        }
    }

    /// <summary>
    /// Adapter exposing IJSMethods; every method forwards to the shared Wrapper with the same
    /// arguments and returns its result.
    /// </summary>
    class JsWrapper : IJSMethods
    {
        Wrapper mWrapper;
        /// <summary>
        /// Used only by notifyMain, to tell the Wrapper which instance sent the message.
        /// </summary>
        string mName;

        internal JsWrapper(Wrapper wrapper, string name)
        {
            mWrapper = wrapper;
            mName = name;
        }

        public void log(string message)
        {
            mWrapper.log(message);
        }

        public void forceRestart()
        {
            mWrapper.forceRestart();
        }

        public bool checkIfEmailClientInstalled()
        {
            return mWrapper.checkIfEmailClientInstalled();
        }

        public int sendEmail(string address, string subject, string body, string filename, string attachmentName)
        {
            return mWrapper.sendEmail(address, subject, body, filename, attachmentName);
        }

        public void startAwayTimer(int timeoutLength)
        {
            mWrapper.startAwayTimer(timeoutLength);
        }

        public void stopAwayTimer()
        {
            mWrapper.stopAwayTimer();
        }

        public void updateAwayTimer(int timeoutLength)
        {
            mWrapper.updateAwayTimer(timeoutLength);
        }

        public String loadText(String setting)
        {
            return mWrapper.loadText(setting);
        }

        public void saveText(String setting, String data)
        {
            mWrapper.saveText(setting, data);
        }

        public void pluginUiControl(int action, String pluginName, String uiName, double left, double top, double width, double height, Int32 zIndex)
        {
            mWrapper.pluginUiControl(action, pluginName, uiName, left, top, width, height, zIndex);
        }

        public String getPlatformData()
        {
            return mWrapper.getPlatformData();
        }


        public void openWindow(String name, String title, String address, double width, double height, double left, double top, bool floating, bool persist, bool browserBasedLoginFlag)
        {
            mWrapper.openWindow(name, title, address, width, height, left, top, floating, persist, browserBasedLoginFlag);
        }

        public void closeWindow(String name, bool force)
        {
            mWrapper.closeWindow(name, force);
        }

        public void sendWindow(String name, String message)
        {
            mWrapper.sendWindow(name, message);
        }

        public void showMainWindow(bool bringToFront, bool force)
        {
            mWrapper.showMainWindow(bringToFront, force);
        }

        public void showWindow(String name, bool bringToFront, bool force)
        {
            mWrapper.showWindow(name, bringToFront, force);
        }

        public String downloadFile(String url, String extension, bool allowCached, String filename, bool encrypt, bool showSaveDialog)
        {
            return mWrapper.downloadFile(url, extension, allowCached, filename, encrypt, showSaveDialog);
        }

        public void removeDownload(String filename, bool filenameIsUrl, String extension)
        {
            mWrapper.removeDownload(filename, filenameIsUrl, extension);
        }

        public void loadAudioFile(String filename, bool encrypted)
        {
            mWrapper.loadAudioFile(filename, encrypted);
        }

        public void unloadAudioFile()
        {
            mWrapper.unloadAudioFile();
        }

        public void playAudioFile()
        {
            mWrapper.playAudioFile();
        }

        public void stopAudioFile()
        {
            mWrapper.stopAudioFile();
        }

        public void pauseAudioFile()
        {
            mWrapper.pauseAudioFile();
        }

        public void setAudioFilePosition(double seconds)
        {
            mWrapper.setAudioFilePosition(seconds);
        }

        public void notifyMain(String message)
        {
            // Unlike the other methods, this one prepends the stored name, so the script side
            // passes only the message text.
            mWrapper.notifyMain(mName, message);
        }

        public void externalAppOrUrl(String webURL, String appURL, String UriScheme, bool isWebLaunchRequired, String processName, bool browserBasedLoginFlag = false)
        {
            mWrapper.externalAppOrUrl(webURL, appURL, UriScheme, isWebLaunchRequired, processName, browserBasedLoginFlag);
        }

        public void setTelephonyMode(bool telephonymode)
        {
            mWrapper.setTelephonyMode(telephonymode);
        }

        public void setMinMainWindowSize(int width, int height)
        {
            mWrapper.setMinMainWindowSize(width, height);
        }

        /// <summary>
        /// The interface method name is lowercase, but it forwards to Wrapper's ResizeMainWindow.
        /// </summary>
        public void resizeMainWindow(double x, double y, double width, double height)
        {
            mWrapper.ResizeMainWindow(x, y, width, height);
        }

        public void setToTopMost(String windowName, bool blTopMost)
        {
            mWrapper.setToTopMost(windowName, blTopMost);
        }
        /// <summary>
        /// Forwards the flag unchanged, like every other member of this adapter.
        /// </summary>
        public void setShowMiCollabOption(Boolean isEnable)
        {
            mWrapper.setShowMiCollabOption(isEnable);
        }
    }
}
