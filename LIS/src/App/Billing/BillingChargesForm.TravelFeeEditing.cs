/*
 * Edits travel fees through a TravelFeeForm2 dialog, resets and enables the billing editors, and
 * checks the required fields before submission. Both edit handlers pick the dialog's fee type from
 * the selected row. On OK they copy the picked fee's identity only when its id changed, then
 * always copy the billing units. The badge flags set by DisableBillingEditors and
 * SetSecondaryEnabled decide which loaders ValidateRequiredFields treats as required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

using TravelFeeType = MIVITIX.Core.Shared.Enums.TravelFeeType;

namespace App.Billing
{
    internal partial class BillingChargesForm : ScannerForm
    {
        /// <summary>
        /// Handles editing when the travel fee form shows exactly one available item; zero or
        /// several items return without opening the dialog.
        /// </summary>
        private void EditSingleTravelFee(object sender, EventArgs e)
        {
            var items = travelFeeForm.AvailableItems.ToList();
            if (items.Count != 1)
            {
                return;
            }

            var selected = items.FirstOrDefault() as TravelFeeVM;
            // A row whose Type is anything but None opens as OutOfPocket; a null row or a None
            // type opens as Included.
            var feeType = selected != null && selected.Type != BillingTravelFeeType.None ? TravelFeeType.OutOfPocket : TravelFeeType.Included;
            using (var view = new TravelFeeForm2(feeType, selected != null ? selected.TravelFeeId : null))
            {
                if (WinFormsHelpers.ShowDialogTracked(view, this) != DialogResult.OK)
                {
                    return;
                }

                // Code, name, type and the active flag are overwritten only when a different fee
                // was picked, so re-confirming the same fee keeps the row as is.
                if (selected == null || selected.TravelFeeId != view.TravelFeeId)
                {
                    if (selected == null)
                    {
                        selected = new TravelFeeVM();
                    }

                    selected.TravelFeeId = view.SelectedFee.Id;
                    selected.Code = view.SelectedFee.Code;
                    selected.Name = view.SelectedFee.Name;
                    selected.Type = view.SelectedFee.Type;
                    selected.Active = true;
                }

                // Billing units are copied on every OK, even when the fee is unchanged.
                selected.BillingUnits = view.BillingUnits;

                travelFeeForm.RefreshData2();
            }
        }

        /// <summary>
        /// Handles a selection event: the first non-null selected row seeds the dialog, and the
        /// handler rewrites the event's selection and cancel flag from the outcome.
        /// </summary>
        private void EditSelectedTravelFees(object sender, SelectionEventArgs2 e)
        {
            var selectedItems = e.Selected.Cast<TravelFeeVM>();
            var selected = selectedItems.FirstOrDefault(x => x != null);
            var feeType = selected != null && selected.Type != BillingTravelFeeType.None ? TravelFeeType.OutOfPocket : TravelFeeType.Included;
            int? travelFeeId = selected != null ? selected.TravelFeeId : null;
            using (var view = new TravelFeeForm2(feeType, travelFeeId))
            {
                if (WinFormsHelpers.ShowDialogTracked(view, this) != DialogResult.OK)
                {
                    // On cancel, the selection event is cancelled only when the originally
                    // selected fee id is not yet in the list, so a new selection never proceeds
                    // unedited.
                    e.Cancel = !travelFeeForm.Items.Cast<TravelFeeVM>().Any(x => x.TravelFeeId == travelFeeId);

                    return;
                }

                if (selected == null || selected.TravelFeeId != view.TravelFeeId)
                {
                    if (selected == null)
                    {
                        selected = new TravelFeeVM();
                    }

                    selected.TravelFeeId = view.SelectedFee.Id;
                    selected.Code = view.SelectedFee.Code;
                    selected.Name = view.SelectedFee.Name;
                    selected.Type = view.SelectedFee.Type;
                    selected.Active = true;
                }

                selected.BillingUnits = view.BillingUnits;
                // The event's selection becomes only the edited row, so any other selected rows
                // are dropped.
                e.Selected = new List<object> { selected };

                // Cancels when a row with this fee id already exists in the list. For example,
                // picking fee 7 while 7 is listed cancels the selection instead of adding a second
                // row.
                e.Cancel = travelFeeForm.Items.Cast<TravelFeeVM>().Any(x => x.TravelFeeId == selected.TravelFeeId);
            }
        }

        private void ResetEditors(object sender, EventArgs e)
        {
            // Sets the billing type radio back to BillingType's default value before the loaders
            // drop their pending edits.
            billingTypeRadio.EditValue = default(BillingType);
            billTypeLoader.CancelEdit();
            payerLoader.CancelEdit();
            clientLoader.CancelEdit();
            patientLoader.CancelEdit();
            primaryResettable.CommitSelection();
            glassFeeGrid.CommitSelection();
            travelFeeForm.ClearSelection();
            gridEditEntities.Clear();
        }

        /// <summary>
        /// Hiding both badges also removes the bill type and payer requirements from
        /// ValidateRequiredFields.
        /// </summary>
        private void DisableBillingEditors()
        {
            billingUnitsRequired.BadgeVisible = false;
            additionalFeesToggle.BadgeVisible = false;
            billTypeLoader.Enabled = false;
            payerLoader.Enabled = false;
            billTypeLoader.CancelEdit();
            payerLoader.CancelEdit();
        }

        /// <summary>
        /// The payer loader is required only while it is enabled. Disabling it also discards its
        /// pending edit.
        /// </summary>
        private void SetSecondaryEnabled(bool enable)
        {
            additionalFeesToggle.BadgeVisible = enable;
            payerLoader.Enabled = enable;
            if (!enable)
            {
                payerLoader.CancelEdit();
            }
        }

        private bool ValidateRequiredFields()
        {
            // Errors from an earlier run are cleared first, so only fields that are still missing
            // show an error.
            ClearFieldError(billTypeLoader);
            ClearFieldError(payerLoader);
            ClearFieldError(clientLoader);
            ClearFieldError(patientLoader);

            // Every check runs without returning early, so all missing fields are flagged in one
            // pass.
            var isValid = true;
            if (billingUnitsRequired.BadgeVisible)
            {
                if (!billTypeLoader.SelectedId.HasValue)
                {
                    SetFieldError(billTypeLoader, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (additionalFeesToggle.BadgeVisible)
            {
                if (!payerLoader.SelectedId.HasValue)
                {
                    SetFieldError(payerLoader, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            // The patient fees badge makes the client loader required. The patient loader's error
            // is cleared above but never set here.
            if (patientFeesToggle.BadgeVisible)
            {
                if (!clientLoader.SelectedId.HasValue)
                {
                    SetFieldError(clientLoader, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            return isValid;
        }
    }
}
