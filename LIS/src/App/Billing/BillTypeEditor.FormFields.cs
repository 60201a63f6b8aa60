/*
 * Moves bill type data between the editor's controls and the billing layer. ValidateRequiredFields
 * marks every missing field before the form is saved, ApplyFormToEntity copies control values onto
 * a BillingBillType, PopulateForm loads a saved bill type through BillTypeService, and ResetForm
 * restores the blank state. The editor has two modes that these methods keep consistent:
 * customCheck picks a clearing house from clearingHouseGrid, and defaultCheck uses the four typed
 * codes. The requiredInfo field and the two quantity buttons are written by PopulateForm and
 * cleared by ResetForm.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillTypeEditor : GridForm
    {
        /// <summary>
        /// Checks run one after another and none returns early, so each failing control gets its
        /// own error icon and the shared state's HasErrors flag is only ever set to true, never
        /// cleared here.
        /// </summary>
        private void ValidateRequiredFields(ValidationState configurationHandler)
        {
            // taxToggle holds the bill type Name and descriptionEditor holds the Code, as
            // ApplyFormToEntity shows, so both must be non-blank.
            if (taxToggle.Text.Trim() == "")
            {
                SetFieldError(taxToggle, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                configurationHandler.HasErrors = true;
            }
            if (descriptionEditor.Text.Trim() == "")
            {
                SetFieldError(descriptionEditor, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                configurationHandler.HasErrors = true;
            }
            // ApplyFormToEntity casts these three SelectedIndex values straight to enums, so
            // requiring a selection here keeps the -1 of an empty combo from reaching the entity.
            if (typeComboBox.SelectedItem == null)
            {
                SetFieldError(typeComboBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                configurationHandler.HasErrors = true;
            }
            if (billingFormatCombo.SelectedItem == null)
            {
                SetFieldError(billingFormatCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                configurationHandler.HasErrors = true;
            }
            if (claimIndicatorCombo.SelectedItem == null)
            {
                SetFieldError(claimIndicatorCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                configurationHandler.HasErrors = true;
            }
            // With multiple payers on (exportCheck) but "all payers" off (autoSubmitCheck), the
            // stored bill type must already have at least one payer attached. The check queries
            // the service by SelectedId.Value, so it runs only when Source is
            // CommentPermissions.Write and an id is set.
            if (exportCheck.Checked)
            {
                if (!autoSubmitCheck.Checked)
                {
                    if (Source == CommentPermissions.Write)
                    {
                        using (BillTypeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
                            if (service.GetPayersByBillTypeId(SelectedId.Value).ToList().Count == 0)
                            {
                                // Shows a message box here instead of a field icon, because the
                                // missing data is the list of linked payers and not a control on
                                // this form.
                                var result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(283766), ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                                configurationHandler.HasErrors = true;
                            }
                    }
                }
            }

            // In clearing-house mode a grid row must be chosen. Both null and -1 count as no
            // selection.
            if (customCheck.Checked)
            {
                if (clearingHouseGrid.SelectedId == null || clearingHouseGrid.SelectedId == -1)
                {
                    SetFieldError(clearingHouseGrid, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    configurationHandler.HasErrors = true;
                }
            }
            else
            {
                // In the other mode all four code editors must hold non-whitespace text, because
                // ApplyFormToEntity copies them onto the entity's sender and receiver fields.
                if (string.IsNullOrWhiteSpace(patientEditor.Text))
                {
                    SetFieldError(patientEditor, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    configurationHandler.HasErrors = true;
                }
                if (string.IsNullOrWhiteSpace(numberingToggle.Text))
                {
                    SetFieldError(numberingToggle, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    configurationHandler.HasErrors = true;
                }
                if (string.IsNullOrWhiteSpace(payerEditor.Text))
                {
                    SetFieldError(payerEditor, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    configurationHandler.HasErrors = true;
                }
                if (string.IsNullOrWhiteSpace(guarantorEditor.Text))
                {
                    SetFieldError(guarantorEditor, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    configurationHandler.HasErrors = true;
                }


            }
        }

        /// <summary>
        /// Puts the controls back into default mode: defaultCheck on, the clearing house grid and
        /// the four code editors disabled, every flag cleared and the combos set to no selection.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            descriptionEditor.Clear();
            taxToggle.ClearText();
            entityGrid.PerformButtonClick();
            footerToggle.ClearText();
            headerToggle.ClearText();
            taxCheck.Checked = false;
            subtotalToggle.ClearText();
            totalToggle.ClearText();
            printHeaderCheck.Checked = false;
            exportCheck.Checked = false;
            autoSubmitCheck.Checked = false;
            // autoSubmitCheck is hidden along with being unchecked, which matches PopulateForm
            // showing it only when multiple payers is on.
            autoSubmitCheck.Visible = false;
            activeCheck.Checked = false;
            discountCheck.Checked = false;
            limitCheck.Checked = false;
            defaultCheck2.Checked = false;
            printCheck.Checked = false;
            typeComboBox.SelectedIndex = -1;
            billingFormatCombo.SelectedIndex = -1;
            claimIndicatorCombo.SelectedIndex = -1;
            clearingHouseGrid.SelectedId = null;
            patientEditor.ClearText();
            numberingToggle.ClearText();
            payerEditor.ClearText();
            guarantorEditor.ClearText();
            customCheck.Checked = false;
            defaultCheck.Checked = true;
            clearingHouseGrid.Enabled = false;
            numberingToggle.EditorEnabled = false;
            patientEditor.EditorEnabled = false;
            guarantorEditor.EditorEnabled = false;
            payerEditor.EditorEnabled = false;
            // Drops the RequiredInfo taken from a previously loaded bill type so it cannot carry
            // over into the next record.
            requiredInfo = null;
            removeQuantityButton.SelectedAmount = 0;
            addQuantityButton.SelectedAmount = 0;
            // Runs last so the state of dependent controls is worked out from the values cleared
            // above.
            UpdateControlStates();
        }

        /// <summary>
        /// Expects ValidateRequiredFields to have passed first. Otherwise an empty combo gives -1,
        /// which is cast into an enum value here.
        /// </summary>
        private void ApplyFormToEntity(BillingBillType billType, bool isNew)
        {
            billType.Code = descriptionEditor.Text;
            billType.Name = taxToggle.Text;
            billType.PaymentLevel = (BillingPaymentLevel)typeComboBox.SelectedIndex;
            billType.Format = (BillingFormat)billingFormatCombo.SelectedIndex;
            billType.ClaimIndicator = (BillingClaimIndicator)claimIndicatorCombo.SelectedIndex;
            billType.ProviderId = footerToggle.Text.Trim();
            billType.SubmitterId = headerToggle.Text.Trim();
            billType.PaymentReceipt = printHeaderCheck.Checked;
            billType.TOS = subtotalToggle.Text;
            billType.POS = totalToggle.Text;
            // AllPayers is stored as true only when both boxes are ticked, so a leftover tick in
            // the hidden autoSubmitCheck is ignored once multiple payers is off.
            billType.AllPayers = exportCheck.Checked && autoSubmitCheck.Checked;
            billType.MultiplePayer = exportCheck.Checked;
            billType.UseCPTCode = activeCheck.Checked;
            billType.GenerateWaver = discountCheck.Checked;
            billType.BillFinalsOnly = limitCheck.Checked;
            billType.PrintSignature = defaultCheck2.Checked;
            billType.MedicalNecessity = printCheck.Checked;
            billType.HCFA = taxCheck.Checked;
            // The two modes exclude each other on the entity. Clearing-house mode nulls the four
            // codes, and default mode nulls ClearingHouseId.
            if (customCheck.Checked)
            {
                billType.ApplicationReceiverCode = null;
                billType.ApplicationSenderCode = null;
                billType.InterchangeReceiverId = null;
                billType.InterchangeSenderId = null;
                // With no grid selection, ClearingHouseId keeps whatever value the entity already
                // had instead of being nulled.
                if (clearingHouseGrid.SelectedId.HasValue)
                {
                    billType.ClearingHouseId = clearingHouseGrid.SelectedId;
                }
            }
            else
            {
                billType.ApplicationReceiverCode = payerEditor.Text;
                billType.ApplicationSenderCode = guarantorEditor.Text;
                billType.InterchangeReceiverId = patientEditor.Text;
                billType.InterchangeSenderId = numberingToggle.Text;
                billType.ClearingHouseId = null;
            }
            // Keeps an existing RequiredInfo and only creates an empty one when none is attached.
            billType.RequiredInfo = billType.RequiredInfo ?? new RequiredInfo();
        }

        /// <summary>
        /// Only dto.Id is read. The full record is fetched again through GetByIdProjection, and a
        /// splash form locks the parent until CloseSplash at the end of the block.
        /// </summary>
        private void PopulateForm(BillTypeDTO dto)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (BillTypeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                BillTypeDTO c = service.GetByIdProjection(dto.Id);
                descriptionEditor.Text = c.Code;
                taxToggle.Text = c.Name;
                entityGrid.SetField(ResourceStrings.GetString2(105570), c.Description);
                entityGrid.SetField(ResourceStrings.GetString2(17804), c.Comments);
                entityGrid.RefreshBadge();
                typeComboBox.SelectedIndex = (int)c.PaymentLevel;
                billingFormatCombo.SelectedIndex = (int)c.Format;
                claimIndicatorCombo.SelectedIndex = (int)c.ClaimIndicator;
                footerToggle.Text = c.ProviderId;
                headerToggle.Text = c.SubmitterId;
                subtotalToggle.Text = c.TOS;
                totalToggle.Text = c.POS;
                printHeaderCheck.Checked = c.PaymentReceipt;
                taxCheck.Checked = c.HCFA;
                exportCheck.Checked = c.MultiplePayer;
                // The "all payers" box is shown only when multiple payers is set, which mirrors
                // ResetForm.
                autoSubmitCheck.Visible = c.MultiplePayer;
                autoSubmitCheck.Checked = c.AllPayers;
                activeCheck.Checked = c.UseCPTCode;
                discountCheck.Checked = c.GenerateWaver;
                limitCheck.Checked = c.BillFinalsOnly;
                defaultCheck2.Checked = c.PrintSignature;
                printCheck.Checked = c.MedicalNecessity;
                customCheck.Checked = c.ClearingHouseId.HasValue;
                // When a clearing house is stored, the grid must finish loading before SelectedId
                // is assigned. The code blocks on LoadAsync whenever the first call returns an
                // incomplete task.
                if (customCheck.Checked)
                {
                    if (!clearingHouseGrid.LoadAsync().IsCompleted)
                    {
                        clearingHouseGrid.LoadAsync().Wait();
                    }

                    clearingHouseGrid.SelectedId = c.ClearingHouseId;
                    clearingHouseGrid.Enabled = true;

                    // In this branch the four code editors are enabled but emptied, and the stored
                    // codes are not loaded.
                    payerEditor.EditorEnabled = true;
                    guarantorEditor.EditorEnabled = true;
                    patientEditor.EditorEnabled = true;
                    numberingToggle.EditorEnabled = true;
                    payerEditor.ClearText();
                    guarantorEditor.ClearText();
                    patientEditor.ClearText();
                    numberingToggle.ClearText();
                    defaultCheck.Checked = false;
                }
                else
                {
                    // In default mode the stored codes are shown in the editors, which stay
                    // disabled.
                    defaultCheck.Checked = true;
                    clearingHouseGrid.Enabled = false;
                    payerEditor.EditorEnabled = false;
                    guarantorEditor.EditorEnabled = false;
                    patientEditor.EditorEnabled = false;
                    numberingToggle.EditorEnabled = false;
                    payerEditor.Text = c.ApplicationReceiverCode;
                    guarantorEditor.Text = c.ApplicationSenderCode;
                    patientEditor.Text = c.InterchangeReceiverId;
                    numberingToggle.Text = c.InterchangeSenderId;
                    clearingHouseGrid.SelectedId = null;
                }

                // Apply is enabled only when multiple payers is off.
                applyButton.Enabled = !exportCheck.Checked;

                requiredInfo = c.RequiredInfo;
                // The quantity buttons show collection counts. For example, three stored payers
                // set addQuantityButton to 3, and a null or empty collection gives 0.
                if (c.TravelFees != null && c.TravelFees.Count() > 0)
                    removeQuantityButton.SelectedAmount = c.TravelFees.Count(); 
                else removeQuantityButton.SelectedAmount = 0; 
                if (c.Payers != null && c.Payers.Count() > 0)
                    addQuantityButton.SelectedAmount = c.Payers.Count();
                else addQuantityButton.SelectedAmount = 0; 
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Items are added in Enum.GetValues order, which sorts by underlying value. SelectedIndex
        /// therefore round-trips through the casts in ApplyFormToEntity and PopulateForm when the
        /// enum's values run contiguously from zero.
        /// </summary>
        private void FillPaymentLevelItems()
        {
            IEnumerable<BillingPaymentLevel> enumList = Enum.GetValues(typeof(BillingPaymentLevel)).Cast<BillingPaymentLevel>();
            // AddRange appends to the existing items, so calling this a second time would list
            // every payment level twice.
            typeComboBox.Properties.Items.AddRange(enumList.Select(BillTypeGridHandlers.Instance.CreatePaymentLevelItem).ToList());
        }
    }
}
