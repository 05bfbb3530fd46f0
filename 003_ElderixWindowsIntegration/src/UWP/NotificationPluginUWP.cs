/*
 * Shows Windows toasts for Notification objects and tracks each shown toast in notificationDict,
 * so clicks, dismissals, clears and expiry can be traced back to their Notification. showToast
 * builds the toast, may replace the earlier toast of the same type and arm an expiry timer, then
 * queues it for a background task that shows it. Clicks arrive through NotificationActivator with
 * the notifyId from the launch JSON. Dismissal and expiry can raise a collated summary toast. All
 * paths share static dictionaries under showToastLock, which is reentrant, so nested showToast
 * calls on one thread proceed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;

namespace Elderix.WindowsIntegration.UWP
{
  public class NotificationPluginUWP : NotificationPlugin
  {
    private const string APP_ID = "com.elderix.ucamobile";
    /// <summary>
    /// Guards the static tracking dictionaries and is shared by showToast, the expiry timer, the
    /// dismissal handler and the activation handler.
    /// </summary>
    static object showToastLock = new object();
    /// <summary>
    /// Seconds used when the accessibility message duration is unset, zero or above TIMEOUT_MAX.
    /// </summary>
    static uint DEFAULT_EXPIRE_TIMOUT = 5; // Default expire timout in seconds unless defined in the registered platform specifice settings
    /// <summary>
    /// Maps a notification type to its current clearOnDismiss toast, so each type has at most one
    /// toast under an expiry timer.
    /// </summary>
    static Dictionary<string, ToastNotification> activeToasts = new Dictionary<string, ToastNotification>();
    /// <summary>
    /// Holds one reusable timer per toast tag, which is the notification type. It is created on
    /// first use and restarted for later toasts of that type.
    /// </summary>
    static Dictionary<string, System.Timers.Timer> activeTimers = new Dictionary<string, System.Timers.Timer>();

    // this dict is static cos the toasts are statics too.
    public static Dictionary<ToastNotification, Notification> notificationDict = new Dictionary<ToastNotification, Notification>();
    public override event ActivatedCallbackEventHandler ActivatedCallback;
    public override event DismissedCallbackEventHandler DismissedCallback;
    public override event FlashStatusRequestedHandler OnFlashStatusRequested;
    /// <summary>
    /// Upper bound on the registry message duration; any larger value falls back to the default.
    /// </summary>
    private const uint TIMEOUT_MAX = 300; // 5 mins, in seconds

    /// <summary>
    /// Clears toasts left in history from an earlier run, then registers COM activation so that
    /// clicks reach OnActivated.
    /// </summary>
    public NotificationPluginUWP()
    {
      clearAllToasts();
      NotificationActivator.Initialise();
      NotificationActivator.NotificationActivated += OnActivated;
    }

    /// <summary>
    /// Reverse lookup by reference. With no match, the default pair's Key is null.
    /// </summary>
    private ToastNotification toastForNotification(Notification n)
    {
      return notificationDict.Where(pair => pair.Value == n).FirstOrDefault().Key;
    }

    private string LOG_TAG = "toast";

    //toast queue
    static readonly BlockingCollection<ToastNotification> queue = new BlockingCollection<ToastNotification>(new ConcurrentQueue<ToastNotification>());
    /// <summary>
    /// Held by whichever task is draining the queue, so only one drain loop runs at a time.
    /// </summary>
    static readonly object queueLock = new object();

    private void queueToast(ToastNotification toast)
    {
      if (queue.TryAdd(toast))
      {
        runQueue();
      }
    }

    /// <summary>
    /// Each call starts a task. A task that can't take queueLock returns at once, because the task
    /// holding the lock will show the new toast.
    /// </summary>
    private void runQueue()
    {
      Task.Run(() =>
      {
        if (!Monitor.TryEnter(queueLock))
        {
          return;
        }
        bool failed = false;
        try
        {
          ToastNotifier notifier = ToastNotificationManager.CreateToastNotifier(APP_ID);
          // Drains the queue in FIFO order through one notifier. Take won't block, because the
          // count was just checked and only the lock holder removes items.
          while (queue.Count > 0)
          {
            ToastNotification toast = queue.Take();
            printToast(toast, "showing");
            notifier.Show(toast);
          }
        }
        catch (Exception)
        {
          failed = true;
        }
        Monitor.Exit(queueLock);
        // Re-checks after releasing the lock. Otherwise a toast added after the loop ended, but
        // while the lock was still held, would wait for the next queueToast. After a failure, the
        // remaining toasts wait for that next call.
        if (!failed && queue.Count > 0)
        {
          runQueue();
        }
      });
    }

    /// <summary>
    /// Maps the notification's scenario string to a toast scenario; a null or unknown string leaves
    /// the scenario unset.
    /// </summary>
    static readonly Dictionary<string, ToastScenario> ScenarioMap = new Dictionary<string, ToastScenario> {
      {"incoming-call", ToastScenario.IncomingCall},
      {"alarm", ToastScenario.Alarm},
      {"reminder", ToastScenario.Reminder},
      {"default", ToastScenario.Default}
    };

    public override void showToast(Notification n)
    {

      lock (showToastLock)
      {

        if (n.type == "incoming")
        {
          // Only one incoming toast is shown at a time. While any tracked incoming toast exists,
          // this one is retried every 500 ms from a pool thread until the earlier ones are
          // untracked by a click or a clear.
          Array incomingCallToasts = FindToasts(n.type);
          if (incomingCallToasts.Length > 0)
          {
            Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", $"showToast: Incoming call toast ({n.text}) delayed because incoming call toasts ({incomingCallToasts.Length}) already exist");
            Task.Delay(500).ContinueWith((Task t) =>
            {
              printNotification(n, "showing delayed");

              showToast(n);
            });
            return;
          }

        }


        // collateFirst shows the summary toast before the main one; otherwise the summary appears
        // on dismissal or expiry.
        if (n.collateFirst)
        {
          showCollated(n);
        }

        var toast = createToast(n);

        if (n.clearOnDismiss)
        {
          //Clear previous active toast of same a type if available
          if (activeToasts.ContainsKey(n.type) && activeToasts[n.type] != null)
          {
            // The previous toast is dropped from activeToasts before startExpireTimer adds the new
            // one under the same key.
            var previousToast = activeToasts[n.type];
            activeToasts.Remove(n.type);

            if (notificationDict.ContainsKey(previousToast))
            {
              Notification previousNotification = notificationDict[previousToast];
              // Shows its summary now, unless the summary was already shown first or on dismissal.
              if (!previousNotification.collateFirst && !previousNotification.dismissed)
              {
                showCollated(previousNotification);
              }
            }
          }
          // Only clearOnDismiss toasts get an expiry timer.
          startExpireTimer(toast);
        }

        printNotification(n, "queueing toast");
        //show the toast
        queueToast(toast);
      }
    }


    private ToastNotification createToast(Notification n)
    {
      // Writes the image data URI to a temp file used as the app logo; null means no logo.
      string img_path = writeImageFile(n.imgData);

      var visual = new ToastVisual()
      {
        BindingGeneric = new ToastBindingGeneric()
        {
          Children =
          {
            new AdaptiveText()
            {
              Text = n.title
            },
            new AdaptiveText()
            {
              Text = n.text
            }
          },
          AppLogoOverride = img_path == null ? null : new ToastGenericAppLogo()
          {
            Source = "file://" + img_path
          }
        }
      };

      // The launch string is JSON. NotificationActivator.Activate parses it, and OnActivated uses
      // its notifyId to find this toast again.
      var launchArgs = new Dictionary<string, string> {
        { "action", "open" },
        { "page", n.type },
        { "notifyId", n.notifyId },
        { "flashTaskbar", n.flashTaskbar.ToString() }
      };

      var toastContent = new ToastContent()
      {
        Visual = visual,
        Launch = JsonConvert.SerializeObject(launchArgs)
      };

      if (n.scenario != null && ScenarioMap.ContainsKey(n.scenario))
      {
        toastContent.Scenario = ScenarioMap[n.scenario];
      }

      var toastXml = toastContent.GetContent();


      var toast = new XmlDocument();
      toast.LoadXml(toastXml);

      // Group and Tag are both the notification type, which is what clearToast removes by and what
      // the expiry timer is keyed on. The history entry expires after three days.
      var toastOfTheSlice = new ToastNotification(toast)
      {
        SuppressPopup = n.suppressPopup,
        ExpirationTime = System.DateTime.Now.AddDays(3),
        Group = n.type,
        Tag = n.type
      };
      toastOfTheSlice.Dismissed += NotificationDismissed;
      toastOfTheSlice.Failed += NotificationFailed;

      // Registers the toast before it is shown, so every click, dismissal or clear can map it back
      // to its Notification.
      notificationDict.Add(toastOfTheSlice, n);

      return toastOfTheSlice;
    }

    private String printToast(ToastNotification toast, string prefix = "")
    {
      String logString = toast == null ? "toast is null" : $"Toast ({prefix}) - Tag: {toast.Tag}, Group: {toast.Group}, Expiration Time: {toast.ExpirationTime}, Expiration Timestamp: {toast.ExpirationTime?.ToUnixTimeMilliseconds()}";
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", logString);
      return logString;
    }

    /// <summary>
    /// Logs the notification as JSON; the chat and stream types listed are logged through
    /// RedactedClone instead.
    /// </summary>
    private String printNotification(Notification n, string prefix = "")
    {
      // redactor
      if (n != null && (n.type == "chat" ||
          n.type == "chat-single" ||
          n.type == "CloudLinkChat" ||
          n.type == "CLChat-single" ||
          n.type == "CloudLinkStream"))
      {
        n = n.RedactedClone();
      }

      string notification = n != null ? JsonConvert.SerializeObject(n) : "Notification is null";
      string logString = $"Notification ({prefix}) - {notification}";
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", logString);
      return logString;
    }

    /// <summary>
    /// Clears every tracked toast that matches the type, and also the notifyId when one is given. A
    /// null type matches any type.
    /// </summary>
    public override void clearToast(string type, string notifyId = null)
    {
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", $"trying to clear toast with type: {type}, notifyId: {notifyId ?? "null"}");
      foreach (var toast in FindToasts(type, notifyId))
      {
        clearToast((ToastNotification)toast);
      }
    }

    /// <summary>
    /// Untracks the toast, then removes its whole group from Action Center history. This takes
    /// every toast of that type there, whether tracked or not.
    /// </summary>
    public void clearToast(ToastNotification toast)
    {
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", $"clearToast(toast):{(toast?.Tag ?? "null")}");

      if (toast == null) return;
      Notification n = null;
      notificationDict.TryGetValue(toast, out n);
      if (n != null)
      {
        printNotification(n, "clearing");
        notificationDict.Remove(toast);
      }

      printToast(toast, "clearing");

      ToastNotificationManager.History.RemoveGroup(toast.Group, APP_ID);
    }

    /// <summary>
    /// Empties the app's history and notificationDict; activeToasts and activeTimers keep their
    /// entries.
    /// </summary>
    public override void clearAllToasts()
    {
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", $"clearAllToasts");
      ToastNotificationManager.History.Clear(APP_ID);
      notificationDict.Clear();
    }

    /// <summary>
    /// Shows the summary described by the collated fields as a silent toast. The summary has no
    /// collatedId, so it never collates again.
    /// </summary>
    public void showCollated(Notification n)
    {
      if (null != n.collatedId)
      {
        var nn = new Notification()
        {
          type = n.collatedType,
          notifyId = n.collatedId,
          title = n.collatedTitle,
          text = n.collatedText,
          suppressPopup = true,
          collatedId = null
        };
        showToast(nn);
      }
    }

    /// <summary>
    /// Example: the first chat toast creates a timer and stores it under the tag chat. A later chat
    /// toast reuses it, and Stop then Start restarts the countdown from the full interval.
    /// </summary>
    private void startExpireTimer(ToastNotification toast)
    {
      System.Timers.Timer timer = null;
      if (!activeTimers.ContainsKey(toast.Tag))
      {
        timer = new System.Timers.Timer();
        timer.Elapsed += expireTimerElapsed;
        timer.AutoReset = false;
        activeTimers.Add(toast.Tag, timer);
      }
      else
      {
        timer = activeTimers[toast.Tag];
      }

      activeToasts.Add(toast.Tag, toast);

      timer.Stop();
      timer.Interval = GetSystemNotificationTimeout();
      timer.Start();
    }


    /// <summary>
    /// Fires once per start because AutoReset is false. The timer is mapped back to its type, and
    /// if that toast is still tracked and not dismissed, all toasts of the type are cleared and the
    /// summary is shown.
    /// </summary>
    private void expireTimerElapsed(object sender, System.Timers.ElapsedEventArgs arg)
    {
      lock (showToastLock)
      {
        var toastTypeKeyPair = activeTimers.Where(
            pair => pair.Value == (System.Timers.Timer)sender
            ).FirstOrDefault();

        var toastType = toastTypeKeyPair.Key;
        if (!activeToasts.ContainsKey(toastType))
        {
          return;
        }

        var toast = activeToasts[toastType];
        if (null == toast)
        {
          return;
        }

        if (!notificationDict.ContainsKey(toast) || notificationDict[toast] == null || notificationDict[toast].dismissed)
        {
          return;
        }

        Notification n = notificationDict[toast];
        if (n != null)
        {
          clearToast(toast.Group, null);
          showCollated(n);
        }
      }
    }

    public Array FindToasts(string type, string notifyId = null)
    {
      // Starts from all tracked pairs, and each non-null filter narrows them, so FindToasts(null,
      // null) returns every tracked toast.
      var notificationsOfTheType = notificationDict.Where(notification => true);

      if (type != null)
      {
        notificationsOfTheType = notificationsOfTheType.Where(notification => notification.Value.type == type);
      }

      if (notifyId != null)
      {
        notificationsOfTheType = notificationsOfTheType.Where(notification => notification.Value.notifyId == notifyId);
      }

      return notificationsOfTheType.Select(toast => toast.Key).ToArray();
    }


    /// <summary>
    /// Returns milliseconds. For example, MessageDuration 5 gives (5+3)*1000 = 8000. A missing or
    /// unreadable value, or 0, or 400, falls back to 5 and also gives 8000.
    /// </summary>
    private uint GetSystemNotificationTimeout()
    {
      uint uiNotificationTimeOut = 0;
      try
      {
        var toastSettings = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Accessibility", false);

        object val = toastSettings?.GetValue("MessageDuration");
        if (val != null)
        {
          // The value is parsed from its string form, so a non-numeric value throws and is treated
          // as 0.
          uiNotificationTimeOut = Convert.ToUInt32(Convert.ToString(val));
        }

      }
      catch (Exception)
      {
        uiNotificationTimeOut = 0;
      }

      if (uiNotificationTimeOut == 0 || uiNotificationTimeOut > TIMEOUT_MAX)
      {
        uiNotificationTimeOut = DEFAULT_EXPIRE_TIMOUT;
      }

      uiNotificationTimeOut = (uiNotificationTimeOut + 3) * 1000; // adding 3 seconds, converted to milliseconds
      return uiNotificationTimeOut;
    }

    private string writeImageFile(string datauri)
    {
      if (datauri == null) return null;

      string tmp = null;
      try
      {
        // Takes everything after the first comma as base64: for data:image/png;base64,AAAA the
        // data group is AAAA. Any failure is swallowed.
        var match = Regex.Match(datauri, @"data:image/(?<type>.+?),(?<data>.+)");
        var base64Data = match.Groups["data"].Value;
        var binData = Convert.FromBase64String(base64Data);

        // GetTempFileName creates an empty file, and the decoded bytes are then written over it.
        tmp = Path.GetTempFileName();
        File.WriteAllBytes(tmp, binData);
      }
      catch
      {
      }

      return tmp;
    }

    private void NotificationFailed(ToastNotification sender, object args)
    {
      Configuration.log(ILogger.ELogLevel.eError, "Notification", "Notification Failed!");
    }

    /// <summary>
    /// Raised by the toast system, so it takes showToastLock before touching shared state.
    /// </summary>
    private void NotificationDismissed(ToastNotification sender, ToastDismissedEventArgs eArgs)
    {
      lock (showToastLock)
      {
        printToast(sender, "dismissed");

        // only fire callback when it's a user-initiated dismissal.
        Notification n = null;
        notificationDict.TryGetValue(sender, out n);
        if (null == n || n.dismissed)
        {
          return;
        }

        // Marking it dismissed first makes the expiry timer and any repeat event skip it.
        n.dismissed = true;

        // Only a user cancel reaches DismissedCallback; toasts dismissed for other reasons are
        // just marked dismissed.
        if (ToastDismissalReason.UserCanceled == eArgs.Reason)
        {
          n.dismissalReason = eArgs.Reason.ToString();
          if (DismissedCallback != null)
            DismissedCallback(n);
        }

        // on Win10 and above, showing a toast does not override an existing toast
        // with the same type/tag/group. therefore, when a  toast is dismissed
        // we need to clear the reference to it in our activeToasts dictionary, so we don't
        // interfere with the new toast (if there is one).
        if (n.clearOnDismiss && activeToasts.ContainsKey(n.type) && activeToasts[n.type] == sender)
        {
          clearToast(n.type);
        }

        // The summary follows dismissal unless it was already shown first.
        if (!n.collateFirst)
        {
          showCollated(n);
        }
      }
    }

    /// <summary>
    /// Runs on the COM activation thread under showToastLock. The callback fires at most once,
    /// for the first tracked notification with this notifyId, while every matching toast is
    /// untracked.
    /// </summary>
    public void OnActivated(string notifyId)
    {

      if (notifyId != null)
      {
        lock (showToastLock)
        {
          var toasts = FindToasts(null, notifyId);
          bool shouldFireEvent = false;

          log(ILogger.ELogLevel.eInfo, GetLogInfo(), "found toasts for notifyId({0}):count:{1}", notifyId, toasts?.Length.ToString() ?? "null");
          foreach (ToastNotification toast in toasts)
          {
            Notification n = null;

            notificationDict.TryGetValue(toast, out n);
            // Every matching toast is untracked, whether or not it was the one that fires the
            // callback.
            notificationDict.Remove(toast);

            if (n != null && !shouldFireEvent)
            {
              shouldFireEvent = true;
              log(ILogger.ELogLevel.eInfo, GetLogInfo(), "firing activation event for notification:notifyId:{0}", notifyId);
              ActivatedCallback(n);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only logs and raises OnFlashStatusRequested; the flashing itself is left to subscribers.
    /// </summary>
    public override void FlashTaskbar(bool flash)
    {
      var _msg = string.Format("NotificationPluginUWP << FlashTaskbar({0})", flash);
      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", _msg);

      OnFlashStatusRequested?.Invoke(flash);
    }

    /// <summary>
    /// Revokes the COM class object; the registry key written by Initialise stays in place.
    /// </summary>
    public override void Uninitialise()
    {
      NotificationActivator.Uninitialise();
    }

    /// <summary>
    /// Only NotificationSetting.Enabled returns true; every other setting is logged with its reason
    /// and returns false.
    /// </summary>
    public override bool isNotificationToastEnabled()
    {
      bool result = false;
      string message;

      var notifier = ToastNotificationManager.CreateToastNotifier(APP_ID);

      switch (notifier.Setting)
      {
        case NotificationSetting.Enabled:
          message = $"notification enabled from native, NotificationSetting.Enabled={NotificationSetting.Enabled.ToString()}"; result = true;
          break;
        case NotificationSetting.DisabledForApplication:
          message = $"notification disabled for application, Please enable it from system Settings, toast status={NotificationSetting.DisabledForApplication.ToString()}"; result = false;
          break;
        case NotificationSetting.DisabledForUser:
          message = $"notification disabled for user, Please enable it from system Settings, toast status={NotificationSetting.DisabledForUser.ToString()}"; result = false;
          break;
        case NotificationSetting.DisabledByGroupPolicy:
          message = $"notification disabled by group policy,Ask your system administrator, toast status={NotificationSetting.DisabledByGroupPolicy.ToString()}"; result = false;
          break;
        case NotificationSetting.DisabledByManifest:
          message = $"no permission from operating system to display toast notifications, NotificationSetting.DisabledByManifest={NotificationSetting.DisabledByManifest.ToString()}"; result = false;
          break;
        default:
          message = $"toast notifications are not enabled for some unknown reason"; result = false;
          break;
      }

      Configuration.log(ILogger.ELogLevel.eNotice, LOG_TAG, "{0}", message);

      return result;
    }
  }
}
