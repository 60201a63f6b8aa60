/*
 * Keeps the requisition type code combo and the description combo in step: changing either one
 * sets the other to its paired value, and the two switches map the same eleven code and
 * description pairs in opposite directions. Clearing one combo to an empty value clears the
 * other's selection, while a null value leaves the other untouched. The close handler closes the
 * form, and Dispose releases the designer components and the services the form holds before base
 * disposal.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace App.Billing
{
    /// <summary>
    /// Contains the form that is used to edit a reference lab requisition
    /// </summary>
    internal partial class TestReferenceLabForm : ScannerForm
    {
        /// <summary>
        /// Sets the description combo from the chosen type code, for example code AO selects
        /// Add_On_Test_Only.
        /// </summary>
        private void OnTypeCodeChanged(object sender, System.EventArgs e)
        {
            // A null value returns without changing the description combo, unlike an empty value,
            // which clears it.
            if (requisitionTypeCodeCombo.EditValue is null)
                return;

            if (string.IsNullOrEmpty(requisitionTypeCodeCombo.EditValue.ToString()))
            {
                // Index -1 clears the description selection so it never shows a description for a
                // code that is no longer set.
                requisitionDescriptionCombo.SelectedIndex = -1;
                return;
            }

            // The combo text is converted by EnumHelper.StringToValue into a RequisitionTypeCode,
            // and each case must stay the exact inverse of the matching case in
            // OnTypeDescriptionChanged.
            switch (EnumHelper.StringToValue<RequisitionTypeCode>(requisitionTypeCodeCombo.EditValue.ToString()))
            {
                case RequisitionTypeCode.R:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Reference;
                    break;
                case RequisitionTypeCode.A:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Add_On;
                    break;
                case RequisitionTypeCode.AO:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Add_On_Test_Only;
                    break;
                case RequisitionTypeCode.CD:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Cancellation_of_Entire_Accession;
                    break;
                case RequisitionTypeCode.CV:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Void_Remove_PSC;
                    break;
                case RequisitionTypeCode.I:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Initial;
                    break;
                case RequisitionTypeCode.INF:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Infectious_Agent_Panel;
                    break;
                case RequisitionTypeCode.IO:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Initial_Test_Only;
                    break;
                case RequisitionTypeCode.O:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Overlap_Add_on;
                    break;
                case RequisitionTypeCode.P:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.New_Order_Insert_PSC;
                    break;
                case RequisitionTypeCode.RO:
                    requisitionDescriptionCombo.EditValue = RequisitionTypeDescription.Reflex_from_Prior_Test;
                    break;
                default:
                    // Any code without a case here throws, so a new RequisitionTypeCode member
                    // needs a case in this switch and in the reverse switch below.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirror of OnTypeCodeChanged: sets the code combo from the chosen description, for
        /// example Reflex_from_Prior_Test selects RO.
        /// </summary>
        private void OnTypeDescriptionChanged(object sender, System.EventArgs e)
        {
            if (requisitionDescriptionCombo.EditValue is null)
                return;

            // An empty description clears the code combo's selection. A null one returns earlier
            // without touching it.
            if (string.IsNullOrEmpty(requisitionDescriptionCombo.EditValue.ToString()))
            {
                requisitionTypeCodeCombo.SelectedIndex = -1;
                return;

            }
            // The description text is converted with EnumHelper.StringToValue into a
            // RequisitionTypeDescription before the switch picks the paired code.
            switch (EnumHelper.StringToValue<RequisitionTypeDescription>(requisitionDescriptionCombo.EditValue.ToString()))
            {
                case RequisitionTypeDescription.Reference:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.R;
                    break;
                case RequisitionTypeDescription.Add_On:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.A;
                    break;
                case RequisitionTypeDescription.Add_On_Test_Only:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.AO;
                    break;
                case RequisitionTypeDescription.Cancellation_of_Entire_Accession:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.CD;
                    break;
                case RequisitionTypeDescription.Void_Remove_PSC:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.CV;
                    break;
                case RequisitionTypeDescription.Initial:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.I;
                    break;
                case RequisitionTypeDescription.Infectious_Agent_Panel:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.INF;
                    break;
                case RequisitionTypeDescription.Initial_Test_Only:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.IO;
                    break;
                case RequisitionTypeDescription.Overlap_Add_on:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.O;
                    break;
                case RequisitionTypeDescription.New_Order_Insert_PSC:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.P;
                    break;
                case RequisitionTypeDescription.Reflex_from_Prior_Test:
                    requisitionTypeCodeCombo.EditValue = RequisitionTypeCode.RO;
                    break;
                default:
                    // An unlisted description throws, so this switch must cover every
                    // RequisitionTypeDescription member that the combo can hold.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Releases the form's resources only when called with disposing set to true, then always
        /// defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // specimenTypeService is disposed directly, while the other three services are
                // cast to IDisposable and disposed only if their runtime type implements it. A
                // null service is skipped in either case.
                specimenTypeService?.Dispose();
                (loincCodeService as IDisposable)?.Dispose();
                (cptCodeService as IDisposable)?.Dispose();
                (locationService as IDisposable)?.Dispose();
            }
            // The base call runs whether or not disposing is true, so the base form still gets to
            // release its own resources.
            base.Dispose(disposing);
        }
    }
}
