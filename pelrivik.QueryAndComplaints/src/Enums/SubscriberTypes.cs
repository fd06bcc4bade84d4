namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// Who posted a comment (the number the comments use for a user, PostedByUserType 2).
    /// </summary>
    public enum SubscriberTypes
    {
        UserAccount = 2,
    }
}
