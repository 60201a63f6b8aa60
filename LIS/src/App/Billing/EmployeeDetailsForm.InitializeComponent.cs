/*
 * Creates the form's captions, editors and buttons, places them in topPanel, and sets their text
 * through ResourceStrings.
 */
#region 

using DevExpress.XtraEditors;
using LIS.Express.Controls.Patient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion 

namespace App.Billing 
{
    [AreaAttribute(typeof(LocaleEntry11))]
    internal partial class EmployeeDetailsForm : EntityEditForm 
    {
        /// <summary>
        /// Layout stays suspended and initialization open until all properties are set, then it is
        /// ended and layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeDetailsForm));
            captionCode = new LabeledStatusBox();
            captionMiddleName = new LabeledStatusBox();
            captionFirstName = new LabeledStatusBox();
            captionLastName = new LabeledStatusBox();
            captionSalary = new LabeledStatusBox();
            captionPosition = new LabeledStatusBox();
            captionCredentials = new LabeledStatusBox();
            captionGender = new LabeledStatusBox();
            captionNickName = new LabeledStatusBox();
            captionUsername = new LabeledStatusBox();
            captionLocation = new LabeledStatusBox();
            captionBirthDate = new LabeledStatusBox();
            captionDepartment = new LabeledStatusBox();
            captionAddress = new LabeledStatusBox();
            captionEmail = new LabeledStatusBox();
            captionMobile = new LabeledStatusBox();
            captionPhone = new LabeledStatusBox();
            captionCountry = new LabeledStatusBox();
            captionState = new LabeledStatusBox();
            captionCity = new LabeledStatusBox();
            captionZipCodeExtra = new LabeledStatusBox();
            addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            birthDateAge = new LIS.Express.Controls.Patient.ExpressBirthDateAge();
            startDateEdit = new DevExpress.XtraEditors.DateEdit();
            genderCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            activeCheckBox = new DevExpress.XtraEditors.CheckEdit();
            maxOnlineUsersEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            emailEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            firstNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            middleNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            codeEdit2 = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            nickNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            credentialsEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            salaryEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            notesEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            availabilityEditor = new SearchLookUpControl();
            departmentLookup = new SearchLookUpControl();
            phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            mobileEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            emailEdit2 = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            cityEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            endDateEdit = new DevExpress.XtraEditors.DateEdit();
            saveButton = new DevExpress.XtraEditors.SimpleButton();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            clientsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            commentsPanel = new CommentButton();
            refreshButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(topPanel)).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridPanel)).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightPanel)).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(toolbarPanel)).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(statusPanel)).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(startDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(startDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(genderCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(activeCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(maxOnlineUsersEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emailEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(firstNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(middleNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nickNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(credentialsEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(salaryEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(notesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mobileEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emailEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cityEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(endDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(endDateEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(refreshButton);
            topPanel.Controls.Add(commentsPanel);
            topPanel.Controls.Add(clientsButton);
            topPanel.Controls.Add(cancelButton);
            topPanel.Controls.Add(saveButton);
            topPanel.Controls.Add(endDateEdit);
            topPanel.Controls.Add(cityEdit);
            topPanel.Controls.Add(emailEdit2);
            topPanel.Controls.Add(mobileEdit);
            topPanel.Controls.Add(phoneEdit);
            topPanel.Controls.Add(departmentLookup);
            topPanel.Controls.Add(availabilityEditor);
            topPanel.Controls.Add(notesEdit);
            topPanel.Controls.Add(salaryEdit);
            topPanel.Controls.Add(faxEdit);
            topPanel.Controls.Add(credentialsEdit);
            topPanel.Controls.Add(nickNameEdit);
            topPanel.Controls.Add(codeEdit2);
            topPanel.Controls.Add(middleNameEdit);
            topPanel.Controls.Add(firstNameEdit);
            topPanel.Controls.Add(emailEdit);
            topPanel.Controls.Add(codeEdit);
            topPanel.Controls.Add(maxOnlineUsersEdit);
            topPanel.Controls.Add(activeCheckBox);
            topPanel.Controls.Add(genderCombo);
            topPanel.Controls.Add(startDateEdit);
            topPanel.Controls.Add(birthDateAge);
            topPanel.Controls.Add(addressControl);
            topPanel.Controls.Add(captionZipCodeExtra);
            topPanel.Controls.Add(captionCity);
            topPanel.Controls.Add(captionState);
            topPanel.Controls.Add(captionCountry);
            topPanel.Controls.Add(captionPhone);
            topPanel.Controls.Add(captionMobile);
            topPanel.Controls.Add(captionEmail);
            topPanel.Controls.Add(captionAddress);
            topPanel.Controls.Add(captionDepartment);
            topPanel.Controls.Add(captionBirthDate);
            topPanel.Controls.Add(captionLocation);
            topPanel.Controls.Add(captionUsername);
            topPanel.Controls.Add(captionNickName);
            topPanel.Controls.Add(captionGender);
            topPanel.Controls.Add(captionCredentials);
            topPanel.Controls.Add(captionPosition);
            topPanel.Controls.Add(captionSalary);
            topPanel.Controls.Add(captionLastName);
            topPanel.Controls.Add(captionFirstName);
            topPanel.Controls.Add(captionMiddleName);
            topPanel.Controls.Add(captionCode);
            topPanel.Size = new System.Drawing.Size(1079, 341);

            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(captionCode, 0);
            topPanel.Controls.SetChildIndex(captionMiddleName, 0);
            topPanel.Controls.SetChildIndex(captionFirstName, 0);
            topPanel.Controls.SetChildIndex(captionLastName, 0);
            topPanel.Controls.SetChildIndex(captionSalary, 0);
            topPanel.Controls.SetChildIndex(captionPosition, 0);
            topPanel.Controls.SetChildIndex(captionCredentials, 0);
            topPanel.Controls.SetChildIndex(captionGender, 0);
            topPanel.Controls.SetChildIndex(captionNickName, 0);
            topPanel.Controls.SetChildIndex(captionUsername, 0);
            topPanel.Controls.SetChildIndex(captionLocation, 0);
            topPanel.Controls.SetChildIndex(captionBirthDate, 0);
            topPanel.Controls.SetChildIndex(captionDepartment, 0);
            topPanel.Controls.SetChildIndex(captionAddress, 0);
            topPanel.Controls.SetChildIndex(captionEmail, 0);
            topPanel.Controls.SetChildIndex(captionMobile, 0);
            topPanel.Controls.SetChildIndex(captionPhone, 0);
            topPanel.Controls.SetChildIndex(captionCountry, 0);
            topPanel.Controls.SetChildIndex(captionState, 0);
            topPanel.Controls.SetChildIndex(captionCity, 0);
            topPanel.Controls.SetChildIndex(captionZipCodeExtra, 0);
            topPanel.Controls.SetChildIndex(addressControl, 0);
            topPanel.Controls.SetChildIndex(birthDateAge, 0);
            topPanel.Controls.SetChildIndex(startDateEdit, 0);
            topPanel.Controls.SetChildIndex(genderCombo, 0);
            topPanel.Controls.SetChildIndex(activeCheckBox, 0);
            topPanel.Controls.SetChildIndex(maxOnlineUsersEdit, 0);
            topPanel.Controls.SetChildIndex(codeEdit, 0);
            topPanel.Controls.SetChildIndex(emailEdit, 0);
            topPanel.Controls.SetChildIndex(firstNameEdit, 0);
            topPanel.Controls.SetChildIndex(middleNameEdit, 0);
            topPanel.Controls.SetChildIndex(codeEdit2, 0);
            topPanel.Controls.SetChildIndex(nickNameEdit, 0);
            topPanel.Controls.SetChildIndex(credentialsEdit, 0);
            topPanel.Controls.SetChildIndex(faxEdit, 0);
            topPanel.Controls.SetChildIndex(salaryEdit, 0);
            topPanel.Controls.SetChildIndex(notesEdit, 0);
            topPanel.Controls.SetChildIndex(availabilityEditor, 0);
            topPanel.Controls.SetChildIndex(departmentLookup, 0);
            topPanel.Controls.SetChildIndex(phoneEdit, 0);
            topPanel.Controls.SetChildIndex(mobileEdit, 0);
            topPanel.Controls.SetChildIndex(emailEdit2, 0);
            topPanel.Controls.SetChildIndex(cityEdit, 0);
            topPanel.Controls.SetChildIndex(endDateEdit, 0);
            topPanel.Controls.SetChildIndex(saveButton, 0);
            topPanel.Controls.SetChildIndex(cancelButton, 0);
            topPanel.Controls.SetChildIndex(clientsButton, 0);
            topPanel.Controls.SetChildIndex(commentsPanel, 0);
            topPanel.Controls.SetChildIndex(refreshButton, 0);

            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Location = new System.Drawing.Point(0, 345);
            gridPanel.Size = new System.Drawing.Size(1079, 312);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(1000, 0);
            rightPanel.Size = new System.Drawing.Size(79, 341);
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 188);
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;

            // 
            // grid
            // 
            grid.AutoSizeColumns = true;
            grid.Size = new System.Drawing.Size(1079, 308);
            grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Size = new System.Drawing.Size(1079, 4);
            // 
            // captionCode
            // 
            captionCode.LabelText = ResourceStrings.GetString2(306662);
            captionCode.ShowLabelToolTips = true;
            captionCode.LabelToolTip = "";
            captionCode.LabelUseMnemonic = false;
            captionCode.BadgeVisible = false;
            captionCode.Location = new System.Drawing.Point(4, 11);
            captionCode.Name = ResourceStrings.GetString2(158997);
            captionCode.Size = new System.Drawing.Size(312, 26);
            captionCode.TabIndex = 25;
            captionCode.TabStop = false;
            // 
            // captionMiddleName
            // 
            captionMiddleName.LabelText = ResourceStrings.GetString2(160893);
            captionMiddleName.ShowLabelToolTips = true;
            captionMiddleName.LabelToolTip = "";
            captionMiddleName.LabelUseMnemonic = false;
            captionMiddleName.BadgeVisible = true;
            captionMiddleName.Location = new System.Drawing.Point(4, 37);
            captionMiddleName.Name = ResourceStrings.GetString2(158894);
            captionMiddleName.Size = new System.Drawing.Size(49, 26);
            captionMiddleName.TabIndex = 26;
            captionMiddleName.TabStop = false;
            // 
            // captionFirstName
            // 
            captionFirstName.LabelText = ResourceStrings.GetString2(151852);
            captionFirstName.ShowLabelToolTips = true;
            captionFirstName.LabelToolTip = "";
            captionFirstName.LabelUseMnemonic = false;
            captionFirstName.BadgeVisible = true;
            captionFirstName.Location = new System.Drawing.Point(4, 63);
            captionFirstName.Name = ResourceStrings.GetString2(180448);
            captionFirstName.Size = new System.Drawing.Size(75, 26);
            captionFirstName.TabIndex = 27;
            captionFirstName.TabStop = false;
            // 
            // captionLastName
            // 
            captionLastName.LabelText = ResourceStrings.GetString2(151808);
            captionLastName.ShowLabelToolTips = true;
            captionLastName.LabelToolTip = "";
            captionLastName.LabelUseMnemonic = false;
            captionLastName.BadgeVisible = true;
            captionLastName.Location = new System.Drawing.Point(4, 89);
            captionLastName.Name = ResourceStrings.GetString2(201848);
            captionLastName.Size = new System.Drawing.Size(75, 26);
            captionLastName.TabIndex = 28;
            captionLastName.TabStop = false;
            // 
            // captionSalary
            // 
            captionSalary.LabelText = ResourceStrings.GetString2(286403);
            captionSalary.ShowLabelToolTips = true;
            captionSalary.LabelToolTip = "";
            captionSalary.LabelUseMnemonic = false;
            captionSalary.BadgeVisible = false;
            captionSalary.Location = new System.Drawing.Point(4, 115);
            captionSalary.Name = ResourceStrings.GetString2(282109);
            captionSalary.Size = new System.Drawing.Size(87, 26);
            captionSalary.TabIndex = 29;
            captionSalary.TabStop = false;
            // 
            // captionPosition
            // 
            captionPosition.LabelText = ResourceStrings.GetString2(306767);
            captionPosition.ShowLabelToolTips = true;
            captionPosition.LabelToolTip = "";
            captionPosition.LabelUseMnemonic = false;
            captionPosition.BadgeVisible = false;
            captionPosition.Location = new System.Drawing.Point(4, 141);
            captionPosition.Name = ResourceStrings.GetString2(159183);
            captionPosition.Size = new System.Drawing.Size(87, 26);
            captionPosition.TabIndex = 30;
            captionPosition.TabStop = false;
            // 
            // captionCredentials
            // 
            captionCredentials.LabelText = ResourceStrings.GetString2(289219);
            captionCredentials.ShowLabelToolTips = true;
            captionCredentials.LabelToolTip = "";
            captionCredentials.LabelUseMnemonic = false;
            captionCredentials.BadgeVisible = false;
            captionCredentials.Location = new System.Drawing.Point(4, 167);
            captionCredentials.Name = ResourceStrings.GetString2(205202);
            captionCredentials.Size = new System.Drawing.Size(87, 26);
            captionCredentials.TabIndex = 31;
            captionCredentials.TabStop = false;
            // 
            // captionGender
            // 
            captionGender.LabelText = ResourceStrings.GetString2(306786);
            captionGender.ShowLabelToolTips = true;
            captionGender.LabelToolTip = "";
            captionGender.LabelUseMnemonic = false;
            captionGender.BadgeVisible = false;
            captionGender.Location = new System.Drawing.Point(231, 192);
            captionGender.Name = ResourceStrings.GetString2(205308);
            captionGender.Size = new System.Drawing.Size(70, 26);
            captionGender.TabIndex = 32;
            captionGender.TabStop = false;
            // 
            // captionNickName
            // 
            captionNickName.LabelText = ResourceStrings.GetString2(306805);
            captionNickName.ShowLabelToolTips = true;
            captionNickName.LabelToolTip = "";
            captionNickName.LabelUseMnemonic = false;
            captionNickName.BadgeVisible = false;
            captionNickName.Location = new System.Drawing.Point(4, 219);
            captionNickName.Name = ResourceStrings.GetString2(295007);
            captionNickName.Size = new System.Drawing.Size(87, 26);
            captionNickName.TabIndex = 33;
            captionNickName.TabStop = false;
            // 
            // captionUsername
            // 
            captionUsername.LabelText = ResourceStrings.GetString2(285918);
            captionUsername.ShowLabelToolTips = true;
            captionUsername.LabelToolTip = "";
            captionUsername.LabelUseMnemonic = false;
            captionUsername.BadgeVisible = false;
            captionUsername.Location = new System.Drawing.Point(4, 272);
            captionUsername.Name = ResourceStrings.GetString2(205368);
            captionUsername.Size = new System.Drawing.Size(87, 26);
            captionUsername.TabIndex = 34;
            captionUsername.TabStop = false;
            // 
            // captionLocation
            // 
            captionLocation.LabelText = ResourceStrings.GetString2(205119);
            captionLocation.ShowLabelToolTips = true;
            captionLocation.LabelToolTip = "";
            captionLocation.LabelUseMnemonic = false;
            captionLocation.BadgeVisible = true;
            captionLocation.Location = new System.Drawing.Point(231, 112);
            captionLocation.Name = ResourceStrings.GetString2(205136);
            captionLocation.Size = new System.Drawing.Size(70, 26);
            captionLocation.TabIndex = 35;
            captionLocation.TabStop = false;
            // 
            // captionBirthDate
            // 
            captionBirthDate.LabelText = ResourceStrings.GetString2(107056);
            captionBirthDate.ShowLabelToolTips = true;
            captionBirthDate.LabelToolTip = "";
            captionBirthDate.LabelUseMnemonic = false;
            captionBirthDate.BadgeVisible = false;
            captionBirthDate.Location = new System.Drawing.Point(231, 141);
            captionBirthDate.Name = ResourceStrings.GetString2(159088);
            captionBirthDate.Size = new System.Drawing.Size(62, 26);
            captionBirthDate.TabIndex = 36;
            captionBirthDate.TabStop = false;
            // 
            // captionDepartment
            // 
            captionDepartment.LabelText = ResourceStrings.GetString2(175591);
            captionDepartment.ShowLabelToolTips = true;
            captionDepartment.LabelToolTip = "";
            captionDepartment.LabelUseMnemonic = false;
            captionDepartment.BadgeVisible = true;
            captionDepartment.Location = new System.Drawing.Point(4, 193);
            captionDepartment.Name = ResourceStrings.GetString2(206751);
            captionDepartment.Size = new System.Drawing.Size(60, 26);
            captionDepartment.TabIndex = 37;
            captionDepartment.TabStop = false;
            // 
            // captionAddress
            // 
            captionAddress.LabelText = ResourceStrings.GetString2(285997);
            captionAddress.ShowLabelToolTips = true;
            captionAddress.LabelToolTip = "";
            captionAddress.LabelUseMnemonic = false;
            captionAddress.BadgeVisible = false;
            captionAddress.Location = new System.Drawing.Point(4, 301);
            captionAddress.Name = ResourceStrings.GetString2(206670);
            captionAddress.Size = new System.Drawing.Size(87, 26);
            captionAddress.TabIndex = 38;
            captionAddress.TabStop = false;
            // 
            // captionEmail
            // 
            captionEmail.LabelText = ResourceStrings.GetString2(306818);
            captionEmail.ShowLabelToolTips = true;
            captionEmail.LabelToolTip = "";
            captionEmail.LabelUseMnemonic = false;
            captionEmail.BadgeVisible = false;
            captionEmail.Location = new System.Drawing.Point(231, 219);
            captionEmail.Name = ResourceStrings.GetString2(295691);
            captionEmail.Size = new System.Drawing.Size(70, 26);
            captionEmail.TabIndex = 39;
            captionEmail.TabStop = false;
            // 
            // captionMobile
            // 
            captionMobile.LabelText = ResourceStrings.GetString2(106992);
            captionMobile.ShowLabelToolTips = true;
            captionMobile.LabelToolTip = "";
            captionMobile.LabelUseMnemonic = false;
            captionMobile.BadgeVisible = true;
            captionMobile.Location = new System.Drawing.Point(461, 167);
            captionMobile.Name = ResourceStrings.GetString2(295623);
            captionMobile.Size = new System.Drawing.Size(56, 26);
            captionMobile.TabIndex = 40;
            captionMobile.TabStop = false;
            // 
            // captionPhone
            // 
            captionPhone.LabelText = ResourceStrings.GetString2(286548);
            captionPhone.ShowLabelToolTips = true;
            captionPhone.LabelToolTip = "";
            captionPhone.LabelUseMnemonic = false;
            captionPhone.BadgeVisible = false;
            captionPhone.Location = new System.Drawing.Point(675, 167);
            captionPhone.Name = ResourceStrings.GetString2(306835);
            captionPhone.Size = new System.Drawing.Size(53, 26);
            captionPhone.TabIndex = 41;
            captionPhone.TabStop = false;
            // 
            // captionCountry
            // 
            captionCountry.LabelText = ResourceStrings.GetString2(148639);
            captionCountry.ShowLabelToolTips = true;
            captionCountry.LabelToolTip = "";
            captionCountry.LabelUseMnemonic = false;
            captionCountry.BadgeVisible = true;
            captionCountry.Location = new System.Drawing.Point(461, 192);
            captionCountry.Name = ResourceStrings.GetString2(306880);
            captionCountry.Size = new System.Drawing.Size(56, 21);
            captionCountry.TabIndex = 42;
            captionCountry.TabStop = false;
            // 
            // captionState
            // 
            captionState.LabelText = ResourceStrings.GetString2(306925);
            captionState.ShowLabelToolTips = true;
            captionState.LabelToolTip = "";
            captionState.LabelUseMnemonic = false;
            captionState.BadgeVisible = false;
            captionState.Location = new System.Drawing.Point(461, 219);
            captionState.Name = ResourceStrings.GetString2(306948);
            captionState.Size = new System.Drawing.Size(87, 26);
            captionState.TabIndex = 43;
            captionState.TabStop = false;
            // 
            // captionCity
            // 
            captionCity.LabelText = ResourceStrings.GetString2(193156);
            captionCity.ShowLabelToolTips = true;
            captionCity.LabelToolTip = "";
            captionCity.LabelUseMnemonic = false;
            captionCity.BadgeVisible = false;
            captionCity.Location = new System.Drawing.Point(461, 245);
            captionCity.Name = ResourceStrings.GetString2(306993);
            captionCity.Size = new System.Drawing.Size(87, 26);
            captionCity.TabIndex = 44;
            captionCity.TabStop = false;
            // 
            // captionZipCodeExtra
            // 
            captionZipCodeExtra.LabelText = ResourceStrings.GetString2(307038);
            captionZipCodeExtra.ShowLabelToolTips = true;
            captionZipCodeExtra.LabelToolTip = "";
            captionZipCodeExtra.LabelUseMnemonic = false;
            captionZipCodeExtra.BadgeVisible = false;
            captionZipCodeExtra.Location = new System.Drawing.Point(674, 245);
            captionZipCodeExtra.Name = ResourceStrings.GetString2(307059);
            captionZipCodeExtra.Size = new System.Drawing.Size(79, 26);
            captionZipCodeExtra.TabIndex = 45;
            captionZipCodeExtra.TabStop = false;
            // 
            // addressControl
            // 
            addressControl.Address = "";
            addressControl.Caption = "";
            addressControl.CityLabel = "";
            addressControl.CountryLabel = "";
            addressControl.IgnoredOnSearch = false;
            addressControl.Location = new System.Drawing.Point(456, 5);
            addressControl.Name = ResourceStrings.GetString2(286500);
            addressControl.ShowStarAddress = false;
            addressControl.Size = new System.Drawing.Size(425, 133);
            addressControl.StateLabel = "";
            addressControl.TabIndex = 15;
            addressControl.UseDefaultCountry = false;
            addressControl.ZipCodeExtra = "";
            addressControl.ZipCodeLabel = "";
            // 
            // birthDateAge
            // 
            birthDateAge.Location = new System.Drawing.Point(301, 190);
            birthDateAge.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            birthDateAge.Name = ResourceStrings.GetString2(307104);
            birthDateAge.ShowAge = true;
            birthDateAge.Size = new System.Drawing.Size(152, 20);
            birthDateAge.TabIndex = 9;
            birthDateAge.Value = null;
            // 
            // startDateEdit
            // 
            startDateEdit.EditValue = null;
            startDateEdit.Location = new System.Drawing.Point(535, 242);
            startDateEdit.Name = ResourceStrings.GetString2(307137);
            startDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            startDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startDateEdit.Size = new System.Drawing.Size(118, 20);
            startDateEdit.TabIndex = 20;
            // 
            // genderCombo
            // 
            genderCombo.Location = new System.Drawing.Point(301, 138);
            genderCombo.Name = ResourceStrings.GetString2(307170);
            genderCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            genderCombo.Size = new System.Drawing.Size(133, 20);
            genderCombo.TabIndex = 6;
            // 
            // activeCheckBox
            // 
            activeCheckBox.Location = new System.Drawing.Point(88, 242);
            activeCheckBox.Name = ResourceStrings.GetString2(307189);
            activeCheckBox.Properties.Caption = ResourceStrings.GetString2(307212);
            activeCheckBox.Size = new System.Drawing.Size(118, 19);
            activeCheckBox.TabIndex = 12;
            // 
            // maxOnlineUsersEdit
            // 
            maxOnlineUsersEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            maxOnlineUsersEdit.Location = new System.Drawing.Point(315, 8);
            maxOnlineUsersEdit.Name = ResourceStrings.GetString2(307247);
            maxOnlineUsersEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            maxOnlineUsersEdit.Properties.ReadOnly = true;
            maxOnlineUsersEdit.SaveLiteral = true;
            maxOnlineUsersEdit.Size = new System.Drawing.Size(119, 20);
            maxOnlineUsersEdit.TabIndex = 52;
            // 
            // codeEdit
            // 
            codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            codeEdit.Location = new System.Drawing.Point(88, 34);
            codeEdit.Name = ResourceStrings.GetString2(183360);
            codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeEdit.SaveLiteral = true;
            codeEdit.Size = new System.Drawing.Size(346, 20);
            codeEdit.TabIndex = 0;
            // 
            // emailEdit
            // 
            emailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            emailEdit.Location = new System.Drawing.Point(88, 60);
            emailEdit.Name = ResourceStrings.GetString2(286435);
            emailEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            emailEdit.SaveLiteral = true;
            emailEdit.Size = new System.Drawing.Size(346, 20);
            emailEdit.TabIndex = 1;
            // 
            // firstNameEdit
            // 
            firstNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            firstNameEdit.Location = new System.Drawing.Point(88, 86);
            firstNameEdit.Name = ResourceStrings.GetString2(286561);
            firstNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            firstNameEdit.SaveLiteral = true;
            firstNameEdit.Size = new System.Drawing.Size(346, 20);
            firstNameEdit.TabIndex = 2;
            // 
            // middleNameEdit
            // 
            middleNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            middleNameEdit.Location = new System.Drawing.Point(88, 112);
            middleNameEdit.Name = ResourceStrings.GetString2(286458);
            middleNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            middleNameEdit.SaveLiteral = true;
            middleNameEdit.Size = new System.Drawing.Size(119, 20);
            middleNameEdit.TabIndex = 3;
            // 
            // codeEdit2
            // 
            codeEdit2.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            codeEdit2.Location = new System.Drawing.Point(301, 112);
            codeEdit2.Name = ResourceStrings.GetString2(307286);
            codeEdit2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeEdit2.SaveLiteral = true;
            codeEdit2.Size = new System.Drawing.Size(133, 20);
            codeEdit2.TabIndex = 4;
            // 
            // nickNameEdit
            // 
            nickNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            nickNameEdit.Location = new System.Drawing.Point(88, 138);
            nickNameEdit.Name = ResourceStrings.GetString2(307309);
            nickNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            nickNameEdit.SaveLiteral = true;
            nickNameEdit.Size = new System.Drawing.Size(119, 20);
            nickNameEdit.TabIndex = 5;
            // 
            // credentialsEdit
            // 
            credentialsEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            credentialsEdit.Location = new System.Drawing.Point(88, 164);
            credentialsEdit.Name = ResourceStrings.GetString2(289190);
            credentialsEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            credentialsEdit.SaveLiteral = true;
            credentialsEdit.Size = new System.Drawing.Size(346, 20);
            credentialsEdit.TabIndex = 7;
            // 
            // faxEdit
            // 
            faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            faxEdit.Location = new System.Drawing.Point(88, 190);
            faxEdit.Name = ResourceStrings.GetString2(307332);
            faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            faxEdit.SaveLiteral = true;
            faxEdit.Size = new System.Drawing.Size(119, 20);
            faxEdit.TabIndex = 8;
            // 
            // salaryEdit
            // 
            salaryEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            salaryEdit.Location = new System.Drawing.Point(88, 216);
            salaryEdit.Name = ResourceStrings.GetString2(307355);
            salaryEdit.Properties.Appearance.Options.UseTextOptions = true;
            salaryEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            salaryEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            salaryEdit.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(283272);
            salaryEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            salaryEdit.Properties.EditFormat.FormatString = ResourceStrings.GetString2(283272);
            salaryEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            salaryEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
            salaryEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            salaryEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            salaryEdit.SaveLiteral = true;
            salaryEdit.Size = new System.Drawing.Size(119, 20);
            salaryEdit.TabIndex = 10;
            // 
            // notesEdit
            // 
            notesEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            notesEdit.Location = new System.Drawing.Point(301, 216);
            notesEdit.Name = ResourceStrings.GetString2(307374);
            notesEdit.Properties.Appearance.Options.UseTextOptions = true;
            notesEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            notesEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            notesEdit.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(283272);
            notesEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            notesEdit.Properties.EditFormat.FormatString = ResourceStrings.GetString2(283272);
            notesEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            notesEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
            notesEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            notesEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            notesEdit.SaveLiteral = true;
            notesEdit.Size = new System.Drawing.Size(133, 20);
            notesEdit.TabIndex = 11;
            // 
            // availabilityEditor
            // 
            availabilityEditor.DesignTimeElementType = null;
            availabilityEditor.SelectedId = null;
            availabilityEditor.IgnoredOnSearch = false;
            availabilityEditor.Location = new System.Drawing.Point(88, 269);
            availabilityEditor.MaximumSize = new System.Drawing.Size(1000, 22);
            availabilityEditor.MinimumSize = new System.Drawing.Size(100, 22);
            availabilityEditor.Name = ResourceStrings.GetString2(307395);
            availabilityEditor.Size = new System.Drawing.Size(346, 22);
            availabilityEditor.TabIndex = 13;
            availabilityEditor.ToolTipText = "";
            // 
            // departmentLookup
            // 
            departmentLookup.DesignTimeElementType = null;
            departmentLookup.SelectedId = null;
            departmentLookup.IgnoredOnSearch = false;
            departmentLookup.Location = new System.Drawing.Point(88, 298);
            departmentLookup.MaximumSize = new System.Drawing.Size(1000, 22);
            departmentLookup.MinimumSize = new System.Drawing.Size(100, 22);
            departmentLookup.Name = ResourceStrings.GetString2(307426);
            departmentLookup.Size = new System.Drawing.Size(346, 22);
            departmentLookup.TabIndex = 14;
            departmentLookup.ToolTipText = "";
            // 
            // phoneEdit
            // 
            phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            phoneEdit.Location = new System.Drawing.Point(535, 164);
            phoneEdit.Name = ResourceStrings.GetString2(148694);
            phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            phoneEdit.Properties.Mask.SaveLiteral = false;
            phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            phoneEdit.SaveLiteral = false;
            phoneEdit.Size = new System.Drawing.Size(118, 20);
            phoneEdit.TabIndex = 16;
            // 
            // mobileEdit
            // 
            mobileEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            mobileEdit.Location = new System.Drawing.Point(744, 164);
            mobileEdit.Name = ResourceStrings.GetString2(286529);
            mobileEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            mobileEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            mobileEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            mobileEdit.Properties.Mask.SaveLiteral = false;
            mobileEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            mobileEdit.SaveLiteral = false;
            mobileEdit.Size = new System.Drawing.Size(109, 20);
            mobileEdit.TabIndex = 17;
            // 
            // emailEdit2
            // 
            emailEdit2.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;
            emailEdit2.Location = new System.Drawing.Point(535, 190);
            emailEdit2.Name = ResourceStrings.GetString2(148724);
            emailEdit2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            emailEdit2.Properties.Mask.EditMask = ResourceStrings.GetString2(192518);
            emailEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            emailEdit2.SaveLiteral = true;
            emailEdit2.Size = new System.Drawing.Size(318, 20);
            emailEdit2.TabIndex = 18;
            // 
            // cityEdit
            // 
            cityEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            cityEdit.Location = new System.Drawing.Point(535, 216);
            cityEdit.Name = ResourceStrings.GetString2(307461);
            cityEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            cityEdit.SaveLiteral = true;
            cityEdit.Size = new System.Drawing.Size(318, 20);
            cityEdit.TabIndex = 19;
            // 
            // endDateEdit
            // 
            endDateEdit.EditValue = null;
            endDateEdit.Location = new System.Drawing.Point(744, 242);
            endDateEdit.Name = ResourceStrings.GetString2(307476);
            endDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            endDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            endDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            endDateEdit.Size = new System.Drawing.Size(109, 20);
            endDateEdit.TabIndex = 21;
            // 
            // saveButton
            // 
            saveButton.Location = new System.Drawing.Point(887, 8);
            saveButton.Name = ResourceStrings.GetString2(307519);
            saveButton.Size = new System.Drawing.Size(89, 23);
            saveButton.TabIndex = 22;
            saveButton.Text = ResourceStrings.GetString2(307550);
            saveButton.Click += (sender, args) => LoadBusinessHours();
            // 
            // cancelButton
            // 
            cancelButton.ImageOptions.Image = LIS.Properties.Resources.Access;
            cancelButton.Location = new System.Drawing.Point(887, 64);
            cancelButton.Name = ResourceStrings.GetString2(307575);
            cancelButton.Size = new System.Drawing.Size(89, 23);
            cancelButton.TabIndex = 24;
            cancelButton.Text = ResourceStrings.GetString2(144834);
            cancelButton.Click += new System.EventHandler(OnProcessRequested);
            // 
            // clientsButton
            // 
            clientsButton.ButtonText = ResourceStrings.GetString2(17756);
            clientsButton.Location = new System.Drawing.Point(887, 34);
            clientsButton.Name = ResourceStrings.GetString2(163903);
            clientsButton.SelectedAmount = 0;
            clientsButton.Size = new System.Drawing.Size(104, 28);
            clientsButton.TabIndex = 23;
            clientsButton.TotalAmount = 0;
            // 
            // commentsPanel
            // 
            commentsPanel.ButtonText = ResourceStrings.GetString2(17804);
            commentsPanel.Location = new System.Drawing.Point(887, 120);
            commentsPanel.Name = ResourceStrings.GetString2(148343);
            commentsPanel.Size = new System.Drawing.Size(104, 23);
            commentsPanel.TabIndex = 26;
            commentsPanel.UseAsyncLoad = false;
            // 
            // refreshButton
            // 
            refreshButton.ImageOptions.Image = LIS.Properties.Resources.LockOpen;
            refreshButton.Location = new System.Drawing.Point(887, 92);
            refreshButton.Name = ResourceStrings.GetString2(307598);
            refreshButton.Size = new System.Drawing.Size(89, 23);
            refreshButton.TabIndex = 53;
            refreshButton.Text = ResourceStrings.GetString2(209340);
            // 
            // EmployeeDetailsForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1079, 657);
            IconOptions.Icon = (System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(307629)));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(1113, 3000);
            MinimumSize = new System.Drawing.Size(1113, 719);
            Name = ResourceStrings.GetString2(307688);
            Text = ResourceStrings.GetString2(17924);
            ((System.ComponentModel.ISupportInitialize)(topPanel)).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridPanel)).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightPanel)).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(toolbarPanel)).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(statusPanel)).EndInit();
            statusPanel.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(startDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(startDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(genderCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(activeCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(maxOnlineUsersEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emailEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(firstNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(middleNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nickNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(credentialsEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(salaryEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(notesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mobileEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emailEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cityEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(endDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(endDateEdit.Properties)).EndInit();
            ResumeLayout(false);
        }

    }
}
