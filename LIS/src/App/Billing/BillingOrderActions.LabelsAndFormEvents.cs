/*
 * Handles label printing, closing, shortcut keys and disposal for the order-actions form. Label
 * printing takes the ids of the orders in the search source and builds specimen labels within one
 * unit of work. The user then picks printer settings, the labels are sent one order number at a
 * time, and each order's printed flag records whether its group was sent. Confirm and cancel both
 * close the grid editor's full form, but only confirm sets an OK result and closes this form.
 * Ctrl+T sets the date filter to today and Ctrl+Enter runs the search.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private void PrintOrderLabels(object sender, ItemClickEventArgs e)
        {
            var orderIds = orderSearchSource.GetItems().Select(s => s.Id).ToList();

            // With no orders the method returns before the splash or the unit of work is opened.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                List<ZebraLabel<ZebraOrderDataFieldSet>> labels = ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, orderIds, LabelType.Specimen).ToList();

                using (var printOptionsDialogForm = new ZebraPrinterSettingsForm(labels, LabelPrintPreferenceScope.Default))
                {
                    // The splash closes once the labels are built and before the modal settings
                    // dialog is shown.
                    SplashHelper.CloseSplash(true);

                    DialogResult printOptionsDialogResult = WinFormsHelpers.ShowDialogTracked(printOptionsDialogForm, gridEditor.ParentForm);

                    // Any result other than OK leaves every order's PrintedLabels value unchanged.
                    if (printOptionsDialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // Grouping by order number gives one print call per order, so three labels
                    // spread over two orders make two SendPrintJobs calls.
                    var labelGroups = labels.GroupBy(g => g.DataFields.OrderNumber);

                    foreach (var labelGroup in labelGroups)
                    {
                        bool wasSavedPrinted = ZebraBus.Default.SendPrintJobs(labelGroup, printOptionsDialogForm.Connection, printOptionsDialogForm.Settings);

                        // Orders are matched by CodeValue against the group's order number, and
                        // the send result is written as-is, so a failed send stores false.
                        unitOfWork.Update<Order>(o => o.CodeValue == labelGroup.Key, o => new Order()
                        {
                            PrintedLabels = wasSavedPrinted
                        });
                    }
                }
            }
        }

        private void ConfirmAndClose(object sender, EventArgs e)
        {
            gridEditor.CloseFullForm();
            // Only this path sets an OK result, because OnCancelClick closes the grid editor's
            // form without setting one.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            gridEditor.CloseFullForm();
        }

        public IEnumerable<int> GetOrderIds()
        {
            var sources = orderSearchSource.GetItems().ToList();

            // An empty source gives an empty sequence; otherwise the ids are selected lazily from
            // the copied list.
            if (!sources.Any())
                return Enumerable.Empty<int>();

            return sources.Select(s => s.Id);
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Capping the maximum size at the first shown size keeps the form from growing beyond
            // it.
            this.MaximumSize = this.Size;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            // The grid editor is disposed whether disposing is true or false.
            gridEditor.Dispose();
            base.Dispose(disposing);
        }

        private void SetTodayDateRange(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.KeyCode != Keys.T)
            {
                return;
            }

            SearchTextFilter.StartDate = DateTime.Now.Date;
            // The range runs from midnight to 23:59 of the current day.
            SearchTextFilter.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        private void HandleShortcutKeys(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.T)
                {
                    SearchTextFilter.StartDate = DateTime.Now.Date;
                    SearchTextFilter.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
                }
            }

            // The two checks are independent: Ctrl+T sets today's range and Ctrl+Enter clicks the
            // search button.
            if (e.Control)
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.searchButton.PerformClick();
                }
            }
        }
    }
}
