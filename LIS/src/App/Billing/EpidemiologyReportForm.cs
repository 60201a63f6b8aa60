/*
 * Shows one epidemiology report record as nine option checkboxes plus a select-all box, loads the
 * saved flags when the form is built, and writes them back on Save. The constructor stores the id
 * and starts LoadReport, which fetches the record on a worker thread and then sets the boxes on
 * the UI thread. SaveReport reads the boxes through BuildReport, sends the update, and then closes
 * the dialog with OK. LoadReport and SelectAllCheck_CheckedChanged share the suppressSelectAll
 * flag. A save started before the load finishes sends whatever the boxes show at that moment.
 */
using System;
using System.Windows.Forms;
using D = MIVITIX.LIS.Environment.GlobalConfiguration;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;

namespace App.Billing
{
    /// <summary>
    /// Dialog for the epidemiology report choices of one record. Cancel closes through the
    /// designer-set DialogResult without saving.
    /// </summary>
    internal class EpidemiologyReportForm : ScannerForm
    {
        /// <summary>
        /// Set once in the constructor and never changed, so BuildReport always sends the id the
        /// form was opened with.
        /// </summary>
        private int epidemiologyReportId;
        /// <summary>
        /// False by default, so every change to selectAllCheck cascades except the one LoadReport
        /// makes.
        /// </summary>
        private bool suppressSelectAll;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl optionsPanel;
        private DevExpress.XtraEditors.CheckEdit epidemiologyByCultureTypeSummaryCheck;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.CheckEdit selectAllCheck;
        private DevExpress.XtraEditors.CheckEdit infectionRateCheck;
        private DevExpress.XtraEditors.CheckEdit epidemiologyByCultureTypeCheck;
        private DevExpress.XtraEditors.CheckEdit bacterialIncidenceSummaryCheck;
        private DevExpress.XtraEditors.CheckEdit bacterialIncidenceCheck;
        private DevExpress.XtraEditors.CheckEdit microbiologySummaryCheck;
        private DevExpress.XtraEditors.CheckEdit incidenceOfInfectionByOrganismCheck;
        private DevExpress.XtraEditors.CheckEdit multiDrugResistantOrganismsCheck;
        private DevExpress.XtraEditors.CheckEdit bacterialIncidenceByOrganismCheck;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;

        public EpidemiologyReportForm(int reportId)
        {
            InitializeComponent();
            // Kept so the save writes back to the same record that was loaded.
            epidemiologyReportId = reportId;
            // The async void call returns at its first await, so the constructor finishes and the
            // form can be shown before any data arrives.
            LoadReport(reportId);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // SaveReport is async void, so this handler returns as soon as the update call is
            // handed to the worker thread.
            SaveReport();
        }

        /// <summary>
        /// The constructor does not wait for this. The form may show unticked boxes until the saved
        /// choices arrive.
        /// </summary>
        private async void LoadReport(int reportId)
        {
            ClientEpidemiologyReportDTO report;
            // Each load and each save creates its own service instance from the provider, and
            // neither shares one with the other.
            using (var clientService = D.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>())
            {
                // The service call runs off the UI thread. The using block disposes the service
                // only after the awaited call returns.
                report = await Task.Run(() => clientService.GetEpidemiologyReport(reportId));
            }

            // The controls are updated only inside this callback, after the fetch completes.
            InvokeOnUiThread3(() =>
            {
                // Each box takes the DTO flag with the matching name. The same nine pairs appear
                // in BuildReport and SetAllChecked.
                bacterialIncidenceByOrganismCheck.Checked = report.BacterialIncidenceByOrganism;
                bacterialIncidenceCheck.Checked = report.BacterialIncidence;
                bacterialIncidenceSummaryCheck.Checked = report.BacterialIncidenceSummary;
                epidemiologyByCultureTypeCheck.Checked = report.EpidemiologyByCultureType;
                epidemiologyByCultureTypeSummaryCheck.Checked = report.EpidemiologyByCultureTypeSummary;
                incidenceOfInfectionByOrganismCheck.Checked = report.IncidenceOfInfectionByOrganism;
                infectionRateCheck.Checked = report.InfectionRate;
                microbiologySummaryCheck.Checked = report.MicrobiologySummary;
                multiDrugResistantOrganismsCheck.Checked = report.MultiDrugResistantOrganisms;
                // Raise the flag around this assignment so SelectAllCheck_CheckedChanged skips
                // SetAllChecked. Otherwise a saved AllSelected of false would clear the nine boxes
                // just loaded, and true would tick them all.
                this.suppressSelectAll = true;
                selectAllCheck.Checked = report.AllSelected;
                this.suppressSelectAll = false;
            });
        }

