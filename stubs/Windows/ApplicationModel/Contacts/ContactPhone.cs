// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using Newtonsoft.Json;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactPhone
    {
        [JsonProperty("kind")] public ContactPhoneKind Kind { get; private set; }
        [JsonProperty("number")] public string Number { get; private set; }
    }
}
