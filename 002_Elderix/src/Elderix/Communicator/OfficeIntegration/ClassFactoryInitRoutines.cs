using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elderix.WindowsIntegration;

namespace Elderix.Communicator.OfficeIntegration
{
  public static class ClassFactoryInitRoutines
  {
    /// <summary>
    /// Registration cookie from CoRegisterClassObject; 0 means nothing is registered, and
    /// StopClassFactory revokes only when it is nonzero.
    /// </summary>
    private static UInt32 Cookie;
    /// <summary>
    /// The backslashes are doubled inside the C# string, so the path holds two backslash characters
    /// between Software and IM Providers.
    /// </summary>
    private const string sHKCUImProviderPath = "Software\\\\IM Providers";

    [Flags]
    public enum CLSCTX : uint
    {
      INPROC_SERVER = 0x1, INPROC_HANDLER = 0x2,
      LOCAL_SERVER = 0x4,
      INPROC_SERVER16 = 0x8,
      REMOTE_SERVER = 0x10,
      INPROC_HANDLER16 = 0x20,
      RESERVED1 = 0x40,
      RESERVED2 = 0x80,
      RESERVED3 = 0x100,
      RESERVED4 = 0x200,
      NO_CODE_DOWNLOAD = 0x400,
      RESERVED5 = 0x800,
      NO_CUSTOM_MARSHAL = 0x1000,
      ENABLE_CODE_DOWNLOAD = 0x2000,
      NO_FAILURE_LOG = 0x4000,
      DISABLE_AAA = 0x8000,
      ENABLE_AAA = 0x10000,
      FROM_DEFAULT_CONTEXT = 0x20000,
      ACTIVATE_32_BIT_SERVER = 0x40000,
      ACTIVATE_64_BIT_SERVER = 0x80000
    }
    /// <summary>
    /// SUSPENDED is combined with MULTIPLEUSE so no client can connect until CoResumeClassObjects
    /// runs.
    /// </summary>
    [Flags]
    public enum REGCLS : uint
    {
      SINGLEUSE = 0,// One application can connect
      MULTIPLEUSE = 1,// Multiple applications can connect 
      MULTI_SEPARATE = 2,// Multiple applications can connect, will allocate separate instances of class object for each connect
      SUSPENDED = 4,// Register the class object, but do not allow any application to connect until later, when CoResumeClassObjects is called.
      SURROGATE = 8// Register the class object for use in an EXE surrogate
    }
    [DllImport("ole32.dll")]
    public static extern int CoRegisterClassObject(
            ref Guid rclsid,
            [MarshalAs(UnmanagedType.Interface)] IClassFactory pUnk,
            CLSCTX dwClsContext, REGCLS flags, out UInt32 lpdwRegister);

    [DllImport("ole32.dll")]
    public static extern UInt32 CoRevokeClassObject(UInt32 dwRegister);
		
		// This method makes the object available for connections.
		// Once it is activated, client process can connect to it
		// no need to wait a little for server start
		// we have to call CoResumeClassObjects because the REGCLS_SUSPENDED flag 
    [DllImport("ole32.dll")]
    public static extern int CoResumeClassObjects();

    //We register the class factory, by calling the CoRegisterClassObject method.
    //The StartClassFactory static method must be invoked when
    //the component needs to be started, and the StopClassFactory method must be
    //invoked when the component needs to be stopped
    public static void StartClassFactory(object JsWrapper)
      {
          try
          {
              ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "Starting the MicrosoftOfficeClicktoCall component");

              ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eNotice, "OfficeIntegration", "Pass JS Wrapper to OfficeIntegration...");
              // Set before the class object is registered, so Office's first calls find the page.
              // The cast yields null for any other object type.
              OfficeIntegration.Instance.JsWrapper = JsWrapper as ucamobile.Wrapper;

              //GUID of the class UCOfficeIntegration {5936BC58-E681-4799-96C3-C006CDF31740}
              
              Guid rclsid = new Guid("5936BC58-E681-4799-96C3-C006CDF31740");   
              ClassFactory polyClassFactory = new ClassFactory();
              // Registers the factory for out-of-process activation under the OfficeIntegration
              // class id; a failing HRESULT throws into the catch below.
              int hResult = CoRegisterClassObject(
                  ref rclsid, 
                  polyClassFactory, 
                  CLSCTX.LOCAL_SERVER, 
                  REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, 
                  out Cookie);
              if (hResult != 0)
              {
                  ThrowHResultException(hResult, "CoRegisterClassObject");
              }

                hResult = CoResumeClassObjects();