        private async void SaveReport()
        {
            // The DTO is built before Task.Run, so the Checked values are read on the UI thread
            // and the worker thread never touches a control.
            var report = BuildReport();
            using (var clientService = D.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>())
            {
                // Awaiting without ConfigureAwait resumes on the WinForms synchronization context,
                // so DialogResult below is set on the UI thread.
                await Task.Run(() => clientService.UpdateEpidemiologyReport(report));
            }
            // Setting DialogResult closes the modal dialog. It is reached only after the update
            // has returned, so the form stays open while saving.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only Id and the nine report flags are sent. AllSelected is not set here, so the
        /// select-all box's own state is never saved.
        /// </summary>
        private ClientEpidemiologyReportDTO BuildReport()
        => new ClientEpidemiologyReportDTO
        {
            Id = epidemiologyReportId,
            BacterialIncidenceByOrganism = bacterialIncidenceByOrganismCheck.Checked,
            BacterialIncidence = bacterialIncidenceCheck.Checked,
            BacterialIncidenceSummary = bacterialIncidenceSummaryCheck.Checked,
            EpidemiologyByCultureType = epidemiologyByCultureTypeCheck.Checked,
            EpidemiologyByCultureTypeSummary = epidemiologyByCultureTypeSummaryCheck.Checked,
            IncidenceOfInfectionByOrganism = incidenceOfInfectionByOrganismCheck.Checked,
            InfectionRate = infectionRateCheck.Checked,
            MicrobiologySummary = microbiologySummaryCheck.Checked,
            MultiDrugResistantOrganisms = multiDrugResistantOrganismsCheck.Checked
        };

        /// <summary>
        /// Wired to selectAllCheck.CheckedChanged in InitializeComponent, and it fires for
        /// programmatic changes as well as clicks.
        /// </summary>
        private void SelectAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Only a user click on the select-all box should cascade. Loading the saved state sets
            // the box without touching the others.
            if(suppressSelectAll) return;
            // For example, ticking select-all ticks all nine boxes, and clearing it clears all
            // nine, even if only some were ticked before. The nine boxes have no handlers of their
            // own, so setting them here starts no further cascade.
            SetAllChecked(selectAllCheck.Checked);
        }

