// Stand-in for the Windows Runtime (Windows.winmd), which is not here. What the user's machine
// would hold, the People lists and contacts and the toast setting, is read from the JSON file
// named by ELDERIX_STUB_WINDOWS, e.g.
// {"notificationSetting":"Enabled",
//  "contactLists":[{"displayName":"Work","sourceDisplayName":"Mail","isHidden":false,
//    "contacts":[{"id":"1","firstName":"Bob","lastName":"Lee","isMe":false,
//      "jobInfo":[{"companyName":"Acme"}],"emails":[{"kind":"Work","address":"bob@acme.test"}],
//      "phones":[{"kind":"Mobile","number":"+1 555 0100"}],"thumbnail":"<base64>"}]}]}
// Unset, there is no data: no People lists, and toasts keep the system default (enabled).
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Windows
{
    internal static class StubData
    {
        internal const string DataVariable = "ELDERIX_STUB_WINDOWS";

        internal static JObject Load()
        {
            string path = Environment.GetEnvironmentVariable(DataVariable);
            return (!string.IsNullOrEmpty(path) && File.Exists(path)) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }
    }
}
