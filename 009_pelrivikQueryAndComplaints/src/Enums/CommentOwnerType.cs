namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// What a comment is about (the numbers of MobileDTOs.TypeOfOwners).
    /// </summary>
    public enum CommentOwnerType
    {
        Incident = 2,
    }
}