        /// <summary>
        /// Ticking or clearing these boxes does not change the select-all box. It can disagree with
        /// them after individual edits.
        /// </summary>
        private void SetAllChecked(bool isChecked)
        {
            // The order here has no effect, because each assignment sets one independent box.
            bacterialIncidenceByOrganismCheck.Checked = isChecked;
            bacterialIncidenceCheck.Checked = isChecked;
            bacterialIncidenceSummaryCheck.Checked = isChecked;
            epidemiologyByCultureTypeCheck.Checked = isChecked;
            epidemiologyByCultureTypeSummaryCheck.Checked = isChecked;
            incidenceOfInfectionByOrganismCheck.Checked = isChecked;
            infectionRateCheck.Checked = isChecked;
            microbiologySummaryCheck.Checked = isChecked;
            multiDrugResistantOrganismsCheck.Checked = isChecked;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer, and only if it was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base form still disposes its own controls, including the header panel and the
            // error providers set up in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EpidemiologyReportForm));
            this.optionsPanel = new DevExpress.XtraEditors.PanelControl();
            this.selectAllCheck = new DevExpress.XtraEditors.CheckEdit();
            this.infectionRateCheck = new DevExpress.XtraEditors.CheckEdit();
            this.epidemiologyByCultureTypeCheck = new DevExpress.XtraEditors.CheckEdit();
            this.bacterialIncidenceSummaryCheck = new DevExpress.XtraEditors.CheckEdit();
            this.bacterialIncidenceCheck = new DevExpress.XtraEditors.CheckEdit();
            this.microbiologySummaryCheck = new DevExpress.XtraEditors.CheckEdit();
            this.incidenceOfInfectionByOrganismCheck = new DevExpress.XtraEditors.CheckEdit();
            this.multiDrugResistantOrganismsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.bacterialIncidenceByOrganismCheck = new DevExpress.XtraEditors.CheckEdit();
            this.epidemiologyByCultureTypeSummaryCheck = new DevExpress.XtraEditors.CheckEdit();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).BeginInit();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectAllCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infectionRateCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epidemiologyByCultureTypeCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceSummaryCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologySummaryCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incidenceOfInfectionByOrganismCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiDrugResistantOrganismsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceByOrganismCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epidemiologyByCultureTypeSummaryCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(364, 4);
            // 
            // optionsPanel
            // 
            this.optionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.optionsPanel.Controls.Add(this.selectAllCheck);
            this.optionsPanel.Controls.Add(this.infectionRateCheck);
            this.optionsPanel.Controls.Add(this.epidemiologyByCultureTypeCheck);
            this.optionsPanel.Controls.Add(this.bacterialIncidenceSummaryCheck);
            this.optionsPanel.Controls.Add(this.bacterialIncidenceCheck);
            this.optionsPanel.Controls.Add(this.microbiologySummaryCheck);
            this.optionsPanel.Controls.Add(this.incidenceOfInfectionByOrganismCheck);
            this.optionsPanel.Controls.Add(this.multiDrugResistantOrganismsCheck);
            this.optionsPanel.Controls.Add(this.bacterialIncidenceByOrganismCheck);
            this.optionsPanel.Controls.Add(this.epidemiologyByCultureTypeSummaryCheck);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsPanel.Location = new System.Drawing.Point(0, 4);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(364, 344);
            this.optionsPanel.TabIndex = 1;
            // 
            // selectAllCheck
            // 
            this.selectAllCheck.Location = new System.Drawing.Point(12, 261);
            this.selectAllCheck.Name = "selectAllCheck";
            this.selectAllCheck.Properties.Caption = "Select All";
            this.selectAllCheck.Size = new System.Drawing.Size(227, 20);
            this.selectAllCheck.TabIndex = 9;
            this.selectAllCheck.CheckedChanged += this.SelectAllCheck_CheckedChanged;
            // 
            // infectionRateCheck
            // 
            this.infectionRateCheck.Location = new System.Drawing.Point(12, 234);
            this.infectionRateCheck.Name = "infectionRateCheck";
            this.infectionRateCheck.Properties.Caption = "Infection Rate";
            this.infectionRateCheck.Size = new System.Drawing.Size(227, 20);
            this.infectionRateCheck.TabIndex = 8;
            // 
            // epidemiologyByCultureTypeCheck
            // 
            this.epidemiologyByCultureTypeCheck.Location = new System.Drawing.Point(12, 153);
            this.epidemiologyByCultureTypeCheck.Name = "epidemiologyByCultureTypeCheck";
            this.epidemiologyByCultureTypeCheck.Properties.Caption = "Epidemiology By Culture Type";
            this.epidemiologyByCultureTypeCheck.Size = new System.Drawing.Size(227, 20);
            this.epidemiologyByCultureTypeCheck.TabIndex = 5;
            // 
            // bacterialIncidenceSummaryCheck
            // 
            this.bacterialIncidenceSummaryCheck.Location = new System.Drawing.Point(12, 99);
            this.bacterialIncidenceSummaryCheck.Name = "bacterialIncidenceSummaryCheck";
            this.bacterialIncidenceSummaryCheck.Properties.Caption = "Bacterial Incidence summary";
            this.bacterialIncidenceSummaryCheck.Size = new System.Drawing.Size(227, 20);
            this.bacterialIncidenceSummaryCheck.TabIndex = 3;
            // 
            // bacterialIncidenceCheck
            // 
            this.bacterialIncidenceCheck.Location = new System.Drawing.Point(12, 126);
            this.bacterialIncidenceCheck.Name = "bacterialIncidenceCheck";
            this.bacterialIncidenceCheck.Properties.Caption = "Bacterial Incidence count (Percentage)";
            this.bacterialIncidenceCheck.Size = new System.Drawing.Size(227, 20);
            this.bacterialIncidenceCheck.TabIndex = 4;
            // 
            // microbiologySummaryCheck
            // 
            this.microbiologySummaryCheck.Location = new System.Drawing.Point(12, 18);
            this.microbiologySummaryCheck.Name = "microbiologySummaryCheck";
            this.microbiologySummaryCheck.Properties.Caption = "Microbiology summary";
            this.microbiologySummaryCheck.Size = new System.Drawing.Size(227, 20);
            this.microbiologySummaryCheck.TabIndex = 0;
            // 
            // incidenceOfInfectionByOrganismCheck
            // 
            this.incidenceOfInfectionByOrganismCheck.Location = new System.Drawing.Point(12, 207);
            this.incidenceOfInfectionByOrganismCheck.Name = "incidenceOfInfectionByOrganismCheck";
            this.incidenceOfInfectionByOrganismCheck.Properties.Caption = "Incidence of Infection by Organism";
            this.incidenceOfInfectionByOrganismCheck.Size = new System.Drawing.Size(227, 20);
            this.incidenceOfInfectionByOrganismCheck.TabIndex = 7;
            // 
            // multiDrugResistantOrganismsCheck
            // 
            this.multiDrugResistantOrganismsCheck.Location = new System.Drawing.Point(12, 180);
            this.multiDrugResistantOrganismsCheck.Name = "multiDrugResistantOrganismsCheck";
            this.multiDrugResistantOrganismsCheck.Properties.Caption = "Multi Drug Resistant Organisms";
            this.multiDrugResistantOrganismsCheck.Size = new System.Drawing.Size(227, 20);
            this.multiDrugResistantOrganismsCheck.TabIndex = 6;
            // 
            // bacterialIncidenceByOrganismCheck
            // 
            this.bacterialIncidenceByOrganismCheck.Location = new System.Drawing.Point(12, 72);
            this.bacterialIncidenceByOrganismCheck.Name = "bacterialIncidenceByOrganismCheck";
            this.bacterialIncidenceByOrganismCheck.Properties.Caption = "Bacterial Incidence by Organism";
            this.bacterialIncidenceByOrganismCheck.Size = new System.Drawing.Size(227, 20);
            this.bacterialIncidenceByOrganismCheck.TabIndex = 2;
            // 
            // epidemiologyByCultureTypeSummaryCheck
            // 
            this.epidemiologyByCultureTypeSummaryCheck.Location = new System.Drawing.Point(12, 45);
            this.epidemiologyByCultureTypeSummaryCheck.Name = "epidemiologyByCultureTypeSummaryCheck";
            this.epidemiologyByCultureTypeSummaryCheck.Properties.Caption = "Epidemiology By Culture Type summary";
            this.epidemiologyByCultureTypeSummaryCheck.Size = new System.Drawing.Size(227, 20);
            this.epidemiologyByCultureTypeSummaryCheck.TabIndex = 1;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 348);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(364, 42);
            this.buttonPanel.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cacb1a89424a6bce32d07b6012e205fd8.ImageOptions.Image")));
            this.cancelButton.Location = new System.Drawing.Point(277, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cdf37384f1133b10490bae2dc36ebd453.ImageOptions.Image")));
            this.saveButton.Location = new System.Drawing.Point(185, 9);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "Save";
            this.saveButton.Click += this.SaveButton_Click;
            // 
            // EpidemiologyReportForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 390);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.buttonPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "EpidemiologyReportForm";
            this.Text = "EpidemiologyReportForm";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.optionsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).EndInit();
            this.optionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectAllCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infectionRateCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epidemiologyByCultureTypeCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceSummaryCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologySummaryCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incidenceOfInfectionByOrganismCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiDrugResistantOrganismsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bacterialIncidenceByOrganismCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epidemiologyByCultureTypeSummaryCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
