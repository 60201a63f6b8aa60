// Another version's members of OrderSelectionHelper: they use PhysicianPickerForm, which exists nowhere; nothing in the program calls them. Out of the build (README).
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderSelectionHelper
    {
        /// <summary>
        /// Same as PickIds, but uses the physician picker, built with mode value 1.
        /// </summary>
        public static IEnumerable<int> PickIdsWithMode(Form parent, IEnumerable<int> selectedIds)
        {
            using (var form = new PhysicianPickerForm(selectedIds, 1, null))
            {
                if (WinFormsHelpers.ShowDialogTracked(form, parent) ==
                    DialogResult.OK)
                {
                    return form.GetSelectedIds();
                }
            }

            return null;
        }
    }
}
