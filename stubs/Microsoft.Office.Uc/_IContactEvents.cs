// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    [Guid("B1C6ECC3-1EA7-495D-9337-02FE4FB723F0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IContactEvents
    {
        [DispId(400)]
        void OnContactInformationChanged(Contact _source, ContactInformationChangedEventData _eventData);
    }
}
