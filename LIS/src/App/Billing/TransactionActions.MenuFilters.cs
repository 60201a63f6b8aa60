using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        /// <summary>
        /// Open the clients of the selected transactions
        /// </summary>
        private void AddTransactionComments(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            // Clients open only when every selected transaction is an insurance bill.
            if (transactions.Any(x => x.BillTo != BillingType.Insurance))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273722), false, false, ParentFormState.Unlocked);
            IEnumerable<int> clientIds = transactions.Where(x => x.ClientId.HasValue).Select(DelegateCache.Instance.GetClientIdValue);
            using (var clientForm = new ClientEditForm(client => clientIds.Contains(client.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(clientForm, this);
            }
        }

        /// <summary>
        /// Open the patients of the selected transactions
        /// </summary>
        private void FilterPatientsByIds(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if (transactions.Any(x => x.BillTo == BillingType.Insurance))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273757), false, false, ParentFormState.Unlocked);
            IEnumerable<int> patientIds = transactions.Select(DelegateCache.Instance.GetPatientIdValue);
            using (var patientForm = new PatientForm(patient => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        /// <summary>
        /// Filters the grid by invoice sending status from the status radio group, as
        /// TransactionFilters.ApplySendingStatusFilter does: index 2 (the "all" entry) clears the
        /// filter, 0 shows sent invoices and 1 unsent ones.
        /// </summary>
        private void FilterBySendingStatus(object sender, EventArgs e)
        {
            string propertyName = ExpressionHelper.GetExpressionPath<TransactionSearchDTO, BillingSendingStatus?>(x => x.InvoiceSendingStatus);
            DevExpress.XtraGrid.Columns.GridColumn column = this.reportGrid.MainGridView.Columns[propertyName];
            int value = this.statusRadioGroup.SelectedIndex;
            if (value == 2)
            {
                column.ClearFilter();
                return;
            }
            BillingSendingStatus status = ((value == 0) ? BillingSendingStatus.Sent : BillingSendingStatus.NotSent);
            string filterString = string.Format(ResourceStrings.GetString2(146263), propertyName, typeof(BillingSendingStatus).FullName, status);
            column.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filterString);
        }
    }
}
