/*
 * Moves case data between the form's editors and a CaseDTO, saves it and resets the editors, as
 * one part of a partial form class. ApplyFormToCase copies editor values into a caller-supplied
 * DTO, and BuildHeaderViewModel reads the same editors into a header summary. SaveCaseAsync reads
 * only the DTO, so edits reach storage only if ApplyFormToCase has filled it first. ResetForm puts
 * the editors back to their defaults, and Dispose releases the services and tabs the form holds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using LIS.Express.Forms.CustomerServices.Cases.Tabs;
using LIS.Express.Forms.CustomerServices.Cases.Tabs.ViewModels;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Views.Billing;


namespace App.Billing {
    internal partial class CaseEditForm : GridForm {
        #region Methods

        /// <summary>
        /// Form load handler; its only action is to pass the form's caseFilter field to Initialize.
        /// </summary>
        private async void OnFormLoadAsync(object sender, EventArgs e) {
            // Other-version body (single-case editor of another program) replaced: the form's load
            // (services, cases, lookups) is Initialize.
            Initialize(caseFilter);
        }

        /// <summary>
        /// Applies one flag to every listed button; buttons not named here keep their current
        /// state.
        /// </summary>
        private void SetButtonsVisibility(bool visible) {
            patientButton.ShowUIManager(visible);
            physicianButton.ShowUIManager(visible);
            quantityButton12.ShowUIManager(visible);
            destinationButton.ShowUIManager(visible);
            quantityButton10.ShowUIManager(visible);
            findEditOrderButton.ShowUIManager(visible);
            quantityButton08.ShowUIManager(visible);
            quantityButton07.ShowUIManager(visible);
            quantityButton06.ShowUIManager(visible);
            findEditButton.ShowUIManager(visible);
            attachmentButton.ShowUIManager(visible);
            controlsButton.ShowUIManager(visible);
            lotButton.ShowUIManager(visible);
        }

        /// <summary>
        /// The null-conditional reads yield null for any editor that is missing. Subcategory is the
        /// text clientLookup's Properties give for its current EditValue, not its DisplayText.
        /// </summary>
        public HeaderViewModel BuildHeaderViewModel() {
            HeaderViewModel result = new HeaderViewModel() {
                Subject = detailEditThree?.Text.Trim(),
                Category = categoryLookup?.DisplayText,
                AssignedTo = assigneeLookup?.DisplayText,
                Client = clientLookup2?.DisplayText,
                Subcategory = clientLookup?.Properties.GetDisplayText(clientLookup?.EditValue)
            };
            return result;
        }

        /// <summary>
        /// Changes and returns the same DTO instance that was passed in.
        /// </summary>
        public CaseDTO ApplyFormToCase(CaseDTO caseData) {
            caseData.Code = codeTextEdit.Text.Trim();
            // Status and priority come from parsing the combo EditValue strings, so a null
            // EditValue throws here.
            caseData.Status = MIVITIX.Core.Shared.Utils.EnumUtils.StringToValue<CaseStatus>(primaryComboBox.EditValue.ToString());
            caseData.Priority = MIVITIX.Core.Shared.Utils.EnumUtils.StringToValue<CasePriority>(priorityCombo.EditValue.ToString());
            caseData.HoldResult = holdResultCheck.Checked;
            caseData.HoldBilling = holdBillingCheck.Checked;
            caseData.Subject = detailEditThree.Text.Trim();
            caseData.Description = commentPanel.FormattedText;

            // A lookup with no selection leaves the DTO's existing id in place, so clearing a
            // lookup never clears the stored value.
            if (clientLookup2.SelectedId.HasValue) {
                caseData.ClientId = clientLookup2.SelectedId;
            }

            if (assigneeLookup.SelectedId.HasValue) {
                caseData.AssigneeId = assigneeLookup.SelectedId.Value;
            }
            if (categoryLookup.SelectedId.HasValue) {
                caseData.CaseCategoryId = categoryLookup.SelectedId;
            }
            // The subcategory is written only when a category is also selected and clientLookup
            // holds a value.
            if (categoryLookup.SelectedId.HasValue && clientLookup.EditValue != null) {
                caseData.CaseSubcategoryId = (int?)clientLookup.EditValue;
            }

            return caseData;
        }

        /// <summary>
        /// The update runs on a thread-pool thread so the UI stays responsive. The notification is
        /// sent only after the update finishes, and if the update throws, the await rethrows and no
        /// notification goes out.
        /// </summary>
        public async Task SaveCaseAsync(CaseDTO caseData) {
            await Task.Run(() => caseService.UpdateBaseCaseRelations(caseData.Id, caseData));
            await SendCaseNotificationAsync(caseData.Id, MIVITIX.Core.BusinessLogic.Enums.CaseNotificationType.Updated);
        }

        #endregion

        public void ResetForm() {
            codeTextEdit.Clear();
            // Defaults are the first status item and the second priority item.
            primaryComboBox.SelectedIndex = 0; priorityCombo.SelectedIndex = 1;
            holdResultCheck.Checked = false; holdBillingCheck.Checked = false;
            detailEditThree.Clear(); clientLookup2.CancelEdit(); commentPanel.Clear();
            detailEditOne.Clear(); detailEditFour.Clear(); detailEditTwo.Clear();
            assigneeLookup.CancelEdit(); OnShareChanged(null, Enumerable.Empty<int>());
            categoryLookup.CancelEdit();
            // Both the data source and the value are cleared, so no subcategory list or choice
            // from the previous case remains.
            clientLookup.Properties.DataSource = null;
            clientLookup.EditValue = null;
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, but the services and
        /// tabs are released on both paths. Each field is set to null after disposal, so a repeated
        /// Dispose call skips it through the null-conditional calls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }
            caseService?.Dispose();
            caseService = null;
            clientService?.Dispose();
            clientService = null;
            employeeService?.Dispose();
            employeeService = null;
            caseCategoryService?.Dispose();
            caseCategoryService = null;
            caseDto = null;
            editedCase = null;
            internalComments?.Clear();
            internalComments = null;
            additionalInfoTab?.Dispose();
            additionalInfoTab = null;
            commentsTab?.Dispose();
            commentsTab = null;
            base.Dispose(disposing);
        }
    }
}
