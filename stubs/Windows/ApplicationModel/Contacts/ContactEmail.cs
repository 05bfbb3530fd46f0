// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using Newtonsoft.Json;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactEmail
    {
        [JsonProperty("kind")] public ContactEmailKind Kind { get; private set; }
        [JsonProperty("address")] public string Address { get; private set; }
    }
}
