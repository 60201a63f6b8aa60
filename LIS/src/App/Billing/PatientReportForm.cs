/*
 * Shows a dialog where the user checks patients in a picker, can narrow by a date range and an
 * open-balance or all-transactions choice, and presses OK to build and show a report. The
 * constructor runs InitializeComponent, then SetReportPickers binds the picker's loader and
 * columns. OK runs ValidateSelection, which sets or clears an error on the OK button, and calls
 * QueryData only when at least one patient is checked. QueryData reads SelectedReportType and
 * SelectedFormat at that moment, so callers must set them before OK is pressed.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.ReportConfig;

    /// <summary>
    /// Patient report selection form.
    /// </summary>
    internal class PatientReportForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// Its CheckedIds decide validation and supply the patient ids for both report branches in
        /// QueryData.
        /// </summary>
        private RelationSelector patientPickerControl;
        private DevExpress.XtraEditors.SimpleButton OkButton;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        /// <summary>
        /// Start and end dates begin as null and are read only by the AR summary branch of
        /// QueryData.
        /// </summary>
        private DateRangeSelector DateRangeFilter;
        private DevExpress.XtraEditors.SimpleButton ClearButton;
        /// <summary>
        /// Item 0 means open balance and item 1 means all transactions; QueryData turns the
        /// selected index into two flags.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupBalance;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientReportForm"/> class.
        /// </summary>
        /// <param name="hasView">if set to <c>true</c> [has view].</param>
        public PatientReportForm(bool hasView)
            : this()
        {
            // Collapsing the filter panel to 1 pixel hides the date range and balance choice. The
            // controls keep their default values, so an AR summary report still receives them.
            if (hasView == false)
            {
                panelControl3.Height = 1;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientReportForm"/> class.
        /// </summary>
        private PatientReportForm()
        {
            // This must run before SetReportPickers, because it creates the picker that
            // SetReportPickers binds.
            this.InitializeComponent();
            this.SetReportPickers();

            this.DateRangeFilter.Caption = ResourceStrings.GetString2(108671);
        }

        /// <summary>
        /// Gets or sets the current report format.
        /// </summary>
        /// <value>The current report format.</value>
        public ReportFormat SelectedFormat
        {
            // No validation is done; QueryData passes this value only to the AR summary report.
            get { return this._CurrentReportFormat; }
            set { this._CurrentReportFormat = value; }
        }

        /// <summary>
        /// Gets or sets the type of the current report.
        /// </summary>
        /// <value>The type of the current report.</value>
        public ReportTypeEnum SelectedReportType
        {
            // QueryData compares this with ArSummaryReport to pick which report path to take.
            get { return this._CurrentReportType; }
            set { this._CurrentReportType = value; }
        }

        /// <summary>
        /// The current report type.
        /// </summary>
        private ReportTypeEnum _CurrentReportType { get; set; }

        /// <summary>
        /// The current report format.
        /// </summary>
        private ReportFormat _CurrentReportFormat { get; set; }

        /// <summary>
        /// Adds the patient columns used for sorting.
        /// </summary>
        /// <param name="columns">The column configurator.</param>
        private static void ConfigurePatientColumns(GridColumnConfigurator<PatientModel2> columns)
        {
            // Serves as the sort-key configuration for the picker's query. The columns are code,
            // last name, first name, date of birth with a display format, and status.
            columns
                .AddEditableColumn(patient => patient.Code, column => column.WithCaption(LIS.Properties.Resources.PatientPickerCode))
                .AddEditableColumn(patient => patient.LastName, column => column.WithCaption(LIS.Properties.Resources.PatientPickerLastName))
                .AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(LIS.Properties.Resources.PatientPickerFirstName))
                .AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption(LIS.Properties.Resources.PatientPickerDOBStatus).WithDisplayFormat(ResourceStrings.GetString2(13978)))
                .AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(LIS.Properties.Resources.PatientPickerStatus));
        }

        /// <summary>
        /// Sets the report pickers.
        /// </summary>
        private void SetReportPickers()
        {
            // Binds the loader with no preselected ids and a descending sort. The grid then shows
            // only code and name.
            this.patientPickerControl
                .BindLoader<PatientDTO, PatientModel2, PatientForm>(
                    Enumerable.Empty<int>(),
                    LIS.Properties.Resources.PatientPicker,
                    query => query
                        .OrderBy(ConfigurePatientColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(ConfigurePatientColumns, ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(
                    binder => binder
                        .AddColumn(patient => patient.Code, column => column.WithCaption(LIS.Properties.Resources.PatientPickerCode))
                        .AddColumn(patient => patient.Name, column => column.WithCaption(ResourceStrings.GetString2(160931))));

            // Runs after binding and switches off the check panel and warning that
            // InitializeComponent turned on.
            this.patientPickerControl.ToggleCustomization();
            this.patientPickerControl.CheckPanelVisible = false;
            this.patientPickerControl.WarningVisible = false;
        }

        /// <summary>
        /// Queries the data and shows the selected report.
        /// </summary>
        private async void QueryData()
        {
            // For the AR summary report, all inputs come from the form controls and no patient
            // entities are loaded.
            if (this.SelectedReportType == ReportTypeEnum.ArSummaryReport)
            {
                // The splash stays up while the report is created and is closed before the dialog
                // opens, so it does not cover the report.
                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.ArSummaryReport, LIS.Properties.Resources.ArSummaryDialogReport, false, false, ParentFormState.Locked);

                var pickerConfig = new PickerClientReportConfig[]
                {
                    new PickerClientReportConfig
                    {
                        // Both flags derive from one index. Index 0 gives OpenBalance=true and
                        // AllTransactions=false, index 1 gives the reverse, and any other index
                        // leaves both false.
                        AllTransactions = this.radioGroupBalance.SelectedIndex == 1,
                        Ids = this.patientPickerControl.CheckedIds,
                        StarDate = this.DateRangeFilter.StartDate,
                        EndDate = this.DateRangeFilter.EndDate,
                        OpenBalance = this.radioGroupBalance.SelectedIndex == 0
                    },
                };

                // Uses the caller-set format; the using block disposes the report once the tracked
                // dialog returns.
                using (var report = ReportFactory.Instance.CreateReport(pickerConfig, this.SelectedReportType, this._CurrentReportFormat, null, null, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }

                // Returning here stops the patient-entity path below from also running for the AR
                // summary report.
                return;
            }

            IProviderService providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            using (var patientService = providerService.Create<PatientService>())
            {
                List<Patient> patients;

                // Runs on a background task so the UI stays responsive. It loads every patient
                // entity, then keeps only those whose Id is in the picker's checked ids. The await
                // resumes on the UI thread before the report is shown.
                patients = await Task.Run(() => patientService.GetAllEntities().Where(model => this.patientPickerControl.CheckedIds.Contains(model.Id)).ToList());

                // This path always renders PDF whatever SelectedFormat holds, and the date and
                // balance filters are not applied.
                using (var report = ReportFactory.Instance.CreateReport(patients, this.SelectedReportType, ReportFormat.Pdf, null, null, null))
                {
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the ClearButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ClearButton_Click(object sender, System.EventArgs e)
        {
            // The balance choice then resets to index 0 (open balance), and both dates are reset.
            this.patientPickerControl.CommitSelection();
            this.radioGroupBalance.SelectedIndex = 0;

            this.DateRangeFilter.ResetDates();

            // Removes any "choose patient" error left by an earlier failed OK.
            this.ClearFieldError(this.OkButton);
        }

        /// <summary>
        /// Handles the Click event of the OkButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // ValidateSelection returns true when the selection is invalid, so true means stop
            // here.
            if (this.ValidateSelection() == true)
            {
                return;
            }

            // QueryData is async void and is not awaited; this handler returns once QueryData
            // reaches its first await.
            this.QueryData();
        }

        /// <summary>
        /// Checks that at least one patient is selected.
        /// </summary>
        /// <returns><c>true</c> if the selection is invalid.</returns>
        protected virtual bool ValidateSelection()
        {
            // An empty selection puts the error icon beside the OK button and reports the
            // selection as invalid.
            if (this.patientPickerControl.CheckedIds.Any() == false)
            {
                this.SetFieldError(this.OkButton, ReviewStage.Submitted, LIS.Properties.Resources.ChoosePatient, ErrorIconAlignment.MiddleRight);
                return true;
            }

            // A valid selection clears the error left by an earlier attempt before returning
            // false.
            this.ClearFieldError(this.OkButton);
            return false;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Shown" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            // Focuses the picker on first display so the user can start checking patients at once.
            this.patientPickerControl.Select();

            base.OnShown(e);
        }

        #region Dispose Controls
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged
        /// resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the components container; the base class call
            // below runs in both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initializes the form controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.patientPickerControl = new RelationSelector();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.radioGroupBalance = new DevExpress.XtraEditors.RadioGroup();
            this.DateRangeFilter = new DateRangeSelector();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.ClearButton = new DevExpress.XtraEditors.SimpleButton();
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();

            // HeaderPanel
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(410, 4);

            // panelControl1
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl5);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.panelControl4);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(410, 460);
            this.panelControl1.TabIndex = 1;

            // panelControl5
            this.panelControl5.BorderStyle = BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.patientPickerControl);
            this.panelControl5.Cursor = Cursors.Default;
            this.panelControl5.Dock = DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(410, 345);
            this.panelControl5.TabIndex = 5;

            // patientPickerControl
            this.patientPickerControl.CheckText = LIS.Properties.Resources.PatientPicker;
            this.patientPickerControl.IsChecked = false;
            this.patientPickerControl.Dock = DockStyle.Fill;
            this.patientPickerControl.IgnoredOnSearch = true;
            this.patientPickerControl.Location = new System.Drawing.Point(0, 0);
            this.patientPickerControl.Margin = new System.Windows.Forms.Padding(0);
            this.patientPickerControl.Name = "patientPickerControl";
            this.patientPickerControl.CheckPanelVisible = true;
            this.patientPickerControl.ShowLoadingForm = true;
            this.patientPickerControl.WarningVisible = true;
            this.patientPickerControl.Size = new System.Drawing.Size(410, 345);
            this.patientPickerControl.TabIndex = 2;
            this.patientPickerControl.UseSelectable = true;

            // panelControl3
            this.panelControl3.BorderStyle = BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.radioGroupBalance);
            this.panelControl3.Controls.Add(this.DateRangeFilter);
            this.panelControl3.Dock = DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 345);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(410, 80);
            this.panelControl3.TabIndex = 2;

            // radioGroupBalance
            this.radioGroupBalance.EditValue = ((short)(0));
            this.radioGroupBalance.Location = new System.Drawing.Point(268, 22);
            this.radioGroupBalance.Name = "radioGroupBalance";
            this.radioGroupBalance.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupBalance.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(0), LIS.Properties.Resources.ARSummaryAgingOpenBalance),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), LIS.Properties.Resources.ARSummaryAgingTransactions)});
            this.radioGroupBalance.Size = new System.Drawing.Size(122, 56);
            this.radioGroupBalance.TabIndex = 7;

            // DateRangeFilter
            this.DateRangeFilter.LabelWidth = 58;
            this.DateRangeFilter.EndDate = null;
            this.DateRangeFilter.Location = new System.Drawing.Point(0, 7);
            this.DateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.DateRangeFilter.Name = "dateTimePicker2";
            this.DateRangeFilter.Size = new System.Drawing.Size(258, 70);
            this.DateRangeFilter.StartDate = null;
            this.DateRangeFilter.TabIndex = 6;

            // panelControl4
            this.panelControl4.BorderStyle = BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.ClearButton);
            this.panelControl4.Controls.Add(this.OkButton);
            this.panelControl4.Dock = DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(0, 425);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(410, 35);
            this.panelControl4.TabIndex = 2;

            // ClearButton
            this.ClearButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.ClearButton.Location = new System.Drawing.Point(234, 6);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(75, 23);
            this.ClearButton.TabIndex = 3;
            this.ClearButton.Text = ResourceStrings.GetString2(108456);
            this.ClearButton.Click += new EventHandler(this.ClearButton_Click);

            // OkButton
            this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.OkButton.Location = new System.Drawing.Point(315, 6);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = LIS.Properties.Resources.Ok;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);

            // PatientReportForm
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 464);
            this.Controls.Add(this.panelControl1);
            this.MaximumSize = new System.Drawing.Size(444, 526);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(444, 526);
            this.Name = "SPECIFIC REPORTS";
            this.Text = @"Specific Reports";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
