// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    [Guid("8C9B6953-33CC-4A04-9DA4-F71AE79DA0C0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IUCOfficeIntegrationEvents
    {
        [DispId(50)]
        void OnShuttingDown();
    }
}
