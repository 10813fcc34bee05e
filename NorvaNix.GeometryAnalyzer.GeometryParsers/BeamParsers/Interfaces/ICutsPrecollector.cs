using System.Collections.Generic;
using NorvaNix.GeometryAnalyzer.Models;

namespace NorvaNix.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

/// <summary>
/// Collects the cuts that may apply to a parsed element, given its faces.
/// </summary>
public interface ICutsPrecollector
{
    List<CutInfo> Cuts { get; set; }
    List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
}

/// <summary>
/// An element whose geometry has been parsed.
/// </summary>
public interface IParsedElement
{
}
