// Another version's members of TransactionActions: they use ReviewTransaction, RefreshTransaction and ReprocessTransaction, which exist nowhere; nothing in the program calls or wires them. Out of the build (README).
using AutoMapper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        private async void SaveClick(object sender, EventArgs e)
        {
            TransactionSearchDTO transaction = GetSelectedTransactions().FirstOrDefault();

            if (transaction == null)
                return;

            // Each transaction type maps to exactly one step; Reversal does nothing, and an
            // unlisted type throws before the grid is reset.
            switch (transaction.Type)
            {
                case BillingTransactionType.CreditMemo:
                    // These calls are not awaited, so ResetSession can run before they finish.
                    this.BillTransaction(transaction);
                    break;
                case BillingTransactionType.Refund:
                    this.BillTransaction(transaction, false);
                    break;
                case BillingTransactionType.InitialCharge:
                    this.ReviewTransaction(transaction);
                    break;
                case BillingTransactionType.Payment:
                    await this.AwaitTransactionAsync(transaction);
                    break;
                case BillingTransactionType.Adjustment:
                    this.RefreshTransaction(transaction);
                    break;
                case BillingTransactionType.VoidPayment:
                    await this.ProcessTransactionAsync(transaction);
                    break;
                case BillingTransactionType.VoidCharge:
                    this.ReprocessTransaction(transaction);
                    break;
                case BillingTransactionType.Reversal:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Runs after every handled type, including Reversal, so the grid always reloads after
            // a save.
            this.ResetSession();
        }

        private async Task ProcessTransactionAsync ( TransactionSearchDTO transaction ) {
            await this.BillTransactionTask(transaction);
        }

        private async Task AwaitTransactionAsync ( TransactionSearchDTO transaction ) {
            await this.BillTransactionTask(transaction);
        }
    }
}
