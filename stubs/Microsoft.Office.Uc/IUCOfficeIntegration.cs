// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    [Guid("6A222195-F65E-467F-8F77-EB180BD85288")]
    public interface IUCOfficeIntegration
    {
        string GetAuthenticationInfo(string _version);

        object GetInterface(string _version, OIInterface _interface);

        OIFeature GetSupportedFeatures(string _version);
    }
}
