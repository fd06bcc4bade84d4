namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// How an incident type asks for the description (the numbers of MobileDTOs.IncidentFieldRequirements).
    /// </summary>
    public enum IncidentDescriptionFieldEnum
    {
        Required = 3,
    }
}
