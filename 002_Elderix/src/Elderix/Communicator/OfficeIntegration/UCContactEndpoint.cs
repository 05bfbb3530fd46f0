/*
 * Describes a contact endpoint with constant answers: a work-phone type, empty display name and
 * URI, and CanStart true for every modality. It holds no state, so all instances behave alike.
 */
using Microsoft.Office.Uc;
using System;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ContactEndpoint))]
    public class UCContactEndpoint : ContactEndpoint, IContactEndpoint
    {
        public UCContactEndpoint()
            : base()
        {
        }

        public bool CanStart(ModalityTypes _modalityTypes)
        {
            return true;
        }

        public string DisplayName
        {
            get { return String.Empty; }
        }

        public ContactEndpointType Type
        {
            get { return ContactEndpointType.ucContactEndpointTypeWorkPhone; }
        }

        public string Uri
        {
            get { return String.Empty; }
        }
    }
}
