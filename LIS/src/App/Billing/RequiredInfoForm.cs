/*
 * Lets the user pick, in a fixed form of check boxes and one combo, which billing fields count as
 * required, edited on a RequiredInfoDTO. The DTO-taking constructor builds the controls and then
 * copies the DTO's flags into them. SaveToProperties copies them back when Save is clicked. Select
 * All and Deselect All tick or clear every check box at once. Two radio-styled boxes share the
 * single OrderDate flag, and their Click handlers keep exactly one of them ticked.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Dialog that edits a RequiredInfoDTO: each check box maps to one flag, and the diagnose combo
    /// maps to NumberOfDiagnoses. The DTO is written only on Save; Cancel leaves it unchanged.
    /// </summary>
    internal class RequiredInfoForm : ScannerForm
    {
        /// <summary>
        /// Holds the caller's own DTO rather than a copy, so Save changes the object the caller
        /// passed in. The field is set only by the DTO-taking constructor.
        /// </summary>
        readonly RequiredInfoDTO m_settings;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupPatient;
        private DevExpress.XtraEditors.CheckEdit checkPatientBirthDate;
        private DevExpress.XtraEditors.CheckEdit checkPatientGender;
        private DevExpress.XtraEditors.CheckEdit chckEmployer;
        private DevExpress.XtraEditors.CheckEdit checkBoxPatientPhone;
        private DevExpress.XtraEditors.GroupControl groupInsured;
        private DevExpress.XtraEditors.CheckEdit checkInsuredsGender;
        private DevExpress.XtraEditors.CheckEdit checkInsuranceGroup;
        private DevExpress.XtraEditors.CheckEdit checkInsuranceId;
        private DevExpress.XtraEditors.CheckEdit checkInsuredAddress;
        private DevExpress.XtraEditors.CheckEdit chRelationshipInsured;
        private DevExpress.XtraEditors.CheckEdit checkInsurancePlan;
        private DevExpress.XtraEditors.GroupControl groupAttorney;
        private DevExpress.XtraEditors.CheckEdit checkDateOfInjury;
        private DevExpress.XtraEditors.CheckEdit checkAttorneyAddress;
        private DevExpress.XtraEditors.CheckEdit checkAttorney;
        private DevExpress.XtraEditors.GroupControl groupPhysician;
        private DevExpress.XtraEditors.CheckEdit checkUPIN;
        private DevExpress.XtraEditors.CheckEdit checkNPI;
        private DevExpress.XtraEditors.CheckEdit checkProviderId;
        private DevExpress.XtraEditors.CheckEdit checkPhysicAddress;
        private DevExpress.XtraEditors.CheckEdit checkPhysician;
        private DevExpress.XtraEditors.GroupControl groupDates;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDiagnoseCount;
        private DevExpress.XtraEditors.SimpleButton sortItem;
        private DevExpress.XtraEditors.SimpleButton buttonDeselectAll;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupDateOfsome;
        private DevExpress.XtraEditors.CheckEdit checkProviderDate;
        private DevExpress.XtraEditors.CheckEdit checkDate;
        private DevExpress.XtraEditors.CheckEdit checkInsuredExtendedZip;

        /// <summary>
        /// Chains to the parameterless constructor so every control exists before
        /// LoadFromProperties touches it.
        /// </summary>
        public RequiredInfoForm(RequiredInfoDTO infoDTO)
            : this()
        {
            // Must be assigned before LoadFromProperties, which reads every flag from this
            // reference.
            m_settings = infoDTO;

            LoadFromProperties();
        }

        /// <summary>
        /// Used alone, this constructor leaves m_settings null, so RequiredInfo returns null and
        /// saving would fail.
        /// </summary>
        public RequiredInfoForm()
        {
            InitializeComponent();

            // Fills the radio group with two items and selects the first, independent of the
            // loaded settings.
            LoadItemsInRadioGroup();            
        }

        /// <summary>
        /// Copies each flag into its box, one assignment per DTO property. It does not touch
        /// radioGroupDateOfsome, so that control's selection is never loaded from the DTO.
        /// </summary>
        private void LoadFromProperties()
        {
            checkPatientBirthDate.Checked = m_settings.PatientBirthdate;
            checkPatientGender.Checked = m_settings.PatientGender;
            chckEmployer.Checked = m_settings.PatientEmployer;
            checkInsuredAddress.Checked = m_settings.InsuredAddress;
            checkBoxPatientPhone.Checked = m_settings.PatientPhone;
            checkInsuranceId.Checked = m_settings.InsuranceId;
            checkInsuranceGroup.Checked = m_settings.InsuranceGroup;
                
            checkAttorney.Checked = m_settings.Attorney;
            checkAttorneyAddress.Checked = m_settings.AttorneysAddress;

            checkInsuredAddress.Checked = m_settings.InsuredAddress;
            checkInsuredsGender.Checked = m_settings.InsuredsGender;
            chRelationshipInsured.Checked = m_settings.RelationshipInsured;
            checkInsurancePlan.Checked = m_settings.InsurancePlan;
            checkDateOfInjury.Checked = m_settings.DateOfInjury;
            // NumberOfDiagnoses is stored as the combo's item index, not as the text shown. The
            // combo has five items, so valid values are 0 to 4.
            comboBoxDiagnoseCount.SelectedIndex = m_settings.NumberOfDiagnoses;
            checkUPIN.Checked = m_settings.UPIN;
            checkNPI.Checked = m_settings.NPI;
            checkPhysician.Checked = m_settings.OrderingPhysician;

            // The two date boxes share one flag: OrderDate true ticks checkProviderDate, and false
            // ticks checkDate. For example, OrderDate = false gives checkDate ticked and
            // checkProviderDate clear.
            checkDate.Checked = !m_settings.OrderDate;
            checkProviderDate.Checked = m_settings.OrderDate;
            checkPhysicAddress.Checked = m_settings.PhisiciansAddress;            
            checkProviderId.Checked = m_settings.ProviderID;

            checkInsuredExtendedZip.Checked = m_settings.InsuredZipCodeExtra;
        }

        /// <summary>
        /// Mirrors LoadFromProperties property for property, so a flag added to one method needs
        /// the same line in the other. It is called only from the Save button's handler.
        /// </summary>
        void SaveToProperties()
        {
            m_settings.PatientBirthdate = checkPatientBirthDate.Checked;
            m_settings.PatientGender = checkPatientGender.Checked;
            m_settings.PatientEmployer=chckEmployer.Checked;
            m_settings.InsuredAddress = checkInsuredAddress.Checked;
            m_settings.PatientPhone = checkBoxPatientPhone.Checked;
            m_settings.InsuranceId = checkInsuranceId.Checked;
            m_settings.InsuranceGroup = checkInsuranceGroup.Checked;

            m_settings.Attorney = checkAttorney.Checked;            
            m_settings.AttorneysAddress = checkAttorneyAddress.Checked;

            m_settings.InsuredAddress = checkInsuredAddress.Checked;
            m_settings.InsuredsGender = checkInsuredsGender.Checked;
            m_settings.RelationshipInsured = chRelationshipInsured.Checked;
            m_settings.InsurancePlan = checkInsurancePlan.Checked;
            m_settings.DateOfInjury = checkDateOfInjury.Checked;
            // With nothing selected, SelectedIndex is -1, which is saved as 0 (the first item).
            m_settings.NumberOfDiagnoses = comboBoxDiagnoseCount.SelectedIndex == -1 ? 0 : comboBoxDiagnoseCount.SelectedIndex;
            m_settings.UPIN = checkUPIN.Checked;
            m_settings.NPI = checkNPI.Checked;
            m_settings.OrderingPhysician = checkPhysician.Checked;

            // Only checkProviderDate is read back. checkDate's state is implied as its inverse and
            // is not stored.
            m_settings.OrderDate = checkProviderDate.Checked;
            m_settings.PhisiciansAddress = checkPhysicAddress.Checked;
            m_settings.ProviderID = checkProviderId.Checked;
            m_settings.InsuredZipCodeExtra = checkInsuredExtendedZip.Checked;
        }

        /// <summary>
        /// Sets every CheckEdit the walk finds to tick, except the one whose Name is
        /// "checkDatesForProvider", which gets the opposite value.
        /// </summary>
        void TickAll(bool tick)
        {
            // The predicate passes only CheckEdit controls to the action. The group boxes, combo,
            // radio group and buttons are therefore left alone.
            WalkControls(this, c => c is DevExpress.XtraEditors.CheckEdit, null, null, new Action<Control>[]
            {
                c =>
                {
                    // Tests the type again, so the casts below only ever run on CheckEdit
                    // controls, whatever the walk passes in.
                    if (c is DevExpress.XtraEditors.CheckEdit)
                    {
                        // Matches on the Name literal assigned to checkProviderDate in
                        // InitializeComponent. Renaming that control silently drops this
                        // exception.
                        if (c.Name == "checkDatesForProvider")
                            ((DevExpress.XtraEditors.CheckEdit)c).Checked = !tick;
                        else
                            ((DevExpress.XtraEditors.CheckEdit)c).Checked = tick;
                    }   
                }
            });
        }

        /// <summary>
        /// Captions and values are read in step by index, so both arrays must stay the same length.
        /// </summary>
        void LoadItemsInRadioGroup()
        {
            // Captions and values are identical. The value is what RadioGroup EditValue reports
            // for the selected item.
            var radioGroupItemCaptions = new[] { "Date of Injury or Surgery", "Date of Visit or Service" };
            var values = new[] { "Date of Injury or Surgery", "Date of Visit or Service" };
            for (int i=0;i<radioGroupItemCaptions.Length;i++)
                radioGroupDateOfsome.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(values[i], radioGroupItemCaptions[i]));

            // Without this line the group would start with no item selected.
            radioGroupDateOfsome.SelectedIndex = 0;
        }

        #region Events
        /// <summary>
        /// buttonSave has DialogResult.OK, so the form closes once this handler has copied the
        /// boxes into m_settings.
        /// </summary>
        private void SimpleButton1_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes, so the caller reads updated values from RequiredInfo
            // once ShowDialog returns OK.
            SaveToProperties();
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            // If the walk reaches the date boxes, checkDate ends ticked and checkProviderDate
            // clear, which saves OrderDate as false.
            TickAll(true);
        }

        private void DeselectAllButton_Click(object sender, EventArgs e)
        {
            // If the walk reaches the date boxes, the inversion gives checkProviderDate ticked and
            // checkDate clear, which saves OrderDate as true.
            TickAll(false);
        }

        //Do not delete. Handler for check box.
        void checkDate_CheckedChanged(object sender, EventArgs e)
        {
            // Attached to Click, not CheckedChanged, so assigning Checked here does not re-enter
            // the handler.
            checkProviderDate.Checked = false;
            // Forces this box on even when it was already on, so clicking the ticked option cannot
            // leave both date boxes clear.
            checkDate.Checked = true;
        }

        //Do not delete. Handler for check box.
        void checkProviderDate_CheckedChanged(object sender, EventArgs e)
        {
            // Same pairing as the checkDate handler, reversed: this box ends ticked and checkDate
            // clear.
            checkProviderDate.Checked = true;
            checkDate.Checked = false;
        }

        #endregion


        /// <summary>
        /// Exposes the same instance the constructor received, after any changes made by Save.
        /// </summary>
        public RequiredInfoDTO RequiredInfo => m_settings;

        /// <summary>
        /// Disposes the components container only when disposing is true and the container exists.
        /// It then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control. The BeginInit and SuspendLayout calls at the top pair
        /// with the EndInit and ResumeLayout calls at the end, so the properties set in between are
        /// applied as one batch. checkProviderDate gets the literal Name that TickAll checks for.
        /// Both date boxes use the Radio check style and are wired to their handlers through Click.
        /// comboBoxDiagnoseCount starts with EditValue 1, which LoadFromProperties then replaces by
        /// setting SelectedIndex. buttonSave and buttonCancel carry DialogResult values, so either
        /// one closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RequiredInfoForm));
            groupPatient = new DevExpress.XtraEditors.GroupControl();
            checkBoxPatientPhone = new DevExpress.XtraEditors.CheckEdit();
            chckEmployer = new DevExpress.XtraEditors.CheckEdit();
            checkPatientGender = new DevExpress.XtraEditors.CheckEdit();
            checkPatientBirthDate = new DevExpress.XtraEditors.CheckEdit();
            groupInsured = new DevExpress.XtraEditors.GroupControl();
            checkInsurancePlan = new DevExpress.XtraEditors.CheckEdit();
            chRelationshipInsured = new DevExpress.XtraEditors.CheckEdit();
            checkInsuredsGender = new DevExpress.XtraEditors.CheckEdit();
            checkInsuranceGroup = new DevExpress.XtraEditors.CheckEdit();
            checkInsuranceId = new DevExpress.XtraEditors.CheckEdit();
            checkInsuredAddress = new DevExpress.XtraEditors.CheckEdit();
            groupAttorney = new DevExpress.XtraEditors.GroupControl();
            checkDateOfInjury = new DevExpress.XtraEditors.CheckEdit();
            checkAttorneyAddress = new DevExpress.XtraEditors.CheckEdit();
            checkAttorney = new DevExpress.XtraEditors.CheckEdit();
            groupPhysician = new DevExpress.XtraEditors.GroupControl();
            checkUPIN = new DevExpress.XtraEditors.CheckEdit();
            checkNPI = new DevExpress.XtraEditors.CheckEdit();
            checkProviderId = new DevExpress.XtraEditors.CheckEdit();
            checkPhysicAddress = new DevExpress.XtraEditors.CheckEdit();
            checkPhysician = new DevExpress.XtraEditors.CheckEdit();
            groupDates = new DevExpress.XtraEditors.GroupControl();
            checkProviderDate = new DevExpress.XtraEditors.CheckEdit();
            checkDate = new DevExpress.XtraEditors.CheckEdit();
            radioGroupDateOfsome = new DevExpress.XtraEditors.RadioGroup();
            FirstCaption = new DevExpress.XtraEditors.LabelControl();
            comboBoxDiagnoseCount = new DevExpress.XtraEditors.ComboBoxEdit();
            sortItem = new DevExpress.XtraEditors.SimpleButton();
            buttonDeselectAll = new DevExpress.XtraEditors.SimpleButton();
            buttonSave = new DevExpress.XtraEditors.SimpleButton();
            buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            checkInsuredExtendedZip = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupPatient).BeginInit();
            groupPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkBoxPatientPhone.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chckEmployer.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkPatientGender.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkPatientBirthDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupInsured).BeginInit();
            groupInsured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkInsurancePlan.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chRelationshipInsured.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredsGender.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuranceGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuranceId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupAttorney).BeginInit();
            groupAttorney.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkDateOfInjury.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkAttorneyAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkAttorney.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupPhysician).BeginInit();
            groupPhysician.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkUPIN.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkNPI.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkProviderId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkPhysicAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkPhysician.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupDates).BeginInit();
            groupDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkProviderDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioGroupDateOfsome.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxDiagnoseCount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredExtendedZip.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(219, 4);
            // 
            // groupPatient
            // 
            groupPatient.Controls.Add(checkBoxPatientPhone);
            groupPatient.Controls.Add(chckEmployer);
            groupPatient.Controls.Add(checkPatientGender);
            groupPatient.Controls.Add(checkPatientBirthDate);
            groupPatient.Location = new System.Drawing.Point(20, 15);
            groupPatient.Name = ResourceStrings.GetString2(186628);
            groupPatient.ShowCaption = false;
            groupPatient.Size = new System.Drawing.Size(180, 84);
            groupPatient.TabIndex = 1;
            // 
            // checkBoxPatientPhone
            // 
            checkBoxPatientPhone.Location = new System.Drawing.Point(5, 62);
            checkBoxPatientPhone.Name = ResourceStrings.GetString2(269134);
            checkBoxPatientPhone.Properties.Appearance.FontSizeDelta = 1;
            checkBoxPatientPhone.Properties.Appearance.Options.UseFont = true;
            checkBoxPatientPhone.Properties.Caption = ResourceStrings.GetString2(285201);
            checkBoxPatientPhone.Size = new System.Drawing.Size(140, 19);
            checkBoxPatientPhone.TabIndex = 3;
            // 
            // chckEmployer
            // 
            chckEmployer.Location = new System.Drawing.Point(5, 43);
            chckEmployer.Name = ResourceStrings.GetString2(269202);
            chckEmployer.Properties.Appearance.FontSizeDelta = 1;
            chckEmployer.Properties.Appearance.Options.UseFont = true;
            chckEmployer.Properties.Caption = ResourceStrings.GetString2(269239);
            chckEmployer.Size = new System.Drawing.Size(140, 19);
            chckEmployer.TabIndex = 2;
            // 
            // checkPatientGender
            // 
            checkPatientGender.Location = new System.Drawing.Point(5, 24);
            checkPatientGender.Name = ResourceStrings.GetString2(269272);
            checkPatientGender.Properties.Appearance.FontSizeDelta = 1;
            checkPatientGender.Properties.Appearance.Options.UseFont = true;
            checkPatientGender.Properties.Caption = ResourceStrings.GetString2(151042);
            checkPatientGender.Size = new System.Drawing.Size(140, 19);
            checkPatientGender.TabIndex = 1;
            // 
            // checkPatientBirthDate
            // 
            checkPatientBirthDate.Location = new System.Drawing.Point(5, 5);
            checkPatientBirthDate.Name = ResourceStrings.GetString2(269305);
            checkPatientBirthDate.Properties.Appearance.FontSizeDelta = 1;
            checkPatientBirthDate.Properties.Appearance.Options.UseFont = true;
            checkPatientBirthDate.Properties.Caption = ResourceStrings.GetString2(269344);
            checkPatientBirthDate.Size = new System.Drawing.Size(140, 19);
            checkPatientBirthDate.TabIndex = 0;
            // 
            // groupInsured
            // 
            groupInsured.Controls.Add(checkInsuredExtendedZip);
            groupInsured.Controls.Add(checkInsurancePlan);
            groupInsured.Controls.Add(chRelationshipInsured);
            groupInsured.Controls.Add(checkInsuredsGender);
            groupInsured.Controls.Add(checkInsuranceGroup);
            groupInsured.Controls.Add(checkInsuranceId);
            groupInsured.Controls.Add(checkInsuredAddress);
            groupInsured.Location = new System.Drawing.Point(20, 108);
            groupInsured.Name = ResourceStrings.GetString2(200436);
            groupInsured.ShowCaption = false;
            groupInsured.Size = new System.Drawing.Size(180, 144);
            groupInsured.TabIndex = 2;
            // 
            // checkInsurancePlan
            // 
            checkInsurancePlan.Location = new System.Drawing.Point(5, 101);
            checkInsurancePlan.Name = ResourceStrings.GetString2(269422);
            checkInsurancePlan.Properties.Appearance.FontSizeDelta = 1;
            checkInsurancePlan.Properties.Appearance.Options.UseFont = true;
            checkInsurancePlan.Properties.Caption = ResourceStrings.GetString2(285236);
            checkInsurancePlan.Size = new System.Drawing.Size(170, 19);
            checkInsurancePlan.TabIndex = 5;
            // 
            // chRelationshipInsured
            // 
            chRelationshipInsured.Location = new System.Drawing.Point(5, 81);
            chRelationshipInsured.Name = ResourceStrings.GetString2(269486);
            chRelationshipInsured.Properties.Appearance.FontSizeDelta = 1;
            chRelationshipInsured.Properties.Appearance.Options.UseFont = true;
            chRelationshipInsured.Properties.Caption = ResourceStrings.GetString2(269531);
            chRelationshipInsured.Size = new System.Drawing.Size(170, 19);
            chRelationshipInsured.TabIndex = 4;
            // 
            // checkInsuredsGender
            // 
            checkInsuredsGender.Location = new System.Drawing.Point(5, 62);
            checkInsuredsGender.Name = ResourceStrings.GetString2(269578);
            checkInsuredsGender.Properties.Appearance.FontSizeDelta = 1;
            checkInsuredsGender.Properties.Appearance.Options.UseFont = true;
            checkInsuredsGender.Properties.Caption = ResourceStrings.GetString2(269613);
            checkInsuredsGender.Size = new System.Drawing.Size(170, 19);
            checkInsuredsGender.TabIndex = 3;
            // 
            // checkInsuranceGroup
            // 
            checkInsuranceGroup.Location = new System.Drawing.Point(5, 43);
            checkInsuranceGroup.Name = ResourceStrings.GetString2(269646);
            checkInsuranceGroup.Properties.Appearance.FontSizeDelta = 1;
            checkInsuranceGroup.Properties.Appearance.Options.UseFont = true;
            checkInsuranceGroup.Properties.Caption = ResourceStrings.GetString2(269681);
            checkInsuranceGroup.Size = new System.Drawing.Size(170, 19);
            checkInsuranceGroup.TabIndex = 2;
            // 
            // checkInsuranceId
            // 
            checkInsuranceId.Location = new System.Drawing.Point(5, 24);
            checkInsuranceId.Name = ResourceStrings.GetString2(269712);
            checkInsuranceId.Properties.Appearance.FontSizeDelta = 1;
            checkInsuranceId.Properties.Appearance.Options.UseFont = true;
            checkInsuranceId.Properties.Caption = ResourceStrings.GetString2(269741);
            checkInsuranceId.Size = new System.Drawing.Size(170, 19);
            checkInsuranceId.TabIndex = 1;
            // 
            // checkInsuredAddress
            // 
            checkInsuredAddress.Location = new System.Drawing.Point(5, 5);
            checkInsuredAddress.Name = ResourceStrings.GetString2(269766);
            checkInsuredAddress.Properties.Appearance.FontSizeDelta = 1;
            checkInsuredAddress.Properties.Appearance.Options.UseFont = true;
            checkInsuredAddress.Properties.Caption = ResourceStrings.GetString2(269801);
            checkInsuredAddress.Size = new System.Drawing.Size(170, 19);
            checkInsuredAddress.TabIndex = 0;
            // 
            // groupAttorney
            // 
            groupAttorney.Controls.Add(checkDateOfInjury);
            groupAttorney.Controls.Add(checkAttorneyAddress);
            groupAttorney.Controls.Add(checkAttorney);
            groupAttorney.Location = new System.Drawing.Point(20, 261);
            groupAttorney.Name = ResourceStrings.GetString2(200674);
            groupAttorney.ShowCaption = false;
            groupAttorney.Size = new System.Drawing.Size(180, 68);
            groupAttorney.TabIndex = 3;
            // 
            // checkDateOfInjury
            // 
            checkDateOfInjury.Location = new System.Drawing.Point(5, 43);
            checkDateOfInjury.Name = ResourceStrings.GetString2(269873);
            checkDateOfInjury.Properties.Appearance.FontSizeDelta = 1;
            checkDateOfInjury.Properties.Appearance.Options.UseFont = true;
            checkDateOfInjury.Properties.Caption = ResourceStrings.GetString2(269904);
            checkDateOfInjury.Size = new System.Drawing.Size(140, 19);
            checkDateOfInjury.TabIndex = 2;
            // 
            // checkAttorneyAddress
            // 
            checkAttorneyAddress.Location = new System.Drawing.Point(5, 24);
            checkAttorneyAddress.Name = ResourceStrings.GetString2(269933);
            checkAttorneyAddress.Properties.Appearance.FontSizeDelta = 1;
            checkAttorneyAddress.Properties.Appearance.Options.UseFont = true;
            checkAttorneyAddress.Properties.Caption = ResourceStrings.GetString2(269972);
            checkAttorneyAddress.Size = new System.Drawing.Size(140, 19);
            checkAttorneyAddress.TabIndex = 1;
            // 
            // checkAttorney
            // 
            checkAttorney.Location = new System.Drawing.Point(5, 5);
            checkAttorney.Name = ResourceStrings.GetString2(270009);
            checkAttorney.Properties.Appearance.FontSizeDelta = 1;
            checkAttorney.Properties.Appearance.Options.UseFont = true;
            checkAttorney.Properties.Caption = ResourceStrings.GetString2(270032);
            checkAttorney.Size = new System.Drawing.Size(140, 19);
            checkAttorney.TabIndex = 0;
            // 
            // groupPhysician
            // 
            groupPhysician.Controls.Add(checkUPIN);
            groupPhysician.Controls.Add(checkNPI);
            groupPhysician.Controls.Add(checkProviderId);
            groupPhysician.Controls.Add(checkPhysicAddress);
            groupPhysician.Controls.Add(checkPhysician);
            groupPhysician.Location = new System.Drawing.Point(20, 338);
            groupPhysician.Name = ResourceStrings.GetString2(204384);
            groupPhysician.ShowCaption = false;
            groupPhysician.Size = new System.Drawing.Size(180, 104);
            groupPhysician.TabIndex = 4;
            // 
            // checkUPIN
            // 
            checkUPIN.Location = new System.Drawing.Point(5, 81);
            checkUPIN.Name = ResourceStrings.GetString2(270092);
            checkUPIN.Properties.Appearance.FontSizeDelta = 1;
            checkUPIN.Properties.Appearance.Options.UseFont = true;
            checkUPIN.Properties.Caption = ResourceStrings.GetString2(270125);
            checkUPIN.Size = new System.Drawing.Size(170, 19);
            checkUPIN.TabIndex = 4;
            // 
            // checkNPI
            // 
            checkNPI.Location = new System.Drawing.Point(5, 62);
            checkNPI.Name = ResourceStrings.GetString2(270134);
            checkNPI.Properties.Appearance.FontSizeDelta = 1;
            checkNPI.Properties.Appearance.Options.UseFont = true;
            checkNPI.Properties.Caption = ResourceStrings.GetString2(270165);
            checkNPI.Size = new System.Drawing.Size(170, 19);
            checkNPI.TabIndex = 3;
            // 
            // checkProviderId
            // 
            checkProviderId.Location = new System.Drawing.Point(5, 43);
            checkProviderId.Name = ResourceStrings.GetString2(270172);
            checkProviderId.Properties.Appearance.FontSizeDelta = 1;
            checkProviderId.Properties.Appearance.Options.UseFont = true;
            checkProviderId.Properties.Caption = ResourceStrings.GetString2(270199);
            checkProviderId.Size = new System.Drawing.Size(170, 19);
            checkProviderId.TabIndex = 2;
            // 
            // checkPhysicAddress
            // 
            checkPhysicAddress.Location = new System.Drawing.Point(5, 24);
            checkPhysicAddress.Name = ResourceStrings.GetString2(270222);
            checkPhysicAddress.Properties.Appearance.FontSizeDelta = 1;
            checkPhysicAddress.Properties.Appearance.Options.UseFont = true;
            checkPhysicAddress.Properties.Caption = ResourceStrings.GetString2(270261);
            checkPhysicAddress.Size = new System.Drawing.Size(170, 19);
            checkPhysicAddress.TabIndex = 1;
            // 
            // checkPhysician
            // 
            checkPhysician.Location = new System.Drawing.Point(5, 5);
            checkPhysician.Name = ResourceStrings.GetString2(270296);
            checkPhysician.Properties.Appearance.FontSizeDelta = 1;
            checkPhysician.Properties.Appearance.Options.UseFont = true;
            checkPhysician.Properties.Caption = ResourceStrings.GetString2(107394);
            checkPhysician.Size = new System.Drawing.Size(170, 19);
            checkPhysician.TabIndex = 0;
            // 
            // groupDates
            // 
            groupDates.AppearanceCaption.FontSizeDelta = 1;
            groupDates.AppearanceCaption.Options.UseFont = true;
            groupDates.Controls.Add(checkProviderDate);
            groupDates.Controls.Add(checkDate);
            groupDates.Controls.Add(radioGroupDateOfsome);
            groupDates.Location = new System.Drawing.Point(20, 445);
            groupDates.Name = ResourceStrings.GetString2(285265);
            groupDates.Size = new System.Drawing.Size(180, 81);
            groupDates.TabIndex = 5;
            groupDates.Text = ResourceStrings.GetString2(285292);
            // 
            // checkProviderDate
            // 
            checkProviderDate.Location = new System.Drawing.Point(5, 49);
            checkProviderDate.Name = "checkDatesForProvider";
            checkProviderDate.Properties.Appearance.FontSizeDelta = 1;
            checkProviderDate.Properties.Appearance.Options.UseFont = true;
            checkProviderDate.Properties.Caption = "Date of Visit or Service";
            checkProviderDate.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            checkProviderDate.Size = new System.Drawing.Size(140, 19);
            checkProviderDate.TabIndex = 6;
            checkProviderDate.Click += new EventHandler(checkProviderDate_CheckedChanged);
            // 
            // checkDate
            // 
            checkDate.Location = new System.Drawing.Point(5, 24);
            checkDate.Name = ResourceStrings.GetString2(285340);
            checkDate.Properties.Appearance.FontSizeDelta = 1;
            checkDate.Properties.Appearance.Options.UseFont = true;
            checkDate.Properties.Caption = "Date of Injury or Surgery";
            checkDate.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            checkDate.Size = new System.Drawing.Size(140, 19);
            checkDate.TabIndex = 5;
            checkDate.Click += new EventHandler(checkDate_CheckedChanged);
            // 
            // radioGroupDateOfsome
            // 
            radioGroupDateOfsome.Location = new System.Drawing.Point(0, 19);
            radioGroupDateOfsome.Name = ResourceStrings.GetString2(285373);
            radioGroupDateOfsome.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            radioGroupDateOfsome.Properties.Appearance.Options.UseBackColor = true;
            radioGroupDateOfsome.Size = new System.Drawing.Size(180, 59);
            radioGroupDateOfsome.TabIndex = 7;
            // 
            // FirstCaption
            // 
            FirstCaption.Appearance.FontSizeDelta = 1;
            FirstCaption.Appearance.Options.UseFont = true;
            FirstCaption.Location = new System.Drawing.Point(20, 544);
            FirstCaption.Name = ResourceStrings.GetString2(160096);
            FirstCaption.Size = new System.Drawing.Size(111, 14);
            FirstCaption.TabIndex = 6;
            FirstCaption.Text = ResourceStrings.GetString2(285396);
            // 
            // comboBoxDiagnoseCount
            // 
            comboBoxDiagnoseCount.EditValue = (short)1;
            comboBoxDiagnoseCount.Location = new System.Drawing.Point(152, 541);
            comboBoxDiagnoseCount.Name = ResourceStrings.GetString2(285435);
            comboBoxDiagnoseCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxDiagnoseCount.Properties.Items.AddRange(new object[] {
                ResourceStrings.GetString2(82410),
                ResourceStrings.GetString2(82413),
                ResourceStrings.GetString2(93005),
                ResourceStrings.GetString2(155782),
                ResourceStrings.GetString2(155822)});
            comboBoxDiagnoseCount.Size = new System.Drawing.Size(48, 20);
            comboBoxDiagnoseCount.TabIndex = 7;
            // 
            // sortItem
            // 
            sortItem.Appearance.FontSizeDelta = 1;
            sortItem.Appearance.Options.UseFont = true;
            sortItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            sortItem.ImageOptions.Image = global::LIS.Properties.Resources.select_all_16;
            sortItem.Location = new System.Drawing.Point(20, 573);
            sortItem.Name = ResourceStrings.GetString2(152518);
            sortItem.Size = new System.Drawing.Size(82, 23);
            sortItem.TabIndex = 8;
            sortItem.Text = ResourceStrings.GetString2(152543);
            sortItem.Click += new EventHandler(SelectAllButton_Click);
            // 
            // buttonDeselectAll
            // 
            buttonDeselectAll.Appearance.FontSizeDelta = 1;
            buttonDeselectAll.Appearance.Options.UseFont = true;
            buttonDeselectAll.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonDeselectAll.ImageOptions.Image = global::LIS.Properties.Resources.Unselect_16;
            buttonDeselectAll.Location = new System.Drawing.Point(108, 573);
            buttonDeselectAll.Name = ResourceStrings.GetString2(152564);
            buttonDeselectAll.Size = new System.Drawing.Size(92, 23);
            buttonDeselectAll.TabIndex = 9;
            buttonDeselectAll.Text = ResourceStrings.GetString2(152593);
            buttonDeselectAll.Click += new EventHandler(DeselectAllButton_Click);
            // 
            // buttonSave
            // 
            buttonSave.Appearance.FontSizeDelta = 1;
            buttonSave.Appearance.Options.UseFont = true;
            buttonSave.DialogResult = DialogResult.OK;
            buttonSave.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonSave.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            buttonSave.Location = new System.Drawing.Point(20, 602);
            buttonSave.Name = ResourceStrings.GetString2(285470);
            buttonSave.Size = new System.Drawing.Size(82, 23);
            buttonSave.TabIndex = 10;
            buttonSave.Text = ResourceStrings.GetString2(69289);
            buttonSave.Click += new EventHandler(SimpleButton1_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.FontSizeDelta = 1;
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.ImageOptions.Image = global::LIS.Properties.Resources.Cancel2;
            buttonCancel.Location = new System.Drawing.Point(108, 602);
            buttonCancel.Name = ResourceStrings.GetString2(105690);
            buttonCancel.Size = new System.Drawing.Size(92, 23);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // checkInsuredExtendedZip
            // 
            checkInsuredExtendedZip.Location = new System.Drawing.Point(5, 121);
            checkInsuredExtendedZip.Name = ResourceStrings.GetString2(285485);
            checkInsuredExtendedZip.Properties.Appearance.FontSizeDelta = 1;
            checkInsuredExtendedZip.Properties.Appearance.Options.UseFont = true;
            checkInsuredExtendedZip.Properties.Caption = ResourceStrings.GetString2(285534);
            checkInsuredExtendedZip.Size = new System.Drawing.Size(170, 19);
            checkInsuredExtendedZip.TabIndex = 6;
            // 
            // RequiredInfoForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(219, 625);
            Controls.Add(buttonCancel);
            Controls.Add(buttonSave);
            Controls.Add(buttonDeselectAll);
            Controls.Add(sortItem);
            Controls.Add(comboBoxDiagnoseCount);
            Controls.Add(FirstCaption);
            Controls.Add(groupDates);
            Controls.Add(groupPhysician);
            Controls.Add(groupAttorney);
            Controls.Add(groupInsured);
            Controls.Add(groupPatient);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(285577));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(253, 687);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(253, 687);
            Name = ResourceStrings.GetString2(285644);
            Text = ResourceStrings.GetString2(281857);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(groupPatient, 0);
            Controls.SetChildIndex(groupInsured, 0);
            Controls.SetChildIndex(groupAttorney, 0);
            Controls.SetChildIndex(groupPhysician, 0);
            Controls.SetChildIndex(groupDates, 0);
            Controls.SetChildIndex(FirstCaption, 0);
            Controls.SetChildIndex(comboBoxDiagnoseCount, 0);
            Controls.SetChildIndex(sortItem, 0);
            Controls.SetChildIndex(buttonDeselectAll, 0);
            Controls.SetChildIndex(buttonSave, 0);
            Controls.SetChildIndex(buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupPatient).EndInit();
            groupPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkBoxPatientPhone.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chckEmployer.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkPatientGender.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkPatientBirthDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupInsured).EndInit();
            groupInsured.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkInsurancePlan.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chRelationshipInsured.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredsGender.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuranceGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuranceId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupAttorney).EndInit();
            groupAttorney.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkDateOfInjury.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkAttorneyAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkAttorney.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupPhysician).EndInit();
            groupPhysician.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkUPIN.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkNPI.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkProviderId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkPhysicAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkPhysician.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupDates).EndInit();
            groupDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkProviderDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioGroupDateOfsome.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxDiagnoseCount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkInsuredExtendedZip.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
