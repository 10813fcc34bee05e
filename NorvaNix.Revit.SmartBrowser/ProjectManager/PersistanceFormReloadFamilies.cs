namespace NorvaNix.Revit.SmartBrowser.ProjectManager
{
    /// <summary>
    /// The check and reload options of FormReloadFamilies, kept for the session.
    /// </summary>
    public class PersistanceFormReloadFamilies
    {
        public bool checkInstanceParameters;
        public bool checkForNewTypes;
        public bool overwriteParameterValues;

        public PersistanceFormReloadFamilies()
        {
        }

        public PersistanceFormReloadFamilies(bool checkInstanceParameters, bool checkForNewTypes, bool overwriteParameterValues)
        {
            this.checkInstanceParameters = checkInstanceParameters;
            this.checkForNewTypes = checkForNewTypes;
            this.overwriteParameterValues = overwriteParameterValues;
        }
    }
}
