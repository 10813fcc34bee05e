namespace NorvaNix.SmartBrowser.Models.FamilyLibrary
{
    /// <summary>
    /// Who made and changed a catalog file, when, and why.
    /// </summary>
    public class XmlInformation
    {
        public string CompanyName { get; set; }
        public string PersonCreated { get; set; }
        public string DateCreated { get; set; }
        public string PersonModified { get; set; }
        public string DateModified { get; set; }
        public string ShortDescription { get; set; }
        public string ModificationDescription { get; set; }
        public string Version { get; set; }
    }
}
