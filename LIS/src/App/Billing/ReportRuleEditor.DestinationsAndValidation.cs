/*
 * Sets up the report rule editor's destination picker, fills its category and report-type combo
 * boxes from includedReports, and checks its required fields. LoadDestinations binds the layout
 * editor's loader and subscribes ConfirmDestinations to selection changes. ConfirmDestinations
 * opens a destination dialog limited to destinations linked to clientId, with the chosen ids
 * preselected. PopulateCategories fills the category list and hooks OnRulesReloaded to it, while
 * FilterTestTypes rebuilds the report-type list for the selected category. ValidateInput only ever
 * sets HasErrors to true, so a state passed in with errors stays in error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        #region Event Handlers

        private void LoadDestinations()
        {
            // Every change to the selected ids opens the destination dialog, so this method should
            // run once per form; a second call would attach the handler again and open the dialog
            // twice per change.
            LayoutEditor.SelectedIdsChanged += ConfirmDestinations;

            // Binding starts with no preselected ids, passes ApplyDestinationFilter as the filter
            // callback, and loads rows through the cached destination search delegate.
            LayoutEditor.BindLoader<DestinationDTO, DestinationGlassDTO, DestinationForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17880), ApplyDestinationFilter)
                .InitializeData<DestinationDTO, DestinationGlassDTO>(DelegateCache.Instance.BuildDestinationSearch);

            LayoutEditor.ToggleCustomization();
            LayoutEditor.Enabled = true;
            LayoutEditor.WarningVisible = true;
            LayoutEditor.CheckPanelVisible = false;
        }

        private void ConfirmDestinations(object sender, IEnumerable<int> e)
        {
            // Falls back to this form when no form is active, so the splash and the dialog always
            // have an owner.
            var activeForm = Form.ActiveForm ?? this;
            SplashHelper.ShowSplashForm(activeForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Keeps only destinations with at least one client whose Id equals the clientId field,
            // whose value is read when the expression runs.
            Expression<Func<Destination, bool>> filter = destination => destination.Clients.Any(client => client.Id == clientId);

            using (var destinationForm = new DestinationForm(filter))
            {
                // With an empty selection the dialog opens with nothing preselected; otherwise the
                // ids are copied into a list first.
                if (e.Any())
                {
                    destinationForm.Content.SetSelectedIds(e.ToList());
                }

                // The splash is closed before the modal dialog is shown, so it does not stay over
                // the dialog.
                SplashHelper.CloseSplash(true);
                DialogResult destinationResult = WinFormsHelpers.ShowDialogTracked(destinationForm, activeForm);
            }
        }

        private void PopulateCategories()
        {
            List<string> channelTypes = includedReports.Select(reportFilter => reportFilter.Category).ToList();

            // Distinct keeps first-seen order; for example, categories A, B, A yield two items, A
            // then B.
            List<ImageComboBoxItem> channelTypeItems = channelTypes.Distinct().Select(channelType => new ImageComboBoxItem(channelType)).ToList();

            categoryEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            categoryEdit.Properties.Items.AddRange(channelTypeItems);
            // Items and index are set before the handler is attached, so filling the list does not
            // raise OnRulesReloaded.
            categoryEdit.SelectedIndex = -1;
            categoryEdit.SelectedIndexChanged += OnRulesReloaded;
        }

        private void WireTestTypeChanged()
        {
            reportTypeCombo.SelectedIndexChanged += OnRuleSelectionChanged;
        }

        private void FilterTestTypes()
        {
            // Clearing first means an empty category or one with no matching reports leaves an
            // empty list instead of the previous category's items.
            reportTypeCombo.Properties.Items.Clear();

            string category = (categoryEdit.SelectedItem as ImageComboBoxItem)?.Value as string;

            if (string.IsNullOrEmpty(category))
            {
                return;
            }

            // The custom-report category (resource 166303) lists its active custom reports by
            // id; every other category lists its report types.
            List<ImageComboBoxItem> reportPatientTypes = category == ResourceStrings.GetString2(166303)
                ? includedReports.Where(new CategoryFilterContext { Category = category }.IsCategory).Where(DelegateCache.Instance.IsActive).Select(DelegateCache.Instance.CreateCustomReportItem).ToList()
                : includedReports.Where(new CategoryFilterContext { Category = category }.IsSameCategory).Select(DelegateCache.Instance.CreateReportTypeItem).ToList();

            reportTypeCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            reportTypeCombo.Properties.Items.AddRange(reportPatientTypes);
            // With no report type selected, ValidateInput flags this combo until the user picks
            // one.
            reportTypeCombo.SelectedIndex = -1;
        }

        #endregion

        #region Validation

        private void ValidateInput(ValidationState eventArgs)
        {
            // Each check runs on its own rather than stopping at the first failure, so every
            // missing field gets its error icon in one pass.
            if (string.IsNullOrWhiteSpace(nameEdit.Text))
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                eventArgs.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(codeEdit.Text))
            {
                SetFieldError(codeEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                eventArgs.HasErrors = true;
            }

            if (categoryEdit.SelectedIndex < 0)
            {
                SetFieldError(categoryEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                eventArgs.HasErrors = true;
            }

            if (reportTypeCombo.SelectedIndex < 0)
            {
                SetFieldError(reportTypeCombo, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                eventArgs.HasErrors = true;
            }

            //check the list of destinations
            if (!LayoutEditor.CheckedIds.Any())
            {
                SetFieldError(layoutControl, ReviewStage.Submitted, LIS.Properties.Resources.ReportRuleDestinationSelectionError, ErrorIconAlignment.MiddleRight);
                eventArgs.HasErrors = true;
            }
            // The column list is checked only while visible; a hidden list never blocks
            // validation.
            if (columnList.Visible)
            {
                if (columnList.CheckedIndices.Count == 0)
                {
                    SetFieldError(columnList, ReviewStage.Submitted, LIS.Properties.Resources.TestTypeRequired, ErrorIconAlignment.MiddleRight);
                    eventArgs.HasErrors = true;
                }
            }
        }

        #endregion Validation
    }
}
