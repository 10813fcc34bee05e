// Stand-in for the Revit API (RevitAPI.dll): type ids, parameter definitions and element parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Names a spec, unit or parameter group. Stand-in: the ids are short ("spec:length").
    /// </summary>
    public class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this(string.Empty)
        {
        }

        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }

        public string TypeId { get; }

        public bool Equals(ForgeTypeId other)
        {
            return other is not null && other.TypeId == TypeId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ForgeTypeId);
        }

        public override int GetHashCode()
        {
            return TypeId.GetHashCode();
        }

        public static bool operator ==(ForgeTypeId a, ForgeTypeId b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(ForgeTypeId a, ForgeTypeId b)
        {
            return !(a == b);
        }
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId Length => new ForgeTypeId("spec:length");
        public static ForgeTypeId Area => new ForgeTypeId("spec:area");
        public static ForgeTypeId Volume => new ForgeTypeId("spec:volume");
        public static ForgeTypeId Angle => new ForgeTypeId("spec:angle");
        public static ForgeTypeId Number => new ForgeTypeId("spec:number");

        public static class String
        {
            public static ForgeTypeId Text => new ForgeTypeId("spec:text");
        }

        public static class Int
        {
            public static ForgeTypeId Integer => new ForgeTypeId("spec:integer");
        }

        public static class Boolean
        {
            public static ForgeTypeId YesNo => new ForgeTypeId("spec:yesno");
        }

        public static class Reference
        {
            public static ForgeTypeId Material => new ForgeTypeId("spec:material");
        }

        internal static StorageType StorageOf(ForgeTypeId spec)
        {
            return spec == String.Text ? StorageType.String
                : spec == Int.Integer || spec == Boolean.YesNo ? StorageType.Integer
                : spec == Reference.Material ? StorageType.ElementId
                : StorageType.Double;
        }
    }

    /// <summary>
    /// Parameter groups. Stand-in: the group "Other" is an empty id, as in Revit.
    /// </summary>
    public static class GroupTypeId
    {
        public static ForgeTypeId Constraints => new ForgeTypeId("group:constraints");
        public static ForgeTypeId Construction => new ForgeTypeId("group:construction");
        public static ForgeTypeId Data => new ForgeTypeId("group:data");
        public static ForgeTypeId Geometry => new ForgeTypeId("group:geometry");
        public static ForgeTypeId Graphics => new ForgeTypeId("group:graphics");
        public static ForgeTypeId IdentityData => new ForgeTypeId("group:identitydata");
        public static ForgeTypeId Materials => new ForgeTypeId("group:materials");
        public static ForgeTypeId Text => new ForgeTypeId("group:text");
    }

    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }

    /// <summary>
    /// Built-in parameters the project names. Stand-in: the numbers are the stand-in's own.
    /// </summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        OMNICLASS_DESCRIPTION = -1002501,
        FAMILY_HOSTING_BEHAVIOR = -1002502,
        FAMILY_WORK_PLANE_BASED = -1002503
    }

    public static class LabelUtils
    {
        private static readonly Dictionary<BuiltInParameter, string> Labels = new Dictionary<BuiltInParameter, string>
        {
            [BuiltInParameter.OMNICLASS_DESCRIPTION] = "OmniClass Title"
        };

        /// <summary>
        /// The user-visible name of a built-in parameter (its enum name when it has none here).
        /// </summary>
        public static string GetLabelFor(BuiltInParameter builtInParam)
        {
            return Labels.TryGetValue(builtInParam, out var label) ? label : builtInParam.ToString();
        }
    }

    public abstract class Definition
    {
        private readonly ForgeTypeId _dataType;
        private readonly ForgeTypeId _groupTypeId;

        internal Definition(string name, ForgeTypeId dataType, ForgeTypeId groupTypeId)
        {
            Name = name;
            _dataType = dataType;
            _groupTypeId = groupTypeId;
        }

        public string Name { get; }

        public ForgeTypeId GetDataType()
        {
            return _dataType;
        }

        public ForgeTypeId GetGroupTypeId()
        {
            return _groupTypeId;
        }
    }

    /// <summary>
    /// The definition of a parameter held by a document.
    /// </summary>
    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, ForgeTypeId dataType, ForgeTypeId groupTypeId, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
            : base(name, dataType, groupTypeId)
        {
            BuiltInParameter = builtInParameter;
        }

        public BuiltInParameter BuiltInParameter { get; }
    }

    /// <summary>
    /// A parameter of an element, with its value. Stand-in: values are kept as given, lengths in feet.
    /// </summary>
    public class Parameter
    {
        internal object value;

        internal Parameter(Element element, InternalDefinition definition, StorageType storageType, Guid guid)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            GUID = guid;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public Guid GUID { get; }
        public bool IsShared => GUID != Guid.Empty;
        public bool HasValue => value != null;

        public string AsString()
        {
            return value as string;
        }

        public double AsDouble()
        {
            return value is double d ? d : 0;
        }

        public int AsInteger()
        {
            return value is int i ? i : 0;
        }

        public ElementId AsElementId()
        {
            return value as ElementId ?? ElementId.InvalidElementId;
        }

        public string AsValueString()
        {
            return ParameterValues.ValueString(Element.Document, Definition.GetDataType(), value);
        }

        public bool Set(string value)
        {
            return Store(value);
        }

        public bool Set(double value)
        {
            return Store(value);
        }

        public bool Set(int value)
        {
            return Store(value);
        }

        public bool Set(ElementId value)
        {
            return Store(value);
        }

        private bool Store(object newValue)
        {
            if(!ParameterValues.Fits(StorageType, newValue))
            {
                return false;
            }

            value = newValue;
            return true;
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> _parameters;

        internal ParameterSet(IEnumerable<Parameter> parameters)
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
    /// Parameter values as the file holds them and as the user sees them.
    /// </summary>
    internal static class ParameterValues
    {
        internal static bool Fits(StorageType storageType, object value)
        {
            return storageType switch
            {
                StorageType.Double => value is double,
                StorageType.Integer => value is int,
                StorageType.String => value is string,
                StorageType.ElementId => value is ElementId,
                _ => false
            };
        }

        internal static string Write(object value)
        {
            return value switch
            {
                double d => d.ToString("R", CultureInfo.InvariantCulture),
                int i => i.ToString(CultureInfo.InvariantCulture),
                ElementId id => id.Value.ToString(CultureInfo.InvariantCulture),
                _ => (string)value
            };
        }

        internal static object Read(StorageType storageType, string text)
        {
            return storageType switch
            {
                StorageType.Double => double.Parse(text, CultureInfo.InvariantCulture),
                StorageType.Integer => int.Parse(text, CultureInfo.InvariantCulture),
                StorageType.ElementId => new ElementId(long.Parse(text, CultureInfo.InvariantCulture)),
                _ => text
            };
        }

        /// <summary>
        /// A double in the document's display unit for its spec, rounded to the accuracy; Yes/No for
        /// a yes/no value; an element's name for an id.
        /// </summary>
        internal static string ValueString(Document document, ForgeTypeId spec, object value)
        {
            switch(value)
            {
                case double d:
                    FormatOptions options = document.GetUnits().GetFormatOptions(spec);
                    double shown = UnitUtils.ConvertFromInternalUnits(d, options.GetUnitTypeId());
                    int decimals = Math.Max(0, (int)Math.Ceiling(-Math.Log10(options.Accuracy) - 1e-9));
                    return (Math.Round(shown / options.Accuracy) * options.Accuracy).ToString("F" + decimals, CultureInfo.InvariantCulture);
                case int i:
                    return spec == SpecTypeId.Boolean.YesNo ? (i != 0 ? "Yes" : "No") : i.ToString(CultureInfo.InvariantCulture);
                case ElementId id:
                    return document.GetElement(id)?.Name ?? string.Empty;
                default:
                    return (string)value;
            }
        }
    }
}
