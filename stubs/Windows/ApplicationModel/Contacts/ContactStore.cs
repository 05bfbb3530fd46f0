// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactStore
    {
        private readonly IReadOnlyList<ContactList> _lists;

        internal ContactStore(IReadOnlyList<ContactList> lists)
        {
            _lists = lists;
        }

        public ContactChangeTracker ChangeTracker { get; } = new ContactChangeTracker();

        public Task<IReadOnlyList<ContactList>> FindContactListsAsync()
        {
            return Task.FromResult(_lists);
        }
    }
}
