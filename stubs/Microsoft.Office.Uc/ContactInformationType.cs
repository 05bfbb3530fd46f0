// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    /// <summary>
    /// Numbers skipped here, such as 7 and 11, belong to members of the Office interop enum that
    /// this stub leaves out.
    /// </summary>
    public enum ContactInformationType
    {
        ucPresenceAvailability = 0,
        ucPresenceActivityId = 1,
        ucPresenceLocationName = 2,
        ucPresenceTimeZone = 3,
        ucPresenceTimeZoneBias = 4,
        ucPresenceMeetingSubject = 5,
        ucPresenceMeetingLocation = 6,
        ucPresenceCustomActivity = 8,
        ucPresenceIdleStartTime = 9,
        ucPresenceDisplayName = 10,
        ucPresencePrimaryEmailAddress = 12,
        ucPresenceTitle = 14,
        ucPresenceCompany = 15,
        ucPresenceDepartment = 16,
        ucPresenceOffice = 17,
        ucPresenceHomePageUrl = 18,
        ucPresencePhoto = 19,
        ucPresenceDefaultNoteType = 21,
        ucPresencePersonalNote = 22,
        ucPresenceOutOfficeNote = 23,
        ucPresenceSourceNetwork = 24,
        ucPresenceIconUrl = 25,
        ucPresenceContactEndpoints = 27,
        ucPresenceNextCalendarStateStartTime = 30,
        ucPresenceCapabilityString = 32,
        ucPresenceContactType = 34,
        ucPresenceDescription = 35,
        ucPresenceFirstName = 37,
        ucPresenceLastName = 38,
        ucPresenceCurrentCalendarState = 47,
        ucPresenceNextCalendarState = 48,
        ucPresenceAttributionString = 49,
        ucPresenceInstantMessageAddresses = 50
    }
}
