/*
 * Holds contact-information values keyed by type for BatchGetContactInformation to return over
 * COM. A dictionary answers key lookups, while two parallel lists keep insertion order for the
 * index-based GetKeyAt and GetValueAt. Keys and Values return array copies of those lists.
 */
using Microsoft.Office.Uc;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ContactInformationDictionary))]
    public class UCContactInformationDictionary : ContactInformationDictionary, IContactInformationDictionary
    {
        public UCContactInformationDictionary():base()
        {
            dict = new Dictionary<ContactInformationType, object>();
            m_keys = new List<ContactInformationType>();
            m_values = new List<object>();
        }

        Dictionary<ContactInformationType, object> dict;
        /// <summary>
        /// Only code in this assembly fills it. The dictionary Add runs first, so a repeated key
        /// throws ArgumentException before either list changes, and all three stores stay the same
        /// length.
        /// </summary>
        internal void Add(ContactInformationType cit, object o)
        {
            dict.Add(cit, o);
            m_keys.Add(cit);
            m_values.Add(o);
        }

        List<ContactInformationType> m_keys;
        List<object> m_values;

        public bool ContainsKey(ContactInformationType _key)
        {
            return dict.ContainsKey(_key);
        }

        public int Count
        {
            get 
            {
                return dict.Count;
            }
        }

        /// <summary>
        /// Indexes follow insertion order; an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ContactInformationType GetKeyAt(int _index)
        {
            return m_keys[_index];
        }

        public object GetValueAt(int _index)
        {
            return m_values[_index];
        }

        public ContactInformationType[] Keys
        {
            get 
            {
                return m_keys.ToArray();
            }
        }

        public bool TryGetValue(ContactInformationType _key, out object _value)
        {
            return dict.TryGetValue(_key, out _value);
        }

        public object[] Values
        {
            get 
            {
                return m_values.ToArray();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an absent type, unlike TryGetValue, which returns false.
        /// </summary>
        public object this[ContactInformationType _key]
        {
            get 
            {
                return dict[_key];
            }
        }
    }
}
