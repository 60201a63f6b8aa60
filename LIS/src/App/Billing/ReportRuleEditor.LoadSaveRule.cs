/*
 * Moves a report rule between the editor's controls and the rule data. LoadRule fills the text
 * boxes, the four selection editors, the category and report combos, the pending radio group, the
 * test-type checklist and the scope group from a ReportRule. FillRuleDto reads the same controls
 * back into a ReportRuleDTO and sends it to ReportRuleService.Update. Both save paths build a DTO
 * with the id, missing-information settings and active flag and let FillRuleDto complete and
 * persist it; one then configures the schedule, the other checks the rule's Hangfire job.
 * OpenDuplicateRule cancels a vetoable operation when another rule already uses the code and
 * offers to open that rule.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        #region Private Methods

        /// <summary>
        /// A splash form is shown before the controls are filled and closed at the end. Text fields
        /// are set only when their source is non-null, so a null keeps the control's current text.
        /// The selection editors are synced only for non-empty lists, so an empty list leaves their
        /// previous checks in place.
        /// </summary>
        private void LoadRule(ReportRule entity)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);

            if (entity.Name != null)
            {
                // codeEdit receives Name and nameEdit receives Code, and ApplyFormValues writes
                // them back in the same crossed order, so a load followed by a save keeps each
                // value in its own property.
                codeEdit.Text = entity.Name.Trim();
            }
            if (entity.Code != null)
            {
                nameEdit.Text = entity.Code.Trim();
            }
            if (entity.Attention != null)
            {
                noteEdit.Text = entity.Attention.Trim();
            }
            if (entity.AttentionComment != null)
            {
                commentPanel.FormattedText = entity.AttentionComment.Trim();
            }
            if (entity.Destinations.Any())
            {
                LayoutEditor.SyncSelection(entity.Destinations.Select(d => d.Id));
            }
            if (entity.Units.Any())
            {
                OutputEditor.SyncSelection(entity.Units.Select(u => u.Id));
            }
            if (entity.Tests.Any())
            {
                FilterEditor.SyncSelection(entity.Tests.Select(t => t.Id));
            }
            if (entity.Physicians.Any())
            {
                RecipientEditor.SyncSelection(entity.Physicians.Select(p => p.Id));
            }
            if (entity.ReportType != ReportTypeEnum.None)
            {
                // A custom report id takes precedence over the plain report type. The report combo
                // is set only when an included report carries that id, and SingleOrDefault throws
                // if more than one does.
                if (entity.CustomReportId.HasValue)
                {
                    //First set combobox value
                    this.categoryEdit.EditValue = ResourceStrings.GetString2(166303);

                    //The after assign report for control
                    var report = this.includedReports.SingleOrDefault(i => i.CustomReport == entity.CustomReportId);
                    if (report?.CustomReport != null)
                    {
                        this.reportTypeCombo.EditValue = report.CustomReport;
                    }
                }
                else
                {
                    // The category comes from the first included report of this type. When none
                    // matches, both combos keep whatever they held before.
                    string category = this.includedReports.FirstOrDefault(x => x.ReportType == entity.ReportType)?.Category;
                    if (!string.IsNullOrEmpty(category))
                    {
                        this.categoryEdit.EditValue = category;
                        this.reportTypeCombo.EditValue = entity.ReportType;
                    }
                }
            }
            this.daysEdit.Value = entity.SendInAdvance;
            // IsFinalOnly wins over IsIncludePending. With both true the index is 1, and a later
            // save writes IsFinalOnly true and IsIncludePending false. With neither set the group
            // is cleared to -1, which FillRuleDto saves as both false.
            this.pendingRadio.SelectedIndex = entity.IsFinalOnly.HasValue && entity.IsFinalOnly.Value
                                                  ? 1
                                                  : entity.IsIncludePending.HasValue && entity.IsIncludePending.Value
                                                      ? 0
                                                      : -1;
            this.columnList.SetItemChecked(0, entity.IncludeStandardTests.HasValue && entity.IncludeStandardTests.Value);
            this.columnList.SetItemChecked(1, entity.IncludeMicrobiologyTests.HasValue && entity.IncludeMicrobiologyTests.Value);
            this.columnList.SetItemChecked(2, entity.IncludeToxicologyTests.HasValue && entity.IncludeToxicologyTests.Value);
            this.columnList.SetItemChecked(3, entity.IncludePathologyTests.HasValue && entity.IncludePathologyTests.Value);
            this.reportScopeGroup.Enabled = entity.Tests.Any();
            // Index 0 means the selected tests only filter orders and index 1 means they don't.
            // With no tests the group is disabled and cleared. FillRuleDto reads true back only
            // for index 0 with the group enabled and tests checked.
            this.reportScopeGroup.SelectedIndex = entity.Tests.Any() ? (!entity.UseTestsSelectedJustForFilteringOrders ? 1 : 0) : -1;
            this.confirmCheck.Checked = entity.IncludeLabResultsDocuments;

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Only the client id, the two trimmed text fields and the lab-results flag are copied onto
        /// the entity. The remaining settings reach storage through FillRuleDto.
        /// </summary>
        private void ApplyFormValues(ReportRule entity, bool finishEntityOperation)
        {
            entity.ClientId = clientId;
            entity.Code = nameEdit.Text.Trim();
            entity.Name = codeEdit.Text.Trim();
            entity.IncludeLabResultsDocuments = confirmCheck.Checked;
        }

        private void OpenDuplicateRule(EntityVetoEventArgs<ReportRule> e)
        {
            using (ReportRuleService service = this.providerService.Create<ReportRuleService>())
            {
                // The lookup uses the code from the entity being vetoed; with no match the
                // operation goes ahead untouched.
                ReportRuleDTO duplicatedEntity = service.GetByCode(e.Entity.Code);
                if (duplicatedEntity == null)
                {
                    return;
                }

                // The operation is cancelled as soon as a rule with the same code exists, whatever
                // the user answers in the dialog.
                e.Cancel = true;
                bool doNotShowAgain = false;
                DialogResult result = MessageDialogs.ShowMessage(
                    Resources.ReportRuleAlertDuplicateCode,
                    default(Point?),
                    ref doNotShowAgain,
                    ReviewStage.Submitted,
                    MessageBoxButtons.YesNo,
                    Resources.LISCaption,
                    this,
                    null,
                    null,
                    "",
                    "",
                    ResourceStrings.GetString2(308173),
                    ResourceStrings.GetString2(98680),
                    SwitchState.Off,
                    Array.Empty<object>());
                if (result != DialogResult.Yes)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308182), false, false, ParentFormState.Unlocked);

                // The second editor is created for the duplicate's own client and selects its id.
                // The splash is closed before ShowDialogTracked blocks on the modal dialog.
                using (ReportRuleEditor form = new ReportRuleEditor(duplicatedEntity.ClientId))
                {
                    form.SetSelectedId(duplicatedEntity.Id);
                    SplashHelper.CloseSplash(false);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }
            }
        }

        /// <summary>
        /// Builds a DTO without a scheduler, persists it through FillRuleDto, then calls
        /// ConfigureSchedule with the saved values.
        /// </summary>
        private void SaveBasicRule(ReportRule item)
        {
            ReportRuleDTO dto = new ReportRuleDTO
            {
                Id = item.Id,
                MissingInformationSettingsId = item.MissingInformationSettingsId,
                Active = item.Active
            };
            FillRuleDto(dto);
            ConfigureSchedule(dto);
        }

        /// <summary>
        /// Like SaveBasicRule, but the entity's scheduler is wrapped in a SchedulerDTO when
        /// present. The Hangfire job check runs only after the update.
        /// </summary>
        private void SaveRuleWithScheduler(ReportRule item)
        {
            ReportRuleDTO dto = new ReportRuleDTO
            {
                Id = item.Id,
                Scheduler = item.Scheduler == null ? null : new SchedulerDTO(item.Scheduler),
                MissingInformationSettingsId = item.MissingInformationSettingsId,
                Active = item.Active
            };
            FillRuleDto(dto);
            TryScheduleRuleJob(dto);
        }

        /// <summary>
        /// Callers must set Id and the other base fields first, because this method ends by passing
        /// the finished DTO to Update.
        /// </summary>
        private void FillRuleDto(ReportRuleDTO dto)
        {
            dto.Attention = noteEdit.Text.Trim();
            dto.AttentionComment = commentPanel.FormattedText;
            dto.Destinations = LayoutEditor.CheckedIds.Select(id => new DestinationDTO { Id = id }).ToList();
            dto.Units = OutputEditor.CheckedIds.ToList();
            dto.Tests = FilterEditor.CheckedIds.ToList();
            dto.Physicians = RecipientEditor.CheckedIds.ToList();

            // Nothing is written to ReportType or CustomReportId unless both a category and a
            // report item are selected.
            string category = (categoryEdit.SelectedItem as ImageComboBoxItem)?.Value as string;
            if (!string.IsNullOrEmpty(category))
            {
                ImageComboBoxItem reportItem = reportTypeCombo.SelectedItem as ImageComboBoxItem;
                if (reportItem != null)
                {
                    if (category != ResourceStrings.GetString2(166303))
                    {
                        dto.ReportType = (ReportTypeEnum)reportItem.Value;
                    }
                    if (category == ResourceStrings.GetString2(166303))
                    {
                        // In the custom-report category the item value is a report id rather than
                        // a ReportTypeEnum. Single needs exactly one included report with that id
                        // and throws otherwise.
                        int? customReportId = (int?)reportItem.Value;
                        ReportDefinition report = includedReports
                            .Where(r => r.CustomReport == customReportId)
                            .Select(r => r)
                            .Single();
                        dto.ReportType = report.ReportType;
                        dto.CustomReportId = customReportId.Value;
                    }
                }
            }

            dto.SendInAdvance = (int)daysEdit.Value;
            // Index -1, reachable through OnRadioGroupMouseUp, saves both flags as false.
            dto.IsIncludePending = pendingRadio.SelectedIndex == 0;
            dto.IsFinalOnly = pendingRadio.SelectedIndex == 1;
            // When the checklist is hidden, all four test-type flags are saved as null rather than
            // false.
            dto.IncludeStandardTests = columnList.Visible ? columnList.GetItemChecked(0) : null;
            dto.IncludeMicrobiologyTests = columnList.Visible ? columnList.GetItemChecked(1) : null;
            dto.IncludeToxicologyTests = columnList.Visible ? columnList.GetItemChecked(2) : null;
            dto.IncludePathologyTests = columnList.Visible ? columnList.GetItemChecked(3) : null;
            dto.UseTestsSelectedJustForFilteringOrders = FilterEditor.CheckedIds.Any() && reportScopeGroup.Enabled && reportScopeGroup.SelectedIndex == 0;

            using (ReportRuleService service = this.providerService.Create<ReportRuleService>())
            {
                service.Update(dto);
            }
        }

        private void OnRefreshClick(object sender, EventArgs e) => ClearInputs();

        private void OnRuleGridChanged(object sender, EventArgs e)
        {
            // Only the first selected rule is used. With none selected, neither the schedule nor
            // the rule list is touched.
            ReportRuleDTO selected = GetSelectedRules().FirstOrDefault();
            if (selected == null)
            {
                return;
            }

            ConfigureSchedule(selected);
            LoadReportRules();
        }

        private void OnRulesReloaded(object sender, EventArgs e)
        {
            FilterTestTypes();
            RefreshTypeDependentControls();
        }

        private void OnRuleSelectionChanged(object sender, EventArgs e) => RefreshTypeDependentControls();

        /// <summary>
        /// Clicking the item that is already selected clears the group to -1, so the pending and
        /// scope choices can be left unset. HitIndex is reset together with SelectedIndex.
        /// </summary>
        private void OnRadioGroupMouseUp(object sender, MouseEventArgs e)
        {
            var rg = sender as RadioGroup;
            if (rg is null)
            {
                return;
            }

            var customRgViewInfo = rg.GetViewInfo();
            if (customRgViewInfo is null)
            {
                return;
            }
            var HitIndex = customRgViewInfo.GetItemIndexByPoint(e.Location);
            if (HitIndex == customRgViewInfo.SelectedIndex)
            {
                rg.SelectedIndex = -1;
                customRgViewInfo.HitIndex = -1;
            }
        }

        /// <summary>
        /// Returns true when no Hangfire client is registered, so a missing scheduler counts as
        /// success. Otherwise the answer comes from CheckExecution for the rule's job.
        /// </summary>
        private bool TryScheduleRuleJob(ReportRuleDTO reportRuleDTO)
        {
            var hangfireJobClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
            if (hangfireJobClient is null)
            {
                return true;
            }

            // The job name is built from a format string, the ReportRuleJob type name and the rule
            // id, so each rule has its own job name.
            string jobName = string.Format(
                ResourceStrings.GetString2(15512),
                typeof(ReportRuleJob).Name,
                reportRuleDTO.Id);

            // Reading Result blocks the calling thread until CheckExecution finishes on the thread
            // pool.
            return Task.Run(() => hangfireJobClient.CheckExecution(jobName)).Result;
        }

        #endregion Private Methods
    }
}
