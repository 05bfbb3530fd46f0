// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Microsoft.Office.Interop.Outlook
{
    public class AddressList
    {
        [JsonProperty] internal Folder folder = null;

        [JsonProperty("name")]
        public string Name { get; private set; }

        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public OlAddressListType AddressListType { get; private set; }

        public Folder GetContactsFolder()
        {
            return folder;
        }
    }
}
