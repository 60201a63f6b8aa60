namespace LIS.Express.Controls.ExpressOrderRequisitionHeader
{
    partial class ExpressOrderRequisitionHeader
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _CancellationReasonForm?.Dispose();
            }

            if (_DiagnosisOrderAlerts != null)
            {
                _DiagnosisOrderAlerts?.Clear();
                _DiagnosisOrderAlerts = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SimpleButtonCommunicationAlert = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButtonAlert = new DevExpress.XtraEditors.SimpleButton();
            this.LabelRatingClient = new DevExpress.XtraEditors.RatingControl();
            this.PrimaryPhysician = new App.Billing.LabeledStatusBox();
            this.LabelClientRatingTitle = new App.Billing.LabeledStatusBox();
            this.DateOfBirth = new App.Billing.LabeledStatusBox();
            this.LabelRoomTitle = new App.Billing.LabeledStatusBox();
            this.Age = new App.Billing.LabeledStatusBox();
            this.LabelDateofBirthTitle = new App.Billing.LabeledStatusBox();
            this.PatientGender = new App.Billing.LabeledStatusBox();
            this.LabelGenderTitle = new App.Billing.LabeledStatusBox();
            this.Unit = new App.Billing.LabeledStatusBox();
            this.LabelPatientId = new App.Billing.LabeledStatusBox();
            this.Bed = new App.Billing.LabeledStatusBox();
            this.LabelPatientFirstName = new App.Billing.LabeledStatusBox();
            this.Room = new App.Billing.LabeledStatusBox();
            this.LabelPatientLastName = new App.Billing.LabeledStatusBox();
            this.LabelPatientFullName = new App.Billing.LabeledStatusBox();
            this.LabelPatientTitle = new App.Billing.LabeledStatusBox();
            this.LabelClientName = new App.Billing.LabeledStatusBox();
            this.LabelClientTitle = new App.Billing.LabeledStatusBox();
            this.ClientCode = new App.Billing.LabeledStatusBox();
            this.LabelPatientCode = new App.Billing.LabeledStatusBox();
            this.BtnEditPatient = new DevExpress.XtraEditors.SimpleButton();
            this.BtnEditClient = new DevExpress.XtraEditors.SimpleButton();
            this.LabelOrderTitle = new App.Billing.LabeledStatusBox();
            this.LabelBillingTitle = new App.Billing.LabeledStatusBox();
            this.LabelOrderStatus = new App.Billing.LabeledStatusBox();
            this.LabelBillingStatus = new App.Billing.LabeledStatusBox();
            this.SimpleButtonStatus = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButtonBillingStatus = new DevExpress.XtraEditors.SimpleButton();
            this.LayoutControlStatus = new DevExpress.XtraEditors.GroupControl();
            this.BtnDiagnosisDetail = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.LabelRatingClient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlStatus)).BeginInit();
            this.LayoutControlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // SimpleButtonCommunicationAlert
            // 
            this.SimpleButtonCommunicationAlert.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SimpleButtonCommunicationAlert.ImageOptions.Image = global::LIS.Properties.Resources.Light_Bell;
            this.SimpleButtonCommunicationAlert.Location = new System.Drawing.Point(184, 10);
            this.SimpleButtonCommunicationAlert.Name = "SimpleButtonCommunicationAlert";
            this.SimpleButtonCommunicationAlert.Size = new System.Drawing.Size(24, 15);
            this.SimpleButtonCommunicationAlert.TabIndex = 18;
            // 
            // SimpleButtonAlert
            // 
            this.SimpleButtonAlert.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SimpleButtonAlert.ImageOptions.Image = global::LIS.Properties.Resources.Light_Bell;
            this.SimpleButtonAlert.Location = new System.Drawing.Point(214, 61);
            this.SimpleButtonAlert.Name = "SimpleButtonAlert";
            this.SimpleButtonAlert.Size = new System.Drawing.Size(24, 15);
            this.SimpleButtonAlert.TabIndex = 20;
            // 
            // LabelRatingClient
            // 
            this.LabelRatingClient.Enabled = false;
            this.LabelRatingClient.Location = new System.Drawing.Point(212, 10);
            this.LabelRatingClient.Name = "LabelRatingClient";
            this.LabelRatingClient.Rating = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LabelRatingClient.Size = new System.Drawing.Size(87, 16);
            this.LabelRatingClient.TabIndex = 21;
            this.LabelRatingClient.Text = "0";
            // 
            // PrimaryPhysician
            // 
            this.PrimaryPhysician.LabelText = "Provider";
            this.PrimaryPhysician.Location = new System.Drawing.Point(470, 130);
            this.PrimaryPhysician.Name = "PrimaryPhysician";
            this.PrimaryPhysician.BadgeVisible = false;
            this.PrimaryPhysician.Size = new System.Drawing.Size(177, 26);
            this.PrimaryPhysician.TabIndex = 17;
            this.PrimaryPhysician.TabStop = false;
            // 
            // LabelClientRatingTitle
            // 
            this.LabelClientRatingTitle.LabelText = "Rating:";
            this.LabelClientRatingTitle.Location = new System.Drawing.Point(470, 109);
            this.LabelClientRatingTitle.Name = "LabelClientRatingTitle";
            this.LabelClientRatingTitle.BadgeVisible = false;
            this.LabelClientRatingTitle.Size = new System.Drawing.Size(164, 26);
            this.LabelClientRatingTitle.TabIndex = 16;
            this.LabelClientRatingTitle.TabStop = false;
            // 
            // DateOfBirth
            // 
            this.DateOfBirth.LabelText = "Provider";
            this.DateOfBirth.Location = new System.Drawing.Point(470, 82);
            this.DateOfBirth.Name = "DateOfBirth";
            this.DateOfBirth.BadgeVisible = false;
            this.DateOfBirth.Size = new System.Drawing.Size(103, 26);
            this.DateOfBirth.TabIndex = 15;
            this.DateOfBirth.TabStop = false;
            // 
            // LabelRoomTitle
            // 
            this.LabelRoomTitle.LabelText = "Room/ward :";
            this.LabelRoomTitle.Location = new System.Drawing.Point(470, 61);
            this.LabelRoomTitle.Name = "LabelRoomTitle";
            this.LabelRoomTitle.BadgeVisible = false;
            this.LabelRoomTitle.Size = new System.Drawing.Size(112, 26);
            this.LabelRoomTitle.TabIndex = 14;
            this.LabelRoomTitle.TabStop = false;
            // 
            // Age
            // 
            this.Age.LabelText = "Provider";
            this.Age.Location = new System.Drawing.Point(367, 82);
            this.Age.Name = "Age";
            this.Age.BadgeVisible = false;
            this.Age.Size = new System.Drawing.Size(97, 26);
            this.Age.TabIndex = 13;
            this.Age.TabStop = false;
            // 
            // LabelDateofBirthTitle
            // 
            this.LabelDateofBirthTitle.LabelText = "Age:";
            this.LabelDateofBirthTitle.Location = new System.Drawing.Point(367, 61);
            this.LabelDateofBirthTitle.Name = "LabelDateofBirthTitle";
            this.LabelDateofBirthTitle.BadgeVisible = false;
            this.LabelDateofBirthTitle.Size = new System.Drawing.Size(43, 26);
            this.LabelDateofBirthTitle.TabIndex = 12;
            this.LabelDateofBirthTitle.TabStop = false;
            // 
            // PatientGender
            // 
            this.PatientGender.LabelText = "Provider";
            this.PatientGender.Location = new System.Drawing.Point(294, 82);
            this.PatientGender.Name = "PatientGender";
            this.PatientGender.BadgeVisible = false;
            this.PatientGender.Size = new System.Drawing.Size(67, 26);
            this.PatientGender.TabIndex = 11;
            this.PatientGender.TabStop = false;
            // 
            // LabelGenderTitle
            // 
            this.LabelGenderTitle.LabelText = "DoB:";
            this.LabelGenderTitle.Location = new System.Drawing.Point(294, 61);
            this.LabelGenderTitle.Name = "LabelGenderTitle";
            this.LabelGenderTitle.BadgeVisible = false;
            this.LabelGenderTitle.Size = new System.Drawing.Size(67, 26);
            this.LabelGenderTitle.TabIndex = 10;
            this.LabelGenderTitle.TabStop = false;
            // 
            // Unit
            // 
            this.Unit.LabelText = "Provider";
            this.Unit.Location = new System.Drawing.Point(217, 130);
            this.Unit.Name = "Unit";
            this.Unit.BadgeVisible = false;
            this.Unit.Size = new System.Drawing.Size(170, 26);
            this.Unit.TabIndex = 9;
            this.Unit.TabStop = false;
            // 
            // LabelPatientId
            // 
            this.LabelPatientId.LabelText = "Primary phys";
            this.LabelPatientId.Location = new System.Drawing.Point(217, 109);
            this.LabelPatientId.Name = "LabelPatientId";
            this.LabelPatientId.BadgeVisible = false;
            this.LabelPatientId.Size = new System.Drawing.Size(43, 26);
            this.LabelPatientId.TabIndex = 8;
            this.LabelPatientId.TabStop = false;
            // 
            // Bed
            // 
            this.Bed.LabelText = "Provider";
            this.Bed.Location = new System.Drawing.Point(107, 130);
            this.Bed.Name = "Bed";
            this.Bed.BadgeVisible = false;
            this.Bed.Size = new System.Drawing.Size(99, 26);
            this.Bed.TabIndex = 7;
            this.Bed.TabStop = false;
            // 
            // LabelPatientFirstName
            // 
            this.LabelPatientFirstName.LabelText = "MRN:";
            this.LabelPatientFirstName.Location = new System.Drawing.Point(107, 109);
            this.LabelPatientFirstName.Name = "LabelPatientFirstName";
            this.LabelPatientFirstName.BadgeVisible = false;
            this.LabelPatientFirstName.Size = new System.Drawing.Size(55, 26);
            this.LabelPatientFirstName.TabIndex = 6;
            this.LabelPatientFirstName.TabStop = false;
            // 
            // Room
            // 
            this.Room.LabelText = "Provider";
            this.Room.Location = new System.Drawing.Point(8, 130);
            this.Room.Name = "Room";
            this.Room.BadgeVisible = false;
            this.Room.Size = new System.Drawing.Size(93, 26);
            this.Room.TabIndex = 5;
            this.Room.TabStop = false;
            // 
            // LabelPatientLastName
            // 
            this.LabelPatientLastName.LabelText = "Client:";
            this.LabelPatientLastName.Location = new System.Drawing.Point(8, 109);
            this.LabelPatientLastName.Name = "LabelPatientLastName";
            this.LabelPatientLastName.BadgeVisible = false;
            this.LabelPatientLastName.Size = new System.Drawing.Size(65, 26);
            this.LabelPatientLastName.TabIndex = 4;
            this.LabelPatientLastName.TabStop = false;
            // 
            // LabelPatientFullName
            // 
            this.LabelPatientFullName.LabelText = "Provider";
            this.LabelPatientFullName.Location = new System.Drawing.Point(8, 82);
            this.LabelPatientFullName.Name = "LabelPatientFullName";
            this.LabelPatientFullName.BadgeVisible = false;
            this.LabelPatientFullName.Size = new System.Drawing.Size(280, 26);
            this.LabelPatientFullName.TabIndex = 3;
            this.LabelPatientFullName.TabStop = false;
            // 
            // LabelPatientTitle
            // 
            this.LabelPatientTitle.LabelText = "Client Id:";
            this.LabelPatientTitle.Location = new System.Drawing.Point(8, 61);
            this.LabelPatientTitle.Name = "LabelPatientTitle";
            this.LabelPatientTitle.BadgeVisible = false;
            this.LabelPatientTitle.Size = new System.Drawing.Size(65, 26);
            this.LabelPatientTitle.TabIndex = 2;
            this.LabelPatientTitle.TabStop = false;
            // 
            // LabelClientName
            // 
            this.LabelClientName.LabelText = "Provider";
            this.LabelClientName.Location = new System.Drawing.Point(8, 29);
            this.LabelClientName.Name = "LabelClientName";
            this.LabelClientName.BadgeVisible = false;
            this.LabelClientName.Size = new System.Drawing.Size(519, 26);
            this.LabelClientName.TabIndex = 1;
            this.LabelClientName.TabStop = false;
            // 
            // LabelClientTitle
            // 
            this.LabelClientTitle.LabelText = "Client: ";
            this.LabelClientTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelClientTitle.Name = "LabelClientTitle";
            this.LabelClientTitle.BadgeVisible = false;
            this.LabelClientTitle.Size = new System.Drawing.Size(55, 26);
            this.LabelClientTitle.TabIndex = 0;
            this.LabelClientTitle.TabStop = false;
            // 
            // ClientCode
            // 
            this.ClientCode.LabelText = App.Billing.ResourceStrings.GetString2(370277);
            this.ClientCode.Location = new System.Drawing.Point(57, 7);
            this.ClientCode.Name = "ClientCode";
            this.ClientCode.BadgeVisible = false;
            this.ClientCode.Size = new System.Drawing.Size(128, 18);
            this.ClientCode.TabIndex = 22;
            this.ClientCode.TabStop = false;
            // 
            // LabelPatientCode
            // 
            this.LabelPatientCode.LabelText = App.Billing.ResourceStrings.GetString2(370277);
            this.LabelPatientCode.Location = new System.Drawing.Point(69, 61);
            this.LabelPatientCode.Name = "LabelPatientCode";
            this.LabelPatientCode.BadgeVisible = false;
            this.LabelPatientCode.Size = new System.Drawing.Size(116, 15);
            this.LabelPatientCode.TabIndex = 23;
            this.LabelPatientCode.TabStop = false;
            // 
            // BtnEditPatient
            // 
            this.BtnEditPatient.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BtnEditPatient.ImageOptions.Image = global::LIS.Properties.Resources.Edit_Ligth;
            this.BtnEditPatient.Location = new System.Drawing.Point(161, 61);
            this.BtnEditPatient.Name = "BtnEditPatient";
            this.BtnEditPatient.Size = new System.Drawing.Size(24, 15);
            this.BtnEditPatient.TabIndex = 24;
            // 
            // BtnEditClient
            // 
            this.BtnEditClient.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BtnEditClient.ImageOptions.Image = global::LIS.Properties.Resources.Edit_Ligth;
            this.BtnEditClient.Location = new System.Drawing.Point(161, 10);
            this.BtnEditClient.Name = "BtnEditClient";
            this.BtnEditClient.Size = new System.Drawing.Size(17, 16);
            this.BtnEditClient.TabIndex = 25;
            // 
            // LabelOrderTitle
            // 
            this.LabelOrderTitle.LabelText = App.Billing.ResourceStrings.GetString2(13842);
            this.LabelOrderTitle.Location = new System.Drawing.Point(10, 7);
            this.LabelOrderTitle.Name = "LabelOrderTitle";
            this.LabelOrderTitle.BadgeVisible = false;
            this.LabelOrderTitle.Size = new System.Drawing.Size(83, 16);
            this.LabelOrderTitle.TabIndex = 26;
            this.LabelOrderTitle.TabStop = false;
            // 
            // LabelBillingTitle
            // 
            this.LabelBillingTitle.LabelText = App.Billing.ResourceStrings.GetString2(171959);
            this.LabelBillingTitle.Location = new System.Drawing.Point(12, 82);
            this.LabelBillingTitle.Name = "LabelBillingTitle";
            this.LabelBillingTitle.BadgeVisible = false;
            this.LabelBillingTitle.Size = new System.Drawing.Size(83, 23);
            this.LabelBillingTitle.TabIndex = 27;
            this.LabelBillingTitle.TabStop = false;
            // 
            // LabelOrderStatus
            // 
            this.LabelOrderStatus.LabelText = "Provider";
            this.LabelOrderStatus.Location = new System.Drawing.Point(11, 20);
            this.LabelOrderStatus.Name = "LabelOrderStatus";
            this.LabelOrderStatus.BadgeVisible = false;
            this.LabelOrderStatus.Size = new System.Drawing.Size(174, 26);
            this.LabelOrderStatus.TabIndex = 28;
            this.LabelOrderStatus.TabStop = false;
            // 
            // LabelBillingStatus
            // 
            this.LabelBillingStatus.LabelText = "Provider";
            this.LabelBillingStatus.Location = new System.Drawing.Point(12, 96);
            this.LabelBillingStatus.Name = "LabelBillingStatus";
            this.LabelBillingStatus.BadgeVisible = false;
            this.LabelBillingStatus.Size = new System.Drawing.Size(174, 26);
            this.LabelBillingStatus.TabIndex = 29;
            this.LabelBillingStatus.TabStop = false;
            // 
            // SimpleButtonStatus
            // 
            this.SimpleButtonStatus.Location = new System.Drawing.Point(12, 45);
            this.SimpleButtonStatus.Name = "SimpleButtonStatus";
            this.SimpleButtonStatus.Size = new System.Drawing.Size(83, 23);
            this.SimpleButtonStatus.TabIndex = 30;
            this.SimpleButtonStatus.Text = "Rejected";
            // 
            // SimpleButtonBillingStatus
            // 
            this.SimpleButtonBillingStatus.Location = new System.Drawing.Point(12, 120);
            this.SimpleButtonBillingStatus.Name = "SimpleButtonBillingStatus";
            this.SimpleButtonBillingStatus.Size = new System.Drawing.Size(83, 23);
            this.SimpleButtonBillingStatus.TabIndex = 31;
            this.SimpleButtonBillingStatus.Text = "Cargar ya";
            // 
            // LayoutControlStatus
            // 
            this.LayoutControlStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LayoutControlStatus.Controls.Add(this.BtnDiagnosisDetail);
            this.LayoutControlStatus.Controls.Add(this.SimpleButtonBillingStatus);
            this.LayoutControlStatus.Controls.Add(this.SimpleButtonStatus);
            this.LayoutControlStatus.Controls.Add(this.LabelOrderTitle);
            this.LayoutControlStatus.Controls.Add(this.LabelOrderStatus);
            this.LayoutControlStatus.Controls.Add(this.LabelBillingStatus);
            this.LayoutControlStatus.Controls.Add(this.LabelBillingTitle);
            this.LayoutControlStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.LayoutControlStatus.Location = new System.Drawing.Point(624, 0);
            this.LayoutControlStatus.Name = "LayoutControlStatus";
            this.LayoutControlStatus.Size = new System.Drawing.Size(187, 169);
            this.LayoutControlStatus.TabIndex = 32;
            this.LayoutControlStatus.Text = "Status";
            // 
            // BtnDiagnosisDetail
            // 
            this.BtnDiagnosisDetail.ButtonStyle= DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BtnDiagnosisDetail.ImageOptions.Image = global::LIS.Properties.Resources.edit_oclimg16;
            this.BtnDiagnosisDetail.Location = new System.Drawing.Point(93, 20);
            this.BtnDiagnosisDetail.Name = "BtnDiagnosisDetail";
            this.BtnDiagnosisDetail.Size = new System.Drawing.Size(19, 15);
            this.BtnDiagnosisDetail.TabIndex = 33;
            // 
            // SimpleButtonRefresh
            // 
            this.SimpleButtonRefresh.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SimpleButtonRefresh.ImageOptions.Image = global::LIS.Properties.Resources.refresh_16;
            this.SimpleButtonRefresh.Location = new System.Drawing.Point(184, 61);
            this.SimpleButtonRefresh.Name = "SimpleButtonRefresh";
            this.SimpleButtonRefresh.Size = new System.Drawing.Size(24, 16);
            this.SimpleButtonRefresh.TabIndex = 33;
            this.SimpleButtonRefresh.ToolTip = "Recargar paciente";
            this.SimpleButtonRefresh.Click += new System.EventHandler(this.BtnRefreshHeader_OnButtonClick);
            this.SimpleButtonRefresh.MouseEnter += new System.EventHandler(this.BtnRefreshHeader_MouseEnter);
            this.SimpleButtonRefresh.MouseLeave += new System.EventHandler(this.BtnRefreshHeader_MouseLeave);
            // 
            // ExpressOrderRequisitionHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SimpleButtonRefresh);
            this.Controls.Add(this.LayoutControlStatus);
            this.Controls.Add(this.BtnEditClient);
            this.Controls.Add(this.BtnEditPatient);
            this.Controls.Add(this.LabelPatientCode);
            this.Controls.Add(this.ClientCode);
            this.Controls.Add(this.LabelRatingClient);
            this.Controls.Add(this.SimpleButtonAlert);
            this.Controls.Add(this.SimpleButtonCommunicationAlert);
            this.Controls.Add(this.PrimaryPhysician);
            this.Controls.Add(this.LabelClientRatingTitle);
            this.Controls.Add(this.DateOfBirth);
            this.Controls.Add(this.LabelRoomTitle);
            this.Controls.Add(this.Age);
            this.Controls.Add(this.LabelDateofBirthTitle);
            this.Controls.Add(this.PatientGender);
            this.Controls.Add(this.LabelGenderTitle);
            this.Controls.Add(this.Unit);
            this.Controls.Add(this.LabelPatientId);
            this.Controls.Add(this.Bed);
            this.Controls.Add(this.LabelPatientFirstName);
            this.Controls.Add(this.Room);
            this.Controls.Add(this.LabelPatientLastName);
            this.Controls.Add(this.LabelPatientFullName);
            this.Controls.Add(this.LabelPatientTitle);
            this.Controls.Add(this.LabelClientName);
            this.Controls.Add(this.LabelClientTitle);
            this.Name = "ExpressOrderRequisitionHeader";
            this.Size = new System.Drawing.Size(811, 169);
            ((System.ComponentModel.ISupportInitialize)(this.LabelRatingClient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlStatus)).EndInit();
            this.LayoutControlStatus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private App.Billing.LabeledStatusBox PrimaryPhysician;
        private App.Billing.LabeledStatusBox LabelClientRatingTitle;
        private App.Billing.LabeledStatusBox DateOfBirth;
        private App.Billing.LabeledStatusBox LabelRoomTitle;
        private App.Billing.LabeledStatusBox Age;
        private App.Billing.LabeledStatusBox LabelDateofBirthTitle;
        private App.Billing.LabeledStatusBox PatientGender;
        private App.Billing.LabeledStatusBox LabelGenderTitle;
        private App.Billing.LabeledStatusBox Unit;
        private App.Billing.LabeledStatusBox LabelPatientId;
        private App.Billing.LabeledStatusBox Bed;
        private App.Billing.LabeledStatusBox LabelPatientFirstName;
        private App.Billing.LabeledStatusBox Room;
        private App.Billing.LabeledStatusBox LabelPatientLastName;
        private App.Billing.LabeledStatusBox LabelPatientFullName;
        private App.Billing.LabeledStatusBox LabelPatientTitle;
        private App.Billing.LabeledStatusBox LabelClientName;
        private App.Billing.LabeledStatusBox LabelClientTitle;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonCommunicationAlert;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonAlert;
        private DevExpress.XtraEditors.RatingControl LabelRatingClient;
        private App.Billing.LabeledStatusBox ClientCode;
        private App.Billing.LabeledStatusBox LabelPatientCode;
        private DevExpress.XtraEditors.SimpleButton BtnEditPatient;
        private DevExpress.XtraEditors.SimpleButton BtnEditClient;
        private App.Billing.LabeledStatusBox LabelOrderTitle;
        private App.Billing.LabeledStatusBox LabelBillingTitle;
        private App.Billing.LabeledStatusBox LabelOrderStatus;
        private App.Billing.LabeledStatusBox LabelBillingStatus;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonStatus;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonBillingStatus;
        private DevExpress.XtraEditors.GroupControl LayoutControlStatus;
        private DevExpress.XtraEditors.SimpleButton BtnDiagnosisDetail;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonRefresh;
        #endregion
    }
}
