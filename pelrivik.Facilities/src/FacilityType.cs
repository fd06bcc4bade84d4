namespace pelrivik.Facilities
{
    /// <summary>
    /// The kinds of office the offices list filters by ("Domestic" is Destination). The numbers
    /// follow the order of that list's filters; the backend's FacilityType reference list must
    /// give them these ids.
    /// </summary>
    public enum FacilityType
    {
        Destination = 1,
        Regional = 2,
        International = 3
    }
}
