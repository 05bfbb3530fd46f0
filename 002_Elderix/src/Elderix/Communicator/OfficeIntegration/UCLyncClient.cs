using Microsoft.Office.Uc;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// The client object Office asks for with GetInterface(oiInterfaceILyncClient). The server runs
    /// only inside the running program, so it reports signed in; the program keeps no signed-in
    /// user of its own (UCContactManager has no self contact), so Self and Uri are empty.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCLyncClient : LyncClient, ILyncClient
    {
        public ClientState State
        {
            get { return ClientState.ucClientStateSignedIn; }
        }

        public Self Self
        {
            get { return null; }
        }

        public string Uri
        {
            get { return string.Empty; }
        }

        public ContactManager ContactManager
        {
            get { return UCContactManager.Instance; }
        }
    }
}
