/*
 * Plain data types: a model holding a key, an image path and text as strings, plus enums for
 * facilities, incidents, notifications, regions and reporting channels. Several enums reserve 0
 * for Unspecified and number their real members from 1.
 */
namespace pelrivik.QueryAndComplaints.AppModels
{
    public class MessagingServiceIMageModel
    {
        public string Key { get; set; }
        public string ImagePath { get; set; }
        public string Text { get; set; }
    }

    public enum FacilityFlags
    {
        PoliceStation = 1,
    }

    public enum FacilityStatuses
    {
        Active = 1,
    }

    public enum FacilityTypes
    {
        PoliceStation = 1,
    }

    /// <summary>
    /// Values 4 and 5 mark a visible field and give the initial true or false state, next to the
    /// plain visibility and requirement levels.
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

    public enum IncidentPriorities
    {
        Unspecified = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }

    /// <summary>
    /// Values 5 and 6 are separate cancelled states, so the reason for cancelling stays in the
    /// stored number.
    /// </summary>
    public enum IncidentStatuses
    {
        Unspecified = 0,
        Open = 1,
        Acknowledged = 2,
        InProgress = 3,
        Closed = 4,
        CancelledInvalid = 5,
        CancelledDuplicate = 6,
    }

    public enum IncidentVisibilities
    {
        Private = 1,
        Public = 2,
    }

    public enum NotificationTypes
    {
        Unspecified = 0,
        BroadcastNotification = 1,
        PersonalMessage = 2,
        IncidentUpdate = 3,
        FacilityUpdate = 4,
        ContactUpdate = 5,
    }

    public enum RegionFlags
    {
        HomeRegion = 1,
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
        /// Unknown uses 99, leaving a gap after the numbered region levels 1 to 6.
        /// </summary>
        Unknown = 99,
    }

    public enum ReportedByChannels
    {
        MobileApp = 1,
        Web = 2,
        CallCentre = 3,
        WalkIn = 4,
    }
}
