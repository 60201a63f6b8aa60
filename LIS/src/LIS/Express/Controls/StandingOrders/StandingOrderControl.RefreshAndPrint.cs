using System.Collections.Generic;
using System.Linq;
using App.Billing;
using DevExpress.XtraBars;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.ExpressBasicForm;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl
    {
        /// <summary>
        /// Physician item: opens the physician of the first selected standing order in the
        /// physician editor (as PhysicianGridForm opens its selected physicians). Nothing opens
        /// without a selection or when the order has no physician.
        /// </summary>
        private void OnRefreshItemClickAsync(object sender, ItemClickEventArgs e)
        {
            StandingOrderDTO order = standingOrderFilter.GetRows().FirstOrDefault();
            if (order?.PhysicianId == null)
            {
                return;
            }

            using (var form = new ContactFilterBuilder())
            {
                form.Content.SetSelectedIds(new List<int> { order.PhysicianId.Value });
                WinFormsHelpers.ShowDialogTracked(form, ParentForm);
            }
        }

        /// <summary>
        /// Patient item: opens the patient of the first selected standing order
        /// (ShowSelectPatientForm). Nothing opens without a selection.
        /// </summary>
        private void OnPrintItemClickAsync(object sender, ItemClickEventArgs e)
        {
            StandingOrderDTO order = standingOrderFilter.GetRows().FirstOrDefault();
            if (order == null)
            {
                return;
            }

            ShowSelectPatientForm(order.PatientId);
        }
    }
}
