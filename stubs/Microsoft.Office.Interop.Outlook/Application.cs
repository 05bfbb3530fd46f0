// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses. The session, its address lists,
// folders and contacts, is read from the JSON file named by ELDERIX_STUB_OUTLOOK, e.g.
// {"version":"16.0","isTrusted":true,
//  "addressLists":[{"name":"Contacts","type":"olOutlookAddressList",
//    "folder":{"name":"Contacts","folderPath":"\\\\me\\Contacts","items":[{"FirstName":"Ann",
//      "Email1Address":"/o=org/cn=ann","Email1AddressType":"EX",
//      "Attachments":[{"FileName":"ContactPicture.jpg","data":"<base64>"}]}]}}],
//  "exchangeUsers":[{"address":"/o=org/cn=ann","primarySmtpAddress":"ann@example.com"}]}
// Unset, the session is empty.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        private const string DataVariable = "ELDERIX_STUB_OUTLOOK";

        public Application()
        {
            string path = Environment.GetEnvironmentVariable(DataVariable);
            Session = (!string.IsNullOrEmpty(path) && File.Exists(path))
                ? JsonConvert.DeserializeObject<NameSpace>(File.ReadAllText(path))
                : new NameSpace();
        }

        public NameSpace Session { get; }

        public string Version => Session.version;

        public bool IsTrusted => Session.isTrusted;
    }
}
