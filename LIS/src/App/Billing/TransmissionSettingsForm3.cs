/*
 * Edits the stored result-rule settings: it reads them from SettingsStore on a background task and
 * shows them in five check boxes, two fax-method combo boxes and a grid of fifteen whole-number
 * spin editors, then writes the control values back when Save is pressed. The constructor builds
 * the controls, sets spin ranges and fills the combo lists, and CreateAsync then awaits
 * LoadSettingsAsync so the caller receives a form that already shows stored values.
 * LoadSettingsAsync also records the five loaded check-box values. After a successful save,
 * SaveButton_Click compares those against the saved values to decide whether to show an extra
 * message before closing. A failed save leaves the form open with the user's edits.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Shared.Enums;

    [Area(typeof(InstrumentMenuItem))]
    internal class TransmissionSettingsForm3 : ScannerForm
    {
        /// <summary>
        /// The five original fields hold the check-box settings as LoadSettingsAsync read them from
        /// the store. SaveButton_Click compares them with the saved values, and any difference
        /// shows the reopen message. They stay false until loading finishes.
        /// </summary>
        private bool originalAllowCriticalAdditionalInfo;

        private bool originalCommentCorrectedResults;

        private bool originalCheckDeltaChecks;

        private bool originalApplyReflexRules;

        private bool originalCheckUnreportableResults;

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PanelControl topPanel;

        private DevExpress.XtraEditors.PanelControl optionsPanel;

        private DevExpress.XtraEditors.PanelControl buttonsPanel;

        private DevExpress.XtraEditors.GroupControl faxMethodsGroup;

        /// <summary>
        /// Both combo boxes hold EnumItem entries wrapping TransmissionIntegration values.
        /// GetSettings casts EditValue back through EnumItem, so it expects an EnumItem to be
        /// there.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit additionalCopiesComboBox;

        private DevExpress.XtraEditors.LabelControl reportRulesLabel;

        private DevExpress.XtraEditors.LabelControl additionalCopiesLabel;

        private DevExpress.XtraEditors.ComboBoxEdit reportRulesComboBox;

        private DevExpress.XtraEditors.CheckEdit additionalInfoCheckEdit;

        private DevExpress.XtraEditors.SimpleButton cancelButton;

        private DevExpress.XtraEditors.SimpleButton saveButton;

        private DevExpress.XtraEditors.CheckEdit commentCorrectedResultsCheckEdit;

        private DevExpress.XtraEditors.CheckEdit checkUnreportableCheckEdit;

        private DevExpress.XtraEditors.CheckEdit applyReflexRulesCheckEdit;

        private DevExpress.XtraEditors.CheckEdit checkDeltaCheckEdit;

        private DevExpress.XtraEditors.GroupControl limitsGroup;

        /// <summary>
        /// The fifteen spin editors form a grid of five categories (Standard, Microbiology, Alpha
        /// Microbiology, Toxicology, Pathology) by three columns (Result Entry, Review/Release,
        /// Result Inquiry). Each maps one-to-one to a ResultRulesSettings property in
        /// LoadSettingsAsync and GetSettings. A new editor needs entries in
        /// InitializeSpinEditLimits, LoadSettingsAsync and GetSettings.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit pathologyResultEntrySpinEdit;

        private DevExpress.XtraEditors.LabelControl pathologyLabel;

        private DevExpress.XtraEditors.SpinEdit toxicologyResultEntrySpinEdit;

        private DevExpress.XtraEditors.LabelControl toxicologyLabel;

        private DevExpress.XtraEditors.SpinEdit alphaMicrobiologyResultEntrySpinEdit;

        private DevExpress.XtraEditors.LabelControl alphaMicrobiologyLabel;

        private DevExpress.XtraEditors.SpinEdit microbiologyResultEntrySpinEdit;

        private DevExpress.XtraEditors.LabelControl microbiologyLabel;

        private DevExpress.XtraEditors.SpinEdit standardResultEntrySpinEdit;

        private DevExpress.XtraEditors.LabelControl standardLabel;

        private DevExpress.XtraEditors.LabelControl reviewReleaseLabel;

        private DevExpress.XtraEditors.LabelControl resultEntryLabel;

        private DevExpress.XtraEditors.SpinEdit pathologyReviewReleaseSpinEdit;

        private DevExpress.XtraEditors.SpinEdit toxicologyReviewReleaseSpinEdit;

        private DevExpress.XtraEditors.SpinEdit alphaMicrobiologyReviewReleaseSpinEdit;

        private DevExpress.XtraEditors.SpinEdit microbiologyReviewReleaseSpinEdit;

        private DevExpress.XtraEditors.SpinEdit standardReviewReleaseSpinEdit;

        private DevExpress.XtraEditors.LabelControl resultInquiryLabel;

        private DevExpress.XtraEditors.SpinEdit pathologyResultInquirySpinEdit;

        private DevExpress.XtraEditors.SpinEdit toxicologyResultInquirySpinEdit;

        private DevExpress.XtraEditors.SpinEdit alphaMicrobiologyResultInquirySpinEdit;

        private DevExpress.XtraEditors.SpinEdit microbiologyResultInquirySpinEdit;

        private DevExpress.XtraEditors.SpinEdit standardResultInquirySpinEdit;

        /// <summary>
        /// The order is required: InitializeComponent creates every control that the next two calls
        /// dereference. This constructor loads no stored values; only CreateAsync does that.
        /// </summary>
        public TransmissionSettingsForm3()
        {
            this.InitializeComponent();

            this.InitializeSpinEditLimits();

            this.InitializeComboBoxes();
        }

        /// <summary>
        /// Every spin editor gets the same start value of 50 and range of 50 to 5000. This replaces
        /// the 0 that InitializeComponent assigns, which would fall below the new minimum.
        /// LoadSettingsAsync later overwrites these start values with stored ones. A form built by
        /// the constructor alone therefore shows 50 in each cell.
        /// </summary>
        private void InitializeSpinEditLimits()
        {
            this.standardResultEntrySpinEdit.EditValue = 50;
            this.standardResultEntrySpinEdit.Properties.MaxValue = 5000;
            this.standardResultEntrySpinEdit.Properties.MinValue = 50;

            this.microbiologyResultEntrySpinEdit.EditValue = 50;
            this.microbiologyResultEntrySpinEdit.Properties.MaxValue = 5000;
            this.microbiologyResultEntrySpinEdit.Properties.MinValue = 50;

            this.alphaMicrobiologyResultEntrySpinEdit.EditValue = 50;
            this.alphaMicrobiologyResultEntrySpinEdit.Properties.MaxValue = 5000;
            this.alphaMicrobiologyResultEntrySpinEdit.Properties.MinValue = 50;

            this.toxicologyResultEntrySpinEdit.EditValue = 50;
            this.toxicologyResultEntrySpinEdit.Properties.MaxValue = 5000;
            this.toxicologyResultEntrySpinEdit.Properties.MinValue = 50;

            this.pathologyResultEntrySpinEdit.EditValue = 50;
            this.pathologyResultEntrySpinEdit.Properties.MaxValue = 5000;
            this.pathologyResultEntrySpinEdit.Properties.MinValue = 50;

            this.standardReviewReleaseSpinEdit.EditValue = 50;
            this.standardReviewReleaseSpinEdit.Properties.MaxValue = 5000;
            this.standardReviewReleaseSpinEdit.Properties.MinValue = 50;

            this.microbiologyReviewReleaseSpinEdit.EditValue = 50;
            this.microbiologyReviewReleaseSpinEdit.Properties.MaxValue = 5000;
            this.microbiologyReviewReleaseSpinEdit.Properties.MinValue = 50;

            this.alphaMicrobiologyReviewReleaseSpinEdit.EditValue = 50;
            this.alphaMicrobiologyReviewReleaseSpinEdit.Properties.MaxValue = 5000;
            this.alphaMicrobiologyReviewReleaseSpinEdit.Properties.MinValue = 50;

            this.toxicologyReviewReleaseSpinEdit.EditValue = 50;
            this.toxicologyReviewReleaseSpinEdit.Properties.MaxValue = 5000;
            this.toxicologyReviewReleaseSpinEdit.Properties.MinValue = 50;

            this.pathologyReviewReleaseSpinEdit.EditValue = 50;
            this.pathologyReviewReleaseSpinEdit.Properties.MaxValue = 5000;
            this.pathologyReviewReleaseSpinEdit.Properties.MinValue = 50;

            this.standardResultInquirySpinEdit.EditValue = 50;
            this.standardResultInquirySpinEdit.Properties.MaxValue = 5000;
            this.standardResultInquirySpinEdit.Properties.MinValue = 50;

            this.microbiologyResultInquirySpinEdit.EditValue = 50;
            this.microbiologyResultInquirySpinEdit.Properties.MaxValue = 5000;
            this.microbiologyResultInquirySpinEdit.Properties.MinValue = 50;

            this.alphaMicrobiologyResultInquirySpinEdit.EditValue = 50;
            this.alphaMicrobiologyResultInquirySpinEdit.Properties.MaxValue = 5000;
            this.alphaMicrobiologyResultInquirySpinEdit.Properties.MinValue = 50;

            this.toxicologyResultInquirySpinEdit.EditValue = 50;
            this.toxicologyResultInquirySpinEdit.Properties.MaxValue = 5000;
            this.toxicologyResultInquirySpinEdit.Properties.MinValue = 50;

            this.pathologyResultInquirySpinEdit.EditValue = 50;
            this.pathologyResultInquirySpinEdit.Properties.MaxValue = 5000;
            this.pathologyResultInquirySpinEdit.Properties.MinValue = 50;
        }

        /// <summary>
        /// The form is constructed on the calling thread, so this should be called from the UI
        /// thread. The returned task completes with the same instance once the stored settings are
        /// in the controls. Any exception from the store surfaces through this task rather than at
        /// construction.
        /// </summary>
        public static Task<TransmissionSettingsForm3> CreateAsync()
        {
            TransmissionSettingsForm3 form = new TransmissionSettingsForm3();

            return form.InitializeAsync();
        }

        /// <summary>
        /// Returning this lets CreateAsync hand back a Task of the form itself. Awaiting the load
        /// first guarantees that the original fields are set before the form is returned.
        /// </summary>
        private async Task<TransmissionSettingsForm3> InitializeAsync()
        {
            await this.LoadSettingsAsync();

            return this;
        }

        private void InitializeComboBoxes()
        {
            this.LoadAdditionalCopiesFaxMethods();

            this.LoadReportRulesFaxMethods();
        }

        /// <summary>
        /// The list holds every TransmissionIntegration value except None and FaxBytePairs, each
        /// wrapped with its display text from EnumHelper.ValueToString. HideTextEditor stops free
        /// typing, so the user can only pick a list entry. Upper casing affects how the text is
        /// shown.
        /// </summary>
        private void LoadAdditionalCopiesFaxMethods()
        {
            List<EnumItem> items = Enum
                .GetValues(typeof(TransmissionIntegration))
                .Cast<TransmissionIntegration>()
                .Where(x => x != TransmissionIntegration.None && x != TransmissionIntegration.FaxBytePairs)
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x))
                .ToList();

            this.additionalCopiesComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.additionalCopiesComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.additionalCopiesComboBox.Properties.Items.AddRange(items);
        }

        /// <summary>
        /// This builds the same filtered list as LoadAdditionalCopiesFaxMethods, but independently
        /// for the second combo box. A change to the excluded values has to be made in both methods
        /// to keep the two lists equal.
        /// </summary>
        private void LoadReportRulesFaxMethods()
        {
            List<EnumItem> items = Enum
                .GetValues(typeof(TransmissionIntegration))
                .Cast<TransmissionIntegration>()
                .Where(x => x != TransmissionIntegration.None && x != TransmissionIntegration.FaxBytePairs)
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x))
                .ToList();

            this.reportRulesComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.reportRulesComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.reportRulesComboBox.Properties.Items.AddRange(items);
        }

        /// <summary>
        /// SettingsStore.GetResultSetting runs on a thread-pool task. The await resumes on the
        /// captured context, so when started from the UI thread, all control assignments below run
        /// on that thread.
        /// </summary>
        private async Task LoadSettingsAsync()
        {
            ResultRulesSettings settings = await Task.Run(() => SettingsStore.GetResultSetting());

            // Each combo box receives a newly built EnumItem for the stored value rather than an
            // entry taken from its Items list. The display text is made the same way as in the
            // list builders.
            this.additionalCopiesComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(settings.AdditionalCopiesFaxMethod, true), settings.AdditionalCopiesFaxMethod);
            this.reportRulesComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(settings.ReportRulesFaxMethod, true), settings.ReportRulesFaxMethod);
            this.additionalInfoCheckEdit.Checked = settings.AllowCriticalAdditionalInfo;
            this.commentCorrectedResultsCheckEdit.Checked = settings.CommentCorrectedResults;
            this.checkUnreportableCheckEdit.Checked = settings.CheckUnreportableResults;
            this.checkDeltaCheckEdit.Checked = settings.CheckDeltaChecks;
            this.applyReflexRulesCheckEdit.Checked = settings.ApplyReflexRules;
            // The originals come from the loaded settings object, not from the controls. This
            // keeps them equal to what the store held, even if a control changes the value it is
            // given.
            this.originalAllowCriticalAdditionalInfo = settings.AllowCriticalAdditionalInfo;
            this.originalCommentCorrectedResults = settings.CommentCorrectedResults;
            this.originalCheckDeltaChecks = settings.CheckDeltaChecks;
            this.originalApplyReflexRules = settings.ApplyReflexRules;
            this.originalCheckUnreportableResults = settings.CheckUnreportableResults;
            // Stored integers go into the spin editors here, replacing the default of 50 set by
            // InitializeSpinEditLimits.
            this.standardResultEntrySpinEdit.Value = settings.StandardMaxAllowedOrdersResultEntry;
            this.microbiologyResultEntrySpinEdit.Value = settings.MicrobiologyMaxAllowedOrdersResultEntry;
            this.alphaMicrobiologyResultEntrySpinEdit.Value = settings.AlphaMicrobiologyMaxAllowedOrdersResultEntry;
            this.toxicologyResultEntrySpinEdit.Value = settings.ToxicologyMaxAllowedOrdersResultEntry;
            this.pathologyResultEntrySpinEdit.Value = settings.PathologyMaxAllowedOrdersResultEntry;
            this.standardReviewReleaseSpinEdit.Value = settings.StandardMaxAllowedOrdersReviewRelease;
            this.microbiologyReviewReleaseSpinEdit.Value = settings.MicrobiologyMaxAllowedOrdersReviewRelease;
            this.alphaMicrobiologyReviewReleaseSpinEdit.Value = settings.AlphaMicrobiologyMaxAllowedOrdersReviewRelease;
            this.toxicologyReviewReleaseSpinEdit.Value = settings.ToxicologyMaxAllowedOrdersReviewRelease;
            this.pathologyReviewReleaseSpinEdit.Value = settings.PathologyMaxAllowedOrdersReviewRelease;
            this.standardResultInquirySpinEdit.Value = settings.StandardMaxAllowedOrdersResultInquiry;
            this.microbiologyResultInquirySpinEdit.Value = settings.MicrobiologyMaxAllowedOrdersResultInquiry;
            this.alphaMicrobiologyResultInquirySpinEdit.Value = settings.AlphaMicrobiologyMaxAllowedOrdersResultInquiry;
            this.toxicologyResultInquirySpinEdit.Value = settings.ToxicologyMaxAllowedOrdersResultInquiry;
            this.pathologyResultInquirySpinEdit.Value = settings.PathologyMaxAllowedOrdersResultInquiry;
        }

        /// <summary>
        /// Builds a new settings object purely from the current control state, with nothing carried
        /// over from the loaded object. Each spin value is a decimal cast to int. With IsFloatValue
        /// false and the N00 mask, the entries are whole numbers, so the cast keeps them as
        /// entered; for example, 120 is saved as 120. The combo values are unwrapped from
        /// EnumItem.Value back to TransmissionIntegration.
        /// </summary>
        private ResultRulesSettings GetSettings()
        {
            return new ResultRulesSettings
            {
                AllowCriticalAdditionalInfo = this.additionalInfoCheckEdit.Checked,
                CommentCorrectedResults = this.commentCorrectedResultsCheckEdit.Checked,
                CheckUnreportableResults = this.checkUnreportableCheckEdit.Checked,
                CheckDeltaChecks = this.checkDeltaCheckEdit.Checked,
                ApplyReflexRules = this.applyReflexRulesCheckEdit.Checked,
                AdditionalCopiesFaxMethod = (TransmissionIntegration)((EnumItem)this.additionalCopiesComboBox.EditValue).Value,
                ReportRulesFaxMethod = (TransmissionIntegration)((EnumItem)this.reportRulesComboBox.EditValue).Value,
                StandardMaxAllowedOrdersResultEntry = (int)this.standardResultEntrySpinEdit.Value,
                MicrobiologyMaxAllowedOrdersResultEntry = (int)this.microbiologyResultEntrySpinEdit.Value,
                AlphaMicrobiologyMaxAllowedOrdersResultEntry = (int)this.alphaMicrobiologyResultEntrySpinEdit.Value,
                ToxicologyMaxAllowedOrdersResultEntry = (int)this.toxicologyResultEntrySpinEdit.Value,
                PathologyMaxAllowedOrdersResultEntry = (int)this.pathologyResultEntrySpinEdit.Value,
                StandardMaxAllowedOrdersReviewRelease = (int)this.standardReviewReleaseSpinEdit.Value,
                MicrobiologyMaxAllowedOrdersReviewRelease = (int)this.microbiologyReviewReleaseSpinEdit.Value,
                AlphaMicrobiologyMaxAllowedOrdersReviewRelease = (int)this.alphaMicrobiologyReviewReleaseSpinEdit.Value,
                ToxicologyMaxAllowedOrdersReviewRelease = (int)this.toxicologyReviewReleaseSpinEdit.Value,
                PathologyMaxAllowedOrdersReviewRelease = (int)this.pathologyReviewReleaseSpinEdit.Value,
                StandardMaxAllowedOrdersResultInquiry = (int)this.standardResultInquirySpinEdit.Value,
                MicrobiologyMaxAllowedOrdersResultInquiry = (int)this.microbiologyResultInquirySpinEdit.Value,
                AlphaMicrobiologyMaxAllowedOrdersResultInquiry = (int)this.alphaMicrobiologyResultInquirySpinEdit.Value,
                ToxicologyMaxAllowedOrdersResultInquiry = (int)this.toxicologyResultInquirySpinEdit.Value,
                PathologyMaxAllowedOrdersResultInquiry = (int)this.pathologyResultInquirySpinEdit.Value
            };
        }

        /// <summary>
        /// The flow is: lock the form behind a splash, snapshot the controls, save on a background
        /// task, close the splash, then report. On failure, an error message is shown and the
        /// method returns, so the form stays open and the user's edits can be retried. On success,
        /// the reopen message appears only if one of the five flags differs from its loaded value.
        /// For example, if CheckDeltaChecks loaded as false and the user ticked it, the message
        /// appears. Changes to the fax methods or spin limits alone close the form without it.
        /// </summary>
        private async void SaveButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The controls are read here on the UI thread, before Task.Run, so the background save
            // works only on the detached settings object.
            ResultRulesSettings settings = this.GetSettings();
            bool saved = await Task.Run(() => SettingsStore.SaveResultSetting(settings));
            // The splash is closed before either message is shown, on both the failure path and
            // the success path.
            SplashHelper.CloseSplash(true);
            if (!saved)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return;
            }

            // Only these five check-box settings are compared. The two fax methods and the fifteen
            // limits are not part of the test.
            if (settings.AllowCriticalAdditionalInfo != this.originalAllowCriticalAdditionalInfo || settings.CommentCorrectedResults != this.originalCommentCorrectedResults || settings.CheckDeltaChecks != this.originalCheckDeltaChecks || settings.ApplyReflexRules != this.originalApplyReflexRules || settings.CheckUnreportableResults != this.originalCheckUnreportableResults)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ReopenResultEntryForms, ReviewStage.Draft, MessageBoxButtons.OK, string.Empty, this);
            }

            this.Close();
        }

        /// <summary>
        /// Closes without calling GetSettings or the store, so any edits are discarded.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Inside topPanel, faxMethodsGroup is docked at the top and
        /// limitsGroup fills the rest. optionsPanel and buttonsPanel are stacked below, in the
        /// order set by the SetChildIndex calls. The spin editors start at 0 here until
        /// InitializeSpinEditLimits resets them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransmissionSettingsForm3));
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.limitsGroup = new DevExpress.XtraEditors.GroupControl();
            this.reviewReleaseLabel = new DevExpress.XtraEditors.LabelControl();
            this.resultEntryLabel = new DevExpress.XtraEditors.LabelControl();
            this.pathologyReviewReleaseSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.toxicologyReviewReleaseSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.alphaMicrobiologyReviewReleaseSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.microbiologyReviewReleaseSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.standardReviewReleaseSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.pathologyResultEntrySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.pathologyLabel = new DevExpress.XtraEditors.LabelControl();
            this.toxicologyResultEntrySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.toxicologyLabel = new DevExpress.XtraEditors.LabelControl();
            this.alphaMicrobiologyResultEntrySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.alphaMicrobiologyLabel = new DevExpress.XtraEditors.LabelControl();
            this.microbiologyResultEntrySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.microbiologyLabel = new DevExpress.XtraEditors.LabelControl();
            this.standardResultEntrySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.standardLabel = new DevExpress.XtraEditors.LabelControl();
            this.faxMethodsGroup = new DevExpress.XtraEditors.GroupControl();
            this.reportRulesComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.additionalCopiesComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.reportRulesLabel = new DevExpress.XtraEditors.LabelControl();
            this.additionalCopiesLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsPanel = new DevExpress.XtraEditors.PanelControl();
            this.checkUnreportableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.applyReflexRulesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.checkDeltaCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.commentCorrectedResultsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.additionalInfoCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.buttonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.resultInquiryLabel = new DevExpress.XtraEditors.LabelControl();
            this.pathologyResultInquirySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.toxicologyResultInquirySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.alphaMicrobiologyResultInquirySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.microbiologyResultInquirySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.standardResultInquirySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitsGroup)).BeginInit();
            this.limitsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyReviewReleaseSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyReviewReleaseSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyReviewReleaseSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyReviewReleaseSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardReviewReleaseSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyResultEntrySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyResultEntrySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyResultEntrySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyResultEntrySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardResultEntrySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxMethodsGroup)).BeginInit();
            this.faxMethodsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportRulesComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalCopiesComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).BeginInit();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkUnreportableCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyReflexRulesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDeltaCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentCorrectedResultsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalInfoCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyResultInquirySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyResultInquirySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyResultInquirySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyResultInquirySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardResultInquirySpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(346, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.limitsGroup);
            this.topPanel.Controls.Add(this.faxMethodsGroup);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(346, 266);
            this.topPanel.TabIndex = 0;
            // 
            // limitsGroup
            // 
            this.limitsGroup.Controls.Add(this.resultInquiryLabel);
            this.limitsGroup.Controls.Add(this.pathologyResultInquirySpinEdit);
            this.limitsGroup.Controls.Add(this.toxicologyResultInquirySpinEdit);
            this.limitsGroup.Controls.Add(this.alphaMicrobiologyResultInquirySpinEdit);
            this.limitsGroup.Controls.Add(this.microbiologyResultInquirySpinEdit);
            this.limitsGroup.Controls.Add(this.standardResultInquirySpinEdit);
            this.limitsGroup.Controls.Add(this.reviewReleaseLabel);
            this.limitsGroup.Controls.Add(this.resultEntryLabel);
            this.limitsGroup.Controls.Add(this.pathologyReviewReleaseSpinEdit);
            this.limitsGroup.Controls.Add(this.toxicologyReviewReleaseSpinEdit);
            this.limitsGroup.Controls.Add(this.alphaMicrobiologyReviewReleaseSpinEdit);
            this.limitsGroup.Controls.Add(this.microbiologyReviewReleaseSpinEdit);
            this.limitsGroup.Controls.Add(this.standardReviewReleaseSpinEdit);
            this.limitsGroup.Controls.Add(this.pathologyResultEntrySpinEdit);
            this.limitsGroup.Controls.Add(this.pathologyLabel);
            this.limitsGroup.Controls.Add(this.toxicologyResultEntrySpinEdit);
            this.limitsGroup.Controls.Add(this.toxicologyLabel);
            this.limitsGroup.Controls.Add(this.alphaMicrobiologyResultEntrySpinEdit);
            this.limitsGroup.Controls.Add(this.alphaMicrobiologyLabel);
            this.limitsGroup.Controls.Add(this.microbiologyResultEntrySpinEdit);
            this.limitsGroup.Controls.Add(this.microbiologyLabel);
            this.limitsGroup.Controls.Add(this.standardResultEntrySpinEdit);
            this.limitsGroup.Controls.Add(this.standardLabel);
            this.limitsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.limitsGroup.Location = new System.Drawing.Point(0, 92);
            this.limitsGroup.Name = "limitsGroup";
            this.limitsGroup.Size = new System.Drawing.Size(346, 174);
            this.limitsGroup.TabIndex = 2;
            this.limitsGroup.Text = "Results and Review & Release";
            // 
            // reviewReleaseLabel
            // 
            this.reviewReleaseLabel.Location = new System.Drawing.Point(179, 25);
            this.reviewReleaseLabel.Name = "reviewReleaseLabel";
            this.reviewReleaseLabel.Size = new System.Drawing.Size(77, 13);
            this.reviewReleaseLabel.TabIndex = 18;
            this.reviewReleaseLabel.Text = "Review/Release";
            // 
            // resultEntryLabel
            // 
            this.resultEntryLabel.Location = new System.Drawing.Point(102, 25);
            this.resultEntryLabel.Name = "resultEntryLabel";
            this.resultEntryLabel.Size = new System.Drawing.Size(59, 13);
            this.resultEntryLabel.TabIndex = 17;
            this.resultEntryLabel.Text = "Result Entry";
            // 
            // pathologyReviewReleaseSpinEdit
            // 
            this.pathologyReviewReleaseSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pathologyReviewReleaseSpinEdit.Location = new System.Drawing.Point(187, 148);
            this.pathologyReviewReleaseSpinEdit.Name = "pathologyReviewReleaseSpinEdit";
            this.pathologyReviewReleaseSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pathologyReviewReleaseSpinEdit.Properties.IsFloatValue = false;
            this.pathologyReviewReleaseSpinEdit.Properties.Mask.EditMask = "N00";
            this.pathologyReviewReleaseSpinEdit.Size = new System.Drawing.Size(59, 20);
            this.pathologyReviewReleaseSpinEdit.TabIndex = 16;
            // 
            // toxicologyReviewReleaseSpinEdit
            // 
            this.toxicologyReviewReleaseSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.toxicologyReviewReleaseSpinEdit.Location = new System.Drawing.Point(187, 122);
            this.toxicologyReviewReleaseSpinEdit.Name = "toxicologyReviewReleaseSpinEdit";
            this.toxicologyReviewReleaseSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.toxicologyReviewReleaseSpinEdit.Properties.IsFloatValue = false;
            this.toxicologyReviewReleaseSpinEdit.Properties.Mask.EditMask = "N00";
            this.toxicologyReviewReleaseSpinEdit.Size = new System.Drawing.Size(59, 20);
            this.toxicologyReviewReleaseSpinEdit.TabIndex = 15;
            // 
            // alphaMicrobiologyReviewReleaseSpinEdit
            // 
            this.alphaMicrobiologyReviewReleaseSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.alphaMicrobiologyReviewReleaseSpinEdit.Location = new System.Drawing.Point(187, 96);
            this.alphaMicrobiologyReviewReleaseSpinEdit.Name = "alphaMicrobiologyReviewReleaseSpinEdit";
            this.alphaMicrobiologyReviewReleaseSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.alphaMicrobiologyReviewReleaseSpinEdit.Properties.IsFloatValue = false;
            this.alphaMicrobiologyReviewReleaseSpinEdit.Properties.Mask.EditMask = "N00";
            this.alphaMicrobiologyReviewReleaseSpinEdit.Size = new System.Drawing.Size(59, 20);
            this.alphaMicrobiologyReviewReleaseSpinEdit.TabIndex = 14;
            // 
            // microbiologyReviewReleaseSpinEdit
            // 
            this.microbiologyReviewReleaseSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.microbiologyReviewReleaseSpinEdit.Location = new System.Drawing.Point(187, 70);
            this.microbiologyReviewReleaseSpinEdit.Name = "microbiologyReviewReleaseSpinEdit";
            this.microbiologyReviewReleaseSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.microbiologyReviewReleaseSpinEdit.Properties.IsFloatValue = false;
            this.microbiologyReviewReleaseSpinEdit.Properties.Mask.EditMask = "N00";
            this.microbiologyReviewReleaseSpinEdit.Size = new System.Drawing.Size(59, 20);
            this.microbiologyReviewReleaseSpinEdit.TabIndex = 13;
            // 
            // standardReviewReleaseSpinEdit
            // 
            this.standardReviewReleaseSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.standardReviewReleaseSpinEdit.Location = new System.Drawing.Point(187, 44);
            this.standardReviewReleaseSpinEdit.Name = "standardReviewReleaseSpinEdit";
            this.standardReviewReleaseSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.standardReviewReleaseSpinEdit.Properties.IsFloatValue = false;
            this.standardReviewReleaseSpinEdit.Properties.Mask.EditMask = "N00";
            this.standardReviewReleaseSpinEdit.Size = new System.Drawing.Size(59, 20);
            this.standardReviewReleaseSpinEdit.TabIndex = 12;
            // 
            // pathologyResultEntrySpinEdit
            // 
            this.pathologyResultEntrySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pathologyResultEntrySpinEdit.Location = new System.Drawing.Point(102, 148);
            this.pathologyResultEntrySpinEdit.Name = "pathologyResultEntrySpinEdit";
            this.pathologyResultEntrySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pathologyResultEntrySpinEdit.Properties.IsFloatValue = false;
            this.pathologyResultEntrySpinEdit.Properties.Mask.EditMask = "N00";
            this.pathologyResultEntrySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.pathologyResultEntrySpinEdit.TabIndex = 11;
            // 
            // pathologyLabel
            // 
            this.pathologyLabel.Location = new System.Drawing.Point(7, 151);
            this.pathologyLabel.Name = "pathologyLabel";
            this.pathologyLabel.Size = new System.Drawing.Size(48, 13);
            this.pathologyLabel.TabIndex = 10;
            this.pathologyLabel.Text = "Pathology";
            // 
            // toxicologyResultEntrySpinEdit
            // 
            this.toxicologyResultEntrySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.toxicologyResultEntrySpinEdit.Location = new System.Drawing.Point(102, 122);
            this.toxicologyResultEntrySpinEdit.Name = "toxicologyResultEntrySpinEdit";
            this.toxicologyResultEntrySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.toxicologyResultEntrySpinEdit.Properties.IsFloatValue = false;
            this.toxicologyResultEntrySpinEdit.Properties.Mask.EditMask = "N00";
            this.toxicologyResultEntrySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.toxicologyResultEntrySpinEdit.TabIndex = 9;
            // 
            // toxicologyLabel
            // 
            this.toxicologyLabel.Location = new System.Drawing.Point(7, 125);
            this.toxicologyLabel.Name = "toxicologyLabel";
            this.toxicologyLabel.Size = new System.Drawing.Size(51, 13);
            this.toxicologyLabel.TabIndex = 8;
            this.toxicologyLabel.Text = "Toxicology";
            // 
            // alphaMicrobiologyResultEntrySpinEdit
            // 
            this.alphaMicrobiologyResultEntrySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.alphaMicrobiologyResultEntrySpinEdit.Location = new System.Drawing.Point(102, 96);
            this.alphaMicrobiologyResultEntrySpinEdit.Name = "alphaMicrobiologyResultEntrySpinEdit";
            this.alphaMicrobiologyResultEntrySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.alphaMicrobiologyResultEntrySpinEdit.Properties.IsFloatValue = false;
            this.alphaMicrobiologyResultEntrySpinEdit.Properties.Mask.EditMask = "N00";
            this.alphaMicrobiologyResultEntrySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.alphaMicrobiologyResultEntrySpinEdit.TabIndex = 7;
            // 
            // alphaMicrobiologyLabel
            // 
            this.alphaMicrobiologyLabel.Location = new System.Drawing.Point(7, 99);
            this.alphaMicrobiologyLabel.Name = "alphaMicrobiologyLabel";
            this.alphaMicrobiologyLabel.Size = new System.Drawing.Size(89, 13);
            this.alphaMicrobiologyLabel.TabIndex = 6;
            this.alphaMicrobiologyLabel.Text = "Alpha Microbiology";
            // 
            // microbiologyResultEntrySpinEdit
            // 
            this.microbiologyResultEntrySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.microbiologyResultEntrySpinEdit.Location = new System.Drawing.Point(102, 70);
            this.microbiologyResultEntrySpinEdit.Name = "microbiologyResultEntrySpinEdit";
            this.microbiologyResultEntrySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.microbiologyResultEntrySpinEdit.Properties.IsFloatValue = false;
            this.microbiologyResultEntrySpinEdit.Properties.Mask.EditMask = "N00";
            this.microbiologyResultEntrySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.microbiologyResultEntrySpinEdit.TabIndex = 5;
            // 
            // microbiologyLabel
            // 
            this.microbiologyLabel.Location = new System.Drawing.Point(7, 73);
            this.microbiologyLabel.Name = "microbiologyLabel";
            this.microbiologyLabel.Size = new System.Drawing.Size(59, 13);
            this.microbiologyLabel.TabIndex = 4;
            this.microbiologyLabel.Text = "Microbiology";
            // 
            // standardResultEntrySpinEdit
            // 
            this.standardResultEntrySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.standardResultEntrySpinEdit.Location = new System.Drawing.Point(102, 44);
            this.standardResultEntrySpinEdit.Name = "standardResultEntrySpinEdit";
            this.standardResultEntrySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.standardResultEntrySpinEdit.Properties.IsFloatValue = false;
            this.standardResultEntrySpinEdit.Properties.Mask.EditMask = "N00";
            this.standardResultEntrySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.standardResultEntrySpinEdit.TabIndex = 3;
            // 
            // standardLabel
            // 
            this.standardLabel.Location = new System.Drawing.Point(7, 47);
            this.standardLabel.Name = "standardLabel";
            this.standardLabel.Size = new System.Drawing.Size(44, 13);
            this.standardLabel.TabIndex = 2;
            this.standardLabel.Text = "Standard";
            // 
            // faxMethodsGroup
            // 
            this.faxMethodsGroup.Controls.Add(this.reportRulesComboBox);
            this.faxMethodsGroup.Controls.Add(this.additionalCopiesComboBox);
            this.faxMethodsGroup.Controls.Add(this.reportRulesLabel);
            this.faxMethodsGroup.Controls.Add(this.additionalCopiesLabel);
            this.faxMethodsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.faxMethodsGroup.Location = new System.Drawing.Point(0, 0);
            this.faxMethodsGroup.Name = "faxMethodsGroup";
            this.faxMethodsGroup.Size = new System.Drawing.Size(346, 92);
            this.faxMethodsGroup.TabIndex = 0;
            this.faxMethodsGroup.Text = "Fax Methods";
            // 
            // reportRulesComboBox
            // 
            this.reportRulesComboBox.Location = new System.Drawing.Point(106, 62);
            this.reportRulesComboBox.Name = "reportRulesComboBox";
            this.reportRulesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reportRulesComboBox.Size = new System.Drawing.Size(231, 20);
            this.reportRulesComboBox.TabIndex = 1;
            // 
            // additionalCopiesComboBox
            // 
            this.additionalCopiesComboBox.Location = new System.Drawing.Point(106, 27);
            this.additionalCopiesComboBox.Name = "additionalCopiesComboBox";
            this.additionalCopiesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.additionalCopiesComboBox.Size = new System.Drawing.Size(231, 20);
            this.additionalCopiesComboBox.TabIndex = 0;
            // 
            // reportRulesLabel
            // 
            this.reportRulesLabel.Location = new System.Drawing.Point(7, 65);
            this.reportRulesLabel.Name = "reportRulesLabel";
            this.reportRulesLabel.Size = new System.Drawing.Size(62, 13);
            this.reportRulesLabel.TabIndex = 1;
            this.reportRulesLabel.Text = "Report Rules";
            // 
            // additionalCopiesLabel
            // 
            this.additionalCopiesLabel.Location = new System.Drawing.Point(7, 30);
            this.additionalCopiesLabel.Name = "additionalCopiesLabel";
            this.additionalCopiesLabel.Size = new System.Drawing.Size(82, 13);
            this.additionalCopiesLabel.TabIndex = 0;
            this.additionalCopiesLabel.Text = "Additional Copies";
            // 
            // optionsPanel
            // 
            this.optionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.optionsPanel.Controls.Add(this.checkUnreportableCheckEdit);
            this.optionsPanel.Controls.Add(this.applyReflexRulesCheckEdit);
            this.optionsPanel.Controls.Add(this.checkDeltaCheckEdit);
            this.optionsPanel.Controls.Add(this.commentCorrectedResultsCheckEdit);
            this.optionsPanel.Controls.Add(this.additionalInfoCheckEdit);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsPanel.Location = new System.Drawing.Point(0, 270);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(346, 135);
            this.optionsPanel.TabIndex = 1;
            // 
            // checkUnreportableCheckEdit
            // 
            this.checkUnreportableCheckEdit.Location = new System.Drawing.Point(0, 59);
            this.checkUnreportableCheckEdit.Name = "checkUnreportableCheckEdit";
            this.checkUnreportableCheckEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.checkUnreportableCheckEdit.Properties.Caption = "Check if Result is Unreportable";
            this.checkUnreportableCheckEdit.Size = new System.Drawing.Size(262, 19);
            this.checkUnreportableCheckEdit.TabIndex = 4;
            // 
            // applyReflexRulesCheckEdit
            // 
            this.applyReflexRulesCheckEdit.Location = new System.Drawing.Point(0, 109);
            this.applyReflexRulesCheckEdit.Name = "applyReflexRulesCheckEdit";
            this.applyReflexRulesCheckEdit.Properties.Caption = "Apply Reflex Rules && Notification at Release";
            this.applyReflexRulesCheckEdit.Size = new System.Drawing.Size(225, 19);
            this.applyReflexRulesCheckEdit.TabIndex = 3;
            // 
            // checkDeltaCheckEdit
            // 
            this.checkDeltaCheckEdit.Location = new System.Drawing.Point(0, 84);
            this.checkDeltaCheckEdit.Name = "checkDeltaCheckEdit";
            this.checkDeltaCheckEdit.Properties.Caption = "Check Delta at Release";
            this.checkDeltaCheckEdit.Size = new System.Drawing.Size(225, 19);
            this.checkDeltaCheckEdit.TabIndex = 2;
            // 
            // commentCorrectedResultsCheckEdit
            // 
            this.commentCorrectedResultsCheckEdit.Location = new System.Drawing.Point(0, 34);
            this.commentCorrectedResultsCheckEdit.Name = "commentCorrectedResultsCheckEdit";
            this.commentCorrectedResultsCheckEdit.Properties.Caption = "Place comment \"Corrected result\" before the value\'s text ";
            this.commentCorrectedResultsCheckEdit.Size = new System.Drawing.Size(262, 19);
            this.commentCorrectedResultsCheckEdit.TabIndex = 1;
            // 
            // additionalInfoCheckEdit
            // 
            this.additionalInfoCheckEdit.Location = new System.Drawing.Point(0, 9);
            this.additionalInfoCheckEdit.Name = "additionalInfoCheckEdit";
            this.additionalInfoCheckEdit.Properties.Caption = "Additional Info";
            this.additionalInfoCheckEdit.Size = new System.Drawing.Size(225, 19);
            this.additionalInfoCheckEdit.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.saveButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 405);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(346, 35);
            this.buttonsPanel.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.cancelButton.Location = new System.Drawing.Point(268, 6);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "   Cancel";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(187, 6);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "   Save";
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // resultInquiryLabel
            // 
            this.resultInquiryLabel.Location = new System.Drawing.Point(270, 25);
            this.resultInquiryLabel.Name = "resultInquiryLabel";
            this.resultInquiryLabel.Size = new System.Drawing.Size(67, 13);
            this.resultInquiryLabel.TabIndex = 24;
            this.resultInquiryLabel.Text = "Result Inquiry";
            // 
            // pathologyResultInquirySpinEdit
            // 
            this.pathologyResultInquirySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pathologyResultInquirySpinEdit.Location = new System.Drawing.Point(270, 148);
            this.pathologyResultInquirySpinEdit.Name = "pathologyResultInquirySpinEdit";
            this.pathologyResultInquirySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pathologyResultInquirySpinEdit.Properties.IsFloatValue = false;
            this.pathologyResultInquirySpinEdit.Properties.Mask.EditMask = "N00";
            this.pathologyResultInquirySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.pathologyResultInquirySpinEdit.TabIndex = 23;
            // 
            // toxicologyResultInquirySpinEdit
            // 
            this.toxicologyResultInquirySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.toxicologyResultInquirySpinEdit.Location = new System.Drawing.Point(270, 122);
            this.toxicologyResultInquirySpinEdit.Name = "toxicologyResultInquirySpinEdit";
            this.toxicologyResultInquirySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.toxicologyResultInquirySpinEdit.Properties.IsFloatValue = false;
            this.toxicologyResultInquirySpinEdit.Properties.Mask.EditMask = "N00";
            this.toxicologyResultInquirySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.toxicologyResultInquirySpinEdit.TabIndex = 22;
            // 
            // alphaMicrobiologyResultInquirySpinEdit
            // 
            this.alphaMicrobiologyResultInquirySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.alphaMicrobiologyResultInquirySpinEdit.Location = new System.Drawing.Point(270, 96);
            this.alphaMicrobiologyResultInquirySpinEdit.Name = "alphaMicrobiologyResultInquirySpinEdit";
            this.alphaMicrobiologyResultInquirySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.alphaMicrobiologyResultInquirySpinEdit.Properties.IsFloatValue = false;
            this.alphaMicrobiologyResultInquirySpinEdit.Properties.Mask.EditMask = "N00";
            this.alphaMicrobiologyResultInquirySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.alphaMicrobiologyResultInquirySpinEdit.TabIndex = 21;
            // 
            // microbiologyResultInquirySpinEdit
            // 
            this.microbiologyResultInquirySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.microbiologyResultInquirySpinEdit.Location = new System.Drawing.Point(270, 70);
            this.microbiologyResultInquirySpinEdit.Name = "microbiologyResultInquirySpinEdit";
            this.microbiologyResultInquirySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.microbiologyResultInquirySpinEdit.Properties.IsFloatValue = false;
            this.microbiologyResultInquirySpinEdit.Properties.Mask.EditMask = "N00";
            this.microbiologyResultInquirySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.microbiologyResultInquirySpinEdit.TabIndex = 20;
            // 
            // standardResultInquirySpinEdit
            // 
            this.standardResultInquirySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.standardResultInquirySpinEdit.Location = new System.Drawing.Point(270, 44);
            this.standardResultInquirySpinEdit.Name = "standardResultInquirySpinEdit";
            this.standardResultInquirySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.standardResultInquirySpinEdit.Properties.IsFloatValue = false;
            this.standardResultInquirySpinEdit.Properties.Mask.EditMask = "N00";
            this.standardResultInquirySpinEdit.Size = new System.Drawing.Size(59, 20);
            this.standardResultInquirySpinEdit.TabIndex = 19;
            // 
            // TransmissionSettingsForm3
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
            this.ClientSize = new System.Drawing.Size(346, 440);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(380, 254);
            this.Name = "TransmissionSettingsForm3";
            this.Text = "Config";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.optionsPanel, 0);
            this.Controls.SetChildIndex(this.buttonsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.limitsGroup)).EndInit();
            this.limitsGroup.ResumeLayout(false);
            this.limitsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyReviewReleaseSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyReviewReleaseSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyReviewReleaseSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyReviewReleaseSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardReviewReleaseSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyResultEntrySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyResultEntrySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyResultEntrySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyResultEntrySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardResultEntrySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxMethodsGroup)).EndInit();
            this.faxMethodsGroup.ResumeLayout(false);
            this.faxMethodsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportRulesComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalCopiesComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).EndInit();
            this.optionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkUnreportableCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyReflexRulesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDeltaCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentCorrectedResultsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalInfoCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pathologyResultInquirySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyResultInquirySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicrobiologyResultInquirySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyResultInquirySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardResultInquirySpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
