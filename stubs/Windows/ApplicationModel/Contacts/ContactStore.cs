// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;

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

        // The file the store is read from does not change while the program runs, so this is
        // never raised.
        public event TypedEventHandler<ContactStore, ContactChangedEventArgs> ContactChanged;

        public Task<IReadOnlyList<ContactList>> FindContactListsAsync()
        {
            return Task.FromResult(_lists);
        }
    }
}
