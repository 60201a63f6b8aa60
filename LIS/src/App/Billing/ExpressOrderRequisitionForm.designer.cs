using System;
using System.ComponentModel;

namespace App.Billing
{
	internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
	{
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpressOrderRequisitionForm));
			separatorLine = new DevExpress.XtraEditors.SeparatorControl();
			saveButton = new DevExpress.XtraEditors.SimpleButton();
			cancelButton = new DevExpress.XtraEditors.SimpleButton();
			requisitionHeader = new LIS.Express.Controls.ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader();
			mainTabControl = new DevExpress.XtraTab.XtraTabControl();
			generalTab = new DevExpress.XtraTab.XtraTabPage();
			urgentCheckBox = new DevExpress.XtraEditors.CheckEdit();
			physicianList = new LookupSelectorControl();
			testsTree = new TestTreeControl();
			requisitionGrid = new TestPickerControl();
			busyState = new DateTimeSelector();
			statusLabel = new DevExpress.XtraEditors.LabelControl();
			clinicalInfoComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			clinicalInfoLabel = new DevExpress.XtraEditors.LabelControl();
			priorityComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			priorityLabel = new DevExpress.XtraEditors.LabelControl();
			testsTab = new DevExpress.XtraTab.XtraTabPage();
			specimensTab = new DevExpress.XtraTab.XtraTabPage();
			detailTabControl = new DevExpress.XtraTab.XtraTabControl();
			historyTab = new DevExpress.XtraTab.XtraTabPage();
			alertsTab = new DevExpress.XtraTab.XtraTabPage();
			diagnosisTab = new DevExpress.XtraTab.XtraTabPage();
			insuranceTab = new DevExpress.XtraTab.XtraTabPage();
			documentsTab = new DevExpress.XtraTab.XtraTabPage();
			billingTab = new DevExpress.XtraTab.XtraTabPage();
			labelsTab = new DevExpress.XtraTab.XtraTabPage();
			patientFinder = new LIS.Express.Controls.ExpressPatientFinder.ExpressPatientFinder();
			backWithHistory = new LIS.Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory();
			closeButton = new DevExpress.XtraEditors.SimpleButton();
			payerAlertLabel = new DevExpress.XtraEditors.LabelControl();
			orderAlertLabel = new DevExpress.XtraEditors.LabelControl();
			payerAlertButton = new DevExpress.XtraEditors.SimpleButton();
			orderAlertButton = new DevExpress.XtraEditors.SimpleButton();
			resultsTab = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
			((System.ComponentModel.ISupportInitialize)separatorLine).BeginInit();
			((System.ComponentModel.ISupportInitialize)mainTabControl).BeginInit();
			mainTabControl.SuspendLayout();
			generalTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)urgentCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)clinicalInfoComboBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)priorityComboBox.Properties).BeginInit();
			specimensTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)detailTabControl).BeginInit();
			detailTabControl.SuspendLayout();
			SuspendLayout();
			// 
			// HeaderPanel
			// 
			((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)HeaderPanel).Size = new System.Drawing.Size(990, 4);
			// 
			// separatorLine
			// 
			separatorLine.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			((System.Windows.Forms.Control)separatorLine).Location = new System.Drawing.Point(881, 3);
			((System.Windows.Forms.Control)separatorLine).Name = "separatorControl3";
			((System.Windows.Forms.Control)separatorLine).Size = new System.Drawing.Size(25, 172);
			((System.Windows.Forms.Control)separatorLine).TabIndex = 3;
			// 
			// saveButton
			// 
			((System.Windows.Forms.Control)saveButton).Enabled = false;
			((DevExpress.Utils.ImageOptions)saveButton.ImageOptions).Image = ((System.Drawing.Image)(LIS.Properties.Resources.Add));
			((System.Windows.Forms.Control)saveButton).Location = new System.Drawing.Point(904, 13);
			((System.Windows.Forms.Control)saveButton).Name = "simpleButtonAdd";
			((System.Windows.Forms.Control)saveButton).Size = new System.Drawing.Size(83, 23);
			((System.Windows.Forms.Control)saveButton).TabIndex = 4;
			((System.Windows.Forms.Control)saveButton).Text = "NEW ORDER";
			// 
			// cancelButton
			// 
			((DevExpress.Utils.ImageOptions)cancelButton.ImageOptions).Image = ((System.Drawing.Image)(LIS.Properties.Resources.reset_oclimg16));
			((System.Windows.Forms.Control)cancelButton).Location = new System.Drawing.Point(904, 42);
			((System.Windows.Forms.Control)cancelButton).Name = "simpleButtonReset";
			((System.Windows.Forms.Control)cancelButton).Size = new System.Drawing.Size(83, 23);
			((System.Windows.Forms.Control)cancelButton).TabIndex = 5;
			((System.Windows.Forms.Control)cancelButton).Text = "RESET";
			// 
			// requisitionHeader
			// 
			((System.Windows.Forms.Control)requisitionHeader).Location = new System.Drawing.Point(0, 13);
			((System.Windows.Forms.Control)requisitionHeader).Name = "expressOrderRequisitionHeader1";
			((System.Windows.Forms.Control)requisitionHeader).Size = new System.Drawing.Size(889, 169);
			((System.Windows.Forms.Control)requisitionHeader).TabIndex = 6;
			((System.Windows.Forms.Control)requisitionHeader).TabStop = false;
			// 
			// mainTabControl
			// 
			((System.Windows.Forms.Control)mainTabControl).Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			((System.Windows.Forms.Control)mainTabControl).Location = new System.Drawing.Point(0, 181);
			((System.Windows.Forms.Control)mainTabControl).Name = "xtraTabControlMain";
			mainTabControl.SelectedTabPage = generalTab;
			((System.Windows.Forms.Control)mainTabControl).Size = new System.Drawing.Size(990, 466);
			((System.Windows.Forms.Control)mainTabControl).TabIndex = 7;
			mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				generalTab,
				testsTab,
				specimensTab,
				diagnosisTab,
				insuranceTab,
				documentsTab,
				billingTab,
				labelsTab });
			// 
			// generalTab
			// 
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)urgentCheckBox);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)physicianList);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)testsTree);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)requisitionGrid);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)busyState);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)statusLabel);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)clinicalInfoComboBox);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)clinicalInfoLabel);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)priorityComboBox);
			((System.Windows.Forms.Control)generalTab).Controls.Add((System.Windows.Forms.Control)priorityLabel);
			((System.Windows.Forms.Control)generalTab).Name = "xTabPageOrderHeader";
			generalTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)generalTab).Text = "ORDER HEADER";
			// 
			// urgentCheckBox
			// 
			((System.Windows.Forms.Control)urgentCheckBox).Location = new System.Drawing.Point(6, 134);
			((System.Windows.Forms.Control)urgentCheckBox).Name = "c_CheckDemoGraphicRule";
			((DevExpress.XtraEditors.Repository.RepositoryItem)urgentCheckBox.Properties).Appearance.FontSizeDelta = 1;
			((DevExpress.XtraEditors.Repository.RepositoryItem)urgentCheckBox.Properties).Appearance.Options.UseFont = true;
			((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)urgentCheckBox.Properties).Caption = "Check Demographic Rule";
			((System.Windows.Forms.Control)urgentCheckBox).Size = new System.Drawing.Size(222, 19);
			((System.Windows.Forms.Control)urgentCheckBox).TabIndex = 44;
			// 
			// physicianList
			// 
			((System.Windows.Forms.UserControl)physicianList).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			physicianList.Caption = "SelectedSendingFacilityConfigSattings";
			physicianList.DesignTimeElementType = null;
			((System.Windows.Forms.Control)physicianList).Location = new System.Drawing.Point(6, 210);
			((System.Windows.Forms.Control)physicianList).Name = "expressOrganizationFacilityConfigSettingsControl";
			((System.Windows.Forms.Control)physicianList).Size = new System.Drawing.Size(222, 222);
			((System.Windows.Forms.Control)physicianList).TabIndex = 43;
			physicianList.UseSelectable = false;
			physicianList.SelectionChanged += new EventHandler<CollectionChangedEventArgs>(OnPhysicianChanged);
			// 
			// testsTree
			// 
			testsTree.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			testsTree.ButtonsVisible = true;
			testsTree.ButtonsHidden = false;
			testsTree.Location = new System.Drawing.Point(234, 49);
			testsTree.Name = "expressOrderTestTreeList1";
			testsTree.ShowCheckBoxes = false;
			testsTree.Size = new System.Drawing.Size(751, 386);
			testsTree.TabIndex = 0;
			testsTree.TabStop = false;
			// 
			// requisitionGrid
			// 
			requisitionGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			requisitionGrid.Location = new System.Drawing.Point(234, 2);
			requisitionGrid.Name = "expressTestPanelWithRerun1";
			requisitionGrid.Size = new System.Drawing.Size(748, 46);
			requisitionGrid.TabIndex = 0;
			requisitionGrid.TestsSelected += new MovingRelationHandler(OnTestPicked);
			requisitionGrid.SelectionChanged += new System.EventHandler(OnSelectionChangedAsync);
			// 
			// busyState
			// 
			busyState.AllowEmptyDate = true;
			busyState.LastHourOfDay = false;
			busyState.Location = new System.Drawing.Point(6, 103);
			busyState.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			busyState.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			busyState.Name = "expressDateTimeRangeControl2";
			busyState.TimeVisible = false;
			busyState.Size = new System.Drawing.Size(222, 25);
			busyState.TabIndex = 3;
			busyState.Tag = "*DO NOT DELETE";
			// 
			// statusLabel
			// 
			((DevExpress.Utils.AppearanceObject)statusLabel.Appearance).Font = new System.Drawing.Font("Tahoma", 10.25F);
			((DevExpress.Utils.AppearanceOptions)statusLabel.Appearance.Options).UseFont = true;
			((System.Windows.Forms.Control)statusLabel).Location = new System.Drawing.Point(9, 85);
			((System.Windows.Forms.Control)statusLabel).Name = "label3";
			((System.Windows.Forms.Control)statusLabel).Size = new System.Drawing.Size(126, 19);
			((System.Windows.Forms.Control)statusLabel).TabIndex = 35;
			((System.Windows.Forms.Control)statusLabel).Text = "Specimen Collected";
			// 
			// clinicalInfoComboBox
			// 
			((System.Windows.Forms.Control)clinicalInfoComboBox).Location = new System.Drawing.Point(6, 63);
			((System.Windows.Forms.Control)clinicalInfoComboBox).Name = "medDoctorComboBoxEdit";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)clinicalInfoComboBox.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
			((System.Windows.Forms.Control)clinicalInfoComboBox).Size = new System.Drawing.Size(222, 20);
			((System.Windows.Forms.Control)clinicalInfoComboBox).TabIndex = 2;
			// 
			// clinicalInfoLabel
			// 
			((DevExpress.Utils.AppearanceObject)clinicalInfoLabel.Appearance).Font = new System.Drawing.Font("Tahoma", 10.25F);
			((DevExpress.Utils.AppearanceOptions)clinicalInfoLabel.Appearance.Options).UseFont = true;
			((System.Windows.Forms.Control)clinicalInfoLabel).Location = new System.Drawing.Point(9, 46);
			((System.Windows.Forms.Control)clinicalInfoLabel).Name = "label2";
			((System.Windows.Forms.Control)clinicalInfoLabel).Size = new System.Drawing.Size(44, 19);
			((System.Windows.Forms.Control)clinicalInfoLabel).TabIndex = 41;
			((System.Windows.Forms.Control)clinicalInfoLabel).Text = "Doctor:";
			// 
			// priorityComboBox
			// 
			((System.Windows.Forms.Control)priorityComboBox).Location = new System.Drawing.Point(6, 24);
			((System.Windows.Forms.Control)priorityComboBox).Name = "medPatientComboBoxEdit";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)priorityComboBox.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
			((System.Windows.Forms.Control)priorityComboBox).Size = new System.Drawing.Size(222, 20);
			((System.Windows.Forms.Control)priorityComboBox).TabIndex = 1;
			// 
			// priorityLabel
			// 
			((DevExpress.Utils.AppearanceObject)priorityLabel.Appearance).Font = new System.Drawing.Font("Tahoma", 10.25F);
			((DevExpress.Utils.AppearanceOptions)priorityLabel.Appearance.Options).UseFont = true;
			((System.Windows.Forms.Control)priorityLabel).Location = new System.Drawing.Point(9, 7);
			((System.Windows.Forms.Control)priorityLabel).Name = "label1";
			((System.Windows.Forms.Control)priorityLabel).Size = new System.Drawing.Size(84, 19);
			((System.Windows.Forms.Control)priorityLabel).TabIndex = 30;
			((System.Windows.Forms.Control)priorityLabel).Text = "Patient Name:";
			// 
			// testsTab
			// 
			((System.Windows.Forms.Control)testsTab).Name = "xTabPageOrderItem";
			testsTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)testsTab).Text = "ORDER ITEM";
			// 
			// specimensTab
			// 
			((System.Windows.Forms.Control)specimensTab).Controls.Add((System.Windows.Forms.Control)detailTabControl);
			((System.Windows.Forms.Control)specimensTab).Name = "xTabPageRequisition";
			specimensTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)specimensTab).Text = "REQUISITIONS";
			// 
			// detailTabControl
			// 
			((System.Windows.Forms.Control)detailTabControl).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)detailTabControl).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)detailTabControl).Name = "xtraTabControl2";
			detailTabControl.SelectedTabPage = historyTab;
			((System.Windows.Forms.Control)detailTabControl).Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)detailTabControl).TabIndex = 1;
			detailTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				historyTab,
				alertsTab,
				resultsTab});
			detailTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(OnSectionTabChanged);
			// 
			// historyTab
			// 
			((System.Windows.Forms.Control)historyTab).Name = "xtraTabPageRequisitionHeader";
			historyTab.Size = new System.Drawing.Size(986, 416);
			((System.Windows.Forms.Control)historyTab).Text = "Requisition Header";
			// 
			// alertsTab
			// 
			((System.Windows.Forms.Control)alertsTab).Name = "xtraTabPageRequisitonItem";
			alertsTab.Size = new System.Drawing.Size(986, 416);
			((System.Windows.Forms.Control)alertsTab).Text = "Requisition TestItem";
			// 
			// diagnosisTab
			// 
			((System.Windows.Forms.Control)diagnosisTab).Name = "xTabPageSpecimen";
			diagnosisTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)diagnosisTab).Text = "SPECIMEN";
			// 
			// insuranceTab
			// 
			((System.Windows.Forms.Control)insuranceTab).Name = "xTabPageResults";
			insuranceTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)insuranceTab).Text = "RESULTS";
			// 
			// documentsTab
			// 
			((System.Windows.Forms.Control)documentsTab).Name = "xTabPageInstruments";
			documentsTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)documentsTab).Text = "INSTRUMENT";
			// 
			// billingTab
			// 
			((System.Windows.Forms.Control)billingTab).Name = "xTabPageAudit";
			billingTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)billingTab).Text = "AUDIT";
			// 
			// labelsTab
			// 
			((System.Windows.Forms.Control)labelsTab).Name = "xTabPageRelease";
			labelsTab.Size = new System.Drawing.Size(988, 441);
			((System.Windows.Forms.Control)labelsTab).Text = "RELEASE";
			// 
			// patientFinder
			// 
			((System.Windows.Forms.Control)patientFinder).Location = new System.Drawing.Point(7, 92);
			((System.Windows.Forms.Control)patientFinder).Name = "expressEnhancedComboBoxPatient";
			patientFinder.PatientHistoryEnabled = true;
			((System.Windows.Forms.Control)patientFinder).Size = new System.Drawing.Size(109, 29);
			((System.Windows.Forms.Control)patientFinder).TabIndex = 8;
			((System.Windows.Forms.Control)patientFinder).TabStop = false;
			// 
			// backWithHistory
			// 
			((System.Windows.Forms.Control)backWithHistory).Location = new System.Drawing.Point(903, 71);
			((System.Windows.Forms.Control)backWithHistory).Name = "expressBackWithHistory1";
			((System.Windows.Forms.Control)backWithHistory).Size = new System.Drawing.Size(86, 31);
			((System.Windows.Forms.Control)backWithHistory).TabIndex = 9;
			// 
			// closeButton
			// 
			((DevExpress.Utils.ImageOptions)closeButton.ImageOptions).Image = ((System.Drawing.Image)(LIS.Properties.Resources.save_oclimg16));
			((System.Windows.Forms.Control)closeButton).Location = new System.Drawing.Point(904, 13);
			((System.Windows.Forms.Control)closeButton).Name = "simpleButtonSave";
			((System.Windows.Forms.Control)closeButton).Size = new System.Drawing.Size(83, 23);
			((System.Windows.Forms.Control)closeButton).TabIndex = 10;
			((System.Windows.Forms.Control)closeButton).Text = "SAVE";
			// 
			// payerAlertLabel
			// 
			((DevExpress.Utils.AppearanceObject)payerAlertLabel.Appearance).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			((DevExpress.Utils.AppearanceOptions)payerAlertLabel.Appearance.Options).UseFont = true;
			((System.Windows.Forms.Control)payerAlertLabel).Location = new System.Drawing.Point(904, 145);
			((System.Windows.Forms.Control)payerAlertLabel).Name = "labelControl3";
			((System.Windows.Forms.Control)payerAlertLabel).Size = new System.Drawing.Size(33, 13);
			((System.Windows.Forms.Control)payerAlertLabel).TabIndex = 26;
			((System.Windows.Forms.Control)payerAlertLabel).Text = "Cortex";
			((System.Windows.Forms.Control)payerAlertLabel).Visible = false;
			// 
			// orderAlertLabel
			// 
			((DevExpress.Utils.AppearanceObject)orderAlertLabel.Appearance).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			((DevExpress.Utils.AppearanceOptions)orderAlertLabel.Appearance.Options).UseFont = true;
			((System.Windows.Forms.Control)orderAlertLabel).Location = new System.Drawing.Point(904, 123);
			((System.Windows.Forms.Control)orderAlertLabel).Name = "labelControl2";
			((System.Windows.Forms.Control)orderAlertLabel).Size = new System.Drawing.Size(63, 13);
			((System.Windows.Forms.Control)orderAlertLabel).TabIndex = 25;
			((System.Windows.Forms.Control)orderAlertLabel).Text = "ImmmuLite";
			((System.Windows.Forms.Control)orderAlertLabel).Visible = false;
			// 
			// payerAlertButton
			// 
			((DevExpress.XtraEditors.BaseButton)payerAlertButton).ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((DevExpress.Utils.ImageOptions)payerAlertButton.ImageOptions).Image = ((System.Drawing.Image)(LIS.Properties.Resources.Light_Bell));
			((System.Windows.Forms.Control)payerAlertButton).Location = new System.Drawing.Point(969, 145);
			((System.Windows.Forms.Control)payerAlertButton).Name = "simpleButton2";
			((System.Windows.Forms.Control)payerAlertButton).Size = new System.Drawing.Size(24, 15);
			((System.Windows.Forms.Control)payerAlertButton).TabIndex = 24;
			((System.Windows.Forms.Control)payerAlertButton).Visible = false;
			// 
			// orderAlertButton
			// 
			((DevExpress.XtraEditors.BaseButton)orderAlertButton).ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((DevExpress.Utils.ImageOptions)orderAlertButton.ImageOptions).Image = ((System.Drawing.Image)(LIS.Properties.Resources.Light_Bell));
			((System.Windows.Forms.Control)orderAlertButton).Location = new System.Drawing.Point(969, 123);
			((System.Windows.Forms.Control)orderAlertButton).Name = "simpleButton1";
			((System.Windows.Forms.Control)orderAlertButton).Size = new System.Drawing.Size(24, 15);
			((System.Windows.Forms.Control)orderAlertButton).TabIndex = 23;
			((System.Windows.Forms.Control)orderAlertButton).Visible = false;
			// 
			// resultsTab
			// 
			((System.Windows.Forms.Control)resultsTab).Name = "xtraTabPageRequisitionTestItems";
			resultsTab.Size = new System.Drawing.Size(986, 416);
			((System.Windows.Forms.Control)resultsTab).Text = "Requisition Test Items";
			// 
			// ExpressOrderRequisitionForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(990, 649);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)payerAlertLabel);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)orderAlertLabel);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)payerAlertButton);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)orderAlertButton);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)closeButton);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)backWithHistory);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)patientFinder);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)mainTabControl);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)requisitionHeader);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)cancelButton);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)saveButton);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)separatorLine);
			((DevExpress.XtraEditors.BaseFormIconOptions)base.IconOptions).Icon = ((System.Drawing.Icon)(resources.GetObject("ExpressOrderRequisitionWithFolderView.IconOptions.Icon")));
			base.IconOptions.ShowIcon = false;
			((System.Windows.Forms.Control)this).MaximumSize = new System.Drawing.Size(1024, 3000);
			((System.Windows.Forms.Control)this).MinimumSize = new System.Drawing.Size(1024, 682);
			((System.Windows.Forms.Control)this).Name = "ExpressOrderRequisitionWithFolderView";
			base.Style = MIVITIX.LIS.ExpressBasicForm.ColorStyle.Black;
			((System.Windows.Forms.Control)this).Text = "Order Requisition";
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)separatorLine, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)HeaderPanel, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)saveButton, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)cancelButton, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)requisitionHeader, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)mainTabControl, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)patientFinder, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)backWithHistory, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)closeButton, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)orderAlertButton, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)payerAlertButton, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)orderAlertLabel, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)payerAlertLabel, 0);
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
			((System.ComponentModel.ISupportInitialize)separatorLine).EndInit();
			((System.ComponentModel.ISupportInitialize)mainTabControl).EndInit();
			mainTabControl.ResumeLayout(false);
			generalTab.ResumeLayout(false);
			generalTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)urgentCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)clinicalInfoComboBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)priorityComboBox.Properties).EndInit();
			specimensTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)detailTabControl).EndInit();
			detailTabControl.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
