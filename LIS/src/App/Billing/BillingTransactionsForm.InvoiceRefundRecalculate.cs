/*
 * Handles the invoice, refund and recalculate actions for a transaction row of the billing grid.
 * CreateInvoice shows a splash screen, picks an invoice dialog based on who is billed, and closes
 * the splash once that dialog is built, before showing it modally. Refund and RefundRow both hand
 * the row to RefundTransactionAsync. The two Recalculate overloads run SingleBillingFlow, either
 * as a progress run or as a final run.
 */
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        #region Methods

        /// <summary>
        /// The splash is shown before any await, so it stays visible while the chosen invoice form
        /// loads asynchronously.
        /// </summary>
        private async void CreateInvoice(TransactionSearchDTO objDTO)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401433), false, false, ParentFormState.Locked);

            switch (objDTO.BillTo) 
            {
                case BillingType.Facility:
                {
                    // The using block disposes the dialog once ShowDialogTracked returns. The same
                    // pattern repeats in every branch.
                    using (var frmActions = await InvoiceForm2.CreateAsync(objDTO.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frmActions, this);
                    }

                    break;
                }
                case BillingType.Insurer:
                {
                    using (var frmActions = await InvoiceInsuranceForm.CreateAsync(objDTO.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frmActions, this);
                    }

                    break;
                }
                case BillingType.Patient:
                {
                    // Patient billing splits on the responsibility flag: when it is true,
                    // InvoiceForm is created; otherwise InvoiceForm3 goes through ConfirmAsync.
                    if (objDTO.PatientResponsability)
                    {
                        using (var frmActions = await InvoiceForm.CreateAsync(objDTO.Id))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(frmActions, this);
                        }

                        break;
                    }
                    else 
                    {
                        using (var frmActions = await InvoiceForm3.ConfirmAsync(objDTO.Id))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(frmActions, this);
                        } 
                    }

                    break;
                }
                // When BillTo has no matching form, the splash still has to be closed here, or it
                // would remain on screen.
                default:
                {
                    SplashHelper.CloseSplash(true);
                    break;
                }
            }
        }
        
        private async Task Refund(TransactionSearchDTO row)
        {
            await RefundTransactionAsync(row);
        }

        /// <summary>
        /// A progress recalculation, where the caller decides whether partial results are allowed.
        /// </summary>
        private async Task Recalculate(TransactionSearchDTO row, bool partialResults) 
        {
            await SingleBillingFlow(row, BillingTransactionType.Progress, partialResults);
        }

        private async Task RefundRow(TransactionSearchDTO row)
        {
            await RefundTransactionAsync(row);
        }

        /// <summary>
        /// A final recalculation, which always passes false for partial results.
        /// </summary>
        private async Task Recalculate(TransactionSearchDTO row)
        {
            await SingleBillingFlow(row, BillingTransactionType.Final, false);
        }
        #endregion
    }
}
