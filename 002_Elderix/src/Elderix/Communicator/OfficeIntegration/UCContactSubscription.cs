using Microsoft.Office.Uc;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// The one subscription UCContactManager.CreateSubscription hands out. Presence is subscribed
    /// when a contact is created (UCContactManager.LookupAndCreateContactByAddr).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContactSubscription : ContactSubscription
    {
        private static UCContactSubscription instance;
        public static UCContactSubscription Instance
        {
            get
            {
                if (instance == null)
                    instance = new UCContactSubscription();
                return instance;
            }
        }
    }
}
