/*
 * Lets a user switch each of three autovalidation rules (standard, microbiology, toxicology) on or
 * off, set an interval and a days range for each, and set a hold-critical flag, then stores the
 * values and keeps one recurring Hangfire job per rule in step with them. The constructor builds
 * the controls, attaches the two button handlers and fills the controls from the stored
 * AutovalidationRuleSetting, falling back to class constants for values of zero or less. A Save
 * click runs ValidateForm, builds a fresh setting from the trimmed text, stores it through
 * SettingsStore, and then adds, replaces or removes each rule's job under a key made from its
 * AutovalidationType. Nothing is kept between saves except what SettingsStore holds; the only
 * shared state inside the form is the controls and the error marks on their unit labels.
 */
using System;
using System.Windows.Forms;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Scheduling;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using LIS.Services.Hangfires;

namespace App.Billing
{
    /// <summary>
    /// Defines a form to config autovalidation job settings.
    /// </summary>
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal class AutovalidationRuleForm : ScannerForm
    {
        #region Controls

        /// <summary>
        /// The interval standard.
        /// </summary>
        private const int IntervalStandard = 1;

        /// <summary>
        /// The day range standard.
        /// </summary>
        private const int DayRangeStandard = 7;

        /// <summary>
        /// The interval microbiology.
        /// </summary>
        private const int IntervalMicrobiology = 1;

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds three pages, one per rule, and opens on the standard page. The pages have the same
        /// layout, so a change to one page's controls usually has to be repeated on the other two.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabStandard;
        private DevExpress.XtraTab.XtraTabPage tabMicrobiology;
        private DevExpress.XtraTab.XtraTabPage tabToxicology;
        private DevExpress.XtraEditors.PanelControl pnlContent;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.PanelControl pnlStandard;
        private DevExpress.XtraEditors.LabelControl lblDaysRangeStandard;
        private DevExpress.XtraEditors.LabelControl lblIntervalStandard;
        private DevExpress.XtraEditors.LabelControl lblDaysUnitStandard;
        /// <summary>
        /// Carries the validation error icon for the standard interval box, since ValidateForm and
        /// ClearFormErrors both use this label rather than the text box itself.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblIntervalUnitStandard;
        /// <summary>
        /// Free text with no input mask, so any string can be typed in. ValidateForm is the only
        /// gate, accepting a whole number of at least 1 once it is trimmed.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtIntervalStandard;
        private DevExpress.XtraEditors.TextEdit txtDaysRangeStandard;
        /// <summary>
        /// Item 0 means enabled and item 1 means disabled. LoadValues and
        /// SaveAndApplyAutovalidationConfiguration both depend on this order of the two items added
        /// in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgEnableStandard;
        private DevExpress.XtraEditors.PanelControl pnlMicrobiology;
        private DevExpress.XtraEditors.RadioGroup rgEnableMicrobiology;
        private DevExpress.XtraEditors.LabelControl lblDaysUnitMicrobiology;
        private DevExpress.XtraEditors.LabelControl lblIntervalUnitMicrobiology;
        private DevExpress.XtraEditors.TextEdit txtIntervalMicrobiology;
        private DevExpress.XtraEditors.TextEdit txtDaysRangeMicrobiology;
        private DevExpress.XtraEditors.LabelControl lblDaysRangeMicrobiology;
        private DevExpress.XtraEditors.LabelControl lblIntervalMicrobiology;
        private DevExpress.XtraEditors.PanelControl pnlToxicology;
        private DevExpress.XtraEditors.RadioGroup rgEnableToxicology;
        private DevExpress.XtraEditors.LabelControl lblDaysUnitToxicology;
        private DevExpress.XtraEditors.LabelControl lblIntervalUnitToxicology;
        private DevExpress.XtraEditors.TextEdit txtIntervalToxicology;
        private DevExpress.XtraEditors.TextEdit txtDaysRangeToxicology;
        private DevExpress.XtraEditors.LabelControl lblDaysRangeToxicology;
        private DevExpress.XtraEditors.LabelControl lblIntervalToxicology;
        /// <summary>
        /// Its value is stored in the setting as it stands, with no default of its own, and it is
        /// never passed to the scheduled job call.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cbHoldCriticalStandard;
        private DevExpress.XtraEditors.CheckEdit cbHoldCriticalMicrobiology;
        private DevExpress.XtraEditors.CheckEdit cbHoldCriticalToxicology;

        #endregion

        /// <summary>
        /// Initializes the new instance of AutovalidationRuleForm.
        /// </summary>
        public AutovalidationRuleForm()
        {
            // Controls must exist before InitializeLocalControls wires events and loads values
            // into them.
            this.InitializeComponent();
            this.InitializeLocalControls();
        }

        #region Local Controls

        /// <summary>
        /// Initializes the local events and loads the values.
        /// </summary>
        private void InitializeLocalControls()
        {
            this.InitializeLocalEvents();
            // The event handlers are attached before the values are loaded, so loading the values
            // raises no save.
            this.LoadValues();
        }

        /// <summary>
        /// Initializes the local events for controls.
        /// </summary>
        private void InitializeLocalEvents()
        {
            // Save is the only path that writes settings or touches the scheduled jobs.
            this.btnSave.Click += this.SaveClick;
            // Nothing is stored until Save succeeds, so edits made before Cancel are simply lost.
            this.btnCancel.Click += this.CancelClick;
        }

        /// <summary>
        /// Loads the values from the stored settings into controls.
        /// </summary>
        private void LoadValues()
        {
            // Reads the single stored AutovalidationRuleSetting, which feeds every value the form
            // shows.
            var model = SettingsStore.LoadSetting<AutovalidationRuleSetting>();

            // No stored setting yet is treated as an all-default model, so the form always opens
            // with values it can save.
            if (model == null)
            {
                model = new AutovalidationRuleSetting();
            }

            // RULE: STANDARD
            this.rgEnableStandard.SelectedIndex = model.EnabledStandard ? 0 : 1;
            // A stored value of zero or less (including a fresh default setting) shows the class
            // default instead: 1 minute for the interval, 7 days for the range.
            this.txtIntervalStandard.Text = model.IntervalStandard > 0 ? model.IntervalStandard.ToString() : IntervalStandard.ToString();
            // Example: a stored DaysRangeStandard of 0 shows "7", while a stored 14 shows "14".
            this.txtDaysRangeStandard.Text = model.DaysRangeStandard > 0 ? model.DaysRangeStandard.ToString() : DayRangeStandard.ToString();
            // No fallback applies here, so a fresh default setting shows the box unchecked.
            this.cbHoldCriticalStandard.Checked = model.HoldCriticalStandard;

            // RULE: MICROBIOLOGY
            this.rgEnableMicrobiology.SelectedIndex = model.EnabledMicrobiology ? 0 : 1;
            // Microbiology falls back to its own interval constant, but its days range uses the
            // standard default of 7.
            this.txtIntervalMicrobiology.Text = model.IntervalMicrobiology > 0 ? model.IntervalMicrobiology.ToString() : IntervalMicrobiology.ToString();
            // Example: a stored DaysRangeMicrobiology of -3 fails the > 0 test and shows "7".
            this.txtDaysRangeMicrobiology.Text = model.DaysRangeMicrobiology > 0 ? model.DaysRangeMicrobiology.ToString() : DayRangeStandard.ToString();
            this.cbHoldCriticalMicrobiology.Checked = model.HoldCriticalMicrobiology;

            // RULE: TOXICOLOGY
            this.rgEnableToxicology.SelectedIndex = model.EnabledToxicology ? 0 : 1;
            // Toxicology has no constants of its own and falls back to the standard defaults of 1
            // minute and 7 days.
            this.txtIntervalToxicology.Text = model.IntervalToxicology > 0 ? model.IntervalToxicology.ToString() : IntervalStandard.ToString();
            // Toxicology uses its own saved values whenever they are positive. Only the fallback
            // comes from the standard constants.
            this.txtDaysRangeToxicology.Text = model.DaysRangeToxicology > 0 ? model.DaysRangeToxicology.ToString() : DayRangeStandard.ToString();
            this.cbHoldCriticalToxicology.Checked = model.HoldCriticalToxicology;
        }

        /// <summary>
        /// Saves current AutoValidation settings and starts or stops the AutoValidation jobs.
        /// </summary>
        /// <returns>True if AutoValidation settings are saved and AutoValidation jobs are started or stopped, false otherwise.</returns>
        private bool SaveAndApplyAutovalidationConfiguration()
        {
            // Validation runs first so that an invalid field leaves both the stored settings and
            // the scheduled jobs unchanged.
            if (!this.ValidateForm())
            {
                // ValidateForm has already marked each bad field, so no message box is needed, and
                // returning false keeps the form open.
                return false;
            }

            // Every field was checked by ValidateForm just above, so these int.Parse calls get
            // trimmed integers of at least 1 and cannot throw for bad input. Keep the validation
            // before this point if the order changes.
            var model = new AutovalidationRuleSetting()
            {
                EnabledStandard = this.rgEnableStandard.SelectedIndex == 0,
                IntervalStandard = int.Parse(this.txtIntervalStandard.Text.Trim()),
                DaysRangeStandard = int.Parse(this.txtDaysRangeStandard.Text.Trim()),
                HoldCriticalStandard = this.cbHoldCriticalStandard.Checked,

                EnabledMicrobiology = this.rgEnableMicrobiology.SelectedIndex == 0,
                IntervalMicrobiology = int.Parse(this.txtIntervalMicrobiology.Text.Trim()),
                DaysRangeMicrobiology = int.Parse(this.txtDaysRangeMicrobiology.Text.Trim()),
                HoldCriticalMicrobiology = this.cbHoldCriticalMicrobiology.Checked,

                EnabledToxicology = this.rgEnableToxicology.SelectedIndex == 0,
                IntervalToxicology = int.Parse(this.txtIntervalToxicology.Text.Trim()),
                DaysRangeToxicology = int.Parse(this.txtDaysRangeToxicology.Text.Trim()),
                HoldCriticalToxicology = this.cbHoldCriticalToxicology.Checked,
            };

            // The settings are stored before any job is touched, so if the scheduling below
            // throws, the saved values and the scheduled jobs can disagree until the next save.
            if (!SettingsStore.SaveSetting(model))
            {
                // A failed store shows an update-failed message owned by this form. The method
                // stops here, so no job is added or removed.
                MessageDialogs.ShowMessage(Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                // False keeps the form open with the user's edits still in place, so the save can
                // be tried again.
                return false;
            }

            // The container throws for a type never registered (StartupChecker registers no client
            // without a Hangfire connection), so Has is asked first, as RegisterRecurringJobs does.
            HangfireScheduleClient hfClient = GlobalConfiguration.Current.Services.Has<HangfireScheduleClient>()
                ? GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>()
                : null;
            // When no HangfireScheduleClient is registered, the settings are still saved and the
            // method still returns true, but no job is added or removed.
            if (hfClient != null)
            {
                /// For the provided standard
                var autoValidationJob = new AutovalidationJob();
                // The job key is the resource format filled with the autovalidation type. Enabling
                // and disabling use the same key, so a rule has at most one recurring job, and
                // AddOrUpdate replaces it with the new interval.
                string jobKey = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Standard);
                // Example: with EnabledStandard true and IntervalStandard 10, the job under the
                // standard key is created or replaced to run every 10 minutes. With
                // EnabledStandard false, that key is removed instead.
                if (model.EnabledStandard)
                {
                    // The interval is passed to CronExpression.Minutely as minutes, so a saved
                    // interval of 5 runs the standard job every 5 minutes, evaluated in UTC. The
                    // days range and hold-critical values are not passed here; they exist only in
                    // the saved setting.
                    hfClient.AddOrUpdate(
                                        jobKey,
                                        () => autoValidationJob.Execute(AutovalidationType.Standard),
                                        CronExpression.Minutely(model.IntervalStandard),
                                        TimeZoneInfo.Utc,
                                        JobPriority.None);
                }
                else
                {
                    // Disabling removes the recurring job by key. RemoveIfExists does nothing when
                    // the job was never scheduled, so saving a rule that is already off is
                    // harmless.
                    hfClient.RemoveIfExists(jobKey);
                }

                /// For the microbiology
                jobKey = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Microbiology);
                // Microbiology follows the same add-or-remove pattern as the standard rule, using
                // its own key and interval.
                if (model.EnabledMicrobiology)
                {
                    // The same autoValidationJob instance is captured by all three lambdas. Only
                    // the AutovalidationType argument tells the scheduled calls apart.
                    hfClient.AddOrUpdate(
                                        jobKey,
                                        () => autoValidationJob.Execute(AutovalidationType.Microbiology),
                                        CronExpression.Minutely(model.IntervalMicrobiology),
                                        TimeZoneInfo.Utc,
                                        JobPriority.None);
                }
                else
                {
                    // Only the microbiology job is removed here. Each rule is decided on its own,
                    // so any mix of enabled and disabled rules can result.
                    hfClient.RemoveIfExists(jobKey);
                }

                /// For the toxicology 
                jobKey = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Toxicology);
                if (model.EnabledToxicology)
                {
                    // Scheduled with the toxicology interval from the model just stored, not with
                    // the text shown on screen.
                    hfClient.AddOrUpdate(
                                        jobKey,
                                        () => autoValidationJob.Execute(AutovalidationType.Toxicology),
                                        CronExpression.Minutely(model.IntervalToxicology),
                                        TimeZoneInfo.Utc,
                                        JobPriority.None);
                }
                else
                {
                    hfClient.RemoveIfExists(jobKey);
                }
            }

