/*
 * Voids the transactions selected in the grid binding after the user enters a comment. The comment
 * is wrapped with the billing-window origin, the current time and the current user. It is then
 * sent with the selected row ids to the invoice client service in one call, and the account is
 * refreshed afterwards. A splash form covers the dialog setup and closes before the dialog opens.
 * A second splash covers the save and is closed in a finally block, so a failing call still
 * removes it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        #region Methods

        async void ExecuteVoidInvoiceOrPayment()
        {
            // Nothing happens when no row is selected; otherwise every selected row's Id is voided
            // together.
            var selectedMasters = transactionsBinding.GetRows().ToList();

            if (selectedMasters.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Voiding, LIS.Properties.Resources.Invoice, false, false, ParentFormState.Locked);

                string comments;

                using (CommentDialog formComments = new CommentDialog { Text = ResourceStrings.GetString2(401311) })
                {
                    formComments.SetCommentType(ButtonComments.TypeComment.Comment);
                    formComments.SetFormattedText(LIS.Properties.Resources.Comments);
                    // The splash is closed before the modal dialog is shown so it does not sit
                    // over the comment entry.
                    SplashHelper.CloseSplash(true);

                    // Cancelling the dialog exits before any service call, so nothing is voided
                    // and the account is not refreshed.
                    if (WinFormsHelpers.ShowDialogTracked(formComments, this) != DialogResult.OK)
                    {
                        return;
                    }

                    comments = formComments.GetFormattedText();
                }


                InternalCommentDTO commentDTO = new InternalCommentDTO
                {
                    Origin = LocationType.BillingWindow,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = comments
                };

                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Voiding, LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);


                var masterIds = selectedMasters.Select(item => item.Id).ToList();

                try
                {
                    if (masterIds.Any())
                    {
                        // The service is disposed right after the single VoidInvoices call; an
                        // exception from it propagates once the finally block has closed the
                        // splash.
                        using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                            services.VoidInvoices(masterIds, commentDTO);
                    }
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }

                // The account is refreshed only when the void call returns without throwing.
                RefreshAccount();
            }
        }
        #endregion
    }
}
