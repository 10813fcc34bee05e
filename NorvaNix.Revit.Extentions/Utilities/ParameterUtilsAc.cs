using Autodesk.Revit.DB;

namespace NorvaNix.Revit.Extentions.Utilities;

public static class ParameterUtilsAc
{
    /// <summary>
    /// The built-in parameter that holds a family's classification description (its OmniClass
    /// title).
    /// </summary>
    public static BuiltInParameter GetClassificationDescription()
    {
        return BuiltInParameter.OMNICLASS_DESCRIPTION;
    }
}
