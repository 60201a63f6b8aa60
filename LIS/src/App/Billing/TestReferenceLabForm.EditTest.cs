/*
 * Loads, validates and assembles the reference lab mapping of one local test inside the edit form.
 * FindTestReferenceLab looks up the record for the current clientId and orderId pair. LoadTest
 * copies that record into the controls and keeps its Id in savedTestId, and BuildTest later reads
 * the controls back into a new TestReferenceLabDTO carrying that Id. ValidateInput has to pass
 * before BuildTest runs, because BuildTest parses the amount and converts the combo values
 * directly. MapCptCodes wires the result CPT code lookup, and the two edit handlers toggle the
 * comments adorner.
 */
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Windows.Forms;


namespace App.Billing
{
    /// <summary>
    ///      Reference Lab Test Add, Edit Form. 
    ///      Responsible for winform code behind handling.
    /// </summary>
    internal partial class TestReferenceLabForm : ScannerForm
    {
        #region Private Methods

        /// <summary>
        ///     Gets cpt codes assigned to local test and map it to reference lab test.
        /// </summary>
        private void MapCptCodes()
        {
            // The fully mapped CPT codes are fetched once here and captured by the filter lambda
            // below, so every filter pass works from this same list until MapCptCodes runs again.
            var cptCodes = cptCodeService.GetFullyMappedEntities();

            // The lookup gets an editor form type, a filter and an item factory for result CPT
            // links, and an ordering for its selection; all of these are registered before Reload
            // is called.
            cptCodeLookup.WithEditorType(typeof(CptCodeEditForm))
                         .BindLookUp<M2MTestRefLabResultBillingCptCodeDTO, CptCodeDTO>(
                             builder => ApplyResultCptFilter(builder, cptCodes),
                             CreateM2MResultCptCode)
                         .BindSelection<M2MTestRefLabResultBillingCptCodeDTO>(OrderM2MResultCptCodes);

            cptCodeLookup.Reload();
            // The required marker is hidden, and ValidateInput does not check this lookup either.
            cptCodeLookup.RequiredVisible = false;
        }

        /// <summary>
        ///     Gets the existing reference lab test for the current test and reference lab.
        /// </summary>
        private TestReferenceLabDTO FindTestReferenceLab()
        {
            // A new service instance is created for each lookup and belongs to this method, which
            // is why it is disposed in the finally block.
            var referenceLabTestService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                            .Create<TestReferenceLabServices>();

            try
            {
                // All records are loaded and then filtered in memory. SingleOrDefault returns null
                // when no record matches the pair and throws InvalidOperationException when more
                // than one does; the finally block still disposes the service in that case.
                return referenceLabTestService.GetAll()
                                          .SingleOrDefault(test => test.TestId == clientId &&
                                                                     test.ReferenceLaboratoryId == orderId);
            }
            finally
            {
                referenceLabTestService?.Dispose();
            }
        }

        /// <summary>
        ///     Populates test reference LC data in user interface for appropriate fields.
        /// </summary>
        /// <param name="test"> Test reference entity </param>
        private void LoadTest(TestReferenceLabDTO test)
        {
            // Kept so that BuildTest reuses this Id. While no test has been loaded,
            // GetValueOrDefault in BuildTest yields the type's default instead, which is 0 for a
            // numeric Id.
            savedTestId = test.Id;

            orderTestCodeEdit.Text = test.OrderTestCode;
            containerEdit.Text = test.OrderTestName;
            collectionEdit.Text = test.OrderShortTestName;
            requisitionTypeCodeCombo.EditValue = test.RequisitionTypeCode;
            requisitionDescriptionCombo.EditValue = test.RequisitionTypeDescription;
            billingTypeCombo.EditValue = test.DefaultBillingType;
            specimenGroupItems.SelectedId = test.SpecimenTypeId;
            // Formatted with the current culture, the same culture that float.TryParse and
            // float.Parse use when the value is read back, so a decimal such as 2.5 survives a
            // load and save round trip.
            requiredAmountEdit.Text = test.RequiredAmount.ToString(System.Globalization.CultureInfo.CurrentCulture);
            remarksEdit.Text = test.SendOutSchedule;
            orderLoincCode.SelectedId = test.OrderLOINCCodeId;
            // Contains is a substring search on the stored priority string. A stored value such as
            // Routine_Stat_ checks isFastingCheck and isRecurringCheck and leaves the other two
            // boxes unchecked.
            isRecurringCheck.Checked = test.AvailableOrderPriorities.Contains(OrderPriority.Stat.ToString());
            isPrepaidCheck.Checked = test.AvailableOrderPriorities.Contains(OrderPriority.Asap.ToString());
            isFastingCheck.Checked = test.AvailableOrderPriorities.Contains(OrderPriority.Routine.ToString());
            isStatButton.Checked = test.AvailableOrderPriorities.Contains(OrderPriority.Timed.ToString());
            alternateSpecimens.SelectedKeys = test.AlternateSpecimen;
            locationLookup.SelectedItems = test.OrderCPTCodes;
            durationEdit.Text = test.ResultTestCode;
            frequencyEdit.Text = test.ResultTestName;
            quantityEdit.Text = test.ReportTestName;
            quantityGroup.SelectedId = test.ResultLOINCCodeId;
            resultMaskCombo.SelectedItem = test.ResultMask;
            location.SelectedId = test.LocationId;
            cptCodeLookup.SelectedItems = test.ResultCPTCodes;

            // The comments editor is enabled once a saved test has been loaded, and its badge
            // shows whether HasComments is set.
            commentsEdit.Enabled = true;
            commentsEdit.SetBadgeVisible(test.HasComments);
        }
        #endregion

