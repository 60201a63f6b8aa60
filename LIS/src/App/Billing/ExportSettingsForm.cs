/*
 * Shows a fixed-size dialog where the user picks which order, test, patient and billing columns to
 * export and chooses a test filter and a worksheet mode. The constructor builds the controls,
 * wires the four buttons and applies default ticks, in that order, because the later two steps use
 * controls that InitializeComponent creates. OK copies every checkbox and both radio groups into a
 * new ExportSettingsDTO, which the caller reads through ExportSettings. Cancel leaves that
 * property null, so a null value means no settings were confirmed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Shared.Enums.ExcelExport;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal class ExportSettingsForm : ScannerForm
    {
        #region Private Fields

        /// <summary>
        /// Stays null until OK is clicked, is reset to null by Cancel and by Dispose, so callers
        /// must read ExportSettings before disposing the form.
        /// </summary>
        private ExportSettingsDTO exportSettings;

        private IContainer components;
        private CheckEdit checkEditOrderNumber;
        private CheckEdit checkEditCollectionDate;
        private CheckEdit checkEditOrderingPhysicians;
        private CheckEdit checkEditPrimaryPhysician;
        private CheckEdit checkEditMedications;
        private CheckEdit checkEditTest;
        private CheckEdit checkEditTestCount;
        private CheckEdit checkEditPanelsCount;
        private CheckEdit checkEditSuperPanelsCount;
        private GroupControl groupControlOrder;
        private GroupControl groupControlTest;
        private GroupControl groupControlTestMode;
        private RadioGroup radioGroupTestMode;
        private CheckEdit checkEditPatientFirstname;
        private CheckEdit checkEditPatientLastname;
        private CheckEdit checkEditPatientBirthdate;
        private CheckEdit checkEditPatientGender;
        private CheckEdit checkEditPatientId;
        private CheckEdit checkEditPatientSsn;
        private CheckEdit checkEditPatientClient;
        private CheckEdit checkEditPatientClientCode;
        private CheckEdit checkEditPatientBed;
        private CheckEdit checkEditPatientRoom;
        private CheckEdit checkEditPatientUnit;
        private GroupControl groupControlPatient;
        private GroupControl groupControlWorksheetMode;
        private RadioGroup radioGroupWorksheetMode;
        private CheckEdit checkEditBillTo;
        private CheckEdit checkEditBillType;
        private CheckEdit checkEditPolicyNumber;
        private CheckEdit checkEditPayer;
        private CheckEdit checkEditTravelFees;
        private CheckEdit checkEditDiagnoses;
        private CheckEdit checkEditAdditionalFees;
        private GroupControl groupControlBilling;
        private SimpleButton simpleButtonSelectAll;
        private SimpleButton simpleButtonUnselectAll;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonOk;

        #endregion

        #region Constructors

        public ExportSettingsForm()
        {
            InitializeComponent();

            // Designer hosting skips event wiring and defaults so the layout opens without running
            // dialog behaviour.
            if (DesignMode)
                return;

            SetEvents();
            SetDefaultValues();
        }

        #region Public Properties

        public ExportSettingsDTO ExportSettings => exportSettings;
        #endregion

        #endregion
        #region Private Methods

        /// <summary>
        /// Select All and Unselect All share one method that differs only by the flag; OK and
        /// Cancel each set the dialog result, update the settings and then close.
        /// </summary>
        private void SetEvents()
        {
            simpleButtonSelectAll.Click += (s, e) => Select(true);
            simpleButtonUnselectAll.Click += (s, e) => Select(false);

            simpleButtonOk.Click += (s, e) =>
            {
                DialogResult = DialogResult.OK;
                // The DTO is built before Close, so it reflects the controls as they were when OK
                // was clicked.
                SetExportSettings();
                Close();
            };

            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                // Clearing here discards settings confirmed earlier, so ExportSettings never
                // survives a cancel.
                exportSettings = null;
                Close();
            };
        }

        /// <summary>
        /// Eleven fields start ticked and the rest stay unticked; both radio groups start on their
        /// first item, value 0.
        /// </summary>
        private void SetDefaultValues()
        {
            checkEditOrderNumber.Checked = true;
            checkEditCollectionDate.Checked = true;
            checkEditOrderingPhysicians.Checked = true;
            checkEditTestCount.Checked = true;
            checkEditPatientLastname.Checked = true;
            checkEditPatientFirstname.Checked = true;
            checkEditPatientGender.Checked = true;
            checkEditPatientBirthdate.Checked = true;
            checkEditPatientClientCode.Checked = true;
            checkEditPatientClient.Checked = true;
            checkEditDiagnoses.Checked = true;
            // These item values must match the RadioGroupItem values in InitializeComponent,
            // because SetExportSettings parses them back to integers.
            radioGroupTestMode.EditValue = 0;
            radioGroupWorksheetMode.EditValue = 0;
        }

        /// <summary>
        /// Maps each checkbox one-to-one onto a DTO flag; adding a new column needs a checkbox, a
        /// line here and a line in Select.
        /// </summary>
        private void SetExportSettings()
        {
            exportSettings = new ExportSettingsDTO()
            {
                ExportAdditionalFees = checkEditAdditionalFees.Checked,
                ExportBillTo = checkEditBillTo.Checked,
                ExportBillType = checkEditBillType.Checked,
                ExportCollectionDate = checkEditCollectionDate.Checked,
                ExportDiagnoses = checkEditDiagnoses.Checked,
                ExportMedications = checkEditMedications.Checked,
                ExportOrderNumber = checkEditOrderNumber.Checked,
                ExportOrderingPhysicians = checkEditOrderingPhysicians.Checked,
                ExportPanelsCount = checkEditPanelsCount.Checked,
                ExportPatientBirthdate = checkEditPatientBirthdate.Checked,
                ExportPatientBed = checkEditPatientBed.Checked,
                ExportPatientClient = checkEditPatientClient.Checked,
                ExportPatientClientCode = checkEditPatientClientCode.Checked,
                ExportPatientFirstname = checkEditPatientFirstname.Checked,
                ExportPatientGender = checkEditPatientGender.Checked,
                ExportPatientId = checkEditPatientId.Checked,
                ExportPatientLastname = checkEditPatientLastname.Checked,
                ExportPatientRoom = checkEditPatientRoom.Checked,
                ExportPatientSsn = checkEditPatientSsn.Checked,
                ExportPatientUnit = checkEditPatientUnit.Checked,
                ExportPayer = checkEditPayer.Checked,
                ExportPolicyNumber = checkEditPolicyNumber.Checked,
                ExportPrimaryPhysician = checkEditPrimaryPhysician.Checked,
                ExportSuperPanelsCount = checkEditSuperPanelsCount.Checked,
                ExportTest = checkEditTest.Checked,
                ExportTestCount = checkEditTestCount.Checked,
                ExportTravelFees = checkEditTravelFees.Checked,
                FilterTestMode = int.Parse(radioGroupTestMode.EditValue.ToString()) == 0 ? TestMode.ALL : TestMode.CompletedOnly,
                WorksheetMode = int.Parse(radioGroupWorksheetMode.EditValue.ToString()) == 0 ? WorksheetMode.NeworRegitstered : int.Parse(radioGroupWorksheetMode.EditValue.ToString()) == 1 ? WorksheetMode.CollectedonDate : WorksheetMode.AllWorksheet
            };
        }

        /// <summary>
        /// Sets all 27 checkboxes to the flag, but leaves both radio groups as they are.
        /// </summary>
        private void Select(bool isSelected)
        {
            checkEditOrderNumber.Checked = isSelected;
            checkEditCollectionDate.Checked = isSelected;
            checkEditOrderingPhysicians.Checked = isSelected;
            checkEditPrimaryPhysician.Checked = isSelected;
            checkEditMedications.Checked = isSelected;
            checkEditTest.Checked = isSelected;
            checkEditTestCount.Checked = isSelected;
            checkEditPanelsCount.Checked = isSelected;
            checkEditSuperPanelsCount.Checked = isSelected;
            checkEditPatientLastname.Checked = isSelected;
            checkEditPatientFirstname.Checked = isSelected;
            checkEditPatientGender.Checked = isSelected;
            checkEditPatientBirthdate.Checked = isSelected;
            checkEditPatientSsn.Checked = isSelected;
            checkEditPatientId.Checked = isSelected;
            checkEditPatientClientCode.Checked = isSelected;
            checkEditPatientClient.Checked = isSelected;
            checkEditPatientRoom.Checked = isSelected;
            checkEditPatientBed.Checked = isSelected;
            checkEditPatientUnit.Checked = isSelected;
            checkEditBillTo.Checked = isSelected;
            checkEditBillType.Checked = isSelected;
            checkEditPayer.Checked = isSelected;
            checkEditPolicyNumber.Checked = isSelected;
            checkEditDiagnoses.Checked = isSelected;
            checkEditAdditionalFees.Checked = isSelected;
            checkEditTravelFees.Checked = isSelected;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then drops the stored
        /// settings before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            exportSettings = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then suspends initialization and layout on each one before
        /// setting its properties, so nothing redraws until the matching EndInit and ResumeLayout
        /// calls at the end. RequiredErrorProvider, RecommendedErrorProvider and HeaderPanel are
        /// not declared here and come from ScannerForm. Each SetChildIndex call with index 0 moves
        /// that control to the front, so the last control in the sequence ends up frontmost. The
        /// minimum and maximum sizes are equal and the size grips are hidden, so the dialog cannot
        /// be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEditOrderNumber = new CheckEdit();
            this.checkEditCollectionDate = new CheckEdit();
            this.checkEditOrderingPhysicians = new CheckEdit();
            this.checkEditPrimaryPhysician = new CheckEdit();
            this.checkEditMedications = new CheckEdit();
            this.checkEditTest = new CheckEdit();
            this.checkEditTestCount = new CheckEdit();
            this.checkEditPanelsCount = new CheckEdit();
            this.checkEditSuperPanelsCount = new CheckEdit();
            this.groupControlOrder = new GroupControl();
            this.groupControlTest = new GroupControl();
            this.groupControlTestMode = new GroupControl();
            this.radioGroupTestMode = new RadioGroup();
            this.checkEditPatientFirstname = new CheckEdit();
            this.checkEditPatientLastname = new CheckEdit();
            this.checkEditPatientBirthdate = new CheckEdit();
            this.checkEditPatientGender = new CheckEdit();
            this.checkEditPatientId = new CheckEdit();
            this.checkEditPatientSsn = new CheckEdit();
            this.checkEditPatientClient = new CheckEdit();
            this.checkEditPatientClientCode = new CheckEdit();
            this.checkEditPatientBed = new CheckEdit();
            this.checkEditPatientRoom = new CheckEdit();
            this.checkEditPatientUnit = new CheckEdit();
            this.groupControlPatient = new GroupControl();
            this.groupControlWorksheetMode = new GroupControl();
            this.radioGroupWorksheetMode = new RadioGroup();
            this.checkEditBillTo = new CheckEdit();
            this.checkEditBillType = new CheckEdit();
            this.checkEditPolicyNumber = new CheckEdit();
            this.checkEditPayer = new CheckEdit();
            this.checkEditTravelFees = new CheckEdit();
            this.checkEditDiagnoses = new CheckEdit();
            this.checkEditAdditionalFees = new CheckEdit();
            this.groupControlBilling = new GroupControl();
            this.simpleButtonSelectAll = new SimpleButton();
            this.simpleButtonUnselectAll = new SimpleButton();
            this.simpleButtonCancel = new SimpleButton();
            this.simpleButtonOk = new SimpleButton();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.checkEditOrderNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditCollectionDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditOrderingPhysicians.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPrimaryPhysician.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditMedications.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditTest.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditTestCount.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPanelsCount.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditSuperPanelsCount.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControlOrder)).BeginInit();
            this.groupControlOrder.SuspendLayout();
            ((ISupportInitialize)(this.groupControlTest)).BeginInit();
            this.groupControlTest.SuspendLayout();
            ((ISupportInitialize)(this.groupControlTestMode)).BeginInit();
            this.groupControlTestMode.SuspendLayout();
            ((ISupportInitialize)(this.radioGroupTestMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientFirstname.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientLastname.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientBirthdate.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientGender.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientId.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientSsn.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientClient.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientClientCode.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientBed.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientRoom.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPatientUnit.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControlPatient)).BeginInit();
            this.groupControlPatient.SuspendLayout();
            ((ISupportInitialize)(this.groupControlWorksheetMode)).BeginInit();
            this.groupControlWorksheetMode.SuspendLayout();
            ((ISupportInitialize)(this.radioGroupWorksheetMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditBillTo.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditBillType.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPolicyNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditPayer.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditTravelFees.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditDiagnoses.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditAdditionalFees.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControlBilling)).BeginInit();
            this.groupControlBilling.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(758, 4);
            // 
            // checkEditOrderNumber
            // 
            this.checkEditOrderNumber.Location = new Point(5, 23);
            this.checkEditOrderNumber.Name = ResourceStrings.GetString2(151269);
            this.checkEditOrderNumber.Properties.Caption = ResourceStrings.GetString2(151298);
            this.checkEditOrderNumber.Size = new Size(123, 19);
            this.checkEditOrderNumber.TabIndex = 1;
            // 
            // checkEditCollectionDate
            // 
            this.checkEditCollectionDate.Location = new Point(4, 48);
            this.checkEditCollectionDate.Name = ResourceStrings.GetString2(151323);
            this.checkEditCollectionDate.Properties.Caption = ResourceStrings.GetString2(109136);
            this.checkEditCollectionDate.Size = new Size(123, 19);
            this.checkEditCollectionDate.TabIndex = 2;
            // 
            // checkEditOrderingPhysicians
            // 
            this.checkEditOrderingPhysicians.Location = new Point(5, 73);
            this.checkEditOrderingPhysicians.Name = ResourceStrings.GetString2(151358);
            this.checkEditOrderingPhysicians.Properties.Caption = ResourceStrings.GetString2(150042);
            this.checkEditOrderingPhysicians.Size = new Size(123, 19);
            this.checkEditOrderingPhysicians.TabIndex = 3;
            // 
            // checkEditPrimaryPhysician
            // 
            this.checkEditPrimaryPhysician.Location = new Point(5, 98);
            this.checkEditPrimaryPhysician.Name = ResourceStrings.GetString2(151401);
            this.checkEditPrimaryPhysician.Properties.Caption = ResourceStrings.GetString2(151440);
            this.checkEditPrimaryPhysician.Size = new Size(123, 19);
            this.checkEditPrimaryPhysician.TabIndex = 4;
            // 
            // checkEditMedications
            // 
            this.checkEditMedications.Location = new Point(5, 123);
            this.checkEditMedications.Name = ResourceStrings.GetString2(151477);
            this.checkEditMedications.Properties.Caption = ResourceStrings.GetString2(17459);
            this.checkEditMedications.Size = new Size(123, 19);
            this.checkEditMedications.TabIndex = 5;
            // 
            // checkEditTest
            // 
            this.checkEditTest.Location = new Point(5, 23);
            this.checkEditTest.Name = ResourceStrings.GetString2(151504);
            this.checkEditTest.Properties.Caption = ResourceStrings.GetString2(18281);
            this.checkEditTest.Size = new Size(115, 19);
            this.checkEditTest.TabIndex = 6;
            // 
            // checkEditTestCount
            // 
            this.checkEditTestCount.Location = new Point(5, 48);
            this.checkEditTestCount.Name = ResourceStrings.GetString2(151521);
            this.checkEditTestCount.Properties.Caption = ResourceStrings.GetString2(150887);
            this.checkEditTestCount.Size = new Size(115, 19);
            this.checkEditTestCount.TabIndex = 7;
            // 
            // checkEditPanelsCount
            // 
            this.checkEditPanelsCount.Location = new Point(5, 73);
            this.checkEditPanelsCount.Name = ResourceStrings.GetString2(151546);
            this.checkEditPanelsCount.Properties.Caption = ResourceStrings.GetString2(151573);
            this.checkEditPanelsCount.Size = new Size(115, 19);
            this.checkEditPanelsCount.TabIndex = 8;
            // 
            // checkEditSuperPanelsCount
            // 
            this.checkEditSuperPanelsCount.Location = new Point(5, 98);
            this.checkEditSuperPanelsCount.Name = ResourceStrings.GetString2(151596);
            this.checkEditSuperPanelsCount.Properties.Caption = ResourceStrings.GetString2(151633);
            this.checkEditSuperPanelsCount.Size = new Size(115, 19);
            this.checkEditSuperPanelsCount.TabIndex = 9;
            // 
            // groupControlOrder
            // 
            this.groupControlOrder.Controls.Add(this.checkEditPrimaryPhysician);
            this.groupControlOrder.Controls.Add(this.checkEditOrderNumber);
            this.groupControlOrder.Controls.Add(this.checkEditCollectionDate);
            this.groupControlOrder.Controls.Add(this.checkEditOrderingPhysicians);
            this.groupControlOrder.Controls.Add(this.checkEditMedications);
            this.groupControlOrder.Location = new Point(13, 13);
            this.groupControlOrder.Name = ResourceStrings.GetString2(151668);
            this.groupControlOrder.Size = new Size(149, 308);
            this.groupControlOrder.TabIndex = 10;
            this.groupControlOrder.Text = ResourceStrings.GetString2(17015);
            // 
            // groupControlTest
            // 
            this.groupControlTest.Controls.Add(this.checkEditSuperPanelsCount);
            this.groupControlTest.Controls.Add(this.checkEditTest);
            this.groupControlTest.Controls.Add(this.checkEditTestCount);
            this.groupControlTest.Controls.Add(this.checkEditPanelsCount);
            this.groupControlTest.Location = new Point(168, 13);
            this.groupControlTest.Name = ResourceStrings.GetString2(151689);
            this.groupControlTest.Size = new Size(144, 192);
            this.groupControlTest.TabIndex = 11;
            this.groupControlTest.Text = ResourceStrings.GetString2(18281);
            // 
            // groupControlTestMode
            // 
            this.groupControlTestMode.Controls.Add(this.radioGroupTestMode);
            this.groupControlTestMode.Location = new Point(168, 215);
            this.groupControlTestMode.Name = ResourceStrings.GetString2(151710);
            this.groupControlTestMode.Size = new Size(144, 106);
            this.groupControlTestMode.TabIndex = 12;
            this.groupControlTestMode.Text = ResourceStrings.GetString2(18281);
            // 
            // radioGroupTestMode
            // 
            this.radioGroupTestMode.Location = new Point(6, 24);
            this.radioGroupTestMode.Name = ResourceStrings.GetString2(151731);
            this.radioGroupTestMode.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupTestMode.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, ResourceStrings.GetString2(151752)),
                new RadioGroupItem(1, ResourceStrings.GetString2(6093))});
            this.radioGroupTestMode.Size = new Size(129, 48);
            this.radioGroupTestMode.TabIndex = 0;
            // 
            // checkEditPatientFirstname
            // 
            this.checkEditPatientFirstname.Location = new Point(5, 21);
            this.checkEditPatientFirstname.Name = ResourceStrings.GetString2(151783);
            this.checkEditPatientFirstname.Properties.Caption = ResourceStrings.GetString2(151808);
            this.checkEditPatientFirstname.Size = new Size(75, 19);
            this.checkEditPatientFirstname.TabIndex = 13;
            // 
            // checkEditPatientLastname
            // 
            this.checkEditPatientLastname.Location = new Point(5, 47);
            this.checkEditPatientLastname.Name = ResourceStrings.GetString2(151829);
            this.checkEditPatientLastname.Properties.Caption = ResourceStrings.GetString2(151852);
            this.checkEditPatientLastname.Size = new Size(75, 19);
            this.checkEditPatientLastname.TabIndex = 14;
            // 
            // checkEditPatientBirthdate
            // 
            this.checkEditPatientBirthdate.Location = new Point(5, 98);
            this.checkEditPatientBirthdate.Name = ResourceStrings.GetString2(151871);
            this.checkEditPatientBirthdate.Properties.Caption = ResourceStrings.GetString2(106938);
            this.checkEditPatientBirthdate.Size = new Size(75, 19);
            this.checkEditPatientBirthdate.TabIndex = 16;
            // 
            // checkEditPatientGender
            // 
            this.checkEditPatientGender.Location = new Point(5, 72);
            this.checkEditPatientGender.Name = ResourceStrings.GetString2(151884);
            this.checkEditPatientGender.Properties.Caption = ResourceStrings.GetString2(107056);
            this.checkEditPatientGender.Size = new Size(75, 19);
            this.checkEditPatientGender.TabIndex = 15;
            // 
            // checkEditPatientId
            // 
            this.checkEditPatientId.Location = new Point(5, 149);
            this.checkEditPatientId.Name = ResourceStrings.GetString2(151903);
            this.checkEditPatientId.Properties.Caption = ResourceStrings.GetString2(151914);
            this.checkEditPatientId.Size = new Size(75, 19);
            this.checkEditPatientId.TabIndex = 18;
            // 
            // checkEditPatientSsn
            // 
            this.checkEditPatientSsn.Location = new Point(5, 123);
            this.checkEditPatientSsn.Name = ResourceStrings.GetString2(151935);
            this.checkEditPatientSsn.Properties.Caption = ResourceStrings.GetString2(151948);
            this.checkEditPatientSsn.Size = new Size(75, 19);
            this.checkEditPatientSsn.TabIndex = 17;
            // 
            // checkEditPatientClient
            // 
            this.checkEditPatientClient.Location = new Point(5, 200);
            this.checkEditPatientClient.Name = ResourceStrings.GetString2(151955);
            this.checkEditPatientClient.Properties.Caption = ResourceStrings.GetString2(6589);
            this.checkEditPatientClient.Size = new Size(75, 19);
            this.checkEditPatientClient.TabIndex = 20;
            // 
            // checkEditPatientClientCode
            // 
            this.checkEditPatientClientCode.Location = new Point(5, 174);
            this.checkEditPatientClientCode.Name = ResourceStrings.GetString2(151982);
            this.checkEditPatientClientCode.Properties.Caption = ResourceStrings.GetString2(6612);
            this.checkEditPatientClientCode.Size = new Size(75, 19);
            this.checkEditPatientClientCode.TabIndex = 19;
            // 
            // checkEditPatientBed
            // 
            this.checkEditPatientBed.Location = new Point(5, 251);
            this.checkEditPatientBed.Name = ResourceStrings.GetString2(152009);
            this.checkEditPatientBed.Properties.Caption = ResourceStrings.GetString2(151124);
            this.checkEditPatientBed.Size = new Size(75, 19);
            this.checkEditPatientBed.TabIndex = 22;
            // 
            // checkEditPatientRoom
            // 
            this.checkEditPatientRoom.Location = new Point(5, 225);
            this.checkEditPatientRoom.Name = ResourceStrings.GetString2(152022);
            this.checkEditPatientRoom.Properties.Caption = ResourceStrings.GetString2(151115);
            this.checkEditPatientRoom.Size = new Size(75, 19);
            this.checkEditPatientRoom.TabIndex = 21;
            // 
            // checkEditPatientUnit
            // 
            this.checkEditPatientUnit.Location = new Point(5, 276);
            this.checkEditPatientUnit.Name = ResourceStrings.GetString2(152037);
            this.checkEditPatientUnit.Properties.Caption = ResourceStrings.GetString2(107156);
            this.checkEditPatientUnit.Size = new Size(75, 19);
            this.checkEditPatientUnit.TabIndex = 23;
            // 
            // groupControlPatient
            // 
            this.groupControlPatient.Controls.Add(this.checkEditPatientSsn);
            this.groupControlPatient.Controls.Add(this.checkEditPatientUnit);
            this.groupControlPatient.Controls.Add(this.checkEditPatientFirstname);
            this.groupControlPatient.Controls.Add(this.checkEditPatientBed);
            this.groupControlPatient.Controls.Add(this.checkEditPatientLastname);
            this.groupControlPatient.Controls.Add(this.checkEditPatientRoom);
            this.groupControlPatient.Controls.Add(this.checkEditPatientGender);
            this.groupControlPatient.Controls.Add(this.checkEditPatientClient);
            this.groupControlPatient.Controls.Add(this.checkEditPatientBirthdate);
            this.groupControlPatient.Controls.Add(this.checkEditPatientClientCode);
            this.groupControlPatient.Controls.Add(this.checkEditPatientId);
            this.groupControlPatient.Location = new Point(318, 12);
            this.groupControlPatient.Name = ResourceStrings.GetString2(152052);
            this.groupControlPatient.Size = new Size(135, 309);
            this.groupControlPatient.TabIndex = 24;
            this.groupControlPatient.Text = ResourceStrings.GetString2(152077);
            // 
            // groupControlWorksheetMode
            // 
            this.groupControlWorksheetMode.Controls.Add(this.radioGroupWorksheetMode);
            this.groupControlWorksheetMode.Location = new Point(12, 327);
            this.groupControlWorksheetMode.Name = ResourceStrings.GetString2(152092);
            this.groupControlWorksheetMode.Size = new Size(588, 103);
            this.groupControlWorksheetMode.TabIndex = 13;
            this.groupControlWorksheetMode.Text = ResourceStrings.GetString2(152115);
            // 
            // radioGroupWorksheetMode
            // 
            this.radioGroupWorksheetMode.Location = new Point(6, 24);
            this.radioGroupWorksheetMode.Name = ResourceStrings.GetString2(152128);
            this.radioGroupWorksheetMode.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupWorksheetMode.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, ResourceStrings.GetString2(152151)),
                new RadioGroupItem(1, ResourceStrings.GetString2(152192)),
                new RadioGroupItem(2, ResourceStrings.GetString2(152239))});
            this.radioGroupWorksheetMode.Size = new Size(577, 71);
            this.radioGroupWorksheetMode.TabIndex = 0;
            // 
            // checkEditBillTo
            // 
            this.checkEditBillTo.Location = new Point(5, 23);
            this.checkEditBillTo.Name = ResourceStrings.GetString2(152304);
            this.checkEditBillTo.Properties.Caption = ResourceStrings.GetString2(151131);
            this.checkEditBillTo.Size = new Size(97, 19);
            this.checkEditBillTo.TabIndex = 25;
            // 
            // checkEditBillType
            // 
            this.checkEditBillType.Location = new Point(5, 48);
            this.checkEditBillType.Name = ResourceStrings.GetString2(152323);
            this.checkEditBillType.Properties.Caption = ResourceStrings.GetString2(151146);
            this.checkEditBillType.Size = new Size(97, 19);
            this.checkEditBillType.TabIndex = 26;
            // 
            // checkEditPolicyNumber
            // 
            this.checkEditPolicyNumber.Location = new Point(5, 98);
            this.checkEditPolicyNumber.Name = ResourceStrings.GetString2(152346);
            this.checkEditPolicyNumber.Properties.Caption = ResourceStrings.GetString2(151194);
            this.checkEditPolicyNumber.Size = new Size(97, 19);
            this.checkEditPolicyNumber.TabIndex = 28;
            // 
            // checkEditPayer
            // 
            this.checkEditPayer.Location = new Point(5, 73);
            this.checkEditPayer.Name = ResourceStrings.GetString2(152377);
            this.checkEditPayer.Properties.Caption = ResourceStrings.GetString2(151165);
            this.checkEditPayer.Size = new Size(97, 19);
            this.checkEditPayer.TabIndex = 27;
            // 
            // checkEditTravelFees
            // 
            this.checkEditTravelFees.Location = new Point(5, 148);
            this.checkEditTravelFees.Name = ResourceStrings.GetString2(152410);
            this.checkEditTravelFees.Properties.Caption = ResourceStrings.GetString2(121997);
            this.checkEditTravelFees.Size = new Size(97, 19);
            this.checkEditTravelFees.TabIndex = 30;
            // 
            // checkEditDiagnoses
            // 
            this.checkEditDiagnoses.Location = new Point(5, 123);
            this.checkEditDiagnoses.Name = ResourceStrings.GetString2(152435);
            this.checkEditDiagnoses.Properties.Caption = ResourceStrings.GetString2(151221);
            this.checkEditDiagnoses.Size = new Size(97, 19);
            this.checkEditDiagnoses.TabIndex = 29;
            // 
            // checkEditAdditionalFees
            // 
            this.checkEditAdditionalFees.Location = new Point(5, 173);
            this.checkEditAdditionalFees.Name = ResourceStrings.GetString2(152460);
            this.checkEditAdditionalFees.Properties.Caption = ResourceStrings.GetString2(19044);
            this.checkEditAdditionalFees.Size = new Size(97, 19);
            this.checkEditAdditionalFees.TabIndex = 31;
            // 
            // groupControlBilling
            // 
            this.groupControlBilling.Controls.Add(this.checkEditBillType);
            this.groupControlBilling.Controls.Add(this.checkEditAdditionalFees);
            this.groupControlBilling.Controls.Add(this.checkEditBillTo);
            this.groupControlBilling.Controls.Add(this.checkEditTravelFees);
            this.groupControlBilling.Controls.Add(this.checkEditPayer);
            this.groupControlBilling.Controls.Add(this.checkEditDiagnoses);
            this.groupControlBilling.Controls.Add(this.checkEditPolicyNumber);
            this.groupControlBilling.Location = new Point(460, 13);
            this.groupControlBilling.Name = ResourceStrings.GetString2(152493);
            this.groupControlBilling.Size = new Size(140, 308);
            this.groupControlBilling.TabIndex = 32;
            this.groupControlBilling.Text = ResourceStrings.GetString2(15804);
            // 
            // simpleButtonSelectAll
            // 
            this.simpleButtonSelectAll.ImageOptions.Image = LIS.Properties.Resources.SelectAll;
            this.simpleButtonSelectAll.Location = new Point(630, 24);
            this.simpleButtonSelectAll.Name = ResourceStrings.GetString2(152518);
            this.simpleButtonSelectAll.Size = new Size(115, 23);
            this.simpleButtonSelectAll.TabIndex = 33;
            this.simpleButtonSelectAll.Text = ResourceStrings.GetString2(152543);
            // 
            // simpleButtonUnselectAll
            // 
            this.simpleButtonUnselectAll.ImageOptions.Image = LIS.Properties.Resources.UnselectAll;
            this.simpleButtonUnselectAll.Location = new Point(630, 53);
            this.simpleButtonUnselectAll.Name = ResourceStrings.GetString2(152564);
            this.simpleButtonUnselectAll.Size = new Size(115, 23);
            this.simpleButtonUnselectAll.TabIndex = 34;
            this.simpleButtonUnselectAll.Text = ResourceStrings.GetString2(152593);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.simpleButtonCancel.Location = new Point(630, 82);
            this.simpleButtonCancel.Name = ResourceStrings.GetString2(106276);
            this.simpleButtonCancel.Size = new Size(115, 23);
            this.simpleButtonCancel.TabIndex = 35;
            this.simpleButtonCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.simpleButtonOk.Location = new Point(630, 111);
            this.simpleButtonOk.Name = ResourceStrings.GetString2(135146);
            this.simpleButtonOk.Size = new Size(115, 23);
            this.simpleButtonOk.TabIndex = 36;
            this.simpleButtonOk.Text = ResourceStrings.GetString2(108172);
            // 
            // ExportSettingsForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(758, 441);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonUnselectAll);
            this.Controls.Add(this.simpleButtonSelectAll);
            this.Controls.Add(this.groupControlBilling);
            this.Controls.Add(this.groupControlWorksheetMode);
            this.Controls.Add(this.groupControlPatient);
            this.Controls.Add(this.groupControlTestMode);
            this.Controls.Add(this.groupControlTest);
            this.Controls.Add(this.groupControlOrder);
            this.MaximumSize = new Size(792, 503);
            this.MinimumSize = new Size(792, 503);
            this.Name = ResourceStrings.GetString2(152618);
            this.SizeCustomGripStyle = SizeGripStyle.Hide;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(152665);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.groupControlOrder, 0);
            this.Controls.SetChildIndex(this.groupControlTest, 0);
            this.Controls.SetChildIndex(this.groupControlTestMode, 0);
            this.Controls.SetChildIndex(this.groupControlPatient, 0);
            this.Controls.SetChildIndex(this.groupControlWorksheetMode, 0);
            this.Controls.SetChildIndex(this.groupControlBilling, 0);
            this.Controls.SetChildIndex(this.simpleButtonSelectAll, 0);
            this.Controls.SetChildIndex(this.simpleButtonUnselectAll, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.checkEditOrderNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditCollectionDate.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditOrderingPhysicians.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPrimaryPhysician.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditMedications.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditTest.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditTestCount.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPanelsCount.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditSuperPanelsCount.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControlOrder)).EndInit();
            this.groupControlOrder.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControlTest)).EndInit();
            this.groupControlTest.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControlTestMode)).EndInit();
            this.groupControlTestMode.ResumeLayout(false);
            ((ISupportInitialize)(this.radioGroupTestMode.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientFirstname.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientLastname.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientBirthdate.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientGender.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientId.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientSsn.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientClient.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientClientCode.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientBed.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientRoom.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPatientUnit.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControlPatient)).EndInit();
            this.groupControlPatient.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControlWorksheetMode)).EndInit();
            this.groupControlWorksheetMode.ResumeLayout(false);
            ((ISupportInitialize)(this.radioGroupWorksheetMode.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditBillTo.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditBillType.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPolicyNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditPayer.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditTravelFees.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditDiagnoses.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditAdditionalFees.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControlBilling)).EndInit();
            this.groupControlBilling.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