              // If the resume fails the registration is revoked, so no suspended factory is left
              // behind.
              if (hResult != 0)
              {
                // CoResumeClassObjects has failed - so unregister the class factory!
                if (Cookie != 0)
                    CoRevokeClassObject(Cookie);

                  ThrowHResultException(hResult, "CoResumeClassObjects");
              }
          }
          catch (Exception e)
          {
              // Startup failures are only logged and never reach the caller.
              ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "Exception in office component startup: " + e.Message);
          }
      }

    public static void StopClassFactory()
    {
      try
      {
          ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "Stopping the MicrosoftOfficeClicktoCall component");
          
            // Marks the provider as not running before the class object is revoked.
            SetRegistryImProviderRunning(false);
            if (Cookie != 0)
                CoRevokeClassObject(Cookie);
      }
      catch (Exception e) 
      {
         ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "Exception in office component stopping: " + e.Message);    
      }
    }

    /// <summary>
    /// failedMethod is unused; the exception comes from the HRESULT alone.
    /// </summary>
    private static void ThrowHResultException(int hResult, string failedMethod)
    {
      Marshal.ThrowExceptionForHR(hResult);
    }

        /// <summary>
        /// Writes DefaultIMApp only when it is empty, missing or already MiCollab, so another
        /// registered IM app is never overwritten. The one exception is an explicit enable outside
        /// startup, which takes over unconditionally.
        /// </summary>
        public static void SetRegistryDefaultIMProvider(bool bEnabled, bool isOnStart = false)
        {
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryDefaultIMProvider: " + bEnabled.ToString());

            string keyDefIMApp = "DefaultIMApp";
            //getting sub key
            string currentDefaultIMApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sHKCUImProviderPath)?.GetValue("DefaultIMApp") as string;

            //set to empty string if disabled, set to MiCollab if enabled
            string sDefaultIMValue = bEnabled ? "MiCollab" : String.Empty;

            try
            {
                // On start the existing provider is respected; a deliberate enable (isOnStart
                // false) always overrides it.
                if (bEnabled)
                {
                    if (isOnStart)
                    {
                        if (!String.IsNullOrEmpty(currentDefaultIMApp) && currentDefaultIMApp != "MiCollab")
                        {
                            //If another app is registered as default IM app don't change it
                        }
                        else
                        {
                            SetReigistryValue(keyDefIMApp, sDefaultIMValue);
                            SetRegistryImProviderRunning(true);
                        }
                    }
                    else
                    {
                        SetReigistryValue(keyDefIMApp, sDefaultIMValue);
                        SetRegistryImProviderRunning(true);
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(currentDefaultIMApp) && currentDefaultIMApp != "MiCollab")
                    {
                        //If another app is registered as default IM app don't change it
                    }
                    else
                    {
                        SetReigistryValue(keyDefIMApp, sDefaultIMValue);
                        SetRegistryImProviderRunning(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "SetRegistryDefaultIMProvider: exception msg=" + (ex.Message != null ? ex.Message : "no msg"));
            }
        }

    public static void SetReigistryValue(string sDefaultIMValueName, string sDefaultIMValue)
    {
      // CreateSubKey opens the key if present or creates it, so a missing IM Providers key is not
      // an error here.
      using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(sHKCUImProviderPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
      {
        if (regKey != null)
        {
          regKey.SetValue(sDefaultIMValueName, sDefaultIMValue, RegistryValueKind.String);
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryDefaultIMProvider: set Default IM Provider to " + sDefaultIMValue);
        }
        else
        {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryDefaultIMProvider: value " + sDefaultIMValue + " does not exist");
        }
      }
    }

    /// <summary>
    /// Returns null when the key or the value is missing, or when the value is not a string.
    /// </summary>
    public static string GetRegistryDefaultIMProvider()
    {
      string sDefaultIMValueName = "DefaultIMApp";
      //getting sub key
      string result = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sHKCUImProviderPath)?.GetValue(sDefaultIMValueName) as string;
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "GetRegistryDefaultIMProvider() result: " + result);
      return result;
    }

        /// <summary>
        /// Writes UpAndRunning (2 running, 0 stopped) and ProcessId under IM Providers\MiCollab,
        /// but only while MiCollab is or could be the default IM app.
        /// </summary>
        internal static void SetRegistryImProviderRunning(bool running)
        {
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: " + running.ToString());

            string imAppValues = sHKCUImProviderPath + "\\MiCollab";
            string keyDefIMApp = "DefaultIMApp";

            //getting sub key
            string currentDefaultIMApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sHKCUImProviderPath)?.GetValue(keyDefIMApp) as string;

            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: Set Software\\\\IM Providers\\MiCollab - " + running.ToString());

            //Outlook decides about lync in certain time range. Need to change it every time application is run or close.
            int val = running ? 2 : 0;

            // Does nothing when another app owns DefaultIMApp, so its running state is never
            // disturbed.
            if (String.IsNullOrEmpty(currentDefaultIMApp) || currentDefaultIMApp == "MiCollab")
            {
                try
                {
                    //giving write permission to write value to sub key
                    RegistryKey lynckey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(imAppValues, true);
                    // The MiCollab subkey is created only when IM Providers already exists;
                    // otherwise the open below returns null and nothing is written.
                    if (lynckey == null)
                    {
                        //if sub key does not exist, create it
                        lynckey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sHKCUImProviderPath, true);

                        if (lynckey != null)
                        {
                            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: create subkey MiCollab");
                            lynckey.CreateSubKey("MiCollab");
                            lynckey.Close();
                        }
                    }

                    using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(imAppValues, true))
                    {
                        if (regKey != null)
                        {
                            try
                            {
                                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: set ProcessId:"+ ucamobile.App.ProcessId);
                                // A ProcessId failure is logged separately so UpAndRunning is
                                // still written.
                                regKey.SetValue("ProcessId", ucamobile.App.ProcessId, RegistryValueKind.DWord);
                            }
                            catch (System.Exception ex)
                            {
                                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: exception while setting ProcessId " + ex.Message);
                            }
                            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "SetRegistryImProviderRunning: set " + val);
                            // Without a value kind, SetValue stores an int as a DWORD.
                            regKey.SetValue("UpAndRunning", val);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "Exception: " + e.Message);
                }      
            }
        }
    }
}
