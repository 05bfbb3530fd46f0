// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Windows.Storage.Streams;

namespace Windows.ApplicationModel.Contacts
{
    public sealed class Contact
    {
        [JsonProperty] internal string largeDisplayPicture = null;
        [JsonProperty] internal string smallDisplayPicture = null;
        [JsonProperty] internal string thumbnail = null;

        [JsonProperty("id")] public string Id { get; private set; }
        [JsonProperty("firstName")] public string FirstName { get; private set; }
        [JsonProperty("lastName")] public string LastName { get; private set; }
        [JsonProperty("isMe")] public bool IsMe { get; private set; }
        [JsonProperty("jobInfo")] public IList<ContactJobInfo> JobInfo { get; private set; } = new List<ContactJobInfo>();
        [JsonProperty("emails")] public IList<ContactEmail> Emails { get; private set; } = new List<ContactEmail>();
        [JsonProperty("phones")] public IList<ContactPhone> Phones { get; private set; } = new List<ContactPhone>();

        public string FullName => string.Join(" ", new[] { FirstName, LastName }).Trim();

        /// <summary>
        /// The pictures are base64 in the data file; a missing one is null.
        /// </summary>
        public IRandomAccessStreamReference LargeDisplayPicture => Picture(largeDisplayPicture);
        public IRandomAccessStreamReference SmallDisplayPicture => Picture(smallDisplayPicture);
        public IRandomAccessStreamReference Thumbnail => Picture(thumbnail);

        private static IRandomAccessStreamReference Picture(string base64)
        {
            return base64 == null ? null : new RandomAccessStreamReference(Convert.FromBase64String(base64));
        }
    }
}
