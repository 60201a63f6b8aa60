/*
 * Backs the buttons and shortcuts of a toxicology order filter form: printing specimen labels for
 * the listed orders, OK and Cancel, a Ctrl+T shortcut that sets the date filter to today, and
 * returning the listed order ids. Label printing uses one unit of work for the whole flow: it
 * builds the labels, shows a printer settings dialog, sends one job per label category and writes
 * each returned count back to the matching orders.
 */
namespace App.Billing
{
    using System;

    using System.Collections.Generic;

    using System.Linq;

    using System.Windows.Forms;

    using DevExpress.XtraBars;

    using DevExpress.XtraSplashScreen;

    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private void OnPrintLabelsClicked(object sender, ItemClickEventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).ToList();
            // With no orders listed, it returns before the splash or any database work.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var unitOfWork = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create())
            {
                var labels = ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, orderIds, global::MIVITIX.Core.Shared.Enums.LabelType.Specimen).ToList();

                using (var settingsForm = new ZebraPrinterSettingsForm(labels, global::MIVITIX.Core.Shared.Enums.LabelPrintPreferenceScope.User))
                {
                    // The splash is closed before the modal settings dialog opens. Any result
                    // other than OK returns without printing or updating orders.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(settingsForm, gridEditor.ParentForm) != DialogResult.OK)
                    {
                        return;
                    }

                    foreach (var group in labels.GroupBy(x => x.Category))
                    {
                        // Each label group is sent as one job, and the count it returns is then
                        // stored on the orders whose CodeValue equals that group's category (the order code).
                        var printed = global::MIVITIX.LIS.Zebra.Thermal.Printing.ZebraBus.Default.SendPrintJobs(group, settingsForm.Connection, settingsForm.Settings);

                        // Every order whose CodeValue matches the group key gets PrintedLabels set
                        // to that group's returned count.
                        unitOfWork.Update<global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>(x => x.CodeValue == group.Key, _ => new global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order
                        {
                            PrintedLabels = printed,
                        });
                    }
                }
            }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // OK closes the full form and sets DialogResult to OK. Cancel only closes the full
            // form and leaves DialogResult unset.
            gridEditor.CloseFullForm();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            gridEditor.CloseFullForm();
        }

        private void OnTodayShortcutKeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.KeyCode != Keys.T)
            {
                return;
            }

            this.UnitSearchFilter.StartDate = DateTime.Now.Date;
            // This gives today 00:00 through today 23:59, so the whole current day is covered.
            this.UnitSearchFilter.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Fixing MaximumSize to the size at first show stops the form from growing past it.
            this.MaximumSize = this.Size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            // gridEditor is disposed even when disposing is false.
            this.gridEditor.Dispose();

            base.Dispose(disposing);
        }

        #region Exposed Members

        public IEnumerable<int> GetOrderIds()
        {
            // The list is a snapshot of the current items. The ids are projected from it lazily.
            var orders = this.toxicologyOrders.GetItems().ToList();
            if (!orders.Any())
            {
                return Enumerable.Empty<int>();
            }

            return orders.Select(x => x.Id);
        }

        #endregion
    }
}
