// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactBatch
    {
        internal ContactBatch(IReadOnlyList<Contact> contacts)
        {
            Contacts = contacts;
        }

        public IReadOnlyList<Contact> Contacts { get; }
    }
}
