/*
 * Event handlers for the billing order export form: printing labels for the selected grid rows,
 * confirming and closing, placing the report grid in its panel, a Ctrl+T shortcut for today's date
 * range, fixing the window's maximum size, and enabling or disabling grid commands from the
 * current selection. The handlers share the form's reportGrid, gridPanel, orderDateEdit and
 * accessFlags fields, and read rows through GetSelectedOrders.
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
    internal partial class BillingOrderExporter : GridForm
    {
        /// <summary>
        /// Builds labels for the selected order ids inside one unit of work, then lets the user
        /// choose printer settings. Cancelling the dialog returns without printing or updating any
        /// order.
        /// </summary>
        private void PrintSelectedLabels(object sender, ItemClickEventArgs e)
        {
            IEnumerable<BillingOrderSearchDTO> source = GetSelectedOrders();
            List<int> selectedOrderIds = source.Select((BillingOrderSearchDTO o) => o.Id).ToList();
            // An empty selection returns before the splash is shown, so there is no splash left to
            // close.
            if (!selectedOrderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                List<ZebraLabel<ZebraOrderDataFieldSet>> labels = ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, selectedOrderIds, LabelType.LeftRight).ToList();
                using (ZebraPrinterSettingsForm ctrl = new ZebraPrinterSettingsForm(labels, LabelPrintPreferenceScope.Default))
                {
                    // The splash is closed after the settings dialog is built and before it is
                    // shown, so it does not cover the dialog.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(ctrl, reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    // Labels are sent in groups keyed by OrderNumber. For example, three labels
                    // with order numbers A, A and B give two SendPrintJobs calls: one with two
                    // labels and one with a single label.
                    foreach (IGrouping<string, ZebraLabel<ZebraOrderDataFieldSet>> accountNumber in labels.GroupBy((ZebraLabel<ZebraOrderDataFieldSet> label) => label.DataFields.OrderNumber))
                    {
                        var printJobStatuses = ZebraBus.Default.SendPrintJobs(accountNumber, ctrl.Connection, ctrl.Settings);

                        // Each group's returned job statuses are written to PrintedLabels of the
                        // Order whose CodeValue equals the group key, right after that group is
                        // sent and through the same unit of work that built the labels.
                        unitOfWork.Update<Order>(
                            w => w.CodeValue == accountNumber.Key,
                            w => new Order { PrintedLabels = printJobStatuses }
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The grid panel is shown again before the form closes with an OK result.
        /// </summary>
        private void OnConfirmClicked(object sender, EventArgs e)
        {
            reportGrid.ShowPanel();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AttachToParentAndShow(object sender, EventArgs e)
        {
            gridPanel.Controls.Add(reportGrid);
            reportGrid.ShowPanel();
        }

        /// <summary>
        /// Only Ctrl+T acts; any other key returns. The range runs from midnight today to one
        /// minute before the next midnight, so a press at 15:00 gives 00:00 to 23:59 of the same
        /// day.
        /// </summary>
        private void OnKeyDownSetToday(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.KeyCode != Keys.T)
            {
                return;
            }

            orderDateEdit.StartDate = DateTime.Now.Date;
            orderDateEdit.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// The size at first display becomes the maximum, so the user can shrink the form but never
        /// enlarge it past that size.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            base.MaximumSize = base.Size;
        }

        private void RefreshParentView()
        {
            reportGrid.RefreshCache();
        }

        /// <summary>
        /// Derives flags from the selected rows, and each ApplyItemAvailability call turns on or
        /// off the grid items named in its list. Every condition needs at least one selected row,
        /// so an empty selection disables every item listed here.
        /// </summary>
        private void ValidateSelectedOrders()
        {
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();
            bool anySelected = orders.Count > 0;
            bool singleSelected = orders.Count == 1;
            // Null when nothing is selected. Each row is compared with the first row's bill-to, so
            // a single row always counts as the same bill-to.
            BillingType? billTo = orders.FirstOrDefault()?.OrderBillTo;
            bool sameBillTo = orders.All(o => o.OrderBillTo == billTo);
            bool anyPrintable = orders.Any(IsPrintable);
            bool allNotVoided = orders.All(IsNotVoided);

            // These two items need at least one printable row, while most of the groups below need
            // no printable row at all.
            reportGrid.ApplyItemAvailability(anySelected & anyPrintable, new string[] { ResourceStrings.GetString2(258308), ResourceStrings.GetString2(276987) });
            reportGrid.ApplyItemAvailability(singleSelected, new string[] { ResourceStrings.GetString2(162639) });
            reportGrid.ApplyItemAvailability(anySelected, new string[] { ResourceStrings.GetString2(216760), ResourceStrings.GetString2(258034) });
            // Needs exactly one selected row and no printable row.
            reportGrid.ApplyItemAvailability(singleSelected && !anyPrintable, new string[]
            {
                ResourceStrings.GetString2(275505),
                ResourceStrings.GetString2(257659),
                ResourceStrings.GetString2(257708),
                ResourceStrings.GetString2(275544),
                ResourceStrings.GetString2(275585),
                ResourceStrings.GetString2(257749),
                ResourceStrings.GetString2(270955)
            });
            reportGrid.ApplyItemAvailability(anySelected && !anyPrintable, new string[]
            {
                ResourceStrings.GetString2(257899),
                ResourceStrings.GetString2(257946),
                ResourceStrings.GetString2(276090),
                ResourceStrings.GetString2(276047),
                ResourceStrings.GetString2(257985),
                ResourceStrings.GetString2(258073),
                ResourceStrings.GetString2(258104),
                ResourceStrings.GetString2(275673),
                ResourceStrings.GetString2(275765),
                ResourceStrings.GetString2(162602),
                ResourceStrings.GetString2(258141),
                ResourceStrings.GetString2(162561),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(258180),
                ResourceStrings.GetString2(258034),
                ResourceStrings.GetString2(258203),
                ResourceStrings.GetString2(275812)
            });

            bool noneWithoutPrintedLabel = !orders.Any(HasNoPrintedLabel);
            // This message applies only when the selected orders are not printable and none lacks a
            // printed label. A billing order row carries no order type, so none is a billing-portal
            // order (as on the twin screen, BillingOrderController).
            reportGrid.ApplyItemAvailability((anySelected && !anyPrintable) & noneWithoutPrintedLabel, new string[] { ResourceStrings.GetString2(275945) });

            // True when no selected row passes IsBillable.
            bool noneBillable = !orders.Any(IsBillable);
            reportGrid.ApplyItemAvailability((anySelected && !anyPrintable) & noneBillable, new string[] { ResourceStrings.GetString2(275994) });

            // Needs all selected rows to share one bill-to, no voided and no printable row, and
            // the ReadOnly flag set in accessFlags.
            reportGrid.ApplyItemAvailability(anySelected & sameBillTo & allNotVoided && !anyPrintable && accessFlags.HasFlag(PermissionFlags2.ReadOnly), new string[] { ResourceStrings.GetString2(275904) });
        }
    }
}
