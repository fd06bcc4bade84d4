using System;

namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// A comment on a post; OwnerId is the post's id, Image the commenter's picture.
    /// </summary>
    public class CommentItem
    {
        public string Description { get; set; }

        public string OwnerId { get; set; }

        public DateTime DatePosted { get; set; }

        public string Fullname { get; set; }

        public string Image { get; set; }
    }
}
