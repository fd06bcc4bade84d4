using pelrivik.SmartService.MobileDTOs;

namespace pelrivik.Facilities.Models
{
    /// <summary>
    /// Pairs a comment with its station so both can be bound together.
    /// </summary>
    public class FacilityAndCommentModel
    {
        public Comment Comment { get; set; }
        public Station Station { get; set; }
    }
}
