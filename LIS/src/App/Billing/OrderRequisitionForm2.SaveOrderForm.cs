/*
 * Validates an order requisition before it is saved, fills the order panel with its tests and
 * opens the form as a tracked modal dialog. The form's state ties these steps together: isDirty
 * decides both whether InitializeTestsAsync refreshes data and whether the date and
 * duplicate-order checks run in SaveOrderFormPrivate. The patient and test checks use
 * requisitionHeader and orderModel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Forms.Orders.Enums;
using LIS.Forms.Main;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// When isDirty is set, no refresh happens and the panel is filled from the
        /// requisitionTests already held.
        /// </summary>
        private async Task InitializeTestsAsync()
        {
            if (!isDirty)
            {
                await RefreshDataAsync();
            }

            var tests = requisitionTests.Select(ToRequisitionTestItem).AsQueryable();
            orderPanel.SetTests(tests);
        }

        /// <summary>
        /// Returns true only when saving may proceed; any Cancel, No or failed check returns false.
        /// The patient and test checks run whether or not the form is dirty.
        /// </summary>
        private async Task<bool> SaveOrderFormPrivate()
        {
            if (!isDirty)
            {
                var warningMessage = "";
                var showWarning = false;

                // Only the date parts are compared, so an order date of yesterday at 23:59 warns,
                // while today at 00:01 does not.
                if (orderDateValue.Value.HasValue && orderDateValue.Value.Value.Date != DateTime.Now.Date)
                {
                    warningMessage = warningMessage + Resources.OrderDateNotToday + System.Environment.NewLine;
                    showWarning = true;
                }

                // A null collectionDateValue, or a null Value, makes the lifted comparison false,
                // so no warning is added.
                if (collectionDateValue?.Value > DateTime.Now)
                {
                    warningMessage = warningMessage + Resources.OrderCollectionDateFuture + System.Environment.NewLine;
                    showWarning = true;
                }

                if (firstTimestamp?.Value > DateTime.Now)
                {
                    warningMessage = warningMessage + Resources.OrderReceivedDateFuture + System.Environment.NewLine;
                    showWarning = true;
                }

                // The warnings build up one per line, so a single OK/Cancel prompt covers all of
                // them.
                if (showWarning)
                {
                    if (MessageDialogs.ShowMessage(warningMessage, "", ResourceStrings.GetString2(137237),
                            ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.OKCancel, "",
                            this, SwitchState.Off) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                // Check if matching record exists.
                var orderBroker = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
                var testIds = orderModel.ActiveTestIds;
                // Only reached when no warnings are shown or the user chose OK. The matching check
                // is skipped when orderDateValue has no value.
                var dateOnly = orderDateValue.Value;
                // The local orderId hides the field of the same name, so the field is reached
                // through this.orderId.
                int? orderId = dateOnly.HasValue ? orderBroker.GetExistsOrder(patientId, dateOnly.Value, testIds, this.orderId) : null;
                if (orderId != null)
                {
                    using (var messageDialog = new MessageDialog2(Resources.LISCaption + " " + Resources.CaptionWarning, Resources.OrderExists, MessageBoxButtons.YesNoCancel, SystemIcons.Warning, ResourceStrings.GetString2(304792), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(358842), null, null, SwitchState.Off))
                    {
                        var messageResult = messageDialog.ShowOwnedDialog(this);
                        // Yes opens the matching order and Cancel (or closing the dialog) stops the
                        // save. No falls through and the save continues.
                        switch (messageResult) {
                            case DialogResult.Yes:
                                using (var orderForm = new OrderRequisitionForm2())
                                {
                                    // The matching order opens in a separate form instance, which
                                    // is disposed once ShowOrder completes.
                                    await orderForm.ShowOrder(null, OrderEditSource.Default, (int)orderId, true);
                                }

                                return false;

                            case DialogResult.Cancel: return false;
                        }
                    }
                }
            }

            // A PatientId of 0 is treated as no patient and blocks the save.
            if (requisitionHeader.PatientId == 0)
            {
                var result = MessageDialogs.ShowMessage(Resources.OrderAlertMissingPatient, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }

            var distinctTests = orderModel.GetTests().ToList();
            if (!distinctTests.Any())
            {
                // With no tests, answering Yes lets the save go ahead with an empty test list.
                if (MessageDialogs.ShowMessage(Resources.NoTest, ReviewStage.Approved, MessageBoxButtons.YesNo, "", this)
                    == DialogResult.No)
                {
                    return false;
                }
            }
            else if (distinctTests.GroupBy(x => x.Id)
                         .Any(g => g.Where(x => x.TestType != MIVITIX.Core.Shared.Enums.TestType.DynamicTest && (x.ChildrenIds?.Count ?? 0) < 2).Count() > 1))
            {
                MessageDialogs.ShowMessage(Resources.OrderRequisitionFormErrorDuplicateTest, ReviewStage.Submitted,
                    MessageBoxButtons.OK, ResourceStrings.GetString2(399837), this);
                return false;
            }

            return true;
        }

        public async Task OpenOrderForm(int requisitionId, Form requestedBy = null)
        {
            // The form is reset first, so no data from an earlier requisition remains when the new
            // one is loaded.
            ResetForm();

            await PopulateRequisition(requisitionId);
            // The owner is requestedBy when one is given; otherwise the form owns itself. After
            // the dialog closes, either the caller or the main form is activated again.
            if (requestedBy != null)
            {
                WinFormsHelpers.ShowDialogTracked(this, requestedBy);
                requestedBy.Activate();
            }
            else
            {
                WinFormsHelpers.ShowDialogTracked(this, this);

                ExpressMainForm.Instance.Activate();
            }
        }
    }
}
