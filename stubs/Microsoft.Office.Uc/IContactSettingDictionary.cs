// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public interface IContactSettingDictionary
    {
        object[] Values { get; }

        int Count { get; }

        object this[ContactSetting _key] { get; }

        ContactSetting[] Keys { get; }

        bool TryGetValue(ContactSetting _key, out object _value);

        ContactSetting GetKeyAt(int _index);

        object GetValueAt(int _index);

        bool ContainsKey(ContactSetting _key);
    }
}
