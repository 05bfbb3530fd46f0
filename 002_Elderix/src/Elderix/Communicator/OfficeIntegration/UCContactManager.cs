/*
 * Keeps the process-wide contact registry that Office queries by URI. A UCContact is created on
 * first request and cached under its lowercase address without the sip: prefix. New addresses seen
 * after a ten-second start window are batched and sent to the page's presence subscription script.
 * The page's status replies come back through updateStatusFromClient to the cached contact. When a
 * new address arrives more than two seconds after the previous creation, the pending batch is
 * dropped from the cache, so those addresses are created and subscribed afresh on their next
 * request. TransferPresenceStatus maps the page's status names to Office availability values.
 */
using Microsoft.Office.Uc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Timers;
using Newtonsoft.Json;
using ucamobile;

namespace Elderix.Communicator.OfficeIntegration
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ContactManager), typeof(_IContactManagerEvents))]
    [ComVisible(true)]
    public class UCContactManager : ContactManager, IContactManager, _IContactManagerEvents_Event
    {
        /// <summary>
        /// Created lazily by the first Instance read; the constructor is private, so all callers
        /// share this one manager.
        /// </summary>
        private static UCContactManager instance;
        public static UCContactManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new UCContactManager();
                return instance;
            }
        }

        /// <summary>
        /// m_Contacts caches contacts by lowercase address, without sip:. m_sContacts is the
        /// comma-separated batch of addresses subscribed since the last reset.
        /// </summary>
        private Dictionary<string, Contact> m_Contacts;
        private string m_sContacts;
        /// <summary>
        /// Time of the last contact creation; a gap of more than two seconds before the next
        /// creation triggers the batch reset.
        /// </summary>
        DateTimeOffset m_contactsDateTimeOffset = DateTimeOffset.Now;
        /// <summary>
        /// Fixed at construction to ten seconds later. Contacts created before then are cached but
        /// never batched, subscribed or evicted by the reset.
        /// </summary>
        DateTimeOffset m_contactsResetStart = DateTimeOffset.Now + TimeSpan.FromSeconds(10);

        private UCContactManager()
        {
            m_Contacts = new Dictionary<string, Contact>();
        }

        /// <summary>
        /// Returns null for an empty address or one without "@". "SIP:User@Domain" and
        /// "user@domain" both become key "user@domain" and share one contact.
        /// </summary>
        public Contact LookupAndCreateContactByAddr(string pContactAddress)
        {
            if (string.IsNullOrEmpty(pContactAddress) || !pContactAddress.Contains("@"))
                return null;
            pContactAddress = pContactAddress.ToLower();
            // Office asks with "sip:user@domain", the page answers with "user@domain": one contact
            if (pContactAddress.StartsWith("sip:"))
                pContactAddress = pContactAddress.Substring(4);
            if (m_Contacts.ContainsKey(pContactAddress))
                return m_Contacts[pContactAddress];
            // Example: a@d and b@d are created within two seconds of each other after the start
            // window, leaving the batch "a@d,b@d". A new address requested three seconds later
            // first removes both from the cache and empties the batch, then starts a new batch
            // with itself.
            if (DateTimeOffset.Now - m_contactsDateTimeOffset > TimeSpan.FromSeconds(2) && !string.IsNullOrEmpty(m_sContacts))
            {
                Stack<string> st = new Stack<string>(m_sContacts.Split(','));
                foreach (string s in st)
                {
                    Logger.Instance.log(LogLevel.Info, "OfficeIntegration", "Remove contact from list: " + s);
                    m_Contacts.Remove(s);
                }
                m_sContacts = string.Empty;
                Logger.Instance.log(LogLevel.Info, "OfficeIntegration", "+++++ Reset subscription cache - COUNT: " + m_Contacts.Count.ToString());
            }
            // The timestamp moves on every creation, so a steady stream of new addresses arriving
            // less than two seconds apart keeps growing one batch.
            m_contactsDateTimeOffset = DateTimeOffset.Now;
            UCContact c = new UCContact(pContactAddress);
            m_Contacts.Add(pContactAddress, c);
            if (DateTimeOffset.Now > m_contactsResetStart)
            {
                if (!string.IsNullOrEmpty(m_sContacts))
                    m_sContacts += ",";
                m_sContacts += pContactAddress;
                // The whole batch so far is sent each time, not just the new address: after a@d
                // then b@d, the script receives 'a@d' and then 'a@d,b@d'. JsonConvert.ToString
                // with a single-quote delimiter escapes the text as a single-quoted JavaScript
                // string literal.
                OfficeIntegration.Instance.JsWrapper.runJS("PRESENCE.subscribePresenceFromBackground(" + JsonConvert.ToString(m_sContacts, '\'') + ")");
            }
            return c;
        }

        /// <summary>
        /// Both "arrow" and "grey" map to offline; any other value, including null or empty, gives
        /// ucAvailabilityNone.
        /// </summary>
        public static ContactAvailability TransferPresenceStatus(string pStatusPublicName)
        {
            ContactAvailability retValue;
            switch (pStatusPublicName)
            {
                case "green":
                    retValue = ContactAvailability.ucAvailabilityFree;
                    break;
                case "yellow":
                    retValue = ContactAvailability.ucAvailabilityAway;
                    break;
                case "red":
                    retValue = ContactAvailability.ucAvailabilityBusy;
                    break;
                case "arrow":
                    retValue = ContactAvailability.ucAvailabilityOffline;
                    break;
                case "grey":
                    retValue = ContactAvailability.ucAvailabilityOffline;
                    break;
                case "dnd":
                    retValue = ContactAvailability.ucAvailabilityDoNotDisturb;
                    break;
                default://empty = not connected to server
                    retValue = ContactAvailability.ucAvailabilityNone;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Goes through GetContactByUri, so a status for an uncached address first creates the
        /// contact, which may also add it to the subscription batch. An address without "@" yields
        /// null, and the update is dropped.
        /// </summary>
        public void updateStatusFromClient(string user, string status, string name)
        {
            UCContact c = UCContactManager.Instance.GetContactByUri(user) as UCContact;
            if (c != null)
                c.HandleCurrentStatusChanged(status, name);
        }

        public AsynchronousOperation AddCustomGroup(string _customGroupName, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation AddDistributionGroup(DistributionGroup _distributionGroup, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public ContactSubscription CreateSubscription()
        {
            return UCContactSubscription.Instance;
        }

        public Contact GetContactByTel(string _telUri)
        {
            throw new NotImplementedException();
        }

        public Contact GetContactByUri(string _contactUri)
        {
            return LookupAndCreateContactByAddr(_contactUri);
        }

        public string GetExpertSearchQueryString(string _searchString)
        {
            throw new NotImplementedException();
        }

        public SearchFields GetSearchFields()
        {
            throw new NotImplementedException();
        }

        public string GetSearchProviderID(SearchProviders _provider)
        {
            throw new NotImplementedException();
        }

        public SearchProviderStatusType GetSearchProviderStatus(SearchProviders _provider)
        {
            throw new NotImplementedException();
        }

        public Contact GetSelfContact()
        {
            throw new NotImplementedException();
        }

        public GroupCollection Groups
        {
            get { return new UCGroupCollection(); }
        }

        public AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback, object _state)
        {
            UCAsynchronousOperation op = new UCAsynchronousOperation(_contactsAndGroupsCallback, _state, _lookupString);
            op.Start();
            return op;
        }

        public AsynchronousOperation RemoveContactFromAllGroups(Contact _contact, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation RemoveGroup(Group _group, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public void ResumeSubscriptions()
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation Search(string _searchString, SearchProviders _providers, SearchFields _searchFields, SearchOptions _searchOptions, uint _maxResults, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public void SuspendSubscriptions()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These accessors discard the handler, so group and search-provider events never reach
        /// subscribers.
        /// </summary>
        public event _IContactManagerEvents_OnGroupAddedEventHandler OnGroupAdded
        {
            add { }
            remove { }
        }

        public event _IContactManagerEvents_OnGroupRemovedEventHandler OnGroupRemoved
        {
            add { }
            remove { }
        }

        public event _IContactManagerEvents_OnSearchProviderStateChangedEventHandler OnSearchProviderStateChanged
        {
            add { }
            remove { }
        }
    }
}
