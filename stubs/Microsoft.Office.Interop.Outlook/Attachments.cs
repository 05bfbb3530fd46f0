// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachments : List<Attachment>
    {
    }
}
