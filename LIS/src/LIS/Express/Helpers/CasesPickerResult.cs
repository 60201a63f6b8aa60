/*
 * Pairs a Windows Forms dialog result with a list of integer case ids.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LIS.Express.Helpers
{
    public struct CasesPickerResult
    {
        public DialogResult DialogResult { get; set; }
        public List<int> CasesIds { get; set; }
    }
}
