namespace NorvaNix.GeometryAnalyzer.Models;

/// <summary>
/// One cut found on an element.
/// </summary>
public class CutInfo
{
}

/// <summary>
/// One face of an element.
/// </summary>
public class FaceInfo
{
}
