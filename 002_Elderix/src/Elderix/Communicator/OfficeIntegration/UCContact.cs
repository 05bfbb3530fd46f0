/*
 * Represents one contact address to the Office UC object model over COM, answering presence and
 * contact-information queries from values the page pushes in through HandleCurrentStatusChanged.
 * UCContactManager creates instances from a bare address, and the constructor derives both the
 * sip: URI and the e-mail form from it. A status update stores availability and status name and
 * sets CanCall. It then reports every information type as changed, first to .NET event handlers
 * and then to the COM sink of the single connection point that FindConnectionPoint creates.
 * GetInterface routes COM QueryInterface calls for the three listed interfaces.
 */
using Microsoft.Office.Uc;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using ucamobile;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Contact), typeof(_IContactEvents))]
    public class UCContact : Contact, IContact, _IContactEvents_Event, IConnectionPointContainer, ICustomQueryInterface
    {
        /// <summary>
        /// When UCContactManager calls this, the address is already lowercase with no sip: prefix.
        /// So "user@domain" gives Uri "sip:user@domain" and e-mail "user@domain".
        /// </summary>
        public UCContact(String pAddress)
        {
            sipAddress = "sip:" + pAddress;
            email = pAddress;
        }

        /// <summary>
        /// Returned as the attribution string; empty until the first status update.
        /// </summary>
        private String m_myStatusName = string.Empty;

        /// <summary>
        /// Starts false, so CanStart refuses audio/video and instant messaging until
        /// HandleCurrentStatusChanged sets it.
        /// </summary>
        public bool CanCall
        {
            get;
            set;
        }

        private ContactAvailability m_myPresence;
        public ContactAvailability Presence
        {
            get { return m_myPresence; }
            set { m_myPresence = value; }
        }
        public string StatusName
        {
            get { return m_myStatusName; }
            set { m_myStatusName = value; }
        }

        /// <summary>
        /// Calls GetContactInformation once per requested type, in request order, so the result's
        /// index order matches the input. An empty array gives an empty dictionary. The types must
        /// be distinct, because the dictionary's Add throws ArgumentException on a repeated key.
        /// </summary>
        public ContactInformationDictionary BatchGetContactInformation(ContactInformationType[] _contactInformationTypes)
        {
            Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "UCContact:BatchGetContactInformation");
            UCContactInformationDictionary d = new UCContactInformationDictionary();
            foreach (ContactInformationType i in _contactInformationTypes)
            {
                d.Add(i, GetContactInformation(i));
            }
            return d;
        }

        public bool CanChangeSetting(ContactSetting _contactSetting)
        {
            throw new NotImplementedException();
        }

        public bool CanMoveToGroup(Group _targetGroup, Group _sourceGroup)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the audio/video and instant message modalities can report true, and both depend on
        /// CanCall alone. Any other modality, or either of these before a status update, falls
        /// through to the logged false return.
        /// </summary>
        public bool CanStart(ModalityTypes _modalityTypes)
        {
            switch (_modalityTypes)
            {
                case ModalityTypes.ucModalityAudioVideo:
                    if (CanCall)
                    {
                        Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "UCContact: return for " + _modalityTypes.ToString() + " CanStart = true!");
                        return true;
                    }
                    break;
                case ModalityTypes.ucModalityInstantMessage:
                    if (CanCall)
                    {
                        Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "UCContact: return for " + _modalityTypes.ToString() + " CanStart = true!");
                        return true;
                    }
                    break;
                default:
                    break;
            }
            Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "UCContact: return for " + _modalityTypes.ToString() + " CanStart = false!");
            return false;
        }

        public AsynchronousOperation ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public ContactManager ContactManager
        {
            get { throw new NotImplementedException(); }
        }

        public ContactEndpoint CreateContactEndpoint(string _telephoneUri)
        {
            throw new NotImplementedException();
        }

        public GroupCollection CustomGroups
        {
            get { return null; }
        }

        /// <summary>
        /// Builds each value from this contact's stored state. Availability comes from Presence and
        /// the attribution string from StatusName. The e-mail serves as the primary address and as
        /// a one-element IM address array, and the custom activity is a one-element array holding a
        /// new UCLocaleString. Text fields such as names, title and notes come back as empty
        /// strings. The types in the null group, and any type not named, return null.
        /// </summary>
        public object GetContactInformation(ContactInformationType _contactInformationType)
        {
            object o = null;
            switch (_contactInformationType)
            {
                case ContactInformationType.ucPresenceAvailability:
                    o = Presence;
                    break;
                case ContactInformationType.ucPresenceActivityId:
                case ContactInformationType.ucPresenceLocationName:
                case ContactInformationType.ucPresenceTimeZone:
                case ContactInformationType.ucPresenceTimeZoneBias:
                case ContactInformationType.ucPresenceMeetingSubject:
                case ContactInformationType.ucPresenceMeetingLocation:
                case ContactInformationType.ucPresenceIdleStartTime:
                case ContactInformationType.ucPresenceDisplayName:
                case ContactInformationType.ucPresenceTitle:
                case ContactInformationType.ucPresenceCompany:
                case ContactInformationType.ucPresenceDepartment:
                case ContactInformationType.ucPresenceOffice:
                case ContactInformationType.ucPresenceHomePageUrl:
                case ContactInformationType.ucPresencePersonalNote:
                case ContactInformationType.ucPresenceOutOfficeNote:
                case ContactInformationType.ucPresenceCapabilityString:
                case ContactInformationType.ucPresenceFirstName:
                case ContactInformationType.ucPresenceLastName:
                    o = "";
                    break;
                case ContactInformationType.ucPresenceInstantMessageAddresses:
                    o = new string[] { email };
                    break;
                case ContactInformationType.ucPresencePhoto:
                case ContactInformationType.ucPresenceDefaultNoteType:
                case ContactInformationType.ucPresenceSourceNetwork:
                case ContactInformationType.ucPresenceIconUrl:
                case ContactInformationType.ucPresenceContactEndpoints:
                case ContactInformationType.ucPresenceNextCalendarStateStartTime:
                case ContactInformationType.ucPresenceContactType:
                case ContactInformationType.ucPresenceDescription:
                case ContactInformationType.ucPresenceCurrentCalendarState:
                case ContactInformationType.ucPresenceNextCalendarState:
                    o = null;
                    break;
                case ContactInformationType.ucPresenceCustomActivity:
                    ILocaleString l = new UCLocaleString();
                    o = new ILocaleString[] { l };
                    break;
                case ContactInformationType.ucPresencePrimaryEmailAddress:
                    o = email;
                    break;
                case ContactInformationType.ucPresenceAttributionString:
                    o = StatusName;
                    break;
                default:
                    break;
            }
            return o;
        }       

        public ContactInformationDictionary GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public event _IContactEvents_OnContactInformationChangedEventHandler OnContactInformationChanged;

        public event _IContactEvents_OnSettingChangedEventHandler OnSettingChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        public event _IContactEvents_OnUriChangedEventHandler OnUriChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Each read builds a new UCContactSettingDictionary holding only its preset entries, so
        /// additions made to one returned dictionary are not seen on the next read.
        /// </summary>
        public ContactSettingDictionary Settings
        {
            get { return new UCContactSettingDictionary(); }
        }

        public UnifiedCommunicationType UnifiedCommunicationType
        {
            get { return UnifiedCommunicationType.ucUnifiedCommunicationEnabled; }
        }

        private string sipAddress = string.Empty;
        public string Uri
        {
            get { return sipAddress; }
            set { sipAddress = value; }
        }

        private string email = string.Empty;

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "UCContact: EnumConnectionPoints");
            ppEnum = null;
        }

        /// <summary>
        /// Created on the first FindConnectionPoint call and reused afterwards.
        /// HandleCurrentStatusChanged reads its sink, so no COM notification goes out before a
        /// client has asked for a connection point.
        /// </summary>
        UCConnectionPoint m_cp = null;

        /// <summary>
        /// The first interface id requested is the one passed to the UCConnectionPoint constructor.
        /// Later calls return that same object whatever riid they pass.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (m_cp == null)
            {
                m_cp = new UCConnectionPoint(riid);
            }
            ppCP = m_cp;
        }

        /// <summary>
        /// Interface ids that GetInterface answers itself. Any other id is reported NotHandled, so
        /// the runtime's normal QueryInterface handling applies.
        /// </summary>
        static Dictionary<Guid, string> SupportedInterfaces = new Dictionary<Guid, string>()
        {
            { new Guid("00020400-0000-0000-C000-000000000046"), "IDispatch" },
            { new Guid("85109845-6AE2-4B6B-9524-65BA203E5B7D"), "IContact" },
            { new Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), "IConnectionPointContainer" }
        };

        /// <summary>
        /// IDispatch and IContact requests both receive the IContact interface pointer, and
        /// IConnectionPointContainer receives its own. Guid.ToString yields lowercase hex, hence
        /// ToUpper before comparing with the upper-case literals. CustomQueryInterfaceMode.Ignore
        /// stops GetComInterfaceForObject from calling back into this method, which would otherwise
        /// recurse.
        /// </summary>
        public CustomQueryInterfaceResult GetInterface(ref Guid iid, out IntPtr ppv)
        {
            if (SupportedInterfaces.ContainsKey(iid))
            {
                switch (iid.ToString().ToUpper())
                {
                    case "00020400-0000-0000-C000-000000000046":
                    case "85109845-6AE2-4B6B-9524-65BA203E5B7D":
                        ppv = Marshal.GetComInterfaceForObject(this, typeof(IContact), CustomQueryInterfaceMode.Ignore);
                        break; 
                    case "B196B284-BAB4-101A-B69C-00AA00341D07":
                        ppv = Marshal.GetComInterfaceForObject(this, typeof(IConnectionPointContainer), CustomQueryInterfaceMode.Ignore);
                        break;
                    default:
                        ppv = Marshal.GetComInterfaceForObject(this, typeof(IContact), CustomQueryInterfaceMode.Ignore);
                        Logger.Instance.log(LogLevel.Debug, "OfficeIntegration", "ERROR! Fell through to default");
                        break;
                }
                return CustomQueryInterfaceResult.Handled;
            }
            else
            {
                ppv = IntPtr.Zero;
                return CustomQueryInterfaceResult.NotHandled;
            }
        }

        public void Subscribe()
        {
            // We do nothing because we should already be aware of the contacts
        }

        /// <summary>
        /// Stored presence, status name and CanCall are updated before anyone is notified, so a
        /// listener that reads GetContactInformation or CanStart during the notification sees the
        /// new values. Example: status "red" with name "Busy" stores ucAvailabilityBusy and "Busy",
        /// then reports every information type as changed.
        /// </summary>
        public void HandleCurrentStatusChanged(string elderixStatus, string elderixStatusName)
        {
            Presence = UCContactManager.TransferPresenceStatus(elderixStatus);
            StatusName = elderixStatusName;
            // A contact the page reports can be called and chatted with.
            CanCall = true;
            // Every value of the enum is listed, so receivers are told all information types
            // changed, not only availability and attribution.
            UCContactInformationChangedData cd = new UCContactInformationChangedData();
            foreach (ContactInformationType cit in Enum.GetValues(typeof(ContactInformationType)))
                cd.Add(cit);
            if (OnContactInformationChanged != null)
                OnContactInformationChanged(this, cd);
            // The sink from GetSink is used when it implements _IContactEvents; otherwise the one
            // from GetLastSink is tried. If neither casts, no COM notification is sent.
            if (m_cp != null && (m_cp.GetSink() != null))
            {
                _IContactEvents ev = m_cp.GetSink() as _IContactEvents;
                if (ev != null)
                    ev.OnContactInformationChanged(this, cd);
                else
                {
                    ev = m_cp.GetLastSink() as _IContactEvents;
                    if(ev != null)
                        ev.OnContactInformationChanged(this, cd);
                }
            }
        }
    }
}