        #region Validators

        /// <summary>
        ///     Clears validation errors of the input fields.
        /// </summary>
        private void ClearValidationErrors()
        {
            // This list covers every field that ValidateInput can flag, so a field fixed since the
            // last attempt loses its stale error.
            ClearFieldError(orderTestCodeEdit);
            ClearFieldError(containerEdit);
            ClearFieldError(collectionEdit);
            ClearFieldError(requisitionTypeCodeCombo);
            ClearFieldError(requisitionDescriptionCombo);
            ClearFieldError(billingTypeCombo);
            ClearFieldError(specimenGroupItems);
            ClearFieldError(requiredAmountEdit);
            ClearFieldError(durationEdit);
            ClearFieldError(frequencyEdit);
            ClearFieldError(quantityEdit);
        }

        /// <summary>
        ///     Validate before save new data.
        /// </summary>
        private bool ValidateInput()
        {
            ClearValidationErrors();

            // Every check runs even after one has failed, so all invalid fields are marked in a
            // single pass rather than one at a time.
            var validate = true;

            if (string.IsNullOrEmpty(orderTestCodeEdit.Text))
            {
                SetFieldError(orderTestCodeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            if (string.IsNullOrEmpty(containerEdit.Text))
            {
                SetFieldError(containerEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            if (string.IsNullOrEmpty(collectionEdit.Text))
            {
                SetFieldError(collectionEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            // A combo counts as empty both when EditValue is null and when its text form is empty.
            // BuildTest calls ToString on these values without a null check, so this check guards
            // that call.
            if (requisitionTypeCodeCombo.EditValue == null ||
                string.IsNullOrEmpty(requisitionTypeCodeCombo.EditValue.ToString()))
            {
                SetFieldError(requisitionTypeCodeCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            if (requisitionDescriptionCombo.EditValue == null ||
                string.IsNullOrEmpty(requisitionDescriptionCombo.EditValue.ToString()))
            {
                SetFieldError(requisitionDescriptionCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }

            if (billingTypeCombo.EditValue == null ||
                string.IsNullOrEmpty(billingTypeCombo.EditValue.ToString()))
            {
                SetFieldError(billingTypeCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }

            if (!specimenGroupItems.SelectedId.HasValue)
            {
                SetFieldError(specimenGroupItems, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }

            if (string.IsNullOrEmpty(requiredAmountEdit.Text))
            {
                SetFieldError(requiredAmountEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            else
            {
                // When parsing fails, numberOfAssets is 0, so the negative check below cannot add
                // a second error. For example, abc gets only EnterNumber, -2 parses and gets
                // ValidateNumberPositive, and 0 passes.
                if (!float.TryParse(requiredAmountEdit.Text, out var numberOfAssets))
                {
                    SetFieldError(requiredAmountEdit, ReviewStage.Submitted, Resources.EnterNumber, ErrorIconAlignment.MiddleRight);
                    validate = false;
                }

                if (numberOfAssets < 0)
                {
                    SetFieldError(requiredAmountEdit, ReviewStage.Submitted, Resources.ValidateNumberPositive, ErrorIconAlignment.MiddleRight);
                    validate = false;
                }
            }

            if (string.IsNullOrEmpty(durationEdit.Text))
            {
                SetFieldError(durationEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            if (string.IsNullOrEmpty(frequencyEdit.Text))
            {
                SetFieldError(frequencyEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }
            if (string.IsNullOrEmpty(quantityEdit.Text))
            {
                SetFieldError(quantityEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate = false;
            }

            return validate;
        }
        #endregion

        #region Basic Handling

        /// <summary>
        ///     Return an instance of test reference lab populated with filled values.
        /// </summary>
        /// <returns> TestReferenceLabDTO </returns>
        private TestReferenceLabDTO BuildTest()
        {
            // Checked priorities are joined in a fixed order: Routine, Stat, Asap, Timed. Each is
            // followed by an underscore except Timed, so checking Routine and Asap gives
            // Routine_Asap_, and checking all four gives Routine_Stat_Asap_Timed. With no boxes
            // checked the value stays the empty string.
            var availableOrderPriorities = string.Empty;

            if (isFastingCheck.Checked)
            {
                availableOrderPriorities += OrderPriority.Routine.ToString() + "_";
            }
            if (isRecurringCheck.Checked)
            {
                availableOrderPriorities += OrderPriority.Stat.ToString() + "_";
            }

            if (isPrepaidCheck.Checked)
            {
                availableOrderPriorities += OrderPriority.Asap.ToString() + "_";
            }

            if (isStatButton.Checked)
            {
                availableOrderPriorities += OrderPriority.Timed.ToString();
            }

            // Text values are trimmed and Active is always set to true. float.Parse and the
            // EnumHelper conversions assume ValidateInput has already accepted these inputs. A
            // null result mask is stored as an empty string, and the two CPT lists are cast to
            // their link types.
            return new TestReferenceLabDTO
            {
                Id = savedTestId.GetValueOrDefault(),
                TestId = clientId,
                ReferenceLaboratoryId = orderId,
                Active = true,
                OrderTestCode = orderTestCodeEdit.Text.Trim(),
                OrderTestName = containerEdit.Text.Trim(),
                OrderShortTestName = collectionEdit.Text.Trim(),
                RequisitionTypeCode = EnumHelper.StringToValue<RequisitionTypeCode>(requisitionTypeCodeCombo.EditValue.ToString()),
                RequisitionTypeDescription = EnumHelper.StringToValue<RequisitionTypeDescription>(requisitionDescriptionCombo.EditValue.ToString()),
                DefaultBillingType = EnumHelper.StringToValue<TestBillingType>(billingTypeCombo.EditValue.ToString()),
                SpecimenTypeId = specimenGroupItems.SelectedId,
                RequiredAmount = float.Parse(requiredAmountEdit.Text.Trim()),
                SendOutSchedule = remarksEdit.Text.Trim(),
                OrderLOINCCodeId = orderLoincCode.SelectedId,
                AvailableOrderPriorities = availableOrderPriorities,
                AlternateSpecimen = alternateSpecimens.SelectedKeys.ToList(),
                OrderCPTCodes = locationLookup.SelectedItems.Cast<M2MTestRefLabOrderBillingCptCodeDTO>().ToList(),
                ResultTestCode = durationEdit.Text.Trim(),
                ResultTestName = frequencyEdit.Text.Trim(),
                ReportTestName = quantityEdit.Text.Trim(),
                ResultLOINCCodeId = quantityGroup.SelectedId,
                ResultMask = (string)resultMaskCombo.SelectedItem ?? string.Empty,
                LocationId = location.SelectedId,
                ResultCPTCodes = cptCodeLookup.SelectedItems.Cast<M2MTestRefLabResultBillingCptCodeDTO>().ToList()
            };
        }

        /// <summary>
        ///     Shows the comments adorner when editing starts.
        /// </summary>
        private void OnEditStarted(object sender, EventArgs e)
        {
            // The adorner stays visible from this event until OnEditEnded hides it again.
            commentsEdit.SetAdornerVisible(true);
        }

        /// <summary>
        ///     Hides the comments adorner when editing ends.
        /// </summary>
        private void OnEditEnded(object sender, EventArgs e)
        {
            // Reverses OnEditStarted, so the adorner is hidden once the edit has ended.
            commentsEdit.SetAdornerVisible(false);
        }
        #endregion
    }
}
