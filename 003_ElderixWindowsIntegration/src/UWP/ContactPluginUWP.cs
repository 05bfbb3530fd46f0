/*
 * Reads the device's People contacts through the Windows contacts API and turns each one into a
 * JSON record with phone and email tables, plus an optional base64 picture. The records go into
 * the `_contacts`, `_contactPictures` and `_contactLists` collections that this class fills and
 * that are declared elsewhere. Callers get the single instance from `Instance` and call
 * `InitializeAsync`, which runs `ReadContactsFromPeople` on a background task. That read swaps in
 * a fresh contact store and subscribes `contactStore_ContactChanged` to it. While
 * `_bIsInitializing` is false, the handler acknowledges store changes and raises
 * `OnContactsChanged`.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Windows.ApplicationModel.Contacts;
using Windows.Foundation.Metadata;
using Windows.Storage.Streams;

namespace Elderix.WindowsIntegration.UWP
{
    using Windows.Storage;

    // Device UWP Specific Contact Plugin implementation 
    [AllowForWeb]
    [ComVisible(true)]
    [MarshalingBehavior(MarshalingType.Agile)]
    [Threading(ThreadingModel.Both)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class ContactPluginUWP : ContactPlugin
    {
        /// <summary>
        /// Replaced on every read; the old store's `ContactChanged` handler is detached first, so
        /// at most one store feeds `contactStore_ContactChanged` through this field.
        /// </summary>
        private ContactStore _contactStore;
        /// <summary>
        /// Set to null at the start of each read and filled only when a store was obtained, so a
        /// null here skips the whole list loop.
        /// </summary>
        private IReadOnlyList<ContactList> _contactListsUWP;

        //Singleton
        private static ContactPluginUWP _instanceUwp = null;
        private ContactPluginUWP() { _ = ContactManager.SystemDisplayNameOrder; }
        ~ContactPluginUWP() { }

        //Initialize(UWP)
        public override async Task<bool> InitializeAsync(List<string> filter = null)
        {
            // A null filter means every visible list is read; otherwise entries are matched
            // case-insensitively against names of the form "People-<list name>".
            log(ILogger.ELogLevel.eInfo, GetLogInfo(), "(UWP)");
            return await ReadContactsFromPeople(filter);
        }

        /// <summary>
        /// Builds a DataTable named "email" with one row per address: `cName` gets the email Kind
        /// as text and `cAddress` the address.
        /// </summary>
        public class ContactEmailListUWP : ContactEmailList
        {
            public ContactEmailListUWP(IList<ContactEmail> list) : base()
            {
                _emailList = new DataTable("email");
                if (list == null)
                    return;
                foreach (var item in list)
                {
                    // Columns are added only before the first row, so a null or empty list leaves
                    // a table with neither columns nor rows.
                    if (_emailList.Rows.Count == 0)
                    {
                        _emailList.Columns.Add(cName, Type.GetType("System.String"));
                        _emailList.Columns.Add(cAddress, Type.GetType("System.String"));
                    }

                    DataRow dr = _emailList.NewRow();
                    dr[cName] = item.Kind.ToString();
                    dr[cAddress] = item.Address;

                    _emailList.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Phone counterpart of the email table: `cName` holds the phone Kind, `cNumber` the
        /// number, and `cType` always holds `cTypeValue`.
        /// </summary>
        public class ContactPhoneListUWP : ContactPhoneList
        {
            public ContactPhoneListUWP(IList<ContactPhone> list) : base()
            {
                _phoneList = new DataTable("phone");
                if (list == null)
                    return;
                foreach (var item in list)
                {
                    if (_phoneList.Rows.Count == 0)
                    {
                        _phoneList.Columns.Add(cName, Type.GetType("System.String"));
                        _phoneList.Columns.Add(cNumber, Type.GetType("System.String"));
                        _phoneList.Columns.Add(cType, Type.GetType("System.String"));
                    }

                    DataRow dr = _phoneList.NewRow();
                    dr[cName] = item.Kind.ToString();
                    dr[cNumber] = item.Number;
                    dr[cType] = cTypeValue;

                    _phoneList.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Maps one platform Contact to the shared contact shape, resetting every field first.
        /// </summary>
        public class DeviceContactUWP : DeviceContact
        {
            public DeviceContactUWP(Contact c) : base()
            {
                _firstName = null;
                _lastName = null;
                _id = null;
                _emails = null;
                _phones = null;
                _presences = "presence:";
                // Empty strings count as missing here, so a contact whose first and last names are
                // both "" still reaches the company-name fallback.
                if (c.FirstName != null && c.FirstName.Length > 0)
                    _firstName = c.FirstName;
                if (c.LastName != null && c.LastName.Length > 0)
                    _lastName = c.LastName;
                // For example, a contact with no names but a first job entry whose company is
                // "Acme" ends up with `_lastName` "Acme" and no first name.
                if (_firstName == null && _lastName == null)
                    _lastName = c.JobInfo?.FirstOrDefault()?.CompanyName;
                // A contact Id "abc" becomes "Personal_abc"; this id also keys the picture
                // dictionary.
                _id = "Personal_" + c.Id;
                _phones = new ContactPhoneListUWP(c.Phones);
                _emails = new ContactEmailListUWP(c.Emails);
            }
        }

        /// <summary>
        /// Rebuilds all contact data from scratch and returns false when no store could be obtained
        /// or an exception stopped the read. Contacts gathered before such an exception stay in
        /// `_contacts`.
        /// </summary>
        private async Task<bool> ReadContactsFromPeople(List<string> listOfNames = null)
        {
            return await Task.Run(async () =>
            {
                var success = true;
                var nCountPeople = 0;

                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ReadContactsFromPeople({0})", listOfNames != null ? string.Join(",", listOfNames) : "null");

                try
                {
                    // Makes the change handler ignore store events that fire while the lists are
                    // being rebuilt.
                    _bIsInitializing = true;
                    if (_contactStore != null)
                        _contactStore.ContactChanged -= contactStore_ContactChanged;
                    _contactStore = null;
                    _contactListsUWP = null;
                    // The collections are cleared rather than replaced; 500 and 5 are only initial
                    // capacities.
                    if (_contacts == null)
                        _contacts = new List<string>(500);
                    else
                        _contacts.Clear();
                    if (_contactPictures == null)
                        _contactPictures = new Dictionary<string, string>(500);
                    else
                        _contactPictures.Clear();
                    if (_contactLists == null)
                        _contactLists = new List<string>(5);
                    else
                        _contactLists.Clear();

                    // Request access to Contacts
                    _contactStore = await ContactManager.RequestStoreAsync(storeAccessType: ContactStoreAccessType.AllContactsReadOnly);
                    if (_contactStore != null)
                    {
                        // Change tracking must be enabled for `ContactChanged` to carry a change
                        // reader the handler can accept.
                        _contactStore.ChangeTracker.Enable();
                        _contactStore.ContactChanged += contactStore_ContactChanged;
                        _contactListsUWP = await _contactStore.FindContactListsAsync();
                    }
                    else
                    {
                        log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadContactsFromPeople() - Unable to retrieve contact store");
                        success = false;
                    }
                    // When the store request returned null, this block is skipped and
                    // `OnContactsChanged` is not raised on that path.
                    if (_contactListsUWP != null)
                    {
                        log(ILogger.ELogLevel.eDebug, GetLogInfo(), "ReadContactsFromPeople() - Successfully read contacts");

                        ContactBatch batch = null;
                        ContactReader reader = null;
                        foreach (var list in _contactListsUWP)
                        {
                            // The list name is the DisplayName, or the SourceDisplayName when
                            // DisplayName is null or empty. For example, DisplayName "" with
                            // SourceDisplayName "Work" gives "People-Work".
                            string name = $"People-{(list.DisplayName != null && list.DisplayName.Length > 0 ? list.DisplayName : list.SourceDisplayName)}";
                            if (list.IsHidden)       //skip if is a list that you can't read
                                continue;
                            // Every visible list is recorded in `_contactLists`, even one the
                            // filter excludes, so callers can see which names exist.
                            _contactLists.Add(name);

                            // With no filter every list passes; otherwise a list passes only if
                            // some entry equals its name after both are lowercased.
                            bool access = listOfNames == null ? true : false;
                            if (!access)
                            {
                                foreach (string adr in listOfNames)
                                {
                                    if (adr.ToLower() == name.ToLower())
                                    {
                                        access = true;
                                        break;
                                    }
                                }
                            }

                            // Skip contacts that aren't in filter list
                            if (!access)
                                continue;

                            reader = list.GetContactReader();
                            batch = await reader.ReadBatchAsync();
                            // `ReadBatchAsync` is called until it returns an empty batch, which
                            // marks the end of the list.
                            while (batch != null && batch.Contacts.Count > 0)
                            {
                                var contacts = batch.Contacts;
                                foreach (Contact c in contacts)
                                {
                                    if (c.IsMe)        //skip self
                                        continue;
                                    byte[] pictureBuffer = null;
                                    DeviceContactUWP deviceContact = null;
                                    // A contact that fails to convert is logged and skipped; the
                                    // remaining contacts are still read.
                                    try
                                    {
                                        deviceContact = new DeviceContactUWP(c);
                                    }
                                    catch (Exception ex)
                                    {
                                        log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadContactsFromPeople() exception while creating contact({0}): msg={1}, stack={2}", c.FullName != null ? c.FullName : "no name available", ex.Message != null ? ex.Message : "no msg", ex.StackTrace != null ? ex.StackTrace : "no stack");
                                        continue;
                                    }
                                    IRandomAccessStreamWithContentType img = null;
                                    // The large picture is preferred, then the small picture, then
                                    // the thumbnail.
                                    if (c.LargeDisplayPicture != null)
                                        img = await c.LargeDisplayPicture.OpenReadAsync();
                                    else
                                        if (c.SmallDisplayPicture != null)
                                            img = await c.SmallDisplayPicture.OpenReadAsync();
                                    else
                                        if (c.Thumbnail != null)
                                            img = await c.Thumbnail.OpenReadAsync();
                                    if (img != null && img.CanRead)
                                    {
                                        // The whole stream is read in one load of `img.Size`
                                        // bytes; if loading fails, the buffer is discarded and the
                                        // contact is kept without a picture.
                                        uint size32 = (uint)img.Size;
                                        pictureBuffer = new byte[size32];
                                        var reader2 = new Windows.Storage.Streams.DataReader(img);
                                        try
                                        {
                                            await reader2.LoadAsync(size32);
                                            reader2.ReadBytes(pictureBuffer);
                                        }
                                        catch (Exception ex)
                                        {
                                            log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadContactsFromPeople() datareader exception={0}", ex.Message);
                                            pictureBuffer = null;
                                        }
                                        // Detaching leaves the stream owned by `img`, which is
                                        // disposed explicitly just below.
                                        if (reader2 != null)
                                            reader2.DetachStream();
                                        reader2 = null;
                                    }
                                    img?.Dispose();
                                    img = null;
                                    if (pictureBuffer != null && pictureBuffer.Length > 0)
                                    {
                                        log(ILogger.ELogLevel.eDebug, GetLogInfo(), "ReadContactsFromPeople() photo found: size({0}) for contact {1}", pictureBuffer != null ? pictureBuffer.Length : -1, deviceContact.id);
                                        // The contact records only its own id as the picture
                                        // reference. The image data sits in `_contactPictures`
                                        // under that id as a data URI, and `Dictionary.Add` throws
                                        // on a repeated id, which the outer catch handles by
                                        // ending the read.
                                        deviceContact.devicePictureUrl = deviceContact.id;
                                        _contactPictures.Add(deviceContact.id, "data:image/jpeg;base64," + Convert.ToBase64String(pictureBuffer));
                                    }
                                    // Each contact is stored as a JSON string produced with the
                                    // shared `_serializerSettings`.
                                    string json = JsonConvert.SerializeObject(deviceContact, _serializerSettings);
                                    _contacts.Add(json);
                                    nCountPeople++;
                                    pictureBuffer = null;
                                    deviceContact = null;
                                }
                                // get additional contacts
                                batch = await reader.ReadBatchAsync();
                            }
                            reader = null;
                        }
                        // Listeners are notified once, after all lists are read.
                        OnContactsChanged();
                        batch = null;
                        reader = null;
                    }
                }
                catch (Exception ex)
                {
                    log(ILogger.ELogLevel.eError, GetLogInfo(), "ReadContactsFromPeople() EXCEPTION:({0})", ex.StackTrace);
                    success = false;
                    _contactStore = null;
                    OnContactsChanged();
                }
                // Cleared on both the success path and the exception path, which re-enables change
                // handling.
                _bIsInitializing = false;
                log(ILogger.ELogLevel.eInfo, GetLogInfo(), "ReadContactsFromPeople() added {0} contacts - exit", nCountPeople);

                return success;
            });
        }

        /// <summary>
        /// While initializing, the event is only acknowledged. Otherwise every pending change is
        /// accepted without being read, and listeners are told to refresh, so change details are
        /// never inspected. Errors are logged and swallowed.
        /// </summary>
        private async void contactStore_ContactChanged(ContactStore sender, ContactChangedEventArgs args)
        {
            log(ILogger.ELogLevel.eDebug, GetLogInfo(), "{0}", _bIsInitializing);
            try
            {
                // The deferral holds the event open across the work below and is completed in both
                // branches.
                var updateDeferral = args.GetDeferral();
                if (!_bIsInitializing)
                {
                    var changeReader = sender.ChangeTracker.GetChangeReader();
                    changeReader.AcceptChanges();
                    OnContactsChanged();
                }
                updateDeferral.Complete();
            }
            catch (Exception ex)
            {
                log(ILogger.ELogLevel.eError, GetLogInfo(), "EXCEPTION={0}", ex.StackTrace.ToString()+ex.Message.ToString());
            }
        }

        //Public property, singleton
        [ComVisible(true)]
        public static ContactPlugin Instance
        {
            get
            {
                // The instance is created on first access and reused after that.
                if (_instanceUwp == null)
                    _instanceUwp = new ContactPluginUWP();
                return _instanceUwp;
            }
        }

    } // class


} // namespace
