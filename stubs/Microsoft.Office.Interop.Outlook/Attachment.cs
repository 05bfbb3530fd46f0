// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachment
    {
        [JsonProperty] internal string data = null;

        public string FileName { get; set; }

        /// <summary>
        /// Writes the attachment's bytes (base64 in the data file) to the path.
        /// </summary>
        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, Convert.FromBase64String(data ?? string.Empty));
        }
    }
}
