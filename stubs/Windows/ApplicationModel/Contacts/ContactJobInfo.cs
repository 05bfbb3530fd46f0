// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using Newtonsoft.Json;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactJobInfo
    {
        [JsonProperty("companyName")] public string CompanyName { get; private set; }
    }
}
