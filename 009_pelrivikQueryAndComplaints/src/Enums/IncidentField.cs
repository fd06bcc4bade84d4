namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// How an incident type asks for a field (the numbers of MobileDTOs.IncidentFieldRequirements).
    /// </summary>
    public enum IncidentField
    {
        Required = 3,
    }
}
