// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class Folder
    {
        [JsonProperty("name")]
        public string Name { get; private set; }

        [JsonProperty("folderPath")]
        public string FolderPath { get; private set; }

        [JsonProperty("items")]
        public Items Items { get; private set; } = new Items();

        public Folders Folders { get; } = new Folders();
    }
}
