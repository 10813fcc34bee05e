using System.ComponentModel;

namespace NorvaNix.LoggingUtility.Enums {
    /// <summary>
    /// Different types of logs.
    /// </summary>
    public enum LoggingType {
        /// <summary>
        /// Empty.
        /// </summary>
        [Description("EMPTY")]
        Empty = 0,
        /// <summary>
        /// Debug Log.
        /// </summary>
        [Description("DEBUG")]
        Debug = 1,
        /// <summary>
        /// Error Log.
        /// </summary>
        [Description("ERROR")]
        Error = 2,
        /// <summary>
        /// To be continued Log.
        /// </summary>
        [Description("SOFT ERROR")]
        SoftError = 3,
        /// <summary>
        /// End of program Log.
        /// </summary>
        [Description("HARD ERROR")]
        HardError = 4,
    }
}
