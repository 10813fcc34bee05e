using System.Xml.Serialization;

namespace NorvaNix.SmartBrowser.Models.FamilyLibrary
{
    /// <summary>
    /// One family parameter and its value for a type.
    /// </summary>
    public class ParameterData
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public bool IsInstance { get; set; }
        public bool IsString { get; set; }

        /// <summary>
        /// Id of the Revit built-in parameter, -1 when the parameter is not built in.
        /// </summary>
        public long BuiltInParam { get; set; } = -1;

        /// <summary>
        /// How the parameter differs from the same family in the project; null when it does not.
        /// Not stored.
        /// </summary>
        [XmlIgnore]
        public ComparisionResult? comparisionResult;

        public ParameterData()
        {
        }

        public ParameterData(string name, string value, bool isInstance, bool isString)
        {
            ParameterName = name;
            ParameterValue = value;
            IsInstance = isInstance;
            IsString = isString;
        }
    }

    /// <summary>
    /// The differences a library family can have from the family in the project.
    /// </summary>
    public enum ComparisionResult
    {
        NewParameter,
        NewSharedParameter,
        NewType,
        ChangedInstanceType,
        ChangedParameterGroup,
        ChangedParameterType,
        ChangedBuiltInParameterType,
        // The value differs; the parameter is a type, an instance or a shared parameter.
        TypeParameter,
        InstanceParameter,
        SharedParameter
    }
}
