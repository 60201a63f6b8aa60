/*
 * Wires the bill type form to a generic entity editor. LoadListData puts the form, the bill type
 * query and a projection to DTOs into a BillTypeGridContext, and that context's Bind registers
 * everything on the editor in one fluent chain. The chain adds header and toolbar controls, then
 * lifecycle callbacks that route back to the form's own methods. It then binds each entity
 * property to a form control with a reader from BillTypeGridHandlers.Instance, and ends with
 * completion and query hooks.
 */
namespace App.Billing
{
    using System;
    using System.Windows.Forms;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.Domain.Data.Entities.Billing;

    internal partial class BillTypeEditor : GridForm
    {
        /// <summary>
        /// Binds the bill type fields and the grid query (bill types projected to DTOs) to the
        /// editor.
        /// </summary>
        private void LoadListData(EntityEditor<BillingBillType, BillTypeDTO> editor, System.Linq.IQueryable<BillingBillType> billTypes, Func<System.Linq.IQueryable<BillingBillType>, System.Linq.IQueryable<BillTypeDTO>> projection)
        {
            // The context is created and bound in one expression and is not stored by the form, so
            // anything needed later must reach the editor through the registrations Bind makes.
            new BillTypeGridContext { Owner = this, BillTypes = billTypes, ProjectToDto = projection }.Bind(editor);
        }

        private sealed partial class BillTypeGridContext
        {
            /// <summary>
            /// Owner must be set before Bind runs, because every control and callback passed to the
            /// editor is taken from it.
            /// </summary>
            internal void Bind(EntityEditor<BillingBillType, BillTypeDTO> editor)
            {
                // The calls are chained, so they run in the order written. Code is attached to
                // descriptionEditor twice: first through BindControl, then through BindValue with
                // ReadEditorText. Each BindValue pairs a property selector with a control and a
                // reader; for example, PaymentLevel comes from typeComboBox through
                // ReadPaymentLevel, and ClearingHouseId from clearingHouseGrid through ReadRowKey.
                // OnQueryBuilt hands the built grid to SortBillTypes last.
                editor
                    .AddHeaderControls(new Control[] { Owner.descriptionEditor })
                    .AddToolbarControls(new Control[] { Owner.entityGrid, Owner.removeQuantityButton })
                    .OnDtoLoaded(new Action<BillTypeDTO>(Owner.PopulateForm))
                    .AddRowAction(new Action<BillingBillType, bool>(Owner.ApplyFormToEntity))
                    .AddEventHandler(new Action<object, EventArgs>(Owner.ResetForm), true)
                    .OnEntityChanged(new Action<BillingBillType>(Owner.SyncBillType))
                    .AddChangeHandler(new Action<BillingBillType>(Owner.ReloadBillType))
                    .OnResultLoaded(new Action<ValidationState>(Owner.ValidateRequiredFields))
                    .BindControl(billType => billType.Code, Owner.descriptionEditor, "", false, "", false, false)
                    .BindValue(billType => billType.Code, Owner.descriptionEditor, BillTypeGridHandlers.Instance.ReadEditorText)
                    .BindValue(billType => billType.Name, Owner.taxToggle, BillTypeGridHandlers.Instance.ReadCellText)
                    .BindValue(billType => billType.TOS, Owner.subtotalToggle, BillTypeGridHandlers.Instance.ReadCellTextB)
                    .BindValue(billType => billType.POS, Owner.totalToggle, BillTypeGridHandlers.Instance.ReadCellTextC)
                    .BindValue(billType => billType.InterchangeReceiverId, Owner.patientEditor, BillTypeGridHandlers.Instance.ReadCellTextD)
                    .BindValue(billType => billType.InterchangeSenderId, Owner.numberingToggle, BillTypeGridHandlers.Instance.ReadCellTextE)
                    .BindValue(billType => billType.ApplicationReceiverCode, Owner.payerEditor, BillTypeGridHandlers.Instance.ReadCellTextF)
                    .BindValue(billType => billType.ApplicationSenderCode, Owner.guarantorEditor, BillTypeGridHandlers.Instance.ReadCellTextG)
                    .BindValue(billType => billType.ProviderId, Owner.footerToggle, BillTypeGridHandlers.Instance.ReadCellTextH)
                    .BindValue(billType => billType.SubmitterId, Owner.headerToggle, BillTypeGridHandlers.Instance.ReadCellTextI)
                    .BindValue(billType => billType.PaymentLevel, Owner.typeComboBox, BillTypeGridHandlers.Instance.ReadPaymentLevel)
                    .BindValue(billType => billType.Format, Owner.billingFormatCombo, BillTypeGridHandlers.Instance.ReadBillingFormat)
                    .BindValue(billType => billType.ClaimIndicator, Owner.claimIndicatorCombo, BillTypeGridHandlers.Instance.ReadClaimIndicator)
                    .BindValue(billType => billType.ClearingHouseId, Owner.clearingHouseGrid, BillTypeGridHandlers.Instance.ReadRowKey)
                    .OnCompleted(new Action<bool>(Owner.ApplyEditMode))
                    .OnQueryBuilt(new Action<EntityGrid<BillingBillType, BillTypeDTO>>(SortBillTypes));
            }
        }
    }
}
