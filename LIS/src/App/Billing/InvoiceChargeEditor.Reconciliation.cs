/*
 * Reconciles the invoice rows loaded in the editor. Each handler reads rows or ids from the
 * invoices source and shows a modal dialog or order form. It then runs service work, often on a
 * background task, and usually clears the grid selection and the charge grid. A splash screen
 * covers each long step and is closed before any dialog opens. UpdateRelatedInvoices saves
 * charges, then invoices, then refreshes both checksum sets from the current rows.
 */
#region Using Directives

using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace App.Billing
{
    partial class InvoiceChargeEditor
    {

        private async void ReconcileSelectedInvoice()
        {
            IEnumerable<InvoiceClientPatientDTO> source = invoices.GetRows();
            // True only when every row shares one BillingClientContractId. For example, three rows
            // on contract 5 make one group, so it is true; rows on contracts 5 and 7 make two
            // groups, so it is false; no rows make zero groups, so it is false.
            bool inContracts = source.GroupBy((InvoiceClientPatientDTO n) => n.BillingClientContractId).Count() == 1;
            int[] patientIds = source.Select((InvoiceClientPatientDTO n) => n.PatientID).ToArray();
            using PatientAddressForm dialog = new PatientAddressForm(patientIds, inContracts);
            WinFormsHelpers.ShowDialogTracked(dialog, this);
            // This deferred query runs when ProcessIdsAsync enumerates it, so it reads the rows as
            // they stand after the dialog has closed.
            IEnumerable<int> ids = from n in invoices.GetRows()
                                   where patientIds.Contains(n.PatientID)
                                   select n.Id;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ProcessIdsAsync(ids, false);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void ReconcileAllInvoices()
        {
            // The ids are taken before the dialog opens, so every later step in this method uses
            // this snapshot.
            int[] ids = invoices.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using PhysicianGridForm dialog = new PhysicianGridForm();
            // The splash is closed before the modal dialog opens so that it does not sit over the
            // dialog.
            SplashHelper.CloseSplash(true);
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
            {
                return;
            }
            List<int> physicianIds = dialog.GetAllIds().ToList();
            // If no physicians are selected, nothing is updated or saved, and the splash is not
            // shown again.
            if (physicianIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await Task.Run(delegate
                {
                    // Both services are created and disposed inside the background task, which
                    // adds physicians to orders before updating the order tests.
                    using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                    using (PhysicianService physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                    {
                        physicianService.AddPhysicianToOrders(physicianIds.ToArray(), ids.ToList());
                        orderService.UpdatePhysicianToAllOrderTest(physicianIds.ToArray());
                    }
                });
                // The save runs only after the background physician updates have finished.
                await SaveSelectedAsync(ids);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void SaveWithAdditionalFee()
        {
            List<int> ids = invoices.GetRowIds().ToList();
            await OrderFeeWorkflow.ApplyAdditionalFeeAsync(ids, this);
            await SaveSelectedAsync(ids);
        }

        private async void ReconcileAll()
        {
            // Single throws unless the source holds exactly one row.
            var invoiceClientPatientDTO = invoices.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);
            using OrderRequisitionForm2 editForm = new OrderRequisitionForm2();
            SplashHelper.CloseSplash(true);

            await editForm.ShowOrder(this, OrderEditSource.Invoice, invoiceClientPatientDTO.Id, true);

            // The result is read only after the awaited ShowOrder has completed.
            if (editForm.DialogResult == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                // Only the in-memory row changes here; RefreshView makes the grid show the new
                // status.
                invoiceClientPatientDTO.OrderJobStatus = OrderRequisitionStatus.SampleConfirmed;
                invoices.RefreshView();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void UpdateRelatedInvoices()
        {
            if (!(HasChangedInvoices() || HasChangedCharges()))
            {
                return;
            }
            // The close button stays disabled while both saves run and is enabled again at the
            // end.
            closeButton.Enabled = false;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Unlocked);
            List<int> InvoiceIds = invoices.GetRowIds().ToList();
            List<ChargeClientPatientDTO> UpdatedChargeRows = charges.GetRows().ToList();
            List<InvoiceClientPatientDTO> UpdatedInvoiceRows = invoices.GetRows().ToList();
            // The service is disposed when the method ends, after both awaited tasks are done.
            using var reconciliationServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();

            await Task.Run(delegate
            {
                // Each order is passed once. For example, charges on orders 4, 4 and 9 give [4,
                // 9].
                reconciliationServices.UpdateOrderCharges(UpdatedChargeRows.Select(c => c.OrderId).Distinct().ToList(), UpdatedChargeRows);
            });

            // Runs only after the charges are saved, so the invoices are saved over the charges as
            // just saved.
            await Task.Run(delegate
            {
                reconciliationServices.UpdateInvoices(UpdatedInvoiceRows);
            });

            // The rows are read again after both saves, and both checksum updates use this same
            // list.
            List<InvoiceClientPatientDTO> rows = invoices.GetRows().ToList();
            UpdateChargeChecksums(rows);
            UpdateInvoiceChecksums(rows);
            Updated = true;

            closeButton.Enabled = true;
            SplashHelper.CloseSplash(true);
        }
    }
}
