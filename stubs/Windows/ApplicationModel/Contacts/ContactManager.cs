// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Contacts
{
    public static class ContactManager
    {
        public static ContactNameOrder SystemDisplayNameOrder => ContactNameOrder.FirstNameLastName;

        public static Task<ContactStore> RequestStoreAsync(ContactStoreAccessType storeAccessType)
        {
            var lists = StubData.Load()["contactLists"]?.ToObject<List<ContactList>>() ?? new List<ContactList>();
            return Task.FromResult(new ContactStore(lists));
        }
    }
}
