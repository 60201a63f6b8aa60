/*
 * Charges the given insurance invoices: it keeps only standalone charges that have diagnoses,
 * marks charges that lack a required diagnosis, and logs the remaining charges grouped by
 * ChrgCatValNo. CreateInvoicesBySp then runs on a worker thread, after which the invoices are
 * saved and filtered by their ProvAccmkyValNo values and the grids are reset. If
 * CreateInvoicesBySp leaves ids in the list it is given, they are logged and an exception replaces
 * its result.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        public async System.Threading.Tasks.Task<IList<int>> ChargeInvoicesAsync(List<InvoiceInsuranceDTO> invoices)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            int batchSize = SettingsStore.GetBillingSetting().MaximumDXsAllowedPerInvoice;

            // Package, separator, removed and package-member lines are dropped here.
            var selectedCharges = invoices.SelectMany(x => x.Charges).Where(y => !y.IsPackageSeparator && !y.IsPackage && !y.IsRemoved && !y.IsSeparator && !y.IsPartOfPackage && !y.NextChargeIsPartOfPackage).ToList();

            var missingDxCharges = selectedCharges.Where(x => x.IsDxRequired && x.Diagnosiss.Count == 0).ToList();

            var charges = selectedCharges.Where(x => !x.IsEpsdtDiagnosis && x.Diagnosiss.Count > 0).ToList();

            if (missingDxCharges.Any())
            {
                charges = charges.Except(missingDxCharges).ToList();
                // Required-diagnosis charges with no diagnosis are given the MissingDiagnosis
                // status.
                await this.SetChargeStatusAsync(missingDxCharges.Select(x => x.New.BillChgId), BillingChargeStatus.MissingDiagnosis);
            }

            var chargeGroups = charges.GroupBy(x => x.New.ChrgCatValNo).Select(x => new { order = x.Key, chargeIds = string.Join(ResourceStrings.GetString2(248822), x.Select(y => y.New.BillChgId)) }).ToList();
            var logText = new System.Text.StringBuilder();

            foreach (var item in chargeGroups)
            {
                logText.AppendLine(string.Format(ResourceStrings.GetString2(411444), item.order, item.chargeIds));
            }

            LISLogger.WriteInfoLog(logText.ToString());

            var createdInvoiceIds = new List<int>();

            // createdInvoiceIds is shared with this background work and read only after it
            // completes.
            var result = await System.Threading.Tasks.Task.Run(() =>
                {
                    return CreateInvoicesBySp(invoices, batchSize, charges, createdInvoiceIds);
                });

            var chargeIds = invoices.Select(x => x.ProvAccmkyValNo).ToList();

            await this.SaveAllInvoicesAsync(chargeIds);

            this.invoiceInsurances.FilterRows(x => chargeIds.Contains(x.ProvAccmkyValNo));

            this.RefreshAll();

            this.ReloadAll();

            this.chargeGrid.UnSelectAllRow();

            this.invoiceGrid.Clear();

            // The splash is closed before the check below, so the locked parent form is released
            // even when the exception is thrown.
            SplashHelper.CloseSplash(true);
            if (createdInvoiceIds.Any())
            {
                var joinedIds = string.Join(ResourceStrings.GetString2(248822), createdInvoiceIds);
                LISLogger.WriteErrorLog(ResourceStrings.GetString2(411551) + joinedIds + ResourceStrings.GetString2(105926));

                // The grids have already been refreshed by this point, so that refreshed state
                // remains although the call fails.
                throw new InvalidOperationException(ResourceStrings.GetString2(411666));
            }

            return result;
        }
    }
}
