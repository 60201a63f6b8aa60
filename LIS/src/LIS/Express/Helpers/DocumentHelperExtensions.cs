using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Helpers
{
    /// <summary>
    /// Helpers ExpressDocumentHelper calls: a test for a non-empty id list, and running a dialog step on the
    /// form's UI thread.
    /// </summary>
    internal static class DocumentHelperExtensions
    {
        internal static bool HasItems<T>(this IEnumerable<T> source) => source != null && source.Any();

        /// <summary>
        /// Runs the function on the control's UI thread (through Invoke when called from another thread) and
        /// returns its result. A step that returns a result is always waited for, whatever wait says.
        /// </summary>
        internal static T Do<T>(this Control control, Func<T> function, bool wait)
        {
            if (control != null && control.InvokeRequired)
                return (T)control.Invoke(function);
            return function();
        }
    }
}
