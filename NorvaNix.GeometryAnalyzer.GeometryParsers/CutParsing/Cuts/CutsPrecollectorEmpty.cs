/*
 * Implements ICutsPrecollector without searching: every call ignores its arguments and returns
 * whatever Cuts list was assigned, empty by default.
 */
using System.Collections.Generic;
using NorvaNix.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using NorvaNix.GeometryAnalyzer.Models;

namespace NorvaNix.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;

public class CutsPrecollectorEmpty : ICutsPrecollector
{
    public List<CutInfo> Cuts { get; set; } = [];
    /// <summary>
    /// Returns the same list instance, so changes a caller makes to the result also change Cuts.
    /// </summary>
    public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur) => Cuts;
}
