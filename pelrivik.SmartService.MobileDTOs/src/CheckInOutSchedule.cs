/*
 * Check-in enumerations cover the restriction type, the checked-in state and the entry status. All
 * values start at 1, so a default 0 matches no member.
 */
namespace pelrivik.SmartService.MobileDTOs
{
    public enum CheckInRestriction
    {
        None = 1,
        SingleFacility = 2,
        AnyFacility = 3,
        TeamScheduleBased = 4,
        PersonalScheduleBased = 5,
    }

    public enum CheckInOutState
    {
        CheckedIn = 1,
        NotCheckedIn = 2,
    }

    public enum CheckInOutStatus
    {
        Open = 1,
        Closed = 2,
        Cancelled = 3
    }
}
