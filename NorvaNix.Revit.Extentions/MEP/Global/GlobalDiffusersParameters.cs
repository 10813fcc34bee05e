namespace NorvaNix.Revit.Extentions.MEP.Global
{
    /// <summary>
    /// Names of the parameters that diffuser families carry.
    /// </summary>
    public static class GlobalDiffusersParameters
    {
        /// <summary>
        /// The parameter that holds a diffuser's chart reader configuration, a long text.
        /// </summary>
        public static string chartReaderConfiguration = "ChartReaderConfiguration";
    }
}
