/*
 * Shows notifications as tray balloon tips through a WinForms NotifyIcon and reports clicks and
 * closes to subscribers. It serves as the fallback when the UWP-based subclass cannot be
 * constructed. Only one notification is tracked at a time, in currentNotif, identified by type
 * concatenated with notifyId, and showing, clearing, clicking and closing all read or replace it.
 * Nothing is shown until a caller assigns NotifIcon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Elderix.WindowsIntegration
{
    public class NotificationPlugin : WindowsIntegrationBase
    {
        /// <summary>
        /// Plain data carrier for one notification; Clone is shallow, so a clone shares
        /// activatedParameters with the original.
        /// </summary>
        public class Notification : ICloneable
        {
            public String type;
            public String title;
            public String text;
            public String imgData; // base64 encoded image
            public String notifyId;
            public Dictionary<string, string> activatedParameters;
            public String dismissalReason;
            public UInt32 timestamp;
            public bool flashTaskbar;
            public bool clearFlashTaskbar;
            public bool suppressPopup;
            public bool allowForeground;
            public bool dismissed;
            public bool clearOnDismiss;
            public bool collateFirst;
            public string scenario;
            public string collatedText;
            public string collatedTitle;
            public string collatedType;
            public string collatedId;

            public object Clone()
            {
                return MemberwiseClone();
            }

            /// <summary>
            /// Copy for logging in which text and collatedText are replaced by their MD5 hex
            /// digest. Title and the other fields are copied unchanged, and the dictionary is still
            /// shared.
            /// </summary>
            public Notification RedactedClone()
            {
                var n = (Notification)Clone();
                n.text = RedactString(n.text);
                n.collatedText = RedactString(n.collatedText);
                return n;
            }
        }

        public delegate void ActivatedCallbackEventHandler(Notification n);
        public virtual event ActivatedCallbackEventHandler ActivatedCallback;
        public delegate void DismissedCallbackEventHandler(Notification n);
        public virtual event DismissedCallbackEventHandler DismissedCallback;
        public delegate void FlashStatusRequestedHandler(bool flash);
        public virtual event FlashStatusRequestedHandler OnFlashStatusRequested;
        public NotifyIcon NotifIcon;
        private Notification currentNotif;
        private bool NotifIconInitialised = false;
        private String _Tag;

        /// <summary>
        /// Prefers the UWP subclass; any exception from its constructor falls back to this
        /// balloon-tip implementation.
        /// </summary>
        public static NotificationPlugin getNotificationPlugin()
        {
            try
            {
                return new UWP.NotificationPluginUWP();
            }
            catch (Exception)
            {
                return new NotificationPlugin();
            }
        }

        public virtual void showToast(Notification n)
        {
            if (NotifIcon != null)
            {
                // The tag is type and notifyId concatenated, so type call and id 12 give call12. A
                // repeat with the same tag, text and title is ignored, so an unchanged
                // notification does not pop a new balloon.
                String tag = n.type + n.notifyId;
                if (currentNotif != null)
                {
                    if (tag == this._Tag && currentNotif.text == n.text && currentNotif.title == n.title)
                    {
                        return;
                    }
                }
                this._Tag = tag;
                this.currentNotif = n;
                NotifIcon.Visible = true;
                NotifIcon.Tag = this._Tag;
                // The balloon timeout is 10000 ms.
                NotifIcon.ShowBalloonTip(10000, n.title, n.text, ToolTipIcon.Info);
                // Handlers are attached once per plugin instance, on the first shown toast, and
                // never removed.
                if (this.NotifIconInitialised == false)
                {
                    this.NotifIconInitialised = true;
                    NotifIcon.BalloonTipClicked += NotifIcon_BalloonTipClicked;
                    NotifIcon.BalloonTipClosed += NotifIcon_BalloonTipClosed;
                }
            }
        }

        /// <summary>
        /// A null notifyId clears the current notification of that type whatever its id; otherwise
        /// both must match. Nothing happens when no notification is current.
        /// </summary>
        public virtual void clearToast(String type, String notifyId = null)
        {
            if (currentNotif != null)
            {
                if (currentNotif.type == type && (notifyId == null || currentNotif.notifyId == notifyId))
                {
                    clearAllToasts();
                }
            }
        }

        /// <summary>
        /// Turns flashing off, forgets the current notification and leaves the icon visible. An
        /// open balloon is not hidden here, and closing it later raises no dismissal because
        /// currentNotif is null.
        /// </summary>
        public virtual void clearAllToasts()
        {
            if (OnFlashStatusRequested != null)
            {
                OnFlashStatusRequested(false);
            }
            currentNotif = null;
            if (NotifIcon != null)
            {
                NotifIcon.Visible = true;
            }
        }

        public virtual Boolean isNotificationToastEnabled()
        {
            return NotifIcon != null;
        }
        public virtual void FlashTaskbar(bool flash)
        {
            if (OnFlashStatusRequested != null)
            {
                OnFlashStatusRequested(flash);
            }
        }
        public virtual void Uninitialise()
        {
        }

        /// <summary>
        /// Raises ActivatedCallback only while the icon's tag still matches the current
        /// notification, then forgets it, so a later close raises no DismissedCallback.
        /// </summary>
        void NotifIcon_BalloonTipClicked(object sender, System.EventArgs e)
        {
            var notifIcon = ((NotifyIcon)sender);
            if (this.currentNotif != null)
            {
                if (notifIcon.Tag.ToString() == this.currentNotif.type + this.currentNotif.notifyId)
                {
                    ActivatedCallback(this.currentNotif);
                    this.currentNotif = null;
                }
            }
        }

        /// <summary>
        /// Raises DismissedCallback without clearing currentNotif, so the same notification stays
        /// current and an identical showToast is still ignored.
        /// </summary>
        void NotifIcon_BalloonTipClosed(object sender, System.EventArgs e)
        {
            if (this.currentNotif != null)
            {
                DismissedCallback(this.currentNotif);
            }
        }

        /// <summary>
        /// Null or empty input becomes the empty string; anything else becomes its hash.
        /// </summary>
        private static String RedactString(String input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return "";
            }
            return Md5Hash(input) ?? "";
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and writes the 16 bytes as two lowercase hex digits
        /// each, giving 32 characters.
        /// </summary>
        private static string Md5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hashed = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var builder = new StringBuilder(hashed.Length * 2);
                foreach (var t in hashed)
                {
                    builder.Append(t.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
