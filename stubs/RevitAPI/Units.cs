// Stand-in for the Revit API (RevitAPI.dll): a document's units and unit conversion.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum UnitSystem
    {
        Imperial,
        Metric
    }

    public enum DisplayUnit
    {
        IMPERIAL,
        METRIC
    }

    /// <summary>
    /// Units. Stand-in: "unit:" and the unit name in lower case without spaces.
    /// </summary>
    public static class UnitTypeId
    {
        public static ForgeTypeId General => new ForgeTypeId("unit:general");
        public static ForgeTypeId Feet => new ForgeTypeId("unit:feet");
        public static ForgeTypeId Meters => new ForgeTypeId("unit:meters");
        public static ForgeTypeId Millimeters => new ForgeTypeId("unit:millimeters");
        public static ForgeTypeId SquareFeet => new ForgeTypeId("unit:squarefeet");
        public static ForgeTypeId SquareMeters => new ForgeTypeId("unit:squaremeters");
        public static ForgeTypeId CubicFeet => new ForgeTypeId("unit:cubicfeet");
        public static ForgeTypeId CubicMeters => new ForgeTypeId("unit:cubicmeters");
        public static ForgeTypeId Degrees => new ForgeTypeId("unit:degrees");
    }

    /// <summary>
    /// Converts values to and from Revit's internal units (feet, square and cubic feet, radians).
    /// </summary>
    public static class UnitUtils
    {
        private static readonly Dictionary<string, double> PerInternalUnit = new Dictionary<string, double>
        {
            [UnitTypeId.Meters.TypeId] = 0.3048,
            [UnitTypeId.Millimeters.TypeId] = 304.8,
            [UnitTypeId.SquareMeters.TypeId] = 0.09290304,
            [UnitTypeId.CubicMeters.TypeId] = 0.028316846592,
            [UnitTypeId.Degrees.TypeId] = 180 / Math.PI
        };

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            return value * (PerInternalUnit.TryGetValue(unitTypeId.TypeId, out var factor) ? factor : 1);
        }

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            return value / (PerInternalUnit.TryGetValue(unitTypeId.TypeId, out var factor) ? factor : 1);
        }
    }

    public class FormatOptions
    {
        private ForgeTypeId _unitTypeId;

        public FormatOptions(ForgeTypeId unitTypeId)
        {
            _unitTypeId = unitTypeId;
        }

        public double Accuracy { get; set; } = 0.01;

        public ForgeTypeId GetUnitTypeId()
        {
            return _unitTypeId;
        }

        public void SetUnitTypeId(ForgeTypeId unitTypeId)
        {
            _unitTypeId = unitTypeId;
        }

        internal FormatOptions Copy()
        {
            return new FormatOptions(_unitTypeId) { Accuracy = Accuracy };
        }
    }

    /// <summary>
    /// The display units of a document: a unit system and format options per spec.
    /// </summary>
    public class Units
    {
        internal readonly Dictionary<ForgeTypeId, FormatOptions> options = new Dictionary<ForgeTypeId, FormatOptions>();
        internal readonly UnitSystem unitSystem;

        public Units(UnitSystem unitSystem)
        {
            this.unitSystem = unitSystem;
            bool metric = unitSystem == UnitSystem.Metric;
            options[SpecTypeId.Length] = new FormatOptions(metric ? UnitTypeId.Millimeters : UnitTypeId.Feet) { Accuracy = metric ? 1 : 0.01 };
            options[SpecTypeId.Area] = new FormatOptions(metric ? UnitTypeId.SquareMeters : UnitTypeId.SquareFeet);
            options[SpecTypeId.Volume] = new FormatOptions(metric ? UnitTypeId.CubicMeters : UnitTypeId.CubicFeet);
            options[SpecTypeId.Angle] = new FormatOptions(UnitTypeId.Degrees);
            options[SpecTypeId.Number] = new FormatOptions(UnitTypeId.General);
        }

        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId)
        {
            return options.TryGetValue(specTypeId, out var found) ? found.Copy() : new FormatOptions(UnitTypeId.General);
        }

        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions formatOptions)
        {
            options[specTypeId] = formatOptions.Copy();
        }

        internal Units Copy()
        {
            var copy = new Units(unitSystem);
            foreach(var pair in options)
            {
                copy.options[pair.Key] = pair.Value.Copy();
            }

            return copy;
        }
    }
}
