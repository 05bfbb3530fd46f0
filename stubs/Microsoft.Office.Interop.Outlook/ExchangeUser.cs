// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class ExchangeUser
    {
        [JsonProperty] internal string address = null;

        [JsonProperty("primarySmtpAddress")]
        public string PrimarySmtpAddress { get; private set; }
    }
}
