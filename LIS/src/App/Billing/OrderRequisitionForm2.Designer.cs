#pragma warning disable 108

#region using

using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using System.ComponentModel;

#endregion using

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        private DevExpress.XtraTab.XtraTabPage billingGroupTabPage;
        private DevExpress.XtraEditors.LabelControl collectorSignatureLabel;
        private DevExpress.XtraEditors.LabelControl dateOfBirthLabel;
        private DevExpress.XtraEditors.LabelControl genderLabel;
        private DevExpress.XtraTab.XtraTabPage goldenRulesTabPage;
        private DevExpress.XtraTab.XtraTabPage historyTabPage;
        private DevExpress.XtraTab.XtraTabPage imagesTabPage;
        private DevExpress.XtraTab.XtraTabPage patientInfoTabPage;
        private DevExpress.XtraEditors.LabelControl patientTypeLabel;
        private DevExpress.XtraTab.XtraTabPage payingEntityTabPage;
        private DevExpress.XtraTab.XtraTabPage testsTabPage;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderRequisitionForm2));
            this.separator = new DevExpress.XtraEditors.SeparatorControl();
            this.addOrderButton = new DevExpress.XtraEditors.SimpleButton();
            this.alternateButton = new DevExpress.XtraEditors.SimpleButton();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.requisitionHeader = new LIS.Express.Controls.ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.patientInfoTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.physicianSelection = new LookupSelectorControl();
            this.clinicalInfoCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.priorityCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.genderLabel = new DevExpress.XtraEditors.LabelControl();
            this.patientTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.firstTimestamp = new DateTimeSelector();
            this.collectionDateValue = new DateTimeSelector();
            this.orderDateValue = new DateTimeSelector();
            this.orderModel = new TestTreeControl();
            this.orderPanel = new TestPickerControl();
            this.dateOfBirthLabel = new DevExpress.XtraEditors.LabelControl();
            this.collectionDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.collectorSignatureLabel = new DevExpress.XtraEditors.LabelControl();
            this.testsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.billingGroupTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.secondaryTabs = new DevExpress.XtraTab.XtraTabControl();
            this.billingOptions = new DevExpress.XtraTab.XtraTabPage();
            this.feesOptions = new DevExpress.XtraTab.XtraTabPage();
            this.invoiceOptions = new DevExpress.XtraTab.XtraTabPage();
            this.payingEntityTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.billingTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.imagesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.patientHistoryTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.historyTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.goldenRulesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.patientFinder = new LIS.Express.Controls.ExpressPatientFinder.ExpressPatientFinder();
            this.backWithHistory = new LIS.Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory();
            this.orderAlertButton = new DevExpress.XtraEditors.SimpleButton();
            this.payerAlertButton = new DevExpress.XtraEditors.SimpleButton();
            this.orderAlertLabel = new DevExpress.XtraEditors.LabelControl();
            this.payerAlertLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.patientInfoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clinicalInfoCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityCombo.Properties)).BeginInit();
            this.billingGroupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryTabs)).BeginInit();
            this.secondaryTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(0xCC, 0xCC, 0xCC);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(990, 4);
            // 
            // separator
            // 
            this.separator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separator.Location = new System.Drawing.Point(881, 3);
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(25, 172);
            this.separator.TabIndex = 3;
            // 
            // addOrderButton
            // 
            this.addOrderButton.Enabled = false;
            this.addOrderButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
            this.addOrderButton.Location = new System.Drawing.Point(904, 13);
            this.addOrderButton.Name = "addOrderButton";
            this.addOrderButton.Size = new System.Drawing.Size(83, 23);
            this.addOrderButton.TabIndex = 4;
            this.addOrderButton.Text = "Add";
            // 
            // alternateButton
            // 
            this.alternateButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.alternateButton.Location = new System.Drawing.Point(904, 13);
            this.alternateButton.Name = "alternateButton";
            this.alternateButton.Size = new System.Drawing.Size(83, 23);
            this.alternateButton.TabIndex = 4;
            this.alternateButton.Text = "Save";
            this.alternateButton.Visible = false;
            // 
            // previewButton
            // 
            this.previewButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.previewButton.Location = new System.Drawing.Point(904, 42);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(83, 23);
            this.previewButton.TabIndex = 5;
            this.previewButton.Text = "Reset";
            // 
            // requisitionHeader
            // 
            this.requisitionHeader.Location = new System.Drawing.Point(0, 13);
            this.requisitionHeader.Name = "requisitionHeader";
            this.requisitionHeader.Size = new System.Drawing.Size(889, 169);
            this.requisitionHeader.TabIndex = 6;
            this.requisitionHeader.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(0, 181);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.patientInfoTabPage;
            this.tabControl.Size = new System.Drawing.Size(990, 466);
            this.tabControl.TabIndex = 7;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.patientInfoTabPage,
            this.testsTabPage,
            this.billingGroupTabPage,
            this.billingTabPage,
            this.imagesTabPage,
            this.patientHistoryTabPage,
            this.historyTabPage,
            this.goldenRulesTabPage});
            // 
            // patientInfoTabPage
            // 
            this.patientInfoTabPage.Controls.Add(this.physicianSelection);
            this.patientInfoTabPage.Controls.Add(this.clinicalInfoCombo);
            this.patientInfoTabPage.Controls.Add(this.priorityCombo);
            this.patientInfoTabPage.Controls.Add(this.genderLabel);
            this.patientInfoTabPage.Controls.Add(this.patientTypeLabel);
            this.patientInfoTabPage.Controls.Add(this.firstTimestamp);
            this.patientInfoTabPage.Controls.Add(this.collectionDateValue);
            this.patientInfoTabPage.Controls.Add(this.orderDateValue);
            this.patientInfoTabPage.Controls.Add(this.orderModel);
            this.patientInfoTabPage.Controls.Add(this.orderPanel);
            this.patientInfoTabPage.Controls.Add(this.dateOfBirthLabel);
            this.patientInfoTabPage.Controls.Add(this.collectionDateLabel);
            this.patientInfoTabPage.Controls.Add(this.collectorSignatureLabel);
            this.patientInfoTabPage.Name = "patientInfoTabPage";
            this.patientInfoTabPage.Size = new System.Drawing.Size(988, 441);
            this.patientInfoTabPage.Text = "Patient Information";
            // 
            // physicianSelection
            // 
            this.physicianSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.physicianSelection.Caption = "LIS.Software.Controls.ExpressPatientFlag.ExpressPatientFlag";
            this.physicianSelection.DesignTimeElementType = null;
            this.physicianSelection.Location = new System.Drawing.Point(6, 211);
            this.physicianSelection.Name = "physicianSelection";
            this.physicianSelection.Size = new System.Drawing.Size(222, 224);
            this.physicianSelection.TabIndex = 42;
            this.physicianSelection.UseSelectable = false;
            this.physicianSelection.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.ApplyPhysicianChanges);
            // 
            // clinicalInfoCombo
            // 
            this.clinicalInfoCombo.Location = new System.Drawing.Point(6, 62);
            this.clinicalInfoCombo.Name = "clinicalInfoCombo";
            this.clinicalInfoCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clinicalInfoCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.clinicalInfoCombo.Size = new System.Drawing.Size(222, 20);
            this.clinicalInfoCombo.TabIndex = 2;
            // 
            // priorityCombo
            // 
            this.priorityCombo.Location = new System.Drawing.Point(6, 24);
            this.priorityCombo.Name = "priorityCombo";
            this.priorityCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.priorityCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.priorityCombo.Size = new System.Drawing.Size(222, 20);
            this.priorityCombo.TabIndex = 1;
            // 
            // genderLabel
            // 
            this.genderLabel.Location = new System.Drawing.Point(9, 47);
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Size = new System.Drawing.Size(34, 13);
            this.genderLabel.TabIndex = 41;
            this.genderLabel.Text = "Gender";
            // 
            // patientTypeLabel
            // 
            this.patientTypeLabel.Location = new System.Drawing.Point(9, 9);
            this.patientTypeLabel.Name = "patientTypeLabel";
            this.patientTypeLabel.Size = new System.Drawing.Size(60, 13);
            this.patientTypeLabel.TabIndex = 30;
            this.patientTypeLabel.Text = "Patient type";
            // 
            // firstTimestamp
            // 
            this.firstTimestamp.AllowEmptyDate = true;
            this.firstTimestamp.LastHourOfDay = false;
            this.firstTimestamp.Location = new System.Drawing.Point(6, 180);
            this.firstTimestamp.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.firstTimestamp.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.firstTimestamp.Name = "firstTimestamp";
            this.firstTimestamp.TimeVisible = false;
            this.firstTimestamp.Size = new System.Drawing.Size(222, 25);
            this.firstTimestamp.TabIndex = 5;
            this.firstTimestamp.Tag = "4526bf520349e029d2bf3a0c71f271ad";
            // 
            // collectionDateValue
            // 
            this.collectionDateValue.AllowEmptyDate = true;
            this.collectionDateValue.LastHourOfDay = false;
            this.collectionDateValue.Location = new System.Drawing.Point(6, 140);
            this.collectionDateValue.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.collectionDateValue.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.collectionDateValue.Name = "collectionDateValue";
            this.collectionDateValue.TimeVisible = false;
            this.collectionDateValue.Size = new System.Drawing.Size(222, 25);
            this.collectionDateValue.TabIndex = 4;
            this.collectionDateValue.Tag = "4526bf520349e029d2bf3a0c71f271ad";
            // 
            // orderDateValue
            // 
            this.orderDateValue.AllowEmptyDate = false;
            this.orderDateValue.LastHourOfDay = false;
            this.orderDateValue.Location = new System.Drawing.Point(6, 100);
            this.orderDateValue.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.orderDateValue.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.orderDateValue.Name = "orderDateValue";
            this.orderDateValue.TimeVisible = false;
            this.orderDateValue.Size = new System.Drawing.Size(222, 25);
            this.orderDateValue.TabIndex = 3;
            this.orderDateValue.Tag = "4526bf520349e029d2bf3a0c71f271ad";
            // 
            // orderModel
            // 
            this.orderModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.orderModel.ButtonsVisible = true;
            this.orderModel.ButtonsHidden = false;
            this.orderModel.Location = new System.Drawing.Point(234, 49);
            this.orderModel.Name = "orderModel";
            this.orderModel.ShowCheckBoxes = false;
            this.orderModel.Size = new System.Drawing.Size(751, 386);
            this.orderModel.TabIndex = 1;
            this.orderModel.TabStop = false;
            // 
            // orderPanel
            // 
            this.orderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.orderPanel.Location = new System.Drawing.Point(234, 2);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.Size = new System.Drawing.Size(748, 46);
            this.orderPanel.TabIndex = 0;
            this.orderPanel.TestsSelected += new MovingRelationHandler(this.OnTestPicked);
            this.orderPanel.SelectionChanged += (sender, e) => this.LoadTests();
            // 
            // dateOfBirthLabel
            // 
            this.dateOfBirthLabel.Location = new System.Drawing.Point(9, 85);
            this.dateOfBirthLabel.Name = "dateOfBirthLabel";
            this.dateOfBirthLabel.Size = new System.Drawing.Size(78, 13);
            this.dateOfBirthLabel.TabIndex = 33;
            this.dateOfBirthLabel.Text = "Date of Birth *";
            // 
            // collectionDateLabel
            // 
            this.collectionDateLabel.Location = new System.Drawing.Point(9, 125);
            this.collectionDateLabel.Name = "collectionDateLabel";
            this.collectionDateLabel.Size = new System.Drawing.Size(98, 13);
            this.collectionDateLabel.TabIndex = 35;
            this.collectionDateLabel.Text = "Collection Date/Time";
            // 
            // collectorSignatureLabel
            // 
            this.collectorSignatureLabel.Location = new System.Drawing.Point(9, 165);
            this.collectorSignatureLabel.Name = "collectorSignatureLabel";
            this.collectorSignatureLabel.Size = new System.Drawing.Size(98, 13);
            this.collectorSignatureLabel.TabIndex = 38;
            this.collectorSignatureLabel.Text = "Collector Signature";
            // 
            // testsTabPage
            // 
            this.testsTabPage.Name = "testsTabPage";
            this.testsTabPage.Size = new System.Drawing.Size(988, 441);
            this.testsTabPage.Text = "Tests";
            // 
            // billingGroupTabPage
            // 
            this.billingGroupTabPage.Controls.Add(this.secondaryTabs);
            this.billingGroupTabPage.Name = "billingGroupTabPage";
            this.billingGroupTabPage.Size = new System.Drawing.Size(988, 441);
            this.billingGroupTabPage.Text = "Billing";
            // 
            // secondaryTabs
            // 
            this.secondaryTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondaryTabs.Location = new System.Drawing.Point(0, 0);
            this.secondaryTabs.Name = "secondaryTabs";
            this.secondaryTabs.SelectedTabPage = this.billingOptions;
            this.secondaryTabs.Size = new System.Drawing.Size(988, 441);
            this.secondaryTabs.TabIndex = 0;
            this.secondaryTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.billingOptions,
            this.feesOptions,
            this.invoiceOptions,
            this.payingEntityTabPage});
            this.secondaryTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChangedAsync);
            // 
            // billingOptions
            // 
            this.billingOptions.Name = "billingOptions";
            this.billingOptions.Size = new System.Drawing.Size(986, 416);
            this.billingOptions.Text = "Quote";
            // 
            // feesOptions
            // 
            this.feesOptions.Name = "feesOptions";
            this.feesOptions.Size = new System.Drawing.Size(986, 416);
            this.feesOptions.Text = "Invoice";
            // 
            // invoiceOptions
            // 
            this.invoiceOptions.Name = "invoiceOptions";
            this.invoiceOptions.PageVisible = false;
            this.invoiceOptions.Size = new System.Drawing.Size(986, 416);
            this.invoiceOptions.Text = "Credit Note";
            // 
            // payingEntityTabPage
            // 
            this.payingEntityTabPage.Name = "payingEntityTabPage";
            this.payingEntityTabPage.Size = new System.Drawing.Size(986, 416);
            this.payingEntityTabPage.Text = "Paying Entity";
            // 
            // billingTabPage
            // 
            this.billingTabPage.Name = "billingTabPage";
            this.billingTabPage.Size = new System.Drawing.Size(988, 441);
            this.billingTabPage.Text = "Displayed Text";
            // 
            // imagesTabPage
            // 
            this.imagesTabPage.Name = "imagesTabPage";
            this.imagesTabPage.Size = new System.Drawing.Size(988, 441);
            this.imagesTabPage.Text = "Images";
            // 
            // patientHistoryTabPage
            // 
            this.patientHistoryTabPage.Name = "patientHistoryTabPage";
            this.patientHistoryTabPage.Size = new System.Drawing.Size(988, 441);
            this.patientHistoryTabPage.Text = "Results";
            // 
            // historyTabPage
            // 
            this.historyTabPage.Name = "historyTabPage";
            this.historyTabPage.Size = new System.Drawing.Size(988, 441);
            this.historyTabPage.Text = "History";
            // 
            // goldenRulesTabPage
            // 
            this.goldenRulesTabPage.Name = "goldenRulesTabPage";
            this.goldenRulesTabPage.Size = new System.Drawing.Size(988, 441);
            this.goldenRulesTabPage.Text = "Analyte Golden Rules";
            // 
            // patientFinder
            // 
            this.patientFinder.Location = new System.Drawing.Point(6, 92);
            this.patientFinder.Name = "patientFinder";
            this.patientFinder.PatientHistoryEnabled = true;
            this.patientFinder.Size = new System.Drawing.Size(110, 28);
            this.patientFinder.TabIndex = 8;
            this.patientFinder.TabStop = false;
            // 
            // backWithHistory
            // 
            this.backWithHistory.Location = new System.Drawing.Point(903, 71);
            this.backWithHistory.Name = "backWithHistory";
            this.backWithHistory.Size = new System.Drawing.Size(86, 29);
            this.backWithHistory.TabIndex = 9;
            // 
            // orderAlertButton
            // 
            this.orderAlertButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.orderAlertButton.ImageOptions.Image = global::LIS.Properties.Resources.Light_Bell;
            this.orderAlertButton.Location = new System.Drawing.Point(963, 120);
            this.orderAlertButton.Name = "orderAlertButton";
            this.orderAlertButton.Size = new System.Drawing.Size(24, 15);
            this.orderAlertButton.TabIndex = 19;
            this.orderAlertButton.Visible = false;
            // 
            // payerAlertButton
            // 
            this.payerAlertButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.payerAlertButton.ImageOptions.Image = global::LIS.Properties.Resources.Light_Bell;
            this.payerAlertButton.Location = new System.Drawing.Point(963, 142);
            this.payerAlertButton.Name = "payerAlertButton";
            this.payerAlertButton.Size = new System.Drawing.Size(24, 15);
            this.payerAlertButton.TabIndex = 20;
            this.payerAlertButton.Visible = false;
            // 
            // orderAlertLabel
            // 
            this.orderAlertLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.orderAlertLabel.Appearance.Options.UseFont = true;
            this.orderAlertLabel.Location = new System.Drawing.Point(904, 120);
            this.orderAlertLabel.Name = "orderAlertLabel";
            this.orderAlertLabel.Size = new System.Drawing.Size(32, 13);
            this.orderAlertLabel.TabIndex = 21;
            this.orderAlertLabel.Text = "Status ";
            this.orderAlertLabel.Visible = false;
            // 
            // payerAlertLabel
            // 
            this.payerAlertLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.payerAlertLabel.Appearance.Options.UseFont = true;
            this.payerAlertLabel.Location = new System.Drawing.Point(904, 142);
            this.payerAlertLabel.Name = "payerAlertLabel";
            this.payerAlertLabel.Size = new System.Drawing.Size(33, 13);
            this.payerAlertLabel.TabIndex = 22;
            this.payerAlertLabel.Text = "Sticker";
            this.payerAlertLabel.Visible = false;
            // 
            // OrderRequisitionForm2
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 649);
            this.Controls.Add(this.payerAlertLabel);
            this.Controls.Add(this.orderAlertLabel);
            this.Controls.Add(this.payerAlertButton);
            this.Controls.Add(this.orderAlertButton);
            this.Controls.Add(this.backWithHistory);
            this.Controls.Add(this.patientFinder);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.requisitionHeader);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.addOrderButton);
            this.Controls.Add(this.separator);
            this.Controls.Add(this.alternateButton);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MIVITIXFlow.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1024, 3000);
            this.MinimumSize = new System.Drawing.Size(1024, 682);
            this.Name = "MIVITIXFlow";
            this.Text = "Sample Workflow";
            this.Controls.SetChildIndex(this.alternateButton, 0);
            this.Controls.SetChildIndex(this.separator, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.addOrderButton, 0);
            this.Controls.SetChildIndex(this.previewButton, 0);
            this.Controls.SetChildIndex(this.requisitionHeader, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.patientFinder, 0);
            this.Controls.SetChildIndex(this.backWithHistory, 0);
            this.Controls.SetChildIndex(this.orderAlertButton, 0);
            this.Controls.SetChildIndex(this.payerAlertButton, 0);
            this.Controls.SetChildIndex(this.orderAlertLabel, 0);
            this.Controls.SetChildIndex(this.payerAlertLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.patientInfoTabPage.ResumeLayout(false);
            this.patientInfoTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clinicalInfoCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityCombo.Properties)).EndInit();
            this.billingGroupTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secondaryTabs)).EndInit();
            this.secondaryTabs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
