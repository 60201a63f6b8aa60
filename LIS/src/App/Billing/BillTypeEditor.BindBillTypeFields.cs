/*
 * Connects a bill-type editor form to an EntityEditor binder for BillingBillType entities and
 * BillTypeDTO objects through one fluent call chain. The form's own methods are registered as
 * callbacks for DTO loading, row actions, reset, entity changes, reloads, result validation and
 * completion. Each editable property is paired with a form control and a reader from the shared
 * BillTypeGridHandlers instance. String properties go to text editors, enum properties to combo
 * boxes and the nullable clearing-house id to a lookup control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillTypeEditor : GridForm
    {
        private sealed partial class BillTypeGridClosure
        {
            #region Methods

            /// <summary>
            /// All configuration is applied to the passed binder through its chained methods, and
            /// nothing is returned, so the caller goes on using its own binder reference.
            /// </summary>
            internal void BindBillTypeFields(EntityEditor<BillingBillType, BillTypeDTO> binder)
            {
                // Owner is read once, so every control and callback registered below comes from
                // the same form instance.
                var owner = c50abcbd1abb5bf767d7d5b8bfedaf1c1.Owner;

                // Code is registered twice: first through BindControl on the description editor,
                // then through BindValue with a reader, while every other property uses BindValue
                // only. The ordering callback at the end is created on first use and stored in
                // ApplyOrdering, so later calls pass that same delegate instance rather than a new
                // one.
                binder.AddHeaderControls(new Control[] { owner.descriptionEditor })
                    .AddToolbarControls(new Control[] { owner.entityGrid, owner.removeQuantityButton })
                    .OnDtoLoaded(new Action<BillTypeDTO>(owner.PopulateForm))
                    .AddRowAction(new Action<BillingBillType, bool>(owner.ApplyFormToEntity))
                    .AddEventHandler(new Action<object, EventArgs>(owner.ResetForm), true)
                    .OnEntityChanged(new Action<BillingBillType>(owner.SyncBillType))
                    .AddChangeHandler(new Action<BillingBillType>(owner.ReloadBillType))
                    .OnResultLoaded(new Action<ValidationState>(owner.ValidateRequiredFields))
                    //simple textbox edit
                    .BindControl(z => z.Code, owner.descriptionEditor, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(z => z.Code, owner.descriptionEditor, BillTypeGridHandlers.Instance.ReadEditorTextB)
                    .BindValue<string, MaskedTextEditor>(z => z.Name, owner.taxToggle, BillTypeGridHandlers.Instance.ReadCellTextJ)
                    .BindValue<string, MaskedTextEditor>(z => z.TOS, owner.subtotalToggle, BillTypeGridHandlers.Instance.ReadCellTextK)
                    .BindValue<string, MaskedTextEditor>(z => z.POS, owner.totalToggle, BillTypeGridHandlers.Instance.ReadCellTextL)
                    .BindValue<string, MaskedTextEditor>(z => z.InterchangeReceiverId, owner.patientEditor, BillTypeGridHandlers.Instance.ReadCellTextM)
                    .BindValue<string, MaskedTextEditor>(z => z.InterchangeSenderId, owner.numberingToggle, BillTypeGridHandlers.Instance.ReadCellTextN)
                    .BindValue<string, MaskedTextEditor>(z => z.ApplicationReceiverCode, owner.payerEditor, BillTypeGridHandlers.Instance.ReadCellTextO)
                    .BindValue<string, MaskedTextEditor>(z => z.ApplicationSenderCode, owner.guarantorEditor, BillTypeGridHandlers.Instance.ReadCellTextP)
                    .BindValue<string, MaskedTextEditor>(z => z.ProviderId, owner.footerToggle, BillTypeGridHandlers.Instance.ReadCellTextQ)
                    .BindValue<string, MaskedTextEditor>(z => z.SubmitterId, owner.headerToggle, BillTypeGridHandlers.Instance.ReadCellTextR)
                    .BindValue<BillingPaymentLevel, ComboBoxEdit>(z => z.PaymentLevel, owner.typeComboBox, BillTypeGridHandlers.Instance.ReadPaymentLevelB)
                    .BindValue<BillingFormat, ComboBoxEdit>(z => z.Format, owner.billingFormatCombo, BillTypeGridHandlers.Instance.ReadBillingFormatB)
                    .BindValue<BillingClaimIndicator, ComboBoxEdit>(z => z.ClaimIndicator, owner.claimIndicatorCombo, BillTypeGridHandlers.Instance.ReadClaimIndicatorB)
                    .BindValue<int?, SearchLookUpControl>(z => z.ClearingHouseId, owner.clearingHouseGrid, BillTypeGridHandlers.Instance.ReadRowKeyB)
                    //loading
                    .OnCompleted(new Action<bool>(owner.ApplyEditMode))
                    .OnQueryBuilt(ApplyOrdering ?? (ApplyOrdering = new Action<EntityGrid<BillingBillType, BillTypeDTO>>(PopulateBillTypeGrid)));
            }

            #endregion
        }
    }
}
