// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class ContactList
    {
        [JsonProperty] internal List<Contact> contacts = new List<Contact>();

        [JsonProperty("displayName")]
        public string DisplayName { get; private set; }

        [JsonProperty("sourceDisplayName")]
        public string SourceDisplayName { get; private set; }

        [JsonProperty("isHidden")]
        public bool IsHidden { get; private set; }

        public ContactReader GetContactReader()
        {
            return new ContactReader(contacts);
        }
    }
}
