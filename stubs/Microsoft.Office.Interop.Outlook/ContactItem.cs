// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
namespace Microsoft.Office.Interop.Outlook
{
    public class ContactItem
    {
        public string EntryID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Stored as set here; Outlook computes this read-only value from the name fields.
        /// </summary>
        public string LastNameAndFirstName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAndFullName { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string ISDNNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string Email1Address { get; set; }
        public string Email1AddressType { get; set; }
        public string Email2Address { get; set; }
        public string Email2AddressType { get; set; }
        public string Email3Address { get; set; }
        public string Email3AddressType { get; set; }
        /// <summary>
        /// Settable here; in Outlook this collection is read-only.
        /// </summary>
        public Attachments Attachments { get; set; } = new Attachments();
    }
}
