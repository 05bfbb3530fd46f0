// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public interface IAutomation
    {
        void LaunchAddContactWizard(string _contactEmail);

        ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas);

        ConversationWindow JoinConference(string _conferenceUrl);

        AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback, object _state);

        AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND, object _callback, object _state);

        ConversationWindow GetConversationWindow(Conversation _conversation);
    }
}
