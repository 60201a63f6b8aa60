/*
 * Loads requisitions for a set of ids, fills in each one's bill type, payer and a per-patient
 * billing summary, then passes them to a load context applied through InvokeOnUiThread3. A
 * separate check decides whether a billing request may go ahead, and shows a message when it may
 * not.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;

    internal partial class OrderBillingForm : ScannerForm
    {
        private async Task<IList<RequisitionViewExtendedDTO>> FetchRequisitionsAsync(IList<int> requisitionIds)
        {
            // The three queries are all started before any await, so they run together instead of
            // one after another.
            var requisitionsTask = this.GetRequisitionsAsync(requisitionIds);
            var billTypesTask = this.GetBillTypePayerInfoAsync(requisitionIds);
            var payerInfoTask = this.LoadBillTypePayerInfoAsync(requisitionIds);

            var requisitions = await requisitionsTask;
            var billTypePayerInfo = await billTypesTask;
            // The insurance rows are per patient (Id is the patient's id). Several bill type and
            // payer entries of one patient collapse into a single string, e.g. "A" and "B" become
            // "A / B", each entry written as in the order version of this screen.
            var billing = (await payerInfoTask).GroupBy(a => a.Id).Select(x => new { PatientId = x.Key, PatientBillingInfo = string.Join(" / ", x.Select(y => y.BillType + ResourceStrings.GetString2(6227) + y.Payer)) }).ToArray();

            foreach (var requisition in requisitions)
            {
                // This stays null when the patient has no insurance rows.
                requisition.PatientBillingInfo = billing.FirstOrDefault(a => a.PatientId == requisition.PatientId)?.PatientBillingInfo;
                // This takes the first row whose Id matches the requisition. Without a match,
                // BillType and Payer keep whatever GetRequisitionsAsync returned.
                var item = billTypePayerInfo.FirstOrDefault(x => x.Id == requisition.Id);
                if (item != null)
                {
                    requisition.BillType = item.BillType;
                    requisition.Payer = item.Payer;
                }
            }

            return requisitions;
        }

        private async Task ValidateFormAsync(FormEnum form)
        {
            await this.requisitionGrid.BuildLayoutAsync(form);
        }

        private async Task LoadRequisitionsByIdsAsync(IEnumerable<int> ids)
        {
            // The context carries this form, the selected ids and the fetched rows into
            // ApplySelection.
            var context = new RequisitionLoadContext();
            context.Owner = this;
            context.SelectedIds = ids.ToList();
            context.Requisitions = await this.FetchRequisitionsAsync(context.SelectedIds.ToList());
            this.InvokeOnUiThread3(new Action(context.ApplySelection));
        }

        private async Task<bool> CheckBillingAsync(BillingRequest request)
        {
            // Any BillTo other than None passes without checking bill type or payer.
            if (request.BillTo != BillingType.None)
            {
                return true;
            }

            // A missing BillTypeId fails the check, while a missing PayerId passes. For example,
            // BillTypeId null and PayerId 5 still validates payer 5, but the result is false.
            var billTypeMatches = request.BillTypeId.HasValue && await this.ValidateRequisitionAsync(request.BillTypeId.Value);
            var payerMatches = !request.PayerId.HasValue || await this.ValidateRequisition(request.PayerId.Value);

            if (billTypeMatches & payerMatches)
            {
                return true;
            }

            // The user sees the message and the caller receives false.
            MessageDialogs.ShowMessage(ResourceStrings.GetString2(406782), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            return false;
        }
    }
}
