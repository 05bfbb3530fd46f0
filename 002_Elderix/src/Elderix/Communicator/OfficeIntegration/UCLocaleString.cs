using Microsoft.Office.Uc;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// A text in the user's language; UCContact hands an empty one as the custom activity.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCLocaleString : ILocaleString
    {
        public int LocaleId
        {
            get { return CultureInfo.CurrentUICulture.LCID; }
        }

        public string Value
        {
            get { return string.Empty; }
        }
    }
}
