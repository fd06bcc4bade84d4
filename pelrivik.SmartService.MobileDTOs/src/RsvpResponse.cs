/*
 * A reply to an event invitation, carrying the attendance status as a number and as text.
 */
namespace pelrivik.SmartService.MobileDTOs
{
    public class RsvpResponse
    {
        public string EventId { get; set; }
        public int AttendanceStatus { get; set; }
        public string AttendanceStatusText { get; set; }
    }
}
