// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook); Outlook is a host
// program that is not here. Only what ContactPlugin uses.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class Recipient
    {
        private readonly NameSpace _session;
        private readonly string _name;

        internal Recipient(NameSpace session, string name)
        {
            _session = session;
            _name = name;
        }

        public AddressEntry AddressEntry { get; private set; }

        /// <summary>
        /// Looks the name up among the session's Exchange users.
        /// </summary>
        public bool Resolve()
        {
            ExchangeUser user = _session.exchangeUsers.Find(u => string.Equals(u.address, _name, StringComparison.OrdinalIgnoreCase));
            AddressEntry = user != null ? new AddressEntry(user) : null;
            return user != null;
        }
    }
}
