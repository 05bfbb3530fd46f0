// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public interface SearchProviderStateChangedEventData
    {
    }
}
