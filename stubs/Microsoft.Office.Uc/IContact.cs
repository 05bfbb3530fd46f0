// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    /// <summary>
    /// Unlike the Office interop assembly, where this interface is also marked ComImport, the stub
    /// carries only the Guid, so it is an ordinary managed interface.
    /// </summary>
    [Guid("85109845-6AE2-4B6B-9524-65BA203E5B7D")]
    public interface IContact
    {
        string Uri { get; }

        object GetContactInformation(ContactInformationType _contactInformationType);

        ContactInformationDictionary BatchGetContactInformation(ContactInformationType[] _contactInformationTypes);

        ContactSettingDictionary Settings { get; }

        bool CanStart(ModalityTypes _modalityTypes);

        AsynchronousOperation ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state);

        bool CanChangeSetting(ContactSetting _contactSetting);

        ContactManager ContactManager { get; }

        GroupCollection CustomGroups { get; }

        AsynchronousOperation MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state);

        bool CanMoveToGroup(Group _targetGroup, Group _sourceGroup);

        ContactEndpoint CreateContactEndpoint(string _telephoneUri);

        UnifiedCommunicationType UnifiedCommunicationType { get; }

        AsynchronousOperation GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state);

        ContactInformationDictionary GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes);
    }
}
