/*
 * Holds contact settings keyed by setting type, preloaded with the contact source set to the
 * global address list and the tagged flag set to true. Like the information dictionary, it pairs a
 * lookup dictionary with parallel key and value lists, so entries can also be read by insertion
 * index.
 */
using Microsoft.Office.Uc;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ContactSettingDictionary))]
    public class UCContactSettingDictionary : ContactSettingDictionary, IContactSettingDictionary
    {
        Dictionary<ContactSetting, object> settings;
        /// <summary>
        /// The two lists must exist before the preset Add calls, which is why they are created
        /// first.
        /// </summary>
        public UCContactSettingDictionary()
            : base()
        {
            settings = new Dictionary<ContactSetting, object>();
            m_keys = new List<ContactSetting>();
            m_values = new List<object>();
            Add(ContactSetting.ucContactSource, ContactSourceTypes.ucContactSourceGlobalAddressList);
            Add(ContactSetting.ucContactTagged, true);
        }

        /// <summary>
        /// Public, so more settings can be added. Adding either preset setting again, or any other
        /// repeated key, throws ArgumentException from the dictionary before the lists change.
        /// </summary>
        public void Add(ContactSetting c, object o)
        {
            settings.Add(c, o);
            m_keys.Add(c);
            m_values.Add(o);
        }

        List<ContactSetting> m_keys;
        List<object> m_values;

        public bool ContainsKey(ContactSetting _key)
        {
            return settings.ContainsKey(_key);
        }

        public int Count
        {
            get { return settings.Count; }
        }

        public ContactSetting GetKeyAt(int _index)
        {
            return m_keys[_index];
        }

        public object GetValueAt(int _index)
        {
            return m_values[_index];
        }

        public ContactSetting[] Keys
        {
            get { return m_keys.ToArray(); }
        }

        public bool TryGetValue(ContactSetting _key, out object _value)
        {
            return settings.TryGetValue(_key, out _value);
        }

        public object[] Values
        {
            get { return m_values.ToArray(); }
        }

        public object this[ContactSetting _key]
        {
            get { return settings[_key]; }
        }
    }
}
