/*
 * Collects the information types reported by a contact-information-changed event. Add appends in
 * call order and keeps repeats. ChangedContactInformation returns a new array copy on each read,
 * so callers cannot alter the list. UCContact fills one instance with every type before raising
 * the event.
 */
using Microsoft.Office.Uc;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContactInformationChangedData : ContactInformationChangedEventData, IContactInformationChangedEventData
    {
        List<ContactInformationType> m_cit;
        public void Add(ContactInformationType cit)
        {
            m_cit.Add(cit);
        }

        public UCContactInformationChangedData()
            : base()
        {
            m_cit = new List<ContactInformationType>();
        }

        public ContactInformationType[] ChangedContactInformation
        {
            get
            {
                return m_cit.ToArray();
            }
        }
    }
}
