/// <summary>
/// Holds constant version strings for Fody and its PropertyChanged weaver.
/// </summary>
internal class ProcessedByFody
{
	internal const string FodyVersion = "2.0.0";
    internal const string PropertyChanged = "2.2.1.0";

}
