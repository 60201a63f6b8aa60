/*
 * Drives the editor's mode controls from two radio groups. A change of schedule type clears
 * errors, inputs and the items list, reloads the stored Scheduler only when its type matches the
 * chosen index, then shows that type's options panel. A change of range mode swaps between the
 * combo box and the date-range inputs. A refresh request re-runs interval setup.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RecurrenceEditor : ScannerForm
    {
        /// <summary>
        /// Each radio index pairs with one SchedulerType: 0 HL7, 1 Report, 2 ETL, 3 Script, 4
        /// Remote. Picking, for example, index 2 for a stored Report scheduler leaves the freshly
        /// reset controls empty.
        /// </summary>
        private void OnScheduleTypeChanged(object sender, EventArgs e)
        {
            base.RequiredErrorProvider.Clear();
            // Resetting happens before PopulateFromScheduler, so loaded values are not wiped and
            // stale values from the previous type do not carry over.
            ResetControls();
            itemsListBox.Items.Clear();
            switch (radioGroup1.SelectedIndex)
            {
                case 0:
                    if (this.Scheduler != null)
                    {
                        if (this.Scheduler.Type == SchedulerType.HL7)
                        {
                            PopulateFromScheduler();
                        }
                    }
                    // currentMode holds the same number as the selected index.
                    currentMode = 0;
                    ShowOnlyPanel(noneOptionsPanel);
                    break;
                case 1:
                    if (this.Scheduler != null)
                    {
                        if (this.Scheduler.Type == SchedulerType.Report)
                        {
                            PopulateFromScheduler();
                        }
                    }
                    currentMode = 1;
                    ShowOnlyPanel(dailyOptionsPanel);
                    endOptions.OccurrenceCountEnabled = true;
                    break;
                case 2:
                    if (this.Scheduler != null)
                    {
                        if (this.Scheduler.Type == SchedulerType.ETL)
                        {
                            PopulateFromScheduler();
                        }
                    }
                    currentMode = 2;
                    ShowOnlyPanel(panelControl7);
                    endOptions.OccurrenceCountEnabled = true;
                    break;
                case 3:
                    if (this.Scheduler != null)
                    {
                        if (this.Scheduler.Type == SchedulerType.Script)
                        {
                            PopulateFromScheduler();
                        }
                    }
                    currentMode = 3;
                    ShowOnlyPanel(monthlyOptionsPanel);
                    endOptions.OccurrenceCountEnabled = true;
                    break;
                case 4:
                    if (this.Scheduler != null)
                    {
                        if (this.Scheduler.Type == SchedulerType.Remote)
                        {
                            PopulateFromScheduler();
                        }
                    }
                    currentMode = 4;
                    ShowOnlyPanel(panelControl9);
                    endOptions.OccurrenceCountEnabled = true;
                    break;
            }
            // This runs after the switch for every index, even one outside 0–4, so each type
            // change ends with the end option set to never-ends.
            endOptions.NeverEnds = true;
        }

        private void OnRangeModeChanged(object sender,
            EventArgs e)
        {
            // Index 0 disables the label, start and end date inputs and enables comboBoxEdit1;
            // index 1 does the reverse. Any other index changes nothing.
            switch (radioGroup2.SelectedIndex)
            {
                case 0:
                {
                    bool enabled;
                    // The chained assignment sets endDateRange.EditEnabled to false first, then
                    // dateLabel.Enabled and the local enabled take that same false.
                    dateLabel.Enabled = enabled =
                        endDateRange.EditEnabled = false;
                    rangeStart.EditEnabled = enabled;
                    labelControl2.Enabled = enabled;
                    comboBoxEdit1.Enabled = true;
                    break;
                }
                case 1:
                    comboBoxEdit1.Enabled = false;
                    dateLabel.Enabled =
                        endDateRange.EditEnabled = true;
                    rangeStart.EditEnabled = labelControl2.Enabled = true;
                    break;
            }
        }

        private void OnRefreshRequested(object sender,
            EventArgs e)
        {
            ConfigureIntervalInput();
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is disposed only when it exists and only on explicit
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
