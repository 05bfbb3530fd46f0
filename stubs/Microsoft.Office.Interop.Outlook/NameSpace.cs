// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        [JsonProperty] internal string version = null;
        [JsonProperty] internal bool isTrusted = false;
        [JsonProperty] internal List<ExchangeUser> exchangeUsers = new List<ExchangeUser>();

        [JsonProperty("addressLists")]
        public AddressLists AddressLists { get; private set; } = new AddressLists();

        public Folder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return new Folder();
        }

        public Recipient CreateRecipient(string recipientName)
        {
            return new Recipient(this, recipientName);
        }

        public void Logoff()
        {
        }
    }
}
