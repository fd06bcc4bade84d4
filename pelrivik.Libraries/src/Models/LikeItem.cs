namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// A like of a post (OwnerId is the post's id); the server answers with the post's like count.
    /// </summary>
    public class LikeItem
    {
        public string OwnerId { get; set; }

        public int Count { get; set; }
    }
}
