// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    /// <summary>
    /// Unlike the Office interop assembly, this stub gives the interface no Guid or ComImport
    /// attribute, so it is an ordinary managed interface.
    /// </summary>
    public interface IContactManager
    {
        GroupCollection Groups { get; }

        Contact GetContactByUri(string _contactUri);

        AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback, object _state);

        ContactSubscription CreateSubscription();

        AsynchronousOperation Search(string _searchString, SearchProviders _providers, SearchFields _searchFields, SearchOptions _searchOptions, uint _maxResults, object _contactsAndGroupsCallback, object _state);

        AsynchronousOperation RemoveContactFromAllGroups(Contact _contact, object _contactsAndGroupsCallback, object _state);

        string GetSearchProviderID(SearchProviders _provider);

        AsynchronousOperation AddCustomGroup(string _customGroupName, object _contactsAndGroupsCallback, object _state);

        AsynchronousOperation AddDistributionGroup(DistributionGroup _distributionGroup, object _contactsAndGroupsCallback, object _state);

        AsynchronousOperation RemoveGroup(Group _group, object _contactsAndGroupsCallback, object _state);

        void SuspendSubscriptions();

        void ResumeSubscriptions();

        SearchFields GetSearchFields();

        SearchProviderStatusType GetSearchProviderStatus(SearchProviders _provider);

        string GetExpertSearchQueryString(string _searchString);

        Contact GetSelfContact();

        Contact GetContactByTel(string _telUri);
    }
}
