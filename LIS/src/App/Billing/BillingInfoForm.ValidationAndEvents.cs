/*
 * Checks the billing form's insured and payer fields and handles its edit events.
 * ValidateBillingFields marks each failing control through SetFieldError and records the outcome
 * on the ValidationState it is passed. Recommended fields set HasWarnings and required fields set
 * HasErrors. The recommended checks depend on requiredInfo and the payer check depends on
 * isLoading. OnBillTypeChanging sets both when a bill type is chosen, so validation follows the
 * most recent bill type. The reset, load and checkbox handlers refill the insured fields from the
 * patient through ApplyPatientToInsured.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing {
    internal partial class BillingInfoForm : GridForm {

        /// <summary>
        /// Runs every check without stopping at the first failure, so several controls can be
        /// marked at once and both flags can end up set. Warnings are marked with
        /// ReviewStage.Approved and errors with ReviewStage.Submitted. The state flags are only set
        /// to true here and are never cleared.
        /// </summary>
        private void ValidateBillingFields(ValidationState state)
        {
            
            // If required information is defined, verify the recommended fields like Insurance Plan or Insurance Group
            if (requiredInfo != null)
            {
                // if insurance plan is recommended...
                if (requiredInfo.InsurancePlan)
                {
                    // validate if it is filled...
                    if (string.IsNullOrEmpty(insurancePlanEdit.Text))
                    {
                        SetFieldError(insurancePlanEdit, ReviewStage.Approved, LIS.Properties.Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasWarnings = true;
                    }
                    
                }
            }
            
            // When requiredInfo is null, none of the recommended-field blocks runs, so no warning
            // can come from them.
            if (requiredInfo != null)
            {
                if (requiredInfo.RelationshipInsured)
                {
                    if (!relationshipEdit.HasSelection)
                    {
                        SetFieldError(relationshipEdit, ReviewStage.Approved, LIS.Properties.Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasWarnings = true;    
                    }
                    
                }
            }
            
            
            if (requiredInfo != null)
            {
                if (requiredInfo.InsuranceGroup)
                {
                    if(string.IsNullOrEmpty(instanceGroupEdit.Text))
                    {
                        SetFieldError(instanceGroupEdit, ReviewStage.Approved, LIS.Properties.Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasWarnings = true;
                    }
                }
            }
            
            // When InsuredAddress is recommended, an AccessFlags.Write result from the address
            // control counts only as a warning. The control is validated again near the end for
            // the required check.
            if(requiredInfo != null && requiredInfo.InsuredAddress){
                if(addressControl.Validate() == AccessFlags.Write)
                {
                    state.HasWarnings = true;    
                } 
            }
            

            // Verify the range of date from and the date to ...
            if (admissionDateEdit.EditValue != null)
            {
                if (birthDateEdit2.EditValue != null)
                {
                    // An admission date later than the birthDateEdit2 value is a range error, and
                    // the check is skipped if either date is empty. For example, 10 March against
                    // 5 March fails, while equal dates pass.
                    if ((DateTime)admissionDateEdit.EditValue > (DateTime)birthDateEdit2.EditValue)
                    {
                        SetFieldError(admissionDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RangeNotValid, ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                    }
                }
                
            }

            // A payer is required only when the selected bill type allows multiple payers, a
            // setting that OnBillTypeChanging stores in isLoading.
            if ( isLoading )
            {
                if ( payerLookUp.Value == null )
                {
                    SetFieldError(payerLookUp, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }    
            }

            // Validate that a bill type is selected...
            if (!billTypeLookUp.IsSelectedValue)
            {
                SetFieldError(billTypeLookUp, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            // Validate if number or contract is required...
            if (string.IsNullOrEmpty(groupNumberText.Text.Trim()))
            {
                SetFieldError(groupNumberText, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(insuredLastNameEdit.Text.Trim()))
            {
                SetFieldError(insuredLastNameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }


            // Validate the minimum length of the insurance id...
            if (!string.IsNullOrEmpty(insuranceIdEdit.Text.Trim()))
            {
                // Length is measured after trimming, so " A " counts as one character and fails,
                // while "AB" passes.
                if (insuranceIdEdit.Text.Trim().Length < 2)
                {
                    SetFieldError(insuranceIdEdit, ReviewStage.Submitted, LIS.Properties.Resources.InsuranceIdMinimumLength, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            // This required check uses the untrimmed text, unlike the length check above.
            if (string.IsNullOrEmpty(insuranceIdEdit.Text))
            {
                SetFieldError(insuranceIdEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(relationshipEdit.Text))
            {
                SetFieldError(relationshipEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (genderSelector.EditValue == null)
            {
                SetFieldError(genderSelector, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (birthDateEdit.EditValue == null)
            {
                SetFieldError(birthDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // Validate address...
            if (addressControl.Validate() == AccessFlags.Read)
            {
                // Here an AccessFlags.Read result from the address control is an error, separate
                // from the Write result treated as a warning above.
                state.HasErrors = true;
            }

            
        }

        /// <summary>
        /// Clears the payer, bill type, insurance and date fields and disables the payer look-up.
        /// It sets isLoading to false so a payer is no longer demanded, then refills the insured
        /// fields from the patient.
        /// </summary>
        private void OnResetClick(object sender, System.EventArgs e)
        {
            // Clear controls...
            payerLookUp.ClearSelection();
            billTypeLookUp.ClearSelection();

            insuranceIdEdit.Text = string.Empty;
            instanceGroupEdit.Text = string.Empty;
            insurancePlanEdit.Text = string.Empty;
            additionalOptionsEdit.Text = string.Empty;

            admissionDateEdit.EditValue = null;
            birthDateEdit2.EditValue = null;

            payerLookUp.Enabled = false;

            differentThanPatientCheck.Checked = false;
            isLoading = false;

            ApplyPatientToInsured();
        }

        private void OnRefreshWithoutEvents(object sender, System.EventArgs e)
        {
            // isDirty is true only while SetSelfRelationship runs and is false afterward, whatever
            // it held before.
            isDirty = true;
            SetSelfRelationship();
            isDirty = false;

        }

        private void OnPayerChanged(object sender, System.EventArgs e)
        {
            
            // When SelectedId is null after the payer changes, the insured fields are refilled
            // from the patient.
            if (SelectedId == null)
            {
                ApplyPatientToInsured();    
            }
        }

        /// <summary>
        /// Handles a bill type change before it is applied, so it reads the new value from the
        /// event arguments rather than from the look-up.
        /// </summary>
        private void OnBillTypeChanging(object sender, ChangingEventArgs e)
        {
            // Skipped while isLoadingBillTypes is set, so filling the bill type list does not
            // reset payer state or requiredInfo.
            if (isLoadingBillTypes)
            {
                return;
            }

            if (e.NewValue != null)
            {
                // The new value is taken as the int id of a bill type held by the look-up.
                BillTypeDTO billTypeDTO = billTypeLookUp.GetSelectedEnTityById<BillTypeDTO>((int)e.NewValue);
                // A multiple-payer bill type enables the payer look-up and turns on the payer
                // requirement in ValidateBillingFields. The previous payer is cleared either way.
                isLoading = billTypeDTO.MultiplePayer;
                payerLookUp.Enabled = isLoading;
                payerLookUp.Value = null;

                // requiredInfo decides which recommended-field warnings ValidateBillingFields
                // raises.
                requiredInfo = billTypeDTO.RequiredInfo;

                if (isLoading)
                {
                    // Payers are loaded for this bill type's id only when more than one payer is
                    // allowed.
                    LoadPayers(new int?(billTypeDTO.Id));
                }
            }
            else
            {
                // With no bill type, the payer look-up, its badge and requiredInfo are all
                // cleared, so validation raises no recommended-field warnings.
                payerLookUp.Enabled = false;
                payerFlagControl.BadgeVisible = false;
                payerLookUp.Value = null;
                requiredInfo = null;
            }
        }

        

        protected override void OnLoad(EventArgs e)
        {
            // Patient data is copied only at run time, not in the designer.
            if (!WinFormsHelpers.IsInDesignMode(this))
            {
                ApplyPatientToInsured();
            }
            
            base.OnLoad(e);

            

            // Focus goes to the bill type look-up after the base load has run.
            billTypeLookUp.Select();
        }

        private void OnInsuranceCheckedChanged(object sender, System.EventArgs e)
        {
            // Checked means the insured differs from the patient, so the form is reset and
            // relationships are loaded with false. Unchecked copies the patient back and loads
            // them with true.
            if (differentThanPatientCheck.Checked)
            {
                ResetForm();
                LoadInsuranceRelationships(false);    
            }
            else
            {
                ApplyPatientToInsured();
                LoadInsuranceRelationships(true);
            }

        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Reloads the data for the current billingInfoId.
            RefreshAsync(billingInfoId);
            
        }

        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // The components and billingData are disposed only on an explicit dispose, before the
            // base class releases its own resources.
            if ( disposing )
            {
                components?.Dispose();

                billingData?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
