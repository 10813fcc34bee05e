/*
 * Bundles a Revit family symbol with its power and length, and formats all three as one
 * semicolon-separated string.
 */
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power;
        public double Length;

        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;

            this.Power = Power;

            this.Length = Length;
        }

        public override string ToString()
        {
            // The symbol is printed by its element id, so a null symbol makes this throw.
            return "symbolId=" + symbol.Id + ";Power=" + Power + ";Length=" + Length;
        }
    }
}
