/*
 * Moves a billing rule between this edit form's controls and a BBillingRule entity, and prepares
 * two of the form's lookup controls. ValidateRequiredFields checks only the controls that the
 * chosen payer mode and rule mode make required, and records any failure on the shared
 * ValidationState. ApplyFormToRule copies control values into the entity. LoadRuleIntoForm fetches
 * a projected DTO by the entity's Id and fills the same controls back. ResetForm restores the
 * defaults. The remaining-type combo is filled in enum order because both ApplyFormToRule and
 * LoadRuleIntoForm treat its SelectedIndex as the RemainingType numeric value.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingRuleEditForm : GridForm
    {
        #region Methods
        #region Private 
        /// <summary>
        /// Each check runs on its own and only ever sets HasErrors to true, so every missing field
        /// gets an error icon in one pass. The caller must create the ValidationState with
        /// HasErrors false and read it afterwards.
        /// </summary>
        private void ValidateRequiredFields(ValidationState boolWrapper)
        {
            if (string.IsNullOrEmpty(ruleBindingSource.Text))
            {
                SetFieldError(ruleBindingSource, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                boolWrapper.HasErrors = true;
            }

            if (payerModeGroup.EditValue == null)
            {
                SetFieldError(payerModeGroup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                boolWrapper.HasErrors = true;
            }

            if (ruleModeGroup.EditValue == null)
            {
                SetFieldError(ruleModeGroup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                boolWrapper.HasErrors = true;
            }

            // Payer-mode values are compared with enum descriptions, while rule-mode values
            // further down are compared with enum names. When nothing is chosen the cast gives
            // null, no branch matches, and only the earlier null checks report it.
            if ((string)payerModeGroup.EditValue == BillingType.InsuranceCompany.GetDescription())
            {
                if (billTypeInput.Tag is null)
                {
                    SetFieldError(billTypeInput, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }
            }

            // Both Client and ClientOrPatient require cancelButton to carry a Tag. ClientOrPatient
            // also requires patientBinding, as checked below.
            if ((string)payerModeGroup.EditValue == BillingType.Client.GetDescription() ||
                (string)payerModeGroup.EditValue == BillingType.ClientOrPatient.GetDescription())
            {
                if (cancelButton.Tag is null)
                {
                    SetFieldError(cancelButton, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }
            }


            if ((string)payerModeGroup.EditValue == BillingType.ClientOrPatient.GetDescription())
            {
                if (patientBinding.Tag is null)
                {
                    SetFieldError(patientBinding, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }
            }

            if ((string)ruleModeGroup.EditValue == BillingRuleType.Accession.ToString())
            {
                // An empty selection is accepted only when SelectAll is set, so choosing all tests
                // counts as a valid choice without listing IDs.
                if (relationEditor.SelectedIdsView.Count() == 0)
                {
                    if (!relationEditor.SelectAll)
                    {
                        SetFieldError(relationEditor, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                            ErrorIconAlignment.MiddleRight);
                        boolWrapper.HasErrors = true;
                    }
                }
            }

            if ((string)ruleModeGroup.EditValue == BillingRuleType.Accession.ToString())
            {
                // The two text boxes are required only when detailsCheck is on, because
                // ApplyFormToRule reads them as From and To only in that case.
                if (detailsCheck.Checked)
                {
                    if (string.IsNullOrEmpty(descriptionTextEdit.Text))
                    {
                        SetFieldError(descriptionTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                            ErrorIconAlignment.MiddleRight);
                        boolWrapper.HasErrors = true;
                    }

                    if (string.IsNullOrEmpty(codeTextEdit.Text))
                    {
                        SetFieldError(codeTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                            ErrorIconAlignment.MiddleRight);
                        boolWrapper.HasErrors = true;
                    }
                }
            }

            // For From_To rules, the amount and max-units boxes become From and To. At least one
            // test type must be checked in payerCombo, and a remaining type must be chosen.
            if ((string)ruleModeGroup.EditValue == BillingRuleType.From_To.ToString())
            {
                if (string.IsNullOrEmpty(amountTextEdit.Text))
                {
                    SetFieldError(amountTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }

                if (string.IsNullOrEmpty(maxUnitsTextEdit.Text))
                {
                    SetFieldError(maxUnitsTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }

                if (payerCombo.Properties.Items.GetCheckedValues().Count == 0)
                {
                    SetFieldError(payerCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }

                if (billingTypeComboBox.SelectedIndex == -1)
                {
                    SetFieldError(billingTypeComboBox, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                        ErrorIconAlignment.MiddleRight);
                    boolWrapper.HasErrors = true;
                }
            }

            // At least one CPT code is required whatever modes are chosen.
            if (cptCodeQuery.SelectedIndexes.Count() == 0)
            {
                SetFieldError(cptCodeQuery, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                boolWrapper.HasErrors = true;
            }
        }

        /// <summary>
        /// Has the event-handler signature so it can be wired to a control event. Rule mode goes
        /// back to Accession rather than to null, so after a reset the Accession checks in
        /// ValidateRequiredFields apply.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            ruleBindingSource.Refresh();

            payerModeGroup.EditValue = null;

            ruleModeGroup.EditValue = BillingRuleType.Accession.ToString();

            billTypeInput.SelectedId = null;
            deleteButton.SelectedId = null;
            cancelButton.SelectedId = null;
            patientBinding.SelectedId = null;

            // The pickers are disabled along with being cleared, so they stay unusable until a
            // payer mode enables them again.
            billTypeInput.Enabled = false;
            deleteButton.Enabled = false;
            cancelButton.Enabled = false;
            patientBinding.Enabled = false;

            relationEditor.SetSelectedIds(Enumerable.Empty<int>());
            relationEditor.SelectAll = false;

            descriptionTextEdit.Clear();
            codeTextEdit.Clear();

            detailsCheck.Checked = false;

            amountTextEdit.Clear();
            maxUnitsTextEdit.Clear();


            // RefreshEditValue follows the null assignment so the checked items in the drop-down
            // match the cleared value.
            payerCombo.EditValue = null;
            payerCombo.RefreshEditValue();

            billingTypeComboBox.SelectedIndex = -1;

            cptCodeQuery.ClearSelection();
        }

        /// <summary>
        /// The Tag casts to int? give null when a picker holds no selection, so the related foreign
        /// key is cleared on the entity.
        /// </summary>
        private void ApplyFormToRule(BBillingRule m_billingRuleInfo, bool isNew)
        {
            m_billingRuleInfo.Name = ruleBindingSource.Text;
            m_billingRuleInfo.BillTo = EnumHelper.StringToValue<BillingType>((string)payerModeGroup.EditValue);
            m_billingRuleInfo.BillTypeId = (int?)billTypeInput.Tag;
            m_billingRuleInfo.PayerId = (int?)deleteButton.Tag;
            m_billingRuleInfo.ClientId = (int?)cancelButton.Tag;
            m_billingRuleInfo.PatientId = (int?)patientBinding.Tag;
            m_billingRuleInfo.Type = EnumHelper.StringToValue<BillingRuleType>((string)ruleModeGroup.EditValue);

            // The Accession branch sets only From and To. The test-type flags and RemainingType
            // are left as they already were on the entity.
            if ((string)ruleModeGroup.EditValue == BillingRuleType.Accession.ToString())
            {
                // From and To are null unless detailsCheck is on. When it is on, the text is
                // parsed with Convert.ToInt32, for example "10" gives 10.
                m_billingRuleInfo.From = detailsCheck.Checked ? Convert.ToInt32(descriptionTextEdit.Text) : null;
                m_billingRuleInfo.To = detailsCheck.Checked ? Convert.ToInt32(codeTextEdit.Text) : null;
            }
            else
            {
                m_billingRuleInfo.From = Convert.ToInt32(amountTextEdit.Text);
                m_billingRuleInfo.To = Convert.ToInt32(maxUnitsTextEdit.Text);

                // Each flag is true when that resource label is among the checked display values.
                // For example, if only the Pathology and Normal labels are checked, Pathology and
                // Normal are true and the other five are false.
                m_billingRuleInfo.BillOnly = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.lblBillOnly);
                m_billingRuleInfo.Microbiology = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.rbMicrobiology);
                m_billingRuleInfo.Normal = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.lblNormal);
                m_billingRuleInfo.NormalRatio = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.cbNormalRatio);
                m_billingRuleInfo.Pathology = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.rbPathology);
                m_billingRuleInfo.Toxicology = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.rbToxicology);
                m_billingRuleInfo.ToxicologyRatio = payerCombo.Properties.Items.GetCheckedValues().Contains(Resources.cbToxicologyRatio);
                // The index text is parsed as a numeric enum value, so index 2 becomes the
                // RemainingType whose value is 2. This depends on PopulateRemainingTypes adding
                // items in value order.
                m_billingRuleInfo.RemainingType = (RemainingType)Enum.Parse(typeof(RemainingType), billingTypeComboBox.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// Only the Id of the passed entity is used. All shown values come from the DTO the service
        /// returns, and the splash form stays visible while it is fetched and applied.
        /// </summary>
        private void LoadRuleIntoForm(BBillingRule m_billingRuleInfo)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);

            // The service is created per call and disposed by the using block before the splash is
            // closed.
            using (var billingRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>())
            {
                BillingRuleDTO billingRuleDTO = billingRuleService.GetProjectedBillingRuleDtoById(m_billingRuleInfo.Id);

                ruleBindingSource.Text = billingRuleDTO.Name;
                payerModeGroup.EditValue = billingRuleDTO.BillTo.ToString();

                // For payers other than an insurance company, the bill-type and payer pickers stay
                // disabled and their Tags are not set.
                if (billingRuleDTO.BillTo != BillingType.InsuranceCompany)
                {
                    billTypeInput.Enabled = false;
                    deleteButton.Enabled = false;
                }
                else
                {
                    if (billingRuleDTO.BillTypeId.HasValue)
                    {
                        // Each picker's data is loaded before its Tag is set, so the stored ID is
                        // assigned to a picker whose list has been loaded.
                        if (!billTypeInput.LoadAsync().IsCompleted)
                            billTypeInput.LoadAsync().RunSynchronously();

                        billTypeInput.Tag = billingRuleDTO.BillTypeId;
                    }

                    if (billingRuleDTO.PayerId.HasValue)
                    {
                        if (!deleteButton.LoadAsync().IsCompleted)
                            deleteButton.LoadAsync().RunSynchronously();

                        deleteButton.Tag = billingRuleDTO.PayerId;
                    }
                }

                if (billingRuleDTO.ClientId.HasValue)
                {
                    if (!cancelButton.LoadAsync().IsCompleted)
                        cancelButton.LoadAsync().RunSynchronously();

                    cancelButton.Tag = billingRuleDTO.ClientId;
                }

                if (billingRuleDTO.PatientId.HasValue)
                {
                    if (!patientBinding.LoadAsync().IsCompleted)
                        patientBinding.LoadAsync().RunSynchronously();

                    patientBinding.Tag = billingRuleDTO.PatientId;
                }

                ruleModeGroup.EditValue = billingRuleDTO.Type.ToString();

                // Accession rules restore the selected tests. detailsCheck is ticked only when
                // both From and To are present, and the From_To controls are cleared so nothing
                // from an earlier rule remains.
                if (billingRuleDTO.Type == BillingRuleType.Accession)
                {
                    relationEditor.SetSelectedIds(billingRuleDTO.Tests);
                    detailsCheck.Checked = billingRuleDTO.From.HasValue && billingRuleDTO.To.HasValue;
                    descriptionTextEdit.Text = billingRuleDTO.From.HasValue ? billingRuleDTO.From.ToString() : null;
                    codeTextEdit.Text = billingRuleDTO.To.HasValue ? billingRuleDTO.To.ToString() : null;

                    payerCombo.EditValue = null;
                    payerCombo.RefreshEditValue();

                    billingTypeComboBox.SelectedIndex = -1;

                    amountTextEdit.Clear();
                    maxUnitsTextEdit.Clear();
                }
                else
                {
                    // From_To rules put From and To into the amount and max-units boxes.
                    amountTextEdit.Text = billingRuleDTO.From.ToString();
                    maxUnitsTextEdit.Text = billingRuleDTO.To.ToString();

                    // Rebuilds the checked test types as the ", "-joined list of resource labels
                    // that payerCombo uses as its edit value. For example, BillOnly and Toxicology
                    // set gives the two labels separated by ", ". RefreshEditValue then checks the
                    // matching items.
                    List<string> testsTypes = new List<string>();
                    if (billingRuleDTO.BillOnly)
                    {
                        testsTypes.Add(Resources.lblBillOnly);
                    }

                    if (billingRuleDTO.Microbiology)
                    {
                        testsTypes.Add(Resources.rbMicrobiology);
                    }

                    if (billingRuleDTO.Normal)
                    {
                        testsTypes.Add(Resources.lblNormal);
                    }

                    if (billingRuleDTO.NormalRatio)
                    {
                        testsTypes.Add(Resources.cbNormalRatio);
                    }

                    if (billingRuleDTO.Pathology)
                    {
                        testsTypes.Add(Resources.rbPathology);
                    }

                    if (billingRuleDTO.Toxicology)
                    {
                        testsTypes.Add(Resources.rbToxicology);
                    }

                    if (billingRuleDTO.ToxicologyRatio)
                    {
                        testsTypes.Add(Resources.cbToxicologyRatio);
                    }

                    string testTypesString = string.Join(", ", testsTypes);

                    payerCombo.EditValue = testTypesString;
                    payerCombo.RefreshEditValue();

                    // This is the reverse of the Enum.Parse in ApplyFormToRule: the numeric enum
                    // value is used directly as the combo index.
                    billingTypeComboBox.SelectedIndex = (int)billingRuleDTO.RemainingType;
                }

                // CPT codes are restored for both rule types.
                this.cptCodeQuery.SetItems(billingRuleDTO.CptCodes);
            }

            SplashHelper.CloseSplash(true);
        }
        #endregion

        #region Create Remaining Type Source
        /// <summary>
        /// Adds one EnumItem per RemainingType, showing its description. Enum.GetValues returns
        /// values in ascending numeric order, so item positions line up with the numeric values
        /// that the index-based mapping expects.
        /// </summary>
        private void PopulateRemainingTypes()
        {
            var remainingTypes = Enum.GetValues(typeof(RemainingType)).Cast<RemainingType>();

            billingTypeComboBox.Properties.Items.AddRange(remainingTypes
                .Select(rm => new EnumItem
                (
                    rm.GetDescription()
                 ))
                .ToList());
        }
        #endregion

        #region Load data
        /// <summary>
        /// Fetches all bill types from BillTypeService into a BillTypeCache. It then binds
        /// billTypeInput to them, using the cache's ApplyBillTypeSort for ordering, and shows the
        /// control.
        /// </summary>
        private void LoadBillTypes()
        {
            var billTypeCache = new BillTypeCache();
            var billTypeService =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();

            billTypeCache.BillTypes = billTypeService.GetAll();
            billTypeInput.SetFormType(typeof(BillTypeEditor)).BindList<BillTypeDTO>(billTypeCache.ApplyBillTypeSort);

            billTypeInput.Show();
        }
        #endregion
        #endregion
    }
}
