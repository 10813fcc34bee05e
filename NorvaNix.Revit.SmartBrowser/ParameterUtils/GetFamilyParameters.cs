using Autodesk.Revit.DB;

namespace NorvaNix.Revit.SmartBrowser.ParameterUtils
{
    /// <summary>
    /// Reads the values of family parameters.
    /// </summary>
    public static class GetFamilyParameters
    {
        /// <summary>
        /// The value of the parameter for the type as the user sees it: text as it is, an element by
        /// its name, numbers in the document's display units; empty when the type has no value.
        /// </summary>
        public static string GetParameterValueAsString(Document document, FamilyType familyType, FamilyParameter familyParameter)
        {
            if (!familyType.HasValue(familyParameter))
            {
                return string.Empty;
            }
            switch (familyParameter.StorageType)
            {
                case StorageType.String:
                    return familyType.AsString(familyParameter) ?? string.Empty;
                case StorageType.ElementId:
                    return document.GetElement(familyType.AsElementId(familyParameter))?.Name ?? string.Empty;
                default:
                    return familyType.AsValueString(familyParameter) ?? string.Empty;
            }
        }
    }
}
