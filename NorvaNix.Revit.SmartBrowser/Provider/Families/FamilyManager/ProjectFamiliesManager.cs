using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities.AppDomainUtils;

namespace NorvaNix.Revit.SmartBrowser.Provider.Families.FamilyManager
{
    /// <summary>
    /// Compares a library's families with the families loaded in the active project, and loads
    /// family files into the project again.
    /// </summary>
    public class ProjectFamiliesManager
    {
        private readonly UIApplication _uiApp;

        public ProjectFamiliesManager(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        /// <summary>
        /// The library families loaded in the project under the same name that differ from it, with
        /// each differing parameter marked in comparisionResult. Instance parameters count only with
        /// checkInstanceParameters, library types the project lacks only with checkForNewTypes.
        /// </summary>
        public List<oFamily> SearchForSameFamiliesForRealoadInProject(global::NorvaNix.SmartBrowser.Models.FamilyLibrary.Families families, bool checkInstanceParameters, bool checkForNewTypes)
        {
            Document document = _uiApp.ActiveUIDocument.Document;
            List<Family> projectFamilies = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().ToList();
            List<oFamily> differentFamilies = new List<oFamily>();
            foreach (oFamily libraryFamily in families.Family)
            {
                Family family = projectFamilies.FirstOrDefault(f => f.Name == libraryFamily.FamilyName);
                if (family != null && MarkDifferences(document.EditFamily(family), libraryFamily, checkInstanceParameters, checkForNewTypes))
                {
                    differentFamilies.Add(libraryFamily);
                }
            }
            return differentFamilies;
        }

        /// <summary>
        /// Marks the parameters of the library family's types against the project's family (opened
        /// for editing, then closed); true when one differs or, with checkForNewTypes, a type is new.
        /// </summary>
        private static bool MarkDifferences(Document familyDocument, oFamily libraryFamily, bool checkInstanceParameters, bool checkForNewTypes)
        {
            bool differs = false;
            List<FamilyType> types = familyDocument.FamilyManager.Types.Cast<FamilyType>().ToList();
            foreach (oType libraryType in libraryFamily.Types ?? new List<oType>())
            {
                FamilyType type = types.FirstOrDefault(t => t.Name == libraryType.Name);
                differs |= type == null && checkForNewTypes;
                foreach (ParameterData parameterData in libraryType.Parameters ?? new List<ParameterData>())
                {
                    parameterData.comparisionResult = parameterData.IsInstance && !checkInstanceParameters ? null
                        : type != null ? Compare(familyDocument, type, parameterData)
                        : checkForNewTypes ? ComparisionResult.NewType : null;
                    differs |= parameterData.comparisionResult != null;
                }
            }
            familyDocument.Close(false);
            return differs;
        }

        /// <summary>
        /// What differs between the library's parameter and the family parameter of that name in
        /// the project type; null when nothing does. The value is compared as the catalog writes it.
        /// </summary>
        private static ComparisionResult? Compare(Document familyDocument, FamilyType type, ParameterData parameterData)
        {
            FamilyParameter parameter = familyDocument.FamilyManager.get_Parameter(parameterData.ParameterName);
            return parameter == null ? ComparisionResult.NewParameter
                : parameter.IsInstance != parameterData.IsInstance ? ComparisionResult.ChangedInstanceType
                : (parameter.StorageType == StorageType.Double) != parameterData.IsString ? ComparisionResult.ChangedParameterType
                : (long)parameter.Definition.BuiltInParameter != parameterData.BuiltInParam ? ComparisionResult.ChangedBuiltInParameterType
                : ParameterUtils.GetFamilyParameters.GetParameterValueAsString(familyDocument, type, parameter) == (parameterData.ParameterValue ?? string.Empty) ? null
                : parameter.IsShared ? ComparisionResult.SharedParameter
                : parameter.IsInstance ? ComparisionResult.InstanceParameter
                : ComparisionResult.TypeParameter;
        }

        /// <summary>
        /// Loads each family file into the active project again, each in a transaction of its own,
        /// and adds the families loaded to reloadedCount; a file that fails to load is skipped.
        /// A family the project does not hold yet is loaded only with loadNewFamilies. Existing
        /// types take the file's values only with overwriteParameterValues; shared nested families
        /// are kept from the project with sharedFamiliesFromProject.
        /// </summary>
        public void ReloadFamilies(List<string> familyPaths, bool loadNewFamilies, bool sharedFamiliesFromProject, bool overwriteParameterValues, ref int reloadedCount)
        {
            Document document = _uiApp.ActiveUIDocument.Document;
            FamilyLoadOptions loadOptions = new FamilyLoadOptions(sharedFamiliesFromProject, overwriteParameterValues);
            foreach (string familyPath in familyPaths)
            {
                if (!loadNewFamilies && !new FilteredElementCollector(document).OfClass(typeof(Family)).Any(f => f.Name == Path.GetFileNameWithoutExtension(familyPath)))
                {
                    continue;
                }
                // Disposing a transaction that was not committed rolls it back.
                using (Transaction transaction = new Transaction(document))
                {
                    try
                    {
                        transaction.Start(ConfigAppDomain.GetComponentDisplayName());
                        if (document.LoadFamily(familyPath, loadOptions, out _))
                        {
                            transaction.Commit();
                            reloadedCount++;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Answers Revit when a family being loaded is already in the project: load it again.
        /// </summary>
        private class FamilyLoadOptions(bool sharedFamiliesFromProject, bool overwriteParameterValues) : IFamilyLoadOptions
        {
            public bool OnFamilyFound(bool familyInUse, out bool overwrite)
            {
                overwrite = overwriteParameterValues;
                return true;
            }

            public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwrite)
            {
                source = sharedFamiliesFromProject ? FamilySource.Project : FamilySource.Family;
                overwrite = overwriteParameterValues;
                return true;
            }
        }
    }
}
