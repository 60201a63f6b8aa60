using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataTransferObjectParam = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO;
using DataTransferObject = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO;
using EntityParamater = MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        #region Methods
        private async Task ApplyAdjustmentsAsync(IEnumerable<int> resultIds)
        {
            // The same ids are first reassigned automatically; only the charges the manager
            // reports as "UM" are passed on to the balance reassignment below.
            IEnumerable<int> unMatched = await this.GetChargeIdsAsync(resultIds);
            // The charge list source is restored before reassigning the unmatched charges, so that
            // reload works on the restored rows rather than the current view.
            this.ChargeList.RestoreSource();
            await this.ReloadChargesAsync(unMatched);
            // Account mismatches are checked against every id passed in, not only the unmatched
            // ones, and only after both reassignment passes have finished.
            await this.SaveAdjustmentsAsync(resultIds);
        }
        private async Task ReloadChargesAsync(IEnumerable<int> resultIds)
        {
            Filter<EntityParamater, int> filter = new Filter<EntityParamater, int>(x => resultIds.Contains(x.Id));
            IBOPaymentInsuranceCharges manager = ManagerFactory.Instance.GetManager<IBOPaymentInsuranceCharges>();
            // Each entry returned maps an id to an invoice value; an empty result means no
            // conflicts and nothing is logged.
            Dictionary<int, string> resultData = await manager.ReassignInsuranceChargesBalance(filter);

            if (!resultData.Any())
                return;

            this.ShowConcurrencyErrors(resultData);
        }
        private async Task LoadChargesAsync(IEnumerable<int> resultIds)
        {
            Filter<EntityParamater, int> filter = new Filter<EntityParamater, int>(x => resultIds.Contains(x.Id));
            IBOPaymentInsuranceCharges manager = ManagerFactory.Instance.GetManager<IBOPaymentInsuranceCharges>();
            // The final false argument sets this call apart from the one in GetChargeIdsAsync,
            // which leaves that argument at its default.
            Dictionary<int, string> resultData = await manager.ReassignBalanceAutomatically(filter, SessionInfo.UserId, false);

            if (!resultData.Any())
                return;

            this.ShowConcurrencyErrors(resultData);
        }
        private async Task SaveAdjustmentsAsync(IEnumerable<int> resultIds)
        {
            IBOPaymentInsuranceCharges manager = ManagerFactory.Instance.GetManager<IBOPaymentInsuranceCharges>();
            IEnumerable<EntityParamater> entities = await manager.GetAccountDifferents(resultIds);

            if (!entities.Any())
                return;

            int count = entities.Count();
            // The count in parentheses is the number of mismatched entities, so a total of 3 shows
            // as "(3)" after the resource text.
            MessageBox.Show(LIS.Properties.Resources.NotExistAccountPayment + "(" + count + ")");

            foreach (EntityParamater entity in entities)
            {
                // One warning is logged per entity, keyed by its IdNum, with account, medical
                // record, test and plan joined by spaces.
                this.AddLog(entity.IdNum, entity.AccountNumber + " " + entity.MedicalRecord + " " + entity.TestName + " " + entity.PlanNumber, string.Empty, LogGrid.Types.Warning);
            }
        }
        private void DisableActionButtons()
        {
            this.RefreshButton.Enabled = false;
            this.ClearButton.Enabled = false;
            this.CloseButton.Enabled = false;
            this.PostButton.Enabled = false;

            // These invoice columns and one charge column are hidden along with disabling the
            // buttons; nothing in this method turns them back on.
            this.InvoiceList.SetColumnsVisibility(false, new string[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(342591),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(342687),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(342728)
            });
            this.ChargeList.SetColumnsVisibility(false, new string[] { ResourceStrings.GetString2(342558) });
        }
        private void LoadPaymentInsurances()
        {
            List<DataTransferObjectParam> charges = this.InvoiceList.GetRows().Where(DelegateCache.Instance.HasCharges).SelectMany(DelegateCache.Instance.GetChargeItems).ToList();
            this.ChargeList.BindRows(charges);
            // The layout is saved right after binding so it reflects the newly bound charge rows.
            this.ChargeGrid.SaveLayout(false);
        }
        private QueryOptions ValidateChargeValue(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            string message = string.Empty;
            DataTransferObjectParam row = (DataTransferObjectParam)((GridView)sender).GetRow(rowHandle);

            if (fieldName == ResourceStrings.GetString2(335483))
            {
                // A payment may use only what the adjustment leaves over. With a balance of 100
                // and an adjustment of 30, the most that can be paid is 70.
                decimal available = row.RealBalance - row.Adjustment;
                // A null cell counts as zero, so clearing the value always passes.
                decimal amount = (decimal)(value ?? decimal.Zero);
                if (amount > available)
                    message = LIS.Properties.Resources.PaymentGreaterBalance;
                // The negative check runs second, so for a negative amount its message replaces
                // the balance message.
                if (amount < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }
            else if (fieldName == ResourceStrings.GetString2(169894))
            {
                // Adjustments follow the same rule in reverse: the balance minus the payment
                // already entered.
                decimal available = row.RealBalance - row.Payment;
                decimal amount = (decimal)(value ?? decimal.Zero);
                if (amount > available)
                    message = LIS.Properties.Resources.AdjusmentGreaterBalance;
                if (amount < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }

            if (string.IsNullOrEmpty(message))
                return result;

            MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
            // A failed check is reported through IsEnabled = false, with the message carried in
            // SearchText.
            result.IsEnabled = false;
            result.SearchText = message;
            return result;
        }
        private void ShowConcurrencyErrors(Dictionary<int, string> resultData)
        {
            // The count in the message is the number of distinct keys, while the listed values are
            // deduplicated separately, so the two may differ.
            var idsInvoices = resultData.Select(x => x.Key).Distinct();
            string numbersInvoice = string.Join(Environment.NewLine, resultData.Select(x => x.Value).Distinct().ToList());
            string message = string.Format(LIS.Properties.Resources.InvoiceConcurrence, idsInvoices.Count()) + Environment.NewLine + numbersInvoice;
            // The reassignment calls are awaited, so the log is written through the UI thread
            // helper.
            this.InvokeOnUiThread3(() => MessageDialogs.ShowMessage(message, ReviewStage.Submitted, MessageBoxButtons.OK, "", this));
        }
        private void OnSelectChargesClicked(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> ids = this.ChargeList.GetRows().SelectMany(DelegateCache.Instance.GetPaymentChargeDetailIds);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (BillingCodesForm form = new BillingCodesForm(ids))
            {
                // The splash is closed once the dialog is constructed and before it is shown, so
                // it never covers the modal dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.Controller?.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
