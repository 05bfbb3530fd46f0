// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
namespace Microsoft.Office.Interop.Outlook
{
    public class Folders
    {
    }
}
