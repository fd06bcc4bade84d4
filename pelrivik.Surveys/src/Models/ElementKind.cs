namespace pelrivik.Surveys.Models
{
    /// <summary>
    /// The kinds of form control an Element's Type names (matched without case); any other Type
    /// is Unknown and gets no control.
    /// </summary>
    public enum ElementKind
    {
        Unknown,
        Label,
        Text,
        MultiLineText,
        Choice,
        YesNo,
        Date
    }
}
