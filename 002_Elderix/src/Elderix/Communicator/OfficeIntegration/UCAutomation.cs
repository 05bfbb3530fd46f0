/*
 * Handles Office requests to start a conversation by turning them into script calls on the app's
 * embedded page. Only StartConversation does work; every other member throws
 * NotImplementedException. StartConversation logs its arguments, picks one target address from the
 * context data or the participant list, quotes it as a JavaScript string, brings the main window
 * forward and runs a call, video or chat function through OfficeIntegration.Instance.JsWrapper. It
 * always returns null, so no conversation window is handed back.
 */
using System;
using Microsoft.Office.Uc;
using PortableSoftphone.NET_TestApp.PSP;
using System.Runtime.InteropServices;
using Elderix.WindowsIntegration;
using Newtonsoft.Json;

namespace Elderix.Communicator.OfficeIntegration
{
  [ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(Automation))]

  public class UCAutomation : Automation, IAutomation
  {
    public ConversationWindow GetConversationWindow(Conversation _conversation)
    {
      throw new NotImplementedException();
    }

    public ConversationWindow JoinConference(string _conferenceUrl)
    {
      throw new NotImplementedException();
    }

    public AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND, object _callback, object _state)
    {
      throw new NotImplementedException();
    }

    public void LaunchAddContactWizard(string _contactEmail)
    {
      throw new NotImplementedException();
    }

    public ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas)
    {
        // Each logging loop has its own catch, so a null array or null element only produces a
        // warning and the target search below still runs.
        try
        {
            foreach (string participantUri in _participantUris)
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "participantUris = " + participantUri);
            }
        }
        catch (System.Exception e)
        {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "exception (participantUris): " + e.Message);
        }
        
        try
        {
            for (int i = 0; i < _contextTypes.Length; i++)
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "_contextTypes = " + _contextTypes[i].ToString());
            }
        }
        catch(System.Exception e)
        {
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "exception (_contextTypes): " + e.Message);
        }

        try
        {
            for (int i = 0; i < _contextDatas.Length; i++)
            {
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "_contextDatas = " + _contextDatas[i].ToString());
            }
        }
        catch(System.Exception e)
        {
               ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eWarning, "OfficeIntegration", "exception (_contextDatas): " + e.Message);
        }

            string phoneNumber = string.Empty;

            // A context entry of type RemoteEndpointUri takes the data at the same index; the loop
            // does not break, so the last matching entry wins. Example: types [RemoteEndpointUri,
            // other, RemoteEndpointUri] with data [111, x, 222] gives 222.
            if (string.IsNullOrEmpty(phoneNumber) && _contextTypes != null && _contextTypes.Length > 0)
            {
                for (int idx = 0; idx < _contextTypes.Length; idx++)
                {
                    if (_contextTypes[idx] == AutomationModalitySettings.uiaConversationContextRemoteEndpointUri
                        && _contextDatas != null
                        && _contextDatas.Length > idx
                        && !string.IsNullOrEmpty(_contextDatas[idx].ToString()))
                    {
                        phoneNumber = _contextDatas[idx].ToString();
                    }
                }
            }
            
            // Fallback used only when no context entry supplied an address: the first non-empty
            // participant URI is taken.
            if (string.IsNullOrEmpty(phoneNumber) && _participantUris != null && _participantUris.Length > 0)
            {
                foreach (string participantUri in _participantUris)
                {
                    if (!string.IsNullOrEmpty(participantUri))
                    {
                        phoneNumber = participantUri;
                        break;
                    }
                }
            }

            // Wraps the address in single quotes with JSON-style escaping so it can be spliced
            // into the script text; for example O'Neil becomes 'O\'Neil' and an empty address
            // becomes ''.
            string jsPhoneNumber = JsonConvert.ToString(phoneNumber, '\'');

            // Audio needs a non-empty address, while the video and chat branches below run even
            // when the address is empty, passing ''. Any other mode does nothing after the search.
            if (_conversationModes == AutomationModalities.uiaConversationModeAudio && !string.IsNullOrEmpty(phoneNumber))
            { 
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "StartAudio: for number " + phoneNumber);

                // The window is shown only when MainWindow.Instance exists; the script still runs
                // either way.
                if (ucamobile.MainWindow.Instance != null)
                {
                    ucamobile.MainWindow.Instance.ShowWindow(true);
                }

                // Addresses of 256 characters or more are logged and the window is shown, but no
                // call is placed.
                if(phoneNumber.Length < 256)
                {
                    OfficeIntegration.Instance.JsWrapper.runJS("PHONE_UI.makePhoneCall(" + jsPhoneNumber + ")");
                }
            }
            else if (_conversationModes == AutomationModalities.uiaConversationModeVideo)
            { 

                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "StartVideo: for " + phoneNumber);

                if (ucamobile.MainWindow.Instance != null)
                {
                    ucamobile.MainWindow.Instance.ShowWindow(true);
                }

                OfficeIntegration.Instance.JsWrapper.runJS("PHONE_UI.makeVideoCallFromBackground(" + jsPhoneNumber + ")");
            }
            else if (_conversationModes == AutomationModalities.uiaConversationModeInstantMessage)
            { 
                ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "StartIM: for " + phoneNumber);

                if (ucamobile.MainWindow.Instance != null)
                {
                    ucamobile.MainWindow.Instance.ShowWindow(true);
                }
                
                OfficeIntegration.Instance.JsWrapper.runJS("WIN10_PLUGIN.startChatFromBackground(" + jsPhoneNumber + ")");
            }

            // Returned for every mode, including those that started a call or chat.
            return null;     
    }


    public AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback, object _state)
    {
      throw new NotImplementedException();
    }
  }
}
