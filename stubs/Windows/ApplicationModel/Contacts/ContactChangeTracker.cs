// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactChangeTracker
    {
        public void Enable()
        {
        }

        public ContactChangeReader GetChangeReader()
        {
            return new ContactChangeReader();
        }
    }
}
