/*
 * Handles two batch actions on this form. Processing first warns on mismatched charge or invoice
 * checksums. When editing is allowed it then updates the visible rows. Otherwise it checks those
 * rows for missing information and creates invoices only when nothing is reported. Searching
 * rejected orders loads the ids of orders with patient responsibility, lets the user pick orders
 * in a dialog, and passes the picked ids through ExcludeConcurrentIdsAsync. It then adds the
 * invoices for the remaining ids to the grid and the selection. Each service is created for one
 * call, used through Task.Run and disposed when its using block ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private async void ProcessButton_Click(object sender, EventArgs e)
        {
            // A checksum mismatch only warns; answering Yes carries on exactly as if the totals
            // matched.
            if (HasInvalidChargeChecksum() || HasInvalidInvoiceChecksum())
            {
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.PatientResponsibility_BilliedNotMatch,
                        ReviewStage.Draft, MessageBoxButtons.YesNo,
                        "", this) == DialogResult.No)
                    return;
            }

            // In edit mode the visible rows are only updated and the method returns, so neither
            // the missing-info check nor invoice creation runs.
            if (isEditAllowed)
            {
                var args = new InvoiceLoadContext2
                {
                    Invoices = invoiceList.GetVisibleRows(),
                    Service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                        .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
                            .InvoicePatientService>()
                };
                // The await sits inside the using block, so the service is disposed only after the
                // background update has completed.
                using (args.Service)
                {
                    await Task.Run(args.UpdateInvoiceList);
                }
                return;
            }

            var
                rejectionContext = new InvoiceRejectionContext
                {
                    Invoices = invoiceList.GetVisibleRows(),
                    PatientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                        .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
                            .InvoicePatientService>()
                };

            using (rejectionContext.PatientService)
            {
                var result = await Task.Run(rejectionContext.RunMissingInfoCheckList);
                // Any missing-info row stops processing: no invoice is created whether or not the
                // report is opened.
                if (result.Any())
                {
                    // Yes opens the result rows as an xlsx validation report in a modeless window
                    // owned by the parent form.
                    if (MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoiceRejectionReport, null, ResourceStrings.GetString2(304792),
                            null, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.YesNo, "", this.ParentForm, SwitchState.Off) == DialogResult.Yes)
                    {
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.RequiredResultDTO>(result,
                            MIVITIX.Core.Shared.Enums.ReportTypeEnum.ValidationModule, MIVITIX.Core.Shared.Enums.ReportFormat.xlsx, null, null, null), this.ParentForm, true, true);
                    }

                    return;
                }

                // This is awaited inside the using block, so the patient service is not disposed
                // until invoice creation has finished.
                await CreateInvoicesAsync();
            }
        }

        private async void SearchRejectedOrders()
        {
            // The splash locks the parent form while the ids load and is closed before the modal
            // order dialog opens.
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725), null, false, true,
                ParentFormState.Locked);
            var orderLoad = new OrderLoadContext
            {
                ResponsibilityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
                        .InvoicePatientResponsabilityService>()
            };
            IEnumerable<int> orderIds;
            using (orderLoad.ResponsibilityService)
            {
                orderIds = await Task.Run(orderLoad.GetOrderPatientResponsibilityIds);
            }
            SplashHelper.CloseSplash(true);
            // The predicate captures the loaded id list, so the dialog offers only those orders;
            // an empty list matches no order.
            Expression<Func<BillingOrderSearchDTO, bool>> predicate = order => orderIds.Contains(order.Id);
            using (BillingOrderActions action = new BillingOrderActions(OrderStatus.ReadyForValidation, BillingStatus.Rejected, BillingType.Invoice, null, predicate, PermissionFlags2.FullAccess, false))
            {
                var dialogResult = WinFormsHelpers.ShowDialogTracked(action, this);
                // Ids are read whatever the dialog returned; if none were picked, nothing else
                // runs and no second splash is shown.
                var ids = action.GetOrderIds().ToArray();
                if (ids.Any())
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true,
                        ParentFormState.Locked);
                    var result = await ExcludeConcurrentIdsAsync(ids);
                    var args2 = new NonRequisitionFilter
                    {
                        OrderIds = result
                    };
                    var invoicePatientResponsabilities = args2.OrderIds;
                    // If ExcludeConcurrentIdsAsync left no ids, the else branch only closes the
                    // splash that was shown for it.
                    if (invoicePatientResponsabilities.Any())
                    {
                        // The grid rows are filtered against the chosen orders before the newly
                        // loaded invoices are added to it.
                        invoiceList.FilterRows(args2.MatchesNonRequisitionOrder);

                        var query = new NonRequisitionInvoiceQuery
                        {
                            Context = args2,
                            PatientResponsabilityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current
                                .Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
                                    .InvoicePatientResponsabilityService>()
                        };
                        using (query.PatientResponsabilityService)
                        {
                            var req = await Task.Run(query.LoadInvoices);
                            invoiceList.AddRange(req);

                            ApplyInvoiceFilter();
                            // All loaded invoices go into the grid, but only those that are not
                            // cancelled are passed on as selected.
                            UpdateSelectedInvoices(req.Where(DelegateCache.Instance.IsInvoiceNotCancelled).ToList());

                            // The second splash is closed on both branches, because it is shown
                            // before it is known whether any ids remain.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                    else
                    {
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
