/*
 * Fills the case edit form's controls from a case record and sends "updated" notifications for
 * cases. Each lookup is awaited to load before its selected id is set. Notifications go out either
 * after a submitted case's relations are updated or for the first case selected in the grid.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        //LOAD
        private async Task LoadCaseAsync(
            MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO case0)
        {
            codeTextEdit.Text = case0.Code;
            // Status and priority are shown as their enum names through EnumHelper.
            primaryComboBox.EditValue =
                MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CaseStatus>(case0.Status, true);
            priorityCombo.EditValue =
                MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CasePriority>(case0.Priority, true);
            holdResultCheck.Checked = case0.HoldResult;
            holdBillingCheck.Checked = case0.HoldBilling;
            detailEditThree.Text = case0.Subject;

            // The client lookup loads only when the case has a client, so a case without one
            // leaves that control untouched.
            if (case0.ClientId != null)
            {
                await clientLookup2.LoadAsync();
                clientLookup2.SelectedId = case0.ClientId;
            }

            // Descriptions with HTML formatting go to FormattedText and all others to PlaneText.
            if (LIS.Express.Helpers.HtmlHelper.HasHtmlFormatting(case0.Description))
                commentPanel.FormattedText = case0.Description;
            else
                commentPanel.PlaneText = case0.Description;

            detailEditOne.Text = case0.CreatedByName;
            // Both timestamps are converted to local time and use the same format string.
            detailEditFour.Text =
                case0.CreationDate.ToLocalTime().ToString(ResourceStrings.GetString2(146199));
            detailEditTwo.Text =
                case0.UpdatedDate.ToLocalTime().ToString(ResourceStrings.GetString2(146199));

            // Unlike the client lookup, this lookup always loads, and a null id is assigned as is.
            await assigneeLookup.LoadAsync();
            assigneeLookup.SelectedId = case0.AssigneeId;

            await categoryLookup.LoadAsync();
            categoryLookup.SelectedId = case0.CaseCategoryId;

            // The subcategory is applied only when a category is selected after the assignment
            // above and the case has a subcategory id.
            if (categoryLookup.SelectedId != null &&
                case0.CaseSubcategoryId != null)
                clientLookup.EditValue = case0.CaseSubcategoryId;

            if (categoryLookup.SelectedId != null &&
                case0.CaseSubcategoryId != null)
                clientLookup.EditValue = case0.CaseSubcategoryId;
        }

        //SUBMIT
        private async void SubmitCase(Case case0)
        {
            // Relations are updated before the notification is sent, and being async void, callers
            // cannot await this method.
            UpdateCaseRelations(case0);

            await SendCaseNotificationAsync(case0.Id, CaseNotificationType.Updated);
        }

        private async void NotifySelectedCase()
        {
            // Only the first selected case is used, and an empty selection sends nothing.
            var editedCase = reportGrid.GetSelectedEntities<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO>().FirstOrDefault();

            if (editedCase is not null)
                await SendCaseNotificationAsync(editedCase.Id, CaseNotificationType.Updated);
        }
    }
}
