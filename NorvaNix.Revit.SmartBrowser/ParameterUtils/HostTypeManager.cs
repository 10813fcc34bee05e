using Autodesk.Revit.DB;

namespace NorvaNix.Revit.SmartBrowser.ParameterUtils
{
    /// <summary>
    /// What a family is placed on.
    /// </summary>
    public static class HostTypeManager
    {
        /// <summary>
        /// The hosts, in the order of Revit's family hosting values; Level is a family that is not
        /// hosted.
        /// </summary>
        public enum HostType
        {
            Level,
            Wall,
            Floor,
            Ceiling,
            Roof,
            Face,
            WorkPlane
        }

        /// <summary>
        /// The host of the family document, from its owner family's hosting behaviour. With
        /// workPlaneBased, a family that is not hosted but placed on a work plane gives WorkPlane.
        /// </summary>
        public static HostType GetFamilyHostType(Document familyDocument, FamilyManager familyManager, bool workPlaneBased)
        {
            Family family = familyDocument.OwnerFamily;
            var host = (HostType)(family.get_Parameter(BuiltInParameter.FAMILY_HOSTING_BEHAVIOR)?.AsInteger() ?? 0);
            if (host == HostType.Level && workPlaneBased && family.get_Parameter(BuiltInParameter.FAMILY_WORK_PLANE_BASED)?.AsInteger() == 1)
            {
                return HostType.WorkPlane;
            }
            return host;
        }
    }
}
