using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// The thread's culture as it was when the add-in first touched it.
    /// </summary>
    public static class Culture
    {
        private static readonly CultureInfo _original = Thread.CurrentThread.CurrentCulture;
        private static readonly CultureInfo _originalUI = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Puts the original culture back on the current thread.
        /// </summary>
        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = _original;
            Thread.CurrentThread.CurrentUICulture = _originalUI;
        }
    }
}
