// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public enum ContactAvailability
    {
        ucAvailabilityNone = 0,
        ucAvailabilityFree = 3500,
        ucAvailabilityBusy = 6500,
        ucAvailabilityDoNotDisturb = 9500,
        ucAvailabilityAway = 15500,
        ucAvailabilityOffline = 18500
    }
}
