/*
 * Numeric enumerations shared by the mobile models. Those models keep the values in plain int or
 * long fields rather than enum-typed ones, as the casts in Incident's constructor show. The
 * numbers are therefore what gets stored and sent, so renumbering a member changes the meaning of
 * values already saved.
 */
namespace pelrivik.SmartService.MobileDTOs
{
    public enum FacilityTypes
    {
        PoliceStation = 1,
        Clinic = 2,
        School = 3,
        Library = 4,
        LicencingDepartment = 5,
        CustomerServiceCentre = 6
    }

    public enum FacilityFlags
    {
        PoliceStation = 1,
    }

    public enum TypeOfOwners
    {
        None = 0,
        Facility = 1,
        Incident = 2,
        Contact = 3
    }

    public enum UserTypes
    {
        ServiceProvider = 1,
        Reporter = 2
    }

    public enum PersonTypes
    {
        InternalMember = 1,
        ExternalMember = 2,
    }

    public enum ReportedByChannels
    {
        MobileApp = 1,
        Web = 2,
        CallCentre = 3,
        WalkIn = 4
    }

    public enum RegionTypes
    {
        Province = 1,
        DistrictMunicipality = 2,
        LocalMunicipality = 3,
        Ward = 4,
        TownCity = 5,
        Suburb = 6,
        /// <summary>
        /// Region's constructor uses Unknown as its default RegionType.
        /// </summary>
        Unknown = 99,
    }

    public enum RegionFlags
    {
        HomeRegion = 1,
    }

    /// <summary>
    /// Each member is a distinct power of two (1, 2, 4, 8, 16), so members can be OR-ed together:
    /// Feedback | ExternalIncidentType gives 9. There is no Flags attribute, so ToString on that
    /// combination prints "9".
    /// </summary>
    public enum IncidentTypeFlags
    {
        Report = 4,
        Feedback = 1,
        NotVisible = 2,
        ExternalIncidentType = 1 << 3,
        InternalIncidentType = 1 << 4,
    }

    public enum NotificationTarget
    {
        PrimaryChannel = 1,
        OrganisationalUnit = 2,

    }

    /// <summary>
    /// Incident's constructor defaults to Medium (2), so Unspecified (0) appears only when set
    /// explicitly or received.
    /// </summary>
    public enum IncidentPriorities
    {
        Unspecified = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }

    /// <summary>
    /// Incident's constructor starts every new incident at Open (1).
    /// </summary>
    public enum IncidentStatuses
    {
        Unspecified = 0,
        Open = 1,
        Acknowledged = 2,
        InProgress = 3,
        Closed = 4,
        CancelledInvalid = 5,
        CancelledDuplicate = 6
    }

    public enum IncidentVisibilities
    {
        Private = 1,
        Public = 2,
    }

    /// <summary>
    /// IncidentType stores one of these per form field as a nullable int. Its constructor sets
    /// several of those fields to 0, which is Unspecified.
    /// </summary>
    public enum IncidentFieldRequirements
    {
        Unspecified = 0,
        NotVisible = 1,
        Optional = 2,
        Mandatory = 3,
        VisibleDefaultTrue = 4,
        VisibleDefaultFalse = 5,
    }

    public enum EventType
    {
        Conferences = 1,
        TeamBuilding = 2,
    }

    public enum AttendanceStatus
    {
        Attending = 1,
        NotAttending = 2,
        AwaitingResponse = 3,
    }

    public enum NotificationTypes
    {
        Unspecified = 0,
        BroadcastNotification = 1,
        PersonalMessage = 2,
        IncidentUpdate = 3,
        FacilityUpdate = 4,
        ContactUpdate = 5
    }

    public enum FacilityStatuses
    {
        Active = 1
    }

    public enum CheckInOutScheduleEntry
    {
        Scheduled = 1,
        Completed = 2,
        Cancelled = 3
    }

    public enum LibraryTypes
    {
        Normal = 1,
        Publication = 2,
    }
}
