// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public interface IContactInformationDictionary
    {
        object[] Values { get; }

        int Count { get; }

        object this[ContactInformationType _key] { get; }

        ContactInformationType[] Keys { get; }

        bool TryGetValue(ContactInformationType _key, out object _value);

        ContactInformationType GetKeyAt(int _index);

        object GetValueAt(int _index);

        bool ContainsKey(ContactInformationType _key);
    }
}
