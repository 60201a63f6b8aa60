/*
 * Filters the insurance payments grid by a selected remark code and adjustment code, and fills the
 * charges grid from the payments. LoadRemarkCodes and LoadAdjustmentCodes bind active codes to
 * their pickers and hook each picker's ValueChanged to ApplySelectedCodes. ApplySelectedCodes
 * reads both pickers, adds a filter requiring both codes to match, then UpdateRowSelection either
 * clears the selection or reports an empty selection. The bulk action passes the charge-detail ids
 * from the charges grid to a dialog.
 */
#region using
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        #region Properties
        /// <summary>
        /// Flattens the Charges lists of FilteredPayments into one list, so it only covers selected
        /// payments whose remark code passes that filter.
        /// </summary>
        private List<PaymentInsuranceChargesDTO> AllCharges
        {
            get
            {
                return this.FilteredPayments.SelectMany(payment => payment.Charges).ToList();
            }
        }

        private List<PaymentInsuranceDTO> FilteredPayments
        {
            get
            {
                // Collects the remark code of every row. Despite the variable name, these codes
                // are kept, not removed.
                var remarkCodeToRemove = this.insurancePayments.GetRows().Select(payment => payment.RemarkCode).ToList();

                // Keeps selected rows whose RemarkCode also appears among all rows. For example,
                // if the rows carry codes A and B and the selected rows carry A and C, only the A
                // rows are returned.
                return this.insurancePayments.GetSelectedRows3().Where(payment => remarkCodeToRemove.Contains(payment.RemarkCode)).ToList();
            }
        }
        #endregion

        #region General Methods

        private void DisableEditing()
        {
            this.clearAllButton.Enabled = false;
            this.acceptButton.Enabled = false;
            // Hides these payment columns, which appear to be the editable code and description
            // fields.
            this.insurancePayments.SetColumnsVisibility(false, new string[]
            {
                "LBLINSURANCE",
                "LBLTRANSACTIONTYPE",
                "LBLONLINEREFERENCENO",
                "LBLREMARKCODE",
                "LBLADJUSMENTCODE",
                "LBLACCOUNTTYPE",
                "LBLDESCRIPTION"
            });
            // The charges grid column to hide is named by looking up a resource string.
            this.chargesGrid.SetColumnsVisibility(false, new string[]
            {
                ResourceStrings.GetString2(342558)
            });
        }

        private void LoadAdjustmentCodes()
        {
            // Only active codes are offered in the picker.
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            var actives = service.GetActives();

            this.AdjustmentCodeBinder.SetFormType(typeof(AdjustmentCodeForm)).BindList<AdjusmentCodeDTO>(adjusment =>
            {
                adjusment.SetSource(actives);
            });

            // The handler is attached after binding, so later value changes in the picker re-run
            // the payment filter.
            this.AdjustmentCodeBinder.ValueChanged += this.OnAdjustmentCodesLoaded;
            this.AdjustmentCodeBinder.Delete();
        }

        private void OnAdjustmentCodesLoaded(object sender, EventArgs e)
        {
            this.ApplySelectedCodes();
        }

        private void ApplySelectedCodes()
        {
            var remarkCode = this.insuranceGridPanel.CurrentDataObject as RemarkCodeDTO;
            // With no remark code selected, the filter compares against string.Empty, so payments
            // whose RemarkCode is null do not match.
            var remarkCodeValue = remarkCode != null ? remarkCode.Code : string.Empty;

            var adjustmentCode = this.AdjustmentCodeBinder.CurrentDataObject as AdjusmentCodeDTO;
            var adjustmentCodeValue = adjustmentCode != null ? adjustmentCode.Code : string.Empty;

            // Both codes must match exactly, so a payment passes only if it carries the selected
            // remark code and the selected adjustment code.
            this.insurancePayments.AddFilters(new Func<PaymentInsuranceDTO, bool>[]
            {
                payment => payment.RemarkCode == remarkCodeValue &&
                    payment.AdjusmentCode == adjustmentCodeValue
            });
            this.insuranceGrid.Enabled = false;
            this.UpdateRowSelection();
        }

        private void UpdateRowSelection()
        {
            var rowCount = this.insurancePayments.GetRowCount();

            // If the filter leaves three rows, the selection is cleared and the method returns.
            // Only when no rows remain is HandleRowSelected called, with a row count of zero.
            if (rowCount > 0)
            {
                this.insuranceGrid.UnSelectAllRow();
                return;
            }

            this.HandleRowSelected(this.insuranceGrid, new RowselectedEventArgs(null, rowCount, null));
        }

        private void LoadRemarkCodes()
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
            var actives = service.GetActives();

            this.insuranceGridPanel.SetFormType(typeof(RemarkCodeForm)).BindList<RemarkCodeDTO>(remark =>
            {
                remark.SetSource(actives);
            });

            this.insuranceGridPanel.ValueChanged += this.OnRemarkCodesLoaded;
            this.insuranceGridPanel.Delete();
        }

        private void OnRemarkCodesLoaded(object sender, EventArgs e)
        {
            this.ApplySelectedCodes();
        }

        private void LoadChargesFromPayments()
        {
            // Uses every grid row, not only the selected ones. Payments whose Charges is null are
            // skipped before flattening.
            var payments = this.insurancePayments.GetRows();

            var charges = payments
                .Where(payment => payment.Charges != null)
                .SelectMany(payment => payment.Charges)
                .ToList();

            this.chargesGrid.BindRows(charges);
            this.chargesGrid2.Enabled = false;
        }

        private void OnBulkActionClicked(object sender, ItemClickEventArgs e)
        {
            // SelectMany is lazy, so the ids are gathered when BillingCodesForm enumerates them,
            // not here.
            var insuranceChargesIdList = this.chargesGrid.GetRows().SelectMany(PaymentCharges => PaymentCharges.PaymentChargeDetailIds);

            SplashHelper.ShowSplashForm(this, true, true, "LBLADVANCEFIND", null, false, false, ParentFormState.Locked);

            using (var advanceFindForm = new BillingCodesForm(insuranceChargesIdList))
            {
                // The splash covers the form's construction and closes before the modal dialog
                // appears.
                SplashHelper.CloseSplash(true);

                var dialogResult = WinFormsHelpers.ShowDialogTracked(advanceFindForm, this);
            }
        }
        #endregion
    }
}
