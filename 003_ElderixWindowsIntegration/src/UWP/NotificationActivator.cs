/*
 * Lets Windows hand toast clicks to this process through COM. Initialise registers the class
 * object for out-of-process activation and writes a per-user LocalServer32 key that points at the
 * running executable. Activate then receives the toast launch string, which must be a JSON object
 * of string pairs, and raises NotificationActivated with its notifyId. Uninitialise only revokes
 * the class object; the registry key stays until UnregisterComServer is called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using Windows.UI.Notifications;

namespace Elderix.WindowsIntegration.UWP
{
  [Guid("1614cccf-e545-413c-b843-6c978da839b6"), ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(INotificationActivationCallback))]
  public class NotificationActivator : INotificationActivationCallback
  {
    /// <summary>
    /// Holds the cookie from RegisterTypeForComClients. A non-null value means the class object is
    /// registered, so repeated register or unregister calls do nothing.
    /// </summary>
    static int? _cookie = null;
    public delegate void NotificationActivatedEventHandler(string notificationId);
    public static NotificationActivatedEventHandler NotificationActivated;
    public void Activate(string appUserModelId, string invokedArgs, NOTIFICATION_USER_INPUT_DATA[] data, uint dataCount)
    {
      // whenever someone clicks on a toast, OS will run this code to activate the app.
      Dictionary<string, string> args = JsonConvert.DeserializeObject<Dictionary<string, string>>(invokedArgs);

      string notifyId;
      // A missing key leaves notifyId null, and then no event is raised.
      args.TryGetValue("notifyId", out notifyId);
      if (null != notifyId)
      {
        NotificationActivated?.Invoke(notifyId);
      }
    }

    public static void Initialise()
    {
      RegisterComType();
      RegisterComServer();
    }

    public static void Uninitialise() => UnregisterComType();

    static void RegisterComType()
    {
      if (_cookie.HasValue)
        return;

      var comType = typeof(NotificationActivator);
      // MultipleUse lets this one registration serve every later activation request.
      _cookie = new RegistrationServices().RegisterTypeForComClients(comType,
        RegistrationClassContext.LocalServer,
        RegistrationConnectionType.MultipleUse);
    }

    public static void UnregisterComType()
    {
      if (!_cookie.HasValue)
        return;

      new RegistrationServices().UnregisterTypeForComClients(_cookie.Value);
      _cookie = null;
    }

    static void RegisterComServer()
    {
      var comType = typeof(NotificationActivator);
      string executablePath = Assembly.GetEntryAssembly().Location;
      string arguments = "";

      if (string.IsNullOrWhiteSpace(executablePath))
        throw new ArgumentNullException("executablePath");

      // With empty arguments the value is the quoted path plus a trailing space, e.g.
      // "C:\App\app.exe" followed by a space.
      var launcher = $"\"{executablePath}\" {arguments}";

      var subkey = $@"SOFTWARE\Classes\CLSID\{{{comType.GUID}}}\LocalServer32";

      using (var regKey = Registry.CurrentUser.OpenSubKey(subkey))
      {
        // A case-insensitive match means the key already holds this launcher, so the write is
        // skipped.
        if (string.Equals(regKey?.GetValue(null) as string, launcher, StringComparison.OrdinalIgnoreCase))
        {
          // Key value already set to right value
          return;
        }
      }

      using (var regKey = Registry.CurrentUser.CreateSubKey(subkey))
      {
        // Set the path to the exe file that Windows should launch when the user clicks a notification
        regKey.SetValue(null, launcher);
      }
    }

    public static void UnregisterComServer()
    {
      var comType = typeof(NotificationActivator);
      var subKey = $@"SOFTWARE\Classes\CLSID\{{{comType.GUID}}}";

      using (var regKey = Registry.CurrentUser.OpenSubKey(subKey))
      {
        if (regKey == null)
          return;
      }

      // Deletes the whole CLSID key including LocalServer32; this is reached only after the key
      // was found to exist.
      Registry.CurrentUser.DeleteSubKeyTree(subKey);
    }
  }
}
