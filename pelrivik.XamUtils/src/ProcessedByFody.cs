using System.Diagnostics;

/// <summary>
/// Marker type recording which weaver versions processed this assembly.
/// </summary>
[DebuggerNonUserCode]
internal class ProcessedByFody
{
    internal const string FodyVersion = "2.0.0";
    internal const string PropertyChanged = "2.2.1.0";
}
