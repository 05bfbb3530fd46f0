// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
namespace Windows.ApplicationModel.Contacts
{
    public enum ContactNameOrder
    {
        FirstNameLastName = 0,
        LastNameFirstName
    }
}
