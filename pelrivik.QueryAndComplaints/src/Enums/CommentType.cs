namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// A comment's kind: plain text.
    /// </summary>
    public enum CommentType
    {
        Normal = 0,
        Text = 0,
    }
}
