// Stand-in for the Revit API (RevitAPI.dll): the family manager of a family document, with its
// parameters and types, and the options of loading a family into a document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A parameter of a family: type or instance, family or shared, maybe set by a formula.
    /// </summary>
    public class FamilyParameter
    {
        internal FamilyParameter(InternalDefinition definition, StorageType storageType, bool isInstance, Guid guid)
        {
            Definition = definition;
            StorageType = storageType;
            IsInstance = isInstance;
            GUID = guid;
        }

        public InternalDefinition Definition { get; internal set; }
        public StorageType StorageType { get; }
        public bool IsInstance { get; internal set; }
        public Guid GUID { get; internal set; }
        public bool IsShared => GUID != Guid.Empty;
        public string Formula { get; internal set; }
        public bool IsDeterminedByFormula => !string.IsNullOrEmpty(Formula);
    }

    /// <summary>
    /// A type of a family, holding a value for each family parameter it sets.
    /// </summary>
    public class FamilyType
    {
        internal readonly Dictionary<FamilyParameter, object> values = new Dictionary<FamilyParameter, object>();
        private readonly Document _document;

        internal FamilyType(Document document, string name)
        {
            _document = document;
            Name = name;
        }

        public string Name { get; }

        public bool HasValue(FamilyParameter familyParameter)
        {
            return values.ContainsKey(familyParameter);
        }

        public string AsString(FamilyParameter familyParameter)
        {
            return Value(familyParameter) as string;
        }

        public double? AsDouble(FamilyParameter familyParameter)
        {
            return Value(familyParameter) as double?;
        }

        public int? AsInteger(FamilyParameter familyParameter)
        {
            return Value(familyParameter) as int?;
        }

        public ElementId AsElementId(FamilyParameter familyParameter)
        {
            return Value(familyParameter) as ElementId;
        }

        public string AsValueString(FamilyParameter familyParameter)
        {
            return ParameterValues.ValueString(_document, familyParameter.Definition.GetDataType(), Value(familyParameter));
        }

        internal object Value(FamilyParameter familyParameter)
        {
            return values.TryGetValue(familyParameter, out var value) ? value : null;
        }
    }

    public class FamilyTypeSet : IEnumerable
    {
        private readonly List<FamilyType> _types;

        internal FamilyTypeSet(IEnumerable<FamilyType> types)
        {
            _types = types.ToList();
        }

        public int Size => _types.Count;

        public IEnumerator GetEnumerator()
        {
            return _types.GetEnumerator();
        }
    }

    public class FamilyParameterSet : IEnumerable
    {
        private readonly List<FamilyParameter> _parameters;

        internal FamilyParameterSet(IEnumerable<FamilyParameter> parameters)
        {
            _parameters = parameters.ToList();
        }

        public int Size => _parameters.Count;

        public IEnumerator GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }
    }

    /// <summary>
    /// The parameters and types of a family document. Values are set on the current type.
    /// </summary>
    public class FamilyManager
    {
        internal readonly List<FamilyParameter> parameters = new List<FamilyParameter>();
        internal readonly List<FamilyType> types = new List<FamilyType>();
        private readonly Document _document;

        internal FamilyManager(Document document)
        {
            _document = document;
        }

        public FamilyParameterSet Parameters => new FamilyParameterSet(parameters);
        public FamilyTypeSet Types => new FamilyTypeSet(types);
        public FamilyType CurrentType { get; set; }

        public FamilyParameter get_Parameter(string name)
        {
            return parameters.FirstOrDefault(p => p.Definition.Name == name);
        }

        /// <summary>
        /// Adds a type with the current type's values and makes it the current type.
        /// </summary>
        public FamilyType NewType(string typeName)
        {
            var type = new FamilyType(_document, typeName);
            if(CurrentType != null)
            {
                foreach(var pair in CurrentType.values)
                {
                    type.values[pair.Key] = pair.Value;
                }
            }

            types.Add(type);
            return CurrentType = type;
        }

        public FamilyParameter AddParameter(string parameterName, ForgeTypeId groupTypeId, ForgeTypeId specTypeId, bool isInstance)
        {
            return Add(new FamilyParameter(new InternalDefinition(parameterName, specTypeId, groupTypeId), SpecTypeId.StorageOf(specTypeId), isInstance, Guid.Empty));
        }

        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance)
        {
            return Add(new FamilyParameter(new InternalDefinition(familyDefinition.Name, familyDefinition.GetDataType(), groupTypeId), SpecTypeId.StorageOf(familyDefinition.GetDataType()), isInstance, familyDefinition.GUID));
        }

        /// <summary>
        /// Turns the parameter into the shared parameter of that definition, keeping its values.
        /// </summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance)
        {
            currentParameter.Definition = new InternalDefinition(familyDefinition.Name, currentParameter.Definition.GetDataType(), groupTypeId);
            currentParameter.GUID = familyDefinition.GUID;
            currentParameter.IsInstance = isInstance;
            return currentParameter;
        }

        public void RenameParameter(FamilyParameter familyParameter, string name)
        {
            familyParameter.Definition = new InternalDefinition(name, familyParameter.Definition.GetDataType(), familyParameter.Definition.GetGroupTypeId());
        }

        public void RemoveParameter(FamilyParameter familyParameter)
        {
            parameters.Remove(familyParameter);
            types.ForEach(t => t.values.Remove(familyParameter));
        }

        public void Set(FamilyParameter familyParameter, double value)
        {
            SetValue(familyParameter, value);
        }

        public void Set(FamilyParameter familyParameter, int value)
        {
            SetValue(familyParameter, value);
        }

        public void Set(FamilyParameter familyParameter, string value)
        {
            SetValue(familyParameter, value);
        }

        public void Set(FamilyParameter familyParameter, ElementId value)
        {
            SetValue(familyParameter, value);
        }

        public void SetFormula(FamilyParameter familyParameter, string formula)
        {
            familyParameter.Formula = formula;
        }

        internal FamilyParameter Add(FamilyParameter familyParameter)
        {
            parameters.Add(familyParameter);
            return familyParameter;
        }

        private void SetValue(FamilyParameter familyParameter, object value)
        {
            if(CurrentType == null || !ParameterValues.Fits(familyParameter.StorageType, value))
            {
                throw new ArgumentException("The family has no current type, or the value does not fit the parameter " + familyParameter.Definition.Name + ".");
            }

            CurrentType.values[familyParameter] = value;
        }
    }

    public enum FamilySource
    {
        Project,
        Family
    }

    /// <summary>
    /// Asked by Document.LoadFamily when the document already holds a family of that name.
    /// </summary>
    public interface IFamilyLoadOptions
    {
        bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues);

        bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues);
    }
}