            // True means the setting was stored, whether or not a scheduling client was present.
            // SaveClick closes the form only on this result.
            return true;
        }

        /// <summary>
        /// Clears the errors shown next to the inputs.
        /// </summary>
        private void ClearFormErrors()
        {
            // All six error marks sit on the unit labels, the same labels ValidateForm marks. A
            // new field has to be added both here and there, or its error stays visible after the
            // field is fixed.
            this.ClearFieldError(this.lblIntervalUnitStandard);
            this.ClearFieldError(this.lblDaysUnitStandard);
            this.ClearFieldError(this.lblIntervalUnitMicrobiology);
            this.ClearFieldError(this.lblDaysUnitMicrobiology);
            this.ClearFieldError(this.lblIntervalUnitToxicology);
            this.ClearFieldError(this.lblDaysUnitToxicology);
        }

        /// <summary>
        /// Executes when the user wants check inputs.
        /// </summary>
        /// <returns>
        /// <c>true</c> if all inputs are valid; otherwise, <c>false</c>.
        /// </returns>
        private bool ValidateForm()
        {
            // Earlier error marks are cleared first so that a field fixed since the last save no
            // longer shows an error.
            this.ClearFormErrors();
            // Each field is checked on its own without returning early, so every invalid field is
            // marked in one pass. The interval and days locals are reused and only their pass or
            // fail result matters.
            bool isValid = true;
            // Example trace: " 15 " trims to "15" and parses to 15, so it passes. "0" parses but
            // fails the interval < 1 test. "abc" fails TryParse, and so does a number beyond the
            // int range, so both are marked.
            int interval = 0;
            int days = 0;
            /// Start with Standard
            if (string.IsNullOrEmpty(this.txtIntervalStandard.Text.Trim()) || !int.TryParse(this.txtIntervalStandard.Text.Trim(), out interval) || interval < 1)
            {
                // The error is attached to the unit label beside the text box rather than to the
                // text box itself. The alert is formatted with 1, the lowest accepted value, and
                // each field accepts any whole number of at least 1 with no upper bound.
                this.SetFieldError(this.lblIntervalUnitStandard, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }
            // The text is trimmed before parsing here and in
            // SaveAndApplyAutovalidationConfiguration alike. Whatever passes this check is exactly
            // what int.Parse receives later.
            if (string.IsNullOrEmpty(this.txtDaysRangeStandard.Text.Trim()) || !int.TryParse(this.txtDaysRangeStandard.Text.Trim(), out days) || days < 1)
            {
                // The days fields use the same alert and the same lower bound of 1 as the interval
                // fields.
                this.SetFieldError(this.lblDaysUnitStandard, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }
            /// Continue with microbiology
            if (string.IsNullOrEmpty(this.txtIntervalMicrobiology.Text.Trim()) || !int.TryParse(this.txtIntervalMicrobiology.Text.Trim(), out interval) || interval < 1)
            {
                // Microbiology and toxicology repeat the standard checks field for field, and each
                // field marks only its own unit label.
                this.SetFieldError(this.lblIntervalUnitMicrobiology, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }
            if (string.IsNullOrEmpty(this.txtDaysRangeMicrobiology.Text.Trim()) || !int.TryParse(this.txtDaysRangeMicrobiology.Text.Trim(), out days) || days < 1)
            {
                this.SetFieldError(this.lblDaysUnitMicrobiology, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }
            /// Continue with toxicology
            if (string.IsNullOrEmpty(this.txtIntervalToxicology.Text.Trim()) || !int.TryParse(this.txtIntervalToxicology.Text.Trim(), out interval) || interval < 1)
            {
                this.SetFieldError(this.lblIntervalUnitToxicology, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }
            if (string.IsNullOrEmpty(this.txtDaysRangeToxicology.Text.Trim()) || !int.TryParse(this.txtDaysRangeToxicology.Text.Trim(), out days) || days < 1)
            {
                this.SetFieldError(this.lblDaysUnitToxicology, ReviewStage.Submitted, string.Format(Resources.AutovalidationRuleIntervalAlert, 1), System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            // False if at least one of the six fields was marked. The caller then returns before
            // anything is stored or scheduled.
            return isValid;
        }

        #endregion

        #region Events

        /// <summary>
        /// Executes when the user wants save the settings.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void SaveClick(object sender, EventArgs e)
        {
            // The splash locks the parent form while saving, which keeps a second click from
            // starting another save.
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, LIS.Properties.Resources.PleaseWait, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // The form closes only on success. On a validation failure it stays open with the
            // errors shown.
            bool isSaved;
            // There is no catch, so an exception from saving or scheduling leaves SaveClick once
            // the splash has closed. Close is not reached, and the form stays open.
            try
            {
                isSaved = this.SaveAndApplyAutovalidationConfiguration();
            }
            finally
            {
                // The splash is closed in a finally block, so an exception from saving or
                // scheduling does not leave it open.
                SplashHelper.CloseSplash(true);
            }
            // isSaved is false both for invalid input and for a failed store. In both cases the
            // user's edits stay on screen.
            if (isSaved)
            {
                // The values just stored are what LoadValues will read the next time this form is
                // constructed.
                this.Close();
            }
        }

        /// <summary>
        /// Executes when the user wants cancel the action.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void CancelClick(object sender, EventArgs e)
        {
            // Closing here neither stores settings nor touches the jobs, so every scheduled job
            // keeps its last saved configuration.
            this.Close();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not when disposing is
            // false.
            if (disposing)
            {
                // components starts as null from its field initializer, so it is checked before it
                // is disposed.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Passed on to the base form whether or not disposing is true, so its own cleanup
            // always runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutovalidationRuleForm));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabStandard = new DevExpress.XtraTab.XtraTabPage();
            this.pnlStandard = new DevExpress.XtraEditors.PanelControl();
            this.rgEnableStandard = new DevExpress.XtraEditors.RadioGroup();
            this.lblDaysUnitStandard = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalUnitStandard = new DevExpress.XtraEditors.LabelControl();
            this.txtIntervalStandard = new DevExpress.XtraEditors.TextEdit();
            this.txtDaysRangeStandard = new DevExpress.XtraEditors.TextEdit();
            this.lblDaysRangeStandard = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalStandard = new DevExpress.XtraEditors.LabelControl();
            this.tabMicrobiology = new DevExpress.XtraTab.XtraTabPage();
            this.pnlMicrobiology = new DevExpress.XtraEditors.PanelControl();
            this.rgEnableMicrobiology = new DevExpress.XtraEditors.RadioGroup();
            this.lblDaysUnitMicrobiology = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalUnitMicrobiology = new DevExpress.XtraEditors.LabelControl();
            this.txtIntervalMicrobiology = new DevExpress.XtraEditors.TextEdit();
            this.txtDaysRangeMicrobiology = new DevExpress.XtraEditors.TextEdit();
            this.lblDaysRangeMicrobiology = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalMicrobiology = new DevExpress.XtraEditors.LabelControl();
            this.tabToxicology = new DevExpress.XtraTab.XtraTabPage();
            this.pnlToxicology = new DevExpress.XtraEditors.PanelControl();
            this.rgEnableToxicology = new DevExpress.XtraEditors.RadioGroup();
            this.lblDaysUnitToxicology = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalUnitToxicology = new DevExpress.XtraEditors.LabelControl();
            this.txtIntervalToxicology = new DevExpress.XtraEditors.TextEdit();
            this.txtDaysRangeToxicology = new DevExpress.XtraEditors.TextEdit();
            this.lblDaysRangeToxicology = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalToxicology = new DevExpress.XtraEditors.LabelControl();
            this.pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.cbHoldCriticalStandard = new DevExpress.XtraEditors.CheckEdit();
            this.cbHoldCriticalMicrobiology = new DevExpress.XtraEditors.CheckEdit();
            this.cbHoldCriticalToxicology = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStandard)).BeginInit();
            this.pnlStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeStandard.Properties)).BeginInit();
            this.tabMicrobiology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMicrobiology)).BeginInit();
            this.pnlMicrobiology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableMicrobiology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalMicrobiology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeMicrobiology.Properties)).BeginInit();
            this.tabToxicology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlToxicology)).BeginInit();
            this.pnlToxicology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableToxicology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalToxicology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeToxicology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalMicrobiology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalToxicology.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(372, 4);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = ResourceStrings.GetString2(146440);
            this.tabControl.SelectedTabPage = this.tabStandard;
            this.tabControl.Size = new System.Drawing.Size(372, 115);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStandard,
            this.tabMicrobiology,
            this.tabToxicology});
            // 
            // tabStandard
            // 
            this.tabStandard.Controls.Add(this.pnlStandard);
            this.tabStandard.Name = ResourceStrings.GetString2(187427);
            this.tabStandard.Size = new System.Drawing.Size(370, 90);
            this.tabStandard.Text = ResourceStrings.GetString2(187458);
            // 
            // pnlStandard
            // 
            this.pnlStandard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStandard.Controls.Add(this.cbHoldCriticalStandard);
            this.pnlStandard.Controls.Add(this.rgEnableStandard);
            this.pnlStandard.Controls.Add(this.lblDaysUnitStandard);
            this.pnlStandard.Controls.Add(this.lblIntervalUnitStandard);
            this.pnlStandard.Controls.Add(this.txtIntervalStandard);
            this.pnlStandard.Controls.Add(this.txtDaysRangeStandard);
            this.pnlStandard.Controls.Add(this.lblDaysRangeStandard);
            this.pnlStandard.Controls.Add(this.lblIntervalStandard);
            this.pnlStandard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStandard.Location = new System.Drawing.Point(0, 0);
            this.pnlStandard.Name = ResourceStrings.GetString2(187475);
            this.pnlStandard.Size = new System.Drawing.Size(370, 90);
            this.pnlStandard.TabIndex = 0;
            // 
            // rgEnableStandard
            // 
            this.rgEnableStandard.Location = new System.Drawing.Point(11, 8);
            this.rgEnableStandard.Name = ResourceStrings.GetString2(187502);
            this.rgEnableStandard.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgEnableStandard.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187529)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187544))});
            this.rgEnableStandard.Size = new System.Drawing.Size(78, 63);
            this.rgEnableStandard.TabIndex = 10;
            // 
            // lblDaysUnitStandard
            // 
            this.lblDaysUnitStandard.Location = new System.Drawing.Point(307, 44);
            this.lblDaysUnitStandard.Name = ResourceStrings.GetString2(187561);
            this.lblDaysUnitStandard.Size = new System.Drawing.Size(23, 13);
            this.lblDaysUnitStandard.TabIndex = 9;
            this.lblDaysUnitStandard.Text = ResourceStrings.GetString2(187594);
            // 
            // lblIntervalUnitStandard
            // 
            this.lblIntervalUnitStandard.Location = new System.Drawing.Point(307, 18);
            this.lblIntervalUnitStandard.Name = ResourceStrings.GetString2(187603);
            this.lblIntervalUnitStandard.Size = new System.Drawing.Size(37, 13);
            this.lblIntervalUnitStandard.TabIndex = 8;
            this.lblIntervalUnitStandard.Text = ResourceStrings.GetString2(187642);
            // 
            // txtIntervalStandard
            // 
            this.txtIntervalStandard.Location = new System.Drawing.Point(201, 15);
            this.txtIntervalStandard.Name = ResourceStrings.GetString2(187657);
            this.txtIntervalStandard.Size = new System.Drawing.Size(100, 20);
            this.txtIntervalStandard.TabIndex = 7;
            // 
            // txtDaysRangeStandard
            // 
            this.txtDaysRangeStandard.Location = new System.Drawing.Point(201, 41);
            this.txtDaysRangeStandard.Name = ResourceStrings.GetString2(187696);
            this.txtDaysRangeStandard.Size = new System.Drawing.Size(100, 20);
            this.txtDaysRangeStandard.TabIndex = 6;
            // 
            // lblDaysRangeStandard
            // 
            this.lblDaysRangeStandard.Location = new System.Drawing.Point(106, 44);
            this.lblDaysRangeStandard.Name = ResourceStrings.GetString2(160634);
            this.lblDaysRangeStandard.Size = new System.Drawing.Size(79, 13);
            this.lblDaysRangeStandard.TabIndex = 5;
            this.lblDaysRangeStandard.Text = ResourceStrings.GetString2(187737);
            // 
            // lblIntervalStandard
            // 
            this.lblIntervalStandard.Location = new System.Drawing.Point(106, 18);
            this.lblIntervalStandard.Name = ResourceStrings.GetString2(160096);
            this.lblIntervalStandard.Size = new System.Drawing.Size(53, 13);
            this.lblIntervalStandard.TabIndex = 4;
            this.lblIntervalStandard.Text = ResourceStrings.GetString2(187772);
            // 
            // tabMicrobiology
            // 
            this.tabMicrobiology.Controls.Add(this.pnlMicrobiology);
            this.tabMicrobiology.Name = ResourceStrings.GetString2(187793);
            this.tabMicrobiology.Size = new System.Drawing.Size(370, 90);
            this.tabMicrobiology.Text = ResourceStrings.GetString2(17059);
            // 
            // pnlMicrobiology
            // 
            this.pnlMicrobiology.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMicrobiology.Controls.Add(this.cbHoldCriticalMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.rgEnableMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.lblDaysUnitMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.lblIntervalUnitMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.txtIntervalMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.txtDaysRangeMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.lblDaysRangeMicrobiology);
            this.pnlMicrobiology.Controls.Add(this.lblIntervalMicrobiology);
            this.pnlMicrobiology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMicrobiology.Location = new System.Drawing.Point(0, 0);
            this.pnlMicrobiology.Name = ResourceStrings.GetString2(105724);
            this.pnlMicrobiology.Size = new System.Drawing.Size(370, 90);
            this.pnlMicrobiology.TabIndex = 1;
            // 
            // rgEnableMicrobiology
            // 
            this.rgEnableMicrobiology.Location = new System.Drawing.Point(11, 8);
            this.rgEnableMicrobiology.Name = ResourceStrings.GetString2(187818);
            this.rgEnableMicrobiology.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgEnableMicrobiology.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187529)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187544))});
            this.rgEnableMicrobiology.Size = new System.Drawing.Size(78, 63);
            this.rgEnableMicrobiology.TabIndex = 10;
            // 
            // lblDaysUnitMicrobiology
            // 
            this.lblDaysUnitMicrobiology.Location = new System.Drawing.Point(307, 44);
            this.lblDaysUnitMicrobiology.Name = ResourceStrings.GetString2(187839);
            this.lblDaysUnitMicrobiology.Size = new System.Drawing.Size(23, 13);
            this.lblDaysUnitMicrobiology.TabIndex = 9;
            this.lblDaysUnitMicrobiology.Text = ResourceStrings.GetString2(187594);
            // 
            // lblIntervalUnitMicrobiology
            // 
            this.lblIntervalUnitMicrobiology.Location = new System.Drawing.Point(307, 18);
            this.lblIntervalUnitMicrobiology.Name = ResourceStrings.GetString2(187866);
            this.lblIntervalUnitMicrobiology.Size = new System.Drawing.Size(37, 13);
            this.lblIntervalUnitMicrobiology.TabIndex = 8;
            this.lblIntervalUnitMicrobiology.Text = ResourceStrings.GetString2(187642);
            // 
            // txtIntervalMicrobiology
            // 
            this.txtIntervalMicrobiology.Location = new System.Drawing.Point(201, 15);
            this.txtIntervalMicrobiology.Name = ResourceStrings.GetString2(187899);
            this.txtIntervalMicrobiology.Size = new System.Drawing.Size(100, 20);
            this.txtIntervalMicrobiology.TabIndex = 7;
            // 
            // txtDaysRangeMicrobiology
            // 
            this.txtDaysRangeMicrobiology.Location = new System.Drawing.Point(201, 41);
            this.txtDaysRangeMicrobiology.Name = ResourceStrings.GetString2(187932);
            this.txtDaysRangeMicrobiology.Size = new System.Drawing.Size(100, 20);
            this.txtDaysRangeMicrobiology.TabIndex = 6;
            // 
            // lblDaysRangeMicrobiology
            // 
            this.lblDaysRangeMicrobiology.Location = new System.Drawing.Point(106, 44);
            this.lblDaysRangeMicrobiology.Name = ResourceStrings.GetString2(187967);
            this.lblDaysRangeMicrobiology.Size = new System.Drawing.Size(79, 13);
            this.lblDaysRangeMicrobiology.TabIndex = 5;
            this.lblDaysRangeMicrobiology.Text = ResourceStrings.GetString2(187737);
            // 
            // lblIntervalMicrobiology
            // 
            this.lblIntervalMicrobiology.Location = new System.Drawing.Point(106, 18);
            this.lblIntervalMicrobiology.Name = ResourceStrings.GetString2(187994);
            this.lblIntervalMicrobiology.Size = new System.Drawing.Size(53, 13);
            this.lblIntervalMicrobiology.TabIndex = 4;
            this.lblIntervalMicrobiology.Text = ResourceStrings.GetString2(187772);
            // 
            // tabToxicology
            // 
            this.tabToxicology.Controls.Add(this.pnlToxicology);
            this.tabToxicology.Name = ResourceStrings.GetString2(188021);
            this.tabToxicology.Size = new System.Drawing.Size(370, 90);
            this.tabToxicology.Text = ResourceStrings.GetString2(16057);
            // 
            // pnlToxicology
            // 
            this.pnlToxicology.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlToxicology.Controls.Add(this.cbHoldCriticalToxicology);
            this.pnlToxicology.Controls.Add(this.rgEnableToxicology);
            this.pnlToxicology.Controls.Add(this.lblDaysUnitToxicology);
            this.pnlToxicology.Controls.Add(this.lblIntervalUnitToxicology);
            this.pnlToxicology.Controls.Add(this.txtIntervalToxicology);
            this.pnlToxicology.Controls.Add(this.txtDaysRangeToxicology);
            this.pnlToxicology.Controls.Add(this.lblDaysRangeToxicology);
            this.pnlToxicology.Controls.Add(this.lblIntervalToxicology);
            this.pnlToxicology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToxicology.Location = new System.Drawing.Point(0, 0);
            this.pnlToxicology.Name = ResourceStrings.GetString2(169448);
            this.pnlToxicology.Size = new System.Drawing.Size(370, 90);
            this.pnlToxicology.TabIndex = 1;
            // 
            // rgEnableToxicology
            // 
            this.rgEnableToxicology.Location = new System.Drawing.Point(11, 8);
            this.rgEnableToxicology.Name = ResourceStrings.GetString2(188042);
            this.rgEnableToxicology.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgEnableToxicology.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187529)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(187544))});
            this.rgEnableToxicology.Size = new System.Drawing.Size(78, 63);
            this.rgEnableToxicology.TabIndex = 10;
            // 
            // lblDaysUnitToxicology
            // 
            this.lblDaysUnitToxicology.Location = new System.Drawing.Point(307, 44);
            this.lblDaysUnitToxicology.Name = ResourceStrings.GetString2(188059);
            this.lblDaysUnitToxicology.Size = new System.Drawing.Size(23, 13);
            this.lblDaysUnitToxicology.TabIndex = 9;
            this.lblDaysUnitToxicology.Text = ResourceStrings.GetString2(187594);
            // 
            // lblIntervalUnitToxicology
            // 
            this.lblIntervalUnitToxicology.Location = new System.Drawing.Point(307, 18);
            this.lblIntervalUnitToxicology.Name = ResourceStrings.GetString2(188082);
            this.lblIntervalUnitToxicology.Size = new System.Drawing.Size(37, 13);
            this.lblIntervalUnitToxicology.TabIndex = 8;
            this.lblIntervalUnitToxicology.Text = ResourceStrings.GetString2(187642);
            // 
            // txtIntervalToxicology
            // 
            this.txtIntervalToxicology.Location = new System.Drawing.Point(201, 15);
            this.txtIntervalToxicology.Name = ResourceStrings.GetString2(188111);
            this.txtIntervalToxicology.Size = new System.Drawing.Size(100, 20);
            this.txtIntervalToxicology.TabIndex = 7;
            // 
            // txtDaysRangeToxicology
            // 
            this.txtDaysRangeToxicology.Location = new System.Drawing.Point(201, 41);
            this.txtDaysRangeToxicology.Name = ResourceStrings.GetString2(188140);
            this.txtDaysRangeToxicology.Size = new System.Drawing.Size(100, 20);
            this.txtDaysRangeToxicology.TabIndex = 6;
            // 
            // lblDaysRangeToxicology
            // 
            this.lblDaysRangeToxicology.Location = new System.Drawing.Point(106, 44);
            this.lblDaysRangeToxicology.Name = ResourceStrings.GetString2(188171);
            this.lblDaysRangeToxicology.Size = new System.Drawing.Size(79, 13);
            this.lblDaysRangeToxicology.TabIndex = 5;
            this.lblDaysRangeToxicology.Text = ResourceStrings.GetString2(187737);
            // 
            // lblIntervalToxicology
            // 
            this.lblIntervalToxicology.Location = new System.Drawing.Point(106, 18);
            this.lblIntervalToxicology.Name = ResourceStrings.GetString2(188198);
            this.lblIntervalToxicology.Size = new System.Drawing.Size(53, 13);
            this.lblIntervalToxicology.TabIndex = 4;
            this.lblIntervalToxicology.Text = ResourceStrings.GetString2(187772);
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Controls.Add(this.tabControl);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContent.Location = new System.Drawing.Point(0, 4);
            this.pnlContent.Name = ResourceStrings.GetString2(158335);
            this.pnlContent.Size = new System.Drawing.Size(372, 115);
            this.pnlContent.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 119);
            this.pnlButtons.Name = ResourceStrings.GetString2(158352);
            this.pnlButtons.Size = new System.Drawing.Size(372, 39);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.btnCancel.Location = new System.Drawing.Point(271, 6);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(101, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.btnSave.Location = new System.Drawing.Point(164, 6);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new System.Drawing.Size(101, 27);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            // 
            // cbHoldCriticalStandard
            // 
            this.cbHoldCriticalStandard.Location = new System.Drawing.Point(15, 66);
            this.cbHoldCriticalStandard.Name = ResourceStrings.GetString2(188227);
            this.cbHoldCriticalStandard.Properties.Caption = ResourceStrings.GetString2(188274);
            this.cbHoldCriticalStandard.Size = new System.Drawing.Size(84, 19);
            this.cbHoldCriticalStandard.TabIndex = 11;
            // 
            // cbHoldCriticalMicrobiology
            // 
            this.cbHoldCriticalMicrobiology.Location = new System.Drawing.Point(15, 66);
            this.cbHoldCriticalMicrobiology.Name = ResourceStrings.GetString2(188301);
            this.cbHoldCriticalMicrobiology.Properties.Caption = ResourceStrings.GetString2(188274);
            this.cbHoldCriticalMicrobiology.Size = new System.Drawing.Size(84, 19);
            this.cbHoldCriticalMicrobiology.TabIndex = 12;
            // 
            // cbHoldCriticalToxicology
            // 
            this.cbHoldCriticalToxicology.Location = new System.Drawing.Point(15, 66);
            this.cbHoldCriticalToxicology.Name = ResourceStrings.GetString2(188356);
            this.cbHoldCriticalToxicology.Properties.Caption = ResourceStrings.GetString2(188274);
            this.cbHoldCriticalToxicology.Size = new System.Drawing.Size(84, 19);
            this.cbHoldCriticalToxicology.TabIndex = 12;
            // 
            // AutovalidationRuleForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 158);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlContent);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(188407))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(406, 220);
            this.MinimumSize = new System.Drawing.Size(406, 220);
            this.Name = ResourceStrings.GetString2(188500);
            this.Text = ResourceStrings.GetString2(188559);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabStandard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStandard)).EndInit();
            this.pnlStandard.ResumeLayout(false);
            this.pnlStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeStandard.Properties)).EndInit();
            this.tabMicrobiology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMicrobiology)).EndInit();
            this.pnlMicrobiology.ResumeLayout(false);
            this.pnlMicrobiology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableMicrobiology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalMicrobiology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeMicrobiology.Properties)).EndInit();
            this.tabToxicology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlToxicology)).EndInit();
            this.pnlToxicology.ResumeLayout(false);
            this.pnlToxicology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgEnableToxicology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalToxicology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysRangeToxicology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalMicrobiology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHoldCriticalToxicology.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
