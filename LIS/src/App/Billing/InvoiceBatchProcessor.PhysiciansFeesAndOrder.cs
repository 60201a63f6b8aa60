/*
 * Three dialog-driven actions on the invoice batch form (assigning physicians, adding additional
 * fees, editing one order) share one pattern. A splash shows while the dialog is built and closes
 * before it opens. A cancelled dialog leaves early. Otherwise the splash returns while the work
 * runs on a worker thread through a service from the global provider registry. The service is
 * disposed only after the awaited task ends, and the grids are then refreshed.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using DevExpress.XtraSplashScreen;

namespace App.Billing {
    internal partial class InvoiceBatchProcessor : ScannerForm {
        /// <summary>
        /// Being async void, this method's exceptions are not returned to a caller.
        /// </summary>
        private async void AssignPhysicians() {
            DialogLocals locals = new DialogLocals();
            // The ids are captured before the dialog opens, so the later charge reload covers the
            // rows that were current at that point.
            locals.OrderIds = fieldAccess.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (PhysicianGridForm form = new PhysicianGridForm()) {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK) {
                    return;
                }
                locals.PhysicianIds = form.GetAllIds().ToList();
                // An empty selection is treated like a cancel: nothing is assigned and nothing is
                // reloaded.
                if (!locals.PhysicianIds.Any()) {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                // The using block ends only after the awaited AssignPhysician finishes, so the
                // service stays alive for the whole background call.
                using (locals.PhysicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>()) {
                    await Task.Run(new Action(locals.AssignPhysician));
                }
                // Only the touched orders' charges are reloaded; clearing the selection and the
                // charge grid afterwards keeps stale charge rows from showing.
                await this.LoadChargesByIdsAsync(locals.OrderIds);
                this.invoiceGrid.UnSelectAllRow();
                this.chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void AddAdditionalFees() {
            PatientIdFilter2 patientFilter = new PatientIdFilter2();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);
            // These row ids feed patientFilter, which later narrows the visible rows that receive
            // fees.
            patientFilter.PatientIds = fieldAccess.GetRowIds().ToList();
            using (AdditionalFeeSelectionForm feeForm = new AdditionalFeeSelectionForm()) {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(feeForm, this) != DialogResult.OK) {
                    return;
                }
                PatientIdSet patientIdSet = new PatientIdSet();
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);
                // The ids selected in the fee dialog become the filter for the fee query, which is
                // separate from the patient row filter above.
                patientIdSet.PatientIds = feeForm.GetSelectedIds().ToList();
                AdditionalFeeQuery feeQuery = new AdditionalFeeQuery();
                feeQuery.PatientFilter = patientIdSet;
                using (feeQuery.AdditionalFeeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>()) {
                    AddAdditionalFeeClosure feeClosure = new AddAdditionalFeeClosure();
                    BillingAditionalFee[] fees = await Task.Run(new Func<BillingAditionalFee[]>(feeQuery.QueryAdditionalFees));
                    feeClosure.AdditionalFees = fees;
                    // Where is deferred, so the filter runs only when AddAdditionalFeeCharges
                    // enumerates Patients on the worker thread, against the visible rows at that
                    // moment.
                    feeClosure.Patients = fieldAccess.GetVisibleRows().Where(new Func<InvoiceClientPatientDTO, bool>(patientFilter.MatchesPatient));
                    using (feeClosure.InvoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>()) {
                        await Task.Run(new Action(feeClosure.AddAdditionalFeeCharges));
                    }
                    // A full reload follows, since new fee charges can affect any visible patient.
                    await this.ReloadAsync(true);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void EditOrder() {
            // Single throws unless exactly one row is returned, so this action assumes a
            // single-row context.
            InvoiceClientPatientDTO p = fieldAccess.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);
            using (OrderRequisitionForm2 f = new OrderRequisitionForm2()) {
                SplashHelper.CloseSplash(true);
                // The dialog result is read from the form after ShowOrder completes rather than
                // from a return value.
                await f.ShowOrder(this, OrderEditSource.Default, p.Id, true);
                if (f.DialogResult != DialogResult.OK) {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                // Only the edited order's charges are reloaded, by its single id.
                await this.LoadChargesByIdsAsync(new int[] { p.Id });
                this.invoiceGrid.UnSelectAllRow();
                this.chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
