/*
 * Loads a numeric clinical range DTO into the form's editors, writes the editors back into a DTO,
 * validates the entered bounds and clears the inputs. The result type decides which editors carry
 * lower or upper bounds. ShowDetails and CopyToDetails map them the same way, so a range survives
 * a load-and-save round trip. ValidateDetails builds its own DTO through CopyToDetails, then
 * checks required fields, bound order and measuring-unit consistency, reporting through the
 * ValidationState flags. Age limits are tied to checkboxes: an unchecked box stores a zero age,
 * and a nonzero age checks the box on load.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using LIS.Properties;
using LIS.Express.ViewModels.ClinicalRange;
using Age = MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        #region helpers

        /// <summary>
        /// Applies the same symmetric bound to every NumericUpDown inside each given container; for
        /// example, maxValue 1000 allows -1000 to 1000.
        /// </summary>
        private static void SetNumericRange(int maxValue, params System.Windows.Forms.Control[] controls)
        {
            foreach (var control in controls)
            {
                ApplyNumericRange(control, maxValue);
            }
        }

        /// <summary>
        /// Looks only at the container's direct child controls, so NumericUpDowns nested deeper
        /// keep their existing limits.
        /// </summary>
        private static void ApplyNumericRange(System.Windows.Forms.Control control, int maxValue)
        {
            foreach (var c in control.Controls.OfType<System.Windows.Forms.NumericUpDown>())
            {
                c.Maximum = maxValue;
                c.Minimum = maxValue * -1;
            }
        }

        /// <summary>
        /// Offers every Gender enum value as an EnumItem pairing its display text with the value,
        /// which CopyToDetails later reads back.
        /// </summary>
        private void PopulateGenderItems()
        {
            var lstGenders = Enum.GetValues(typeof(Gender)).OfType<Gender>().Select(g => new EnumItem(EnumHelper.ValueToString(g, true), g)).ToList();

            // Hiding the text editor limits the user to the listed items, so free-typed gender
            // strings cannot be entered.
            genderComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            genderComboBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;

            genderComboBox.Properties.Items.AddRange(lstGenders);
        }

        /// <summary>
        /// Each age editor is enabled only while its checkbox is checked, matching CopyToDetails,
        /// which ignores an editor whose box is unchecked.
        /// </summary>
        private void UpdateAgeInputs()
        {
            minAgeInput.Enabled = inactiveCheckBox.Checked;
            lowerValueEditor.Enabled = applyToAllCheckBox.Checked;
        }

        #endregion

        #region events

        private void OnMinAgeCheckedChanged(object sender, EventArgs e)
        {
            UpdateAgeInputs();
        }

        private void ShowDetails(ClinicalRangeNumericDetails dto)
        {
            // For NumericLess and NumericInferior the single pair of editors shows the upper
            // bounds (NormalTo and CriticalTo), and the second pair is blanked. CopyToDetails
            // reverses this mapping exactly.
            switch (resultType)
            {
                case ResultType.NumericRange:
                    {
                        ControlExtensions.SetNullableValue(normalFromNumeric, dto.NormalFrom);
                        ControlExtensions.SetNullableValue(criticalFromNumeric, dto.CriticalFrom);
                        ControlExtensions.SetNullableValue(maxAgeUpDown, dto.NormalTo);
                        ControlExtensions.SetNullableValue(criticalToNumeric, dto.CriticalTo);
                    }
                    break;
                case ResultType.NumericHiger:
                case ResultType.CriticalNumericHigher:
                    {
                        ControlExtensions.SetNullableValue(normalFromNumeric, dto.NormalFrom);
                        ControlExtensions.SetNullableValue(criticalFromNumeric, dto.CriticalFrom);

                        ControlExtensions.SetNullableValue(maxAgeUpDown, null);
                        ControlExtensions.SetNullableValue(criticalToNumeric, null);
                    }
                    break;
                case ResultType.NumericLess:
                case ResultType.NumericInferior:
                    {
                        ControlExtensions.SetNullableValue(normalFromNumeric, dto.NormalTo);
                        ControlExtensions.SetNullableValue(criticalFromNumeric, dto.CriticalTo);

                        ControlExtensions.SetNullableValue(maxAgeUpDown, null);
                        ControlExtensions.SetNullableValue(criticalToNumeric, null);
                    }
                    break;
            }

            genderComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(dto.Gender, true), dto.Gender);

            // With a stored unit the selector is pointed at it and refreshed; otherwise it is
            // reloaded without a selection.
            if (dto.MeasuringUnitId.HasValue)
            {
                measuringUnitSelector.SelectedId = dto.MeasuringUnitId;
                measuringUnitSelector.Refresh();
            }
            else
            {
                measuringUnitSelector.Reload();
            }

            minAgeInput.Age = new MIVITIX.Core.Domain.Data.ComplexTypes.Age
            {
                Years = dto.MinAge.Years,
                Months = dto.MinAge.Months,
                Days = dto.MinAge.Days
            };

            // A nonzero minimum age checks the box, and CopyToDetails stores a zero age when it is
            // unchecked, so an unchecked box and a zero age mean the same thing.
            inactiveCheckBox.Checked = !dto.MinAge.IsZero;

            lowerValueEditor.Age = new MIVITIX.Core.Domain.Data.ComplexTypes.Age
            {
                Years = dto.MaxAge.Years,
                Months = dto.MaxAge.Months,
                Days = dto.MaxAge.Days
            };

            applyToAllCheckBox.Checked = !dto.MaxAge.IsZero;

            effectiveDatePicker.Value = dto.EffectiveDate;
            // The comment badge appears only when the DTO carries a non-empty report comment.
            commentButton.SetBadgeVisible(!string.IsNullOrEmpty(dto.ReportComment));
        }

        /// <summary>
        /// Fills the DTO from the editors according to resultType and sets the bounds the type does
        /// not use to null, so stale values are not kept. The isUpdate argument is not read here.
        /// </summary>
        private void CopyToDetails(ClinicalRangeNumericDetails dto, bool isUpdate)
        {
            dto.TestId = testId;

            switch (resultType)
            {
                case ResultType.NumericRange:
                    {
                        dto.NormalFrom = ControlExtensions.GetNullableValue(normalFromNumeric);
                        dto.CriticalFrom = ControlExtensions.GetNullableValue(criticalFromNumeric);
                        dto.NormalTo = ControlExtensions.GetNullableValue(maxAgeUpDown);
                        dto.CriticalTo = ControlExtensions.GetNullableValue(criticalToNumeric);
                    }
                    break;
                case ResultType.NumericHiger:
                case ResultType.CriticalNumericHigher:
                    {
                        dto.NormalFrom = ControlExtensions.GetNullableValue(normalFromNumeric);
                        dto.CriticalFrom = ControlExtensions.GetNullableValue(criticalFromNumeric);
                        dto.NormalTo = null;
                        dto.CriticalTo = null;
                    }
                    break;

                case ResultType.NumericLess:
                case ResultType.NumericInferior:
                    {
                        dto.NormalTo = ControlExtensions.GetNullableValue(normalFromNumeric);
                        dto.CriticalTo = ControlExtensions.GetNullableValue(criticalFromNumeric);
                        dto.NormalFrom = null;
                        dto.CriticalFrom = null;
                    }
                    break;
            }

            // An EnumItem gives its value directly, a plain string is parsed with EnumHelper, and
            // no selection falls back to Gender.StringEmpty.
            dto.Gender = genderComboBox.SelectedItem is EnumItem ne
                ? (Gender)ne.Value
                : genderComboBox.SelectedItem != null
                    ? EnumHelper.StringToValue<Gender>((string)genderComboBox.SelectedItem)
                    : Gender.StringEmpty;

            dto.MeasuringUnitId = measuringUnitSelector.SelectedId;
            // Missing age parts count as zero, so an age of 2 years with unset months and days is
            // stored as 2/0/0.
            dto.MinAge = inactiveCheckBox.Checked ? new Age { Years = minAgeInput.Age.Years ?? 0, Months = minAgeInput.Age.Months ?? 0, Days = minAgeInput.Age.Days ?? 0 } : new Age();
            dto.MaxAge = applyToAllCheckBox.Checked ? new Age { Years = lowerValueEditor.Age.Years ?? 0, Months = lowerValueEditor.Age.Months ?? 0, Days = lowerValueEditor.Age.Days ?? 0 } : new Age();
            // Only the date part is kept, dropping any time of day from the picker.
            dto.EffectiveDate = effectiveDatePicker.Value.Date;
            dto.ResultType = resultType;
        }

        /// <summary>
        /// Sets HasErrors when required values are missing or the bounds are out of order. Sets
        /// HasWarnings when other ranges of this test and result type use a different measuring
        /// unit.
        /// </summary>
        private void ValidateDetails(ValidationState e)
        {
            var dto = new ClinicalRangeNumericDetails();
            CopyToDetails(dto, false);

            if (ControlExtensions.GetNullableValue(normalFromNumeric) == null)
            {
                SetFieldError(normalFromNumeric, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // Only NumericRange needs the upper normal bound, because the other types keep just
            // one editor pair.
            if (resultType == ResultType.NumericRange)
                if (ControlExtensions.GetNullableValue(maxAgeUpDown) == null)
                {
                    SetFieldError(maxAgeUpDown, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }

            // Missing required values stop validation here, so the order check below never runs on
            // an incomplete entry.
            if (e.HasErrors)
                return;

            // The required order is CriticalFrom ≤ NormalFrom ≤ NormalTo ≤ CriticalTo. A
            // comparison with a null side is false, so unused bounds are skipped; for a less-type
            // range with NormalTo 10 and CriticalTo 8, only the last test applies and it fails.
            if ((dto.CriticalFrom > dto.NormalFrom) || (dto.NormalFrom > dto.NormalTo) || (dto.NormalTo > dto.CriticalTo))
            {
                MessageDialogs.ShowMessage(() => Resources.InvalidClinicalRange, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                e.HasErrors = true;
            }

            using (var svc = providerService.Create<ClinicalRangeNumericService>())
            {
                var checkMesuringUnits = svc.GetByTestId(testId)
                    .Where(nc => nc.ResultType == resultType)
                    .Select(nc => nc.MeasuringUnitId).ToArray();

                var unitId = measuringUnitSelector.SelectedId;
                // All() is true on an empty list, so a test with no existing ranges of this type
                // never gets the unit warning.
                if (checkMesuringUnits.All(x => x == unitId))
                    return;

                MessageDialogs.ShowMessage(Resources.ClinicalRangeDifferentsMeasuringUnitWarning, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                e.HasWarnings = true;
            }
        }

        /// <summary>
        /// Resets every editor to its empty state. Clearing the gender selection makes
        /// CopyToDetails fall back to Gender.StringEmpty.
        /// </summary>
        private void ClearInputs(object sender, EventArgs e)
        {
            ControlExtensions.ClearValue(normalFromNumeric);
            ControlExtensions.ClearValue(criticalFromNumeric);
            ControlExtensions.ClearValue(maxAgeUpDown);
            ControlExtensions.ClearValue(criticalToNumeric);
            genderComboBox.SelectedIndex = -1;
            measuringUnitSelector.CancelEdit();
            minAgeInput.ResetValues();
            lowerValueEditor.ResetValues();
            inactiveCheckBox.Checked = false;
            applyToAllCheckBox.Checked = false;
            effectiveDatePicker.Value = DateTime.Today;
            commentButton.ClearComments();
        }

        private void OnMaxAgeCheckedChanged(object sender, EventArgs e)
        {
            UpdateAgeInputs();
        }

        #endregion

        #region methods

        /// <summary>
        /// When called with disposing true, the unit-of-measure service and the designer components
        /// are released before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                unitOfMeasureService?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
