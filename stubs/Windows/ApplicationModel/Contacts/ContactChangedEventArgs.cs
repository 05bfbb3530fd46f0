// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using Windows.Foundation;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactChangedEventArgs
    {
        public Deferral GetDeferral()
        {
            return new Deferral();
        }
    }
}
