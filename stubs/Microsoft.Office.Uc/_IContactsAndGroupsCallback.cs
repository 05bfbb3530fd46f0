// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    [Guid("ABF012A2-2068-4B4D-80D7-6D386BA7C8A2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IContactsAndGroupsCallback
    {
        [DispId(251)]
        void OnLookup(ContactManager _source, object _lookupResult, AsynchronousOperation _asyncOperation);
    }
}
