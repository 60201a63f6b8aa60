/*
 * Keeps the insured and billing editors of the billing information form in step with one patient
 * billing record. LoadBillingInformation copies a record into the editors, and
 * FillBillingInformation copies them back before a save, where it also decides the dates, Active
 * and the billing order. While code writes to the editors, their change handlers are detached with
 * UnsubscribeEvents and reattached with SubscribeEvents, so those writes do not trigger refreshes.
 * Picking one particular relationship copies the patient's own data into the insured fields. The
 * methods share isDirty, entityStatus, billingInfoId and billingData.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LIS.Express.Controls.AdvancedLookUpEdit;
    using MIVITIX.Core.BusinessLogic.Enums;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.Billing;

    internal partial class BillingInfoForm : GridForm
    {

        #region Utils
        /// <summary>
        /// Clear insured ui
        /// </summary>
        void ResetForm()
        {
            // Handlers are detached first so that clearing each editor does not fire a refresh per
            // field; SubscribeEvents must follow, or the editors stop reacting to user edits.
            UnsubscribeEvents();
            this.groupNumberText.Clear();
            this.insuredLastNameEdit.Clear();
            this.insuredMiddleNameEdit.Clear();
            this.phoneEdit.Clear();
            this.birthDateEdit.EditValue = null;
            this.relationshipEdit.ClearSelection();
            this.genderSelector.ClearSelection();
            SubscribeEvents();
        }


        /// <summary>
        /// Unsucribe ui events
        /// </summary>
        void UnsubscribeEvents()
        {
            // Must mirror SubscribeEvents handler for handler. Removing a handler that is not
            // attached does nothing, so extra calls are harmless, but each extra SubscribeEvents
            // call attaches the handlers once more. The differentThanPatientCheck handler is not
            // part of this pair; LoadBillingInformation detaches it on its own.
            this.birthDateEdit.EditValueChanged -= OnRefreshWithoutEvents;
            this.phoneEdit.TextChanged -= OnRefreshWithoutEvents;
            this.genderSelector.EditValueChanged -= OnRefreshWithoutEvents;
            this.relationshipEdit.EditValueChanged -= OnRelationshipChanged;
            this.insuredLastNameEdit.TextChanged -= OnRefreshWithoutEvents;
            this.groupNumberText.TextChanged -= OnRefreshWithoutEvents;
            this.insuredMiddleNameEdit.TextChanged -= OnRefreshWithoutEvents;
            this.addressControl.ValueChanged -= OnAddressChanged;
        }

        /// <summary>
        /// Mark insured as different than patient
        /// </summary>
        void SetSelfRelationship()
        {
            // While isDirty is true this returns without changing anything. Otherwise it ticks the
            // check and swaps the relationship from the value that OnRelationshipChanged treats as
            // the patient to a second resource value.
            if (isDirty)
            {
                return;
            }
            this.differentThanPatientCheck.Checked = true;
            if (this.relationshipEdit.SelectedText == ResourceStrings.GetString2(82419))
            {
                this.relationshipEdit.EditValue = ResourceStrings.GetString2(318989);
            }
        }

        /// <summary>
        /// Sucribe ui events
        /// </summary>
        void SubscribeEvents()
        {
            // Every handler added here needs a matching removal in UnsubscribeEvents, or pairs of
            // calls would stack duplicate handlers.
            this.birthDateEdit.EditValueChanged += OnRefreshWithoutEvents;
            this.phoneEdit.TextChanged += OnRefreshWithoutEvents;
            this.genderSelector.EditValueChanged += OnRefreshWithoutEvents;
            this.relationshipEdit.EditValueChanged += OnRelationshipChanged;
            this.insuredLastNameEdit.TextChanged += OnRefreshWithoutEvents;
            this.groupNumberText.TextChanged += OnRefreshWithoutEvents;
            this.insuredMiddleNameEdit.TextChanged += OnRefreshWithoutEvents;
            this.addressControl.ValueChanged += OnAddressChanged;
        }

        /// <summary>
        /// Address changed
        /// </summary>
        /// <param name="control"></param>
        void OnAddressChanged(Control control)
        {
            // isDirty is true only for the length of the call and is cleared right after;
            // SetSelfRelationship tests it on entry.
            isDirty = true;
            SetSelfRelationship();
            isDirty = false;
        }

        /// <summary>
        /// Relationship changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRelationshipChanged(object sender, EventArgs e)
        {
            // This is the same relationship value that ApplyPatientToInsured writes. Choosing it
            // treats the insured as the patient, so the check is cleared and the patient's fields
            // are copied; any other choice just refreshes.
            if (this.relationshipEdit.SelectedText == ResourceStrings.GetString2(82419))
            {
                this.differentThanPatientCheck.Checked = false;
                ApplyPatientToInsured();
                return;
            }
            OnRefreshWithoutEvents(sender, e);
        }

            /// <summary>
            /// Set patient information on form
            /// </summary>
        void ApplyPatientToInsured()
        {
            // Detaching here matters because writing the relationship below would otherwise
            // re-enter OnRelationshipChanged, which would call this method again.
            UnsubscribeEvents();
            // With no patient nothing is written, but the handlers are still reattached.
            var item = this.billingData.Patient;
            if (item != null)
            {
                this.insuredLastNameEdit.Text = item.LastName;
                // The patient's first name goes into groupNumberText, which FillBillingInformation
                // saves as InsuredFirstName.
                this.groupNumberText.Text = item.FirstName;
                // A null middle name becomes an empty string.
                this.insuredMiddleNameEdit.Text = item.MiddleName ?? "";
                this.genderSelector.EditValue = item.Gender;
                this.birthDateEdit.EditValue = item.BirthDate;
                this.phoneEdit.Text = item.Phone;
                this.addressControl.Fill(item.Address, item.ZipCodeExtra, item.ZipCodeId, item.CityId, item.StateId, item.CountryId);
                this.relationshipEdit.EditValue = ResourceStrings.GetString2(82419);
            }
            SubscribeEvents();
        }


        /// <summary>
        /// Load async bill types
        /// </summary>
        void LoadBillTypesAsync()
        {
            isLoadingBillTypes = true;
            // GetBillTypes runs on the thread pool, but reading result.Result waits for it. The
            // lookup is therefore filled before isLoadingBillTypes goes back to false.
            var result = Task.Run(() => GetBillTypes());
            this.billTypeLookUp.Populate<BillTypeDTO, BillTypeEditor>(result.Result, ResourceStrings.GetString2(82514), ResourceStrings.GetString2(160931), item => item.AddColumn(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931)));
            this.isLoadingBillTypes = false;
        }

        /// <summary>
        /// Load Payers by bill type
        /// </summary>
        /// <param name="billTypeId"></param>
        void LoadPayers(int? billTypeId = null)
        {
            // With no bill type, the payer list is emptied, set to -1 and disabled.
            // FillBillingInformation saves -1 as a null PayerId.
            if (!billTypeId.HasValue)
            {
                this.payerLookUp.Populate<PayerDTO, PayerEditorBinder>(new List<PayerDTO>(), ResourceStrings.GetString2(82514), ResourceStrings.GetString2(160931), item => item.AddColumn(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931)));
                this.payerLookUp.Value = (-1);
                this.payerLookUp.Enabled = false;
            }
            else
            {
                // With a bill type, the payers for it replace the list, and the lookup is enabled
                // and focused.
                var result = this.billingData.GetPayers(billTypeId.Value);
                this.payerLookUp.Update(result);
                this.payerLookUp.Enabled = true;
                this.payerLookUp.Select();
            }
        }



        /// <summary>
        /// Refresh billing order when the status changed
        /// </summary>
        /// <param name="pEntity"></param>
        void OnBillingStatusChanged(PatientBillingInformation pEntity)
        {
            var tmp = this.statusSwitcher.Status;
            // entityStatus holds the status loaded with the row. Positions are rearranged and the
            // grid cache refreshed only when the switch now differs from it.
            if (this.entityStatus != tmp)
            {
                RefreshBillingOrder();
                this.reportGrid.RefreshCache();
            }
        }

        /// <summary>
        /// Arrange billing positions
        /// </summary>
        void RefreshBillingOrder()
        {
            this.billingData.ArrangeBillingPositions(billingInfoId);
        }

        /// <summary>
        /// Prepare to save
        /// </summary>
        /// <param name="entity"></param>
        void FillBillingInformation(PatientBillingInformation entity, bool pIsForUpdate)
        {

            // Assumes a bill type has been chosen.
            entity.BillTypeId = this.billTypeLookUp.GetValue().Value;
            // Any payer value not above zero is stored as null: 7 stays 7, and the -1 set by
            // LoadPayers becomes null.
            entity.PayerId = this.payerLookUp.GetValue() > 0 ? this.payerLookUp.GetValue() : null;
            entity.InsuranceId = this.insuranceIdEdit.Text.Trim();
            entity.InstanceGroupId = this.instanceGroupEdit.Text.Trim();
            entity.InsurancePlan = this.insurancePlanEdit.Text.Trim();
            entity.AditionalOptions = this.additionalOptionsEdit.Text.Trim();
            entity.InsuredFirstName = this.groupNumberText.Text.Trim();
            entity.InsuredLastName = this.insuredLastNameEdit.Text.Trim();
            entity.InsuredMiddleName = this.insuredMiddleNameEdit.Text.Trim();
            entity.InsuredGender = this.genderSelector.EditValue?.ToString();
            entity.InsuredRelationship = this.relationshipEdit.EditValue?.ToString();
            entity.InsuredAddress = this.addressControl.Address.Trim();
            entity.InsuredZipCodeExtra = this.addressControl.ZipCodeExtra;
            entity.InsuredZipCodeId = this.addressControl.ZipCodeId;
            entity.InsuredCityId = this.addressControl.CityId;
            entity.InsuredStateId = this.addressControl.StateId;
            entity.InsuredCountryId = this.addressControl.CountryId;
            entity.InsuredBirthDate = this.birthDateEdit.EditValue as DateTime?;
            // PatientId takes billingInfoId, the same id used to find the billing order below.
            entity.PatientId = billingInfoId;
            entity.InsuredPhone = this.phoneEdit.Text.Trim();
            entity.InsuredDifferentThanPatient = this.differentThanPatientCheck.Checked;
            // With the status changed by hand, the dates are cleared and the
            // status switch decides Active.
            if (entityStatus != this.statusSwitcher.Status)
            {
                entity.StarDate = null;
                entity.EndDate = null;
                entity.Active = this.statusSwitcher.Status == EntityStatus.Active;
            }
            else
            {
                // With the status left as loaded, the dates come from the editors, and Active
                // comes from the billingData validity check. The switch is then set to match, so
                // the order step below reads the computed status.
                entity.StarDate = this.admissionDateEdit.EditValue as DateTime?;
                entity.EndDate = this.birthDateEdit2.EditValue as DateTime?;
                entity.Active = this.billingData.IsBillingInformationValid(entity);
                this.statusSwitcher.Status = EnumHelper.StatusFromBool(entity.Active);
            }
            // A new order is assigned when HasSelection is false or when Active now differs from
            // the loaded status. It is one past the highest order among records of the switch's
            // status: if the highest active order is 3, the entity gets 4.
            if (!HasSelection || entityStatus != EnumHelper.StatusFromBool(entity.Active))
            {
                var lastOrder = this.billingData.FindMaxBillingOrder(billingInfoId, this.statusSwitcher.Status == EntityStatus.Active) + 1;
                entity.BillingOrder = lastOrder;
            }

        }

        /// <summary>
        /// Set Row data
        /// </summary>
        /// <param name="entityData"></param>
        void LoadBillingInformation(PatientBillingInformation entityData)
        {
            // Handlers stay detached for the whole load, so filling the editors does not mark the
            // insured as different or copy patient data.
            UnsubscribeEvents();
            this.billTypeLookUp.Value = entityData.BillTypeId;
            // LoadPayers must run before the payer value is set, because it replaces the payer
            // list. A null PayerId shows as -1.
            LoadPayers(entityData.BillTypeId);
            if (entityData.PayerId != null)
            {
                this.payerLookUp.Value = entityData.PayerId;
            }
            else
            {
                this.payerLookUp.Value = -1;
            }
            this.insuranceIdEdit.Text = entityData.InsuranceId;
            this.instanceGroupEdit.Text = entityData.InstanceGroupId;
            this.insurancePlanEdit.Text = entityData.InsurancePlan;
            this.additionalOptionsEdit.Text = entityData.AditionalOptions;
            this.insuredLastNameEdit.Text = entityData.InsuredLastName;
            this.groupNumberText.Text = entityData.InsuredFirstName;
            this.insuredMiddleNameEdit.Text = entityData.InsuredMiddleName;
            this.birthDateEdit.EditValue = entityData.InsuredBirthDate;

            // The check's own handler is removed around this write so that loading a row does not
            // run OnInsuranceCheckedChanged.
            this.differentThanPatientCheck.CheckedChanged -= OnInsuranceCheckedChanged;
            this.differentThanPatientCheck.Checked = entityData.InsuredDifferentThanPatient;
            this.differentThanPatientCheck.CheckedChanged += OnInsuranceCheckedChanged;

            // Relationships are loaded, using the inverse of the flag, before the stored
            // relationship is selected.
            LoadInsuranceRelationships(!entityData.InsuredDifferentThanPatient);
            if (entityData.InsuredRelationship != null)
            {
                this.relationshipEdit.EditValue = entityData.InsuredRelationship;
            }
            else
            {
                this.relationshipEdit.ClearSelection();
            }
            if (entityData.InsuredGender != null)
            {
                this.genderSelector.EditValue = entityData.InsuredGender;
            }
            else
            {
                this.genderSelector.ClearSelection();
            }
            this.addressControl.ClearAll();
            this.addressControl.Fill(entityData.InsuredAddress, entityData.InsuredZipCodeExtra, entityData.InsuredZipCodeId, entityData.InsuredCityId, entityData.InsuredStateId, entityData.InsuredCountryId);
            // Dates are written when present; a missing date clears the editor.
            if (entityData.StarDate.HasValue)
            {
                this.admissionDateEdit.EditValue = entityData.StarDate.Value;
            }
            else
            {
                this.admissionDateEdit.EditValue = null;
            }
            if (entityData.EndDate.HasValue)
            {
                this.birthDateEdit2.EditValue = entityData.EndDate.Value;
            }
            else
            {
                this.birthDateEdit2.EditValue = null;
            }
            this.phoneEdit.Text = entityData.InsuredPhone;
            // Records the loaded status; FillBillingInformation and OnBillingStatusChanged compare
            // the switch against it to detect a change made by hand.
            entityStatus = EnumHelper.StatusFromBool(entityData.Active);
            SubscribeEvents();
        }
        #endregion Utils
    }
}
