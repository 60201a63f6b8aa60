/*
 * Builds the billing-charges screen: filter editors atop a fill-docked grid, with buttons that
 * refresh results or reset editors.
 */
namespace App.Billing {
internal partial class BillingChargesForm : ScannerForm
{
    /// <summary>
    /// Layout stays suspended until every control is configured, so positioning happens once.
    /// </summary>
    private void InitializeComponent()
    {
        mainPanel = new DevExpress.XtraEditors.PanelControl();
        clientFeesToggle = new LabeledStatusBox();
        patientFeesToggle = new LabeledStatusBox();
        payerLoader = new SearchLookUpControl();
        billTypeLoader = new SearchLookUpControl();
        additionalFeesToggle = new LabeledStatusBox();
        billingUnitsRequired = new LabeledStatusBox();
        billingTypeRadio = new DevExpress.XtraEditors.RadioGroup();
        travelFeesToggle = new LabeledStatusBox();
        patientLoader = new SearchLookUpControl();
        travelFeeForm = new MultiSelectLookUp();
        primaryResettable = new RelationSelector();
        glassFeeGrid = new RelationSelector();
        clientLoader = new SearchLookUpControl();
        priceListButton = new DevExpress.XtraEditors.SimpleButton();
        editButton = new DevExpress.XtraEditors.SimpleButton();
        buttonPanel = new DevExpress.XtraEditors.PanelControl();
        gridEditEntities = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
        ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(mainPanel)).BeginInit();
        mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(billingTypeRadio.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(buttonPanel)).BeginInit();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // HeaderPanel
        // 
        HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        HeaderPanel.Appearance.Options.UseBackColor = true;
        HeaderPanel.Size = new System.Drawing.Size(946, 4);
        // 
        // mainPanel
        // 
        mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        mainPanel.Controls.Add(clientFeesToggle);
        mainPanel.Controls.Add(patientFeesToggle);
        mainPanel.Controls.Add(payerLoader);
        mainPanel.Controls.Add(billTypeLoader);
        mainPanel.Controls.Add(additionalFeesToggle);
        mainPanel.Controls.Add(billingUnitsRequired);
        mainPanel.Controls.Add(billingTypeRadio);
        mainPanel.Controls.Add(travelFeesToggle);
        mainPanel.Controls.Add(patientLoader);
        mainPanel.Controls.Add(travelFeeForm);
        mainPanel.Controls.Add(primaryResettable);
        mainPanel.Controls.Add(glassFeeGrid);
        mainPanel.Controls.Add(clientLoader);
        mainPanel.Controls.Add(priceListButton);
        mainPanel.Controls.Add(editButton);
        mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
        mainPanel.Location = new System.Drawing.Point(0, 4);
        mainPanel.Name = ResourceStrings.GetString2(314256);
        mainPanel.Size = new System.Drawing.Size(946, 414);
        mainPanel.TabIndex = 1;
        // 
        // clientFeesToggle
        // 
        clientFeesToggle.LabelText = ResourceStrings.GetString2(152077);
        clientFeesToggle.Location = new System.Drawing.Point(12, 139);
        clientFeesToggle.Name = ResourceStrings.GetString2(223272);
        clientFeesToggle.BadgeVisible = false;
        clientFeesToggle.Size = new System.Drawing.Size(61, 19);
        clientFeesToggle.TabIndex = 20;
        clientFeesToggle.TabStop = false;
        // 
        // patientFeesToggle
        // 
        patientFeesToggle.LabelText = ResourceStrings.GetString2(147337);
        patientFeesToggle.Location = new System.Drawing.Point(12, 110);
        patientFeesToggle.Name = ResourceStrings.GetString2(223326);
        patientFeesToggle.BadgeVisible = false;
        patientFeesToggle.Size = new System.Drawing.Size(50, 20);
        patientFeesToggle.TabIndex = 19;
        patientFeesToggle.TabStop = false;
        // 
        // payerLoader
        // 
        payerLoader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        payerLoader.DesignTimeElementType = null;
        payerLoader.SelectedId = null;
        payerLoader.Enabled = false;
        payerLoader.IgnoredOnSearch = false;
        payerLoader.Location = new System.Drawing.Point(79, 77);
        payerLoader.MaximumSize = new System.Drawing.Size(1000, 24);
        payerLoader.MinimumSize = new System.Drawing.Size(100, 24);
        payerLoader.Name = ResourceStrings.GetString2(323406);
        payerLoader.Size = new System.Drawing.Size(339, 24);
        payerLoader.TabIndex = 18;
        payerLoader.ToolTipText = "";
        // 
        // billTypeLoader
        // 
        billTypeLoader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        billTypeLoader.DesignTimeElementType = null;
        billTypeLoader.SelectedId = null;
        billTypeLoader.IgnoredOnSearch = false;
        billTypeLoader.Location = new System.Drawing.Point(79, 47);
        billTypeLoader.MaximumSize = new System.Drawing.Size(1000, 24);
        billTypeLoader.MinimumSize = new System.Drawing.Size(100, 24);
        billTypeLoader.Name = ResourceStrings.GetString2(323429);
        billTypeLoader.Size = new System.Drawing.Size(339, 24);
        billTypeLoader.TabIndex = 17;
        billTypeLoader.ToolTipText = "";
        // 
        // additionalFeesToggle
        // 
        additionalFeesToggle.LabelText = ResourceStrings.GetString2(168884);
        additionalFeesToggle.Location = new System.Drawing.Point(12, 79);
        additionalFeesToggle.Name = ResourceStrings.GetString2(319829);
        additionalFeesToggle.BadgeVisible = false;
        additionalFeesToggle.Size = new System.Drawing.Size(50, 22);
        additionalFeesToggle.TabIndex = 16;
        additionalFeesToggle.TabStop = false;
        // 
        // billingUnitsRequired
        // 
        billingUnitsRequired.LabelText = ResourceStrings.GetString2(151146);
        billingUnitsRequired.Location = new System.Drawing.Point(12, 50);
        billingUnitsRequired.Name = ResourceStrings.GetString2(323458);
        billingUnitsRequired.BadgeVisible = true;
        billingUnitsRequired.Size = new System.Drawing.Size(64, 23);
        billingUnitsRequired.TabIndex = 15;
        billingUnitsRequired.TabStop = false;
        // 
        // billingTypeRadio
        // 
        billingTypeRadio.Location = new System.Drawing.Point(79, 17);
        billingTypeRadio.Name = ResourceStrings.GetString2(323485);
        billingTypeRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        billingTypeRadio.Properties.ColumnIndent = 25;
        billingTypeRadio.Properties.Columns = 3;
        billingTypeRadio.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
        billingTypeRadio.Size = new System.Drawing.Size(339, 23);
        billingTypeRadio.TabIndex = 14;
        // 
        // travelFeesToggle
        // 
        travelFeesToggle.LabelText = ResourceStrings.GetString2(151131);
        travelFeesToggle.Location = new System.Drawing.Point(12, 20);
        travelFeesToggle.Name = ResourceStrings.GetString2(323518);
        travelFeesToggle.BadgeVisible = true;
        travelFeesToggle.Size = new System.Drawing.Size(50, 20);
        travelFeesToggle.TabIndex = 13;
        travelFeesToggle.TabStop = false;
        // 
        // patientLoader
        // 
        patientLoader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        patientLoader.DesignTimeElementType = null;
        patientLoader.SelectedId = null;
        patientLoader.IgnoredOnSearch = false;
        patientLoader.Location = new System.Drawing.Point(79, 135);
        patientLoader.MaximumSize = new System.Drawing.Size(1000, 24);
        patientLoader.MinimumSize = new System.Drawing.Size(100, 24);
        patientLoader.Name = ResourceStrings.GetString2(309927);
        patientLoader.Size = new System.Drawing.Size(339, 24);
        patientLoader.TabIndex = 9;
        patientLoader.ToolTipText = "";
        // 
        // travelFeeForm
        // 
        travelFeeForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        travelFeeForm.Caption = ResourceStrings.GetString2(121997);
        travelFeeForm.DesignTimeElementType = null;
        travelFeeForm.Location = new System.Drawing.Point(447, 216);
        travelFeeForm.Name = ResourceStrings.GetString2(323541);
        travelFeeForm.RequiredVisible = true;
        travelFeeForm.Size = new System.Drawing.Size(344, 180);
        travelFeeForm.TabIndex = 8;
        // 
        // primaryResettable
        // 
        primaryResettable.CheckText = ResourceStrings.GetString2(18281);
        primaryResettable.IsChecked = false;
        primaryResettable.IgnoredOnSearch = true;
        primaryResettable.Location = new System.Drawing.Point(79, 216);
        primaryResettable.Margin = new System.Windows.Forms.Padding(0);
        primaryResettable.Name = ResourceStrings.GetString2(323570);
        primaryResettable.CheckPanelVisible = true;
        primaryResettable.ShowLoadingForm = true;
        primaryResettable.WarningVisible = true;
        primaryResettable.Size = new System.Drawing.Size(339, 180);
        primaryResettable.TabIndex = 7;
        primaryResettable.UseSelectable = false;
        // 
        // glassFeeGrid
        // 
        glassFeeGrid.CheckText = ResourceStrings.GetString2(19044);
        glassFeeGrid.IsChecked = false;
        glassFeeGrid.IgnoredOnSearch = true;
        glassFeeGrid.Location = new System.Drawing.Point(447, 17);
        glassFeeGrid.Margin = new System.Windows.Forms.Padding(0);
        glassFeeGrid.Name = ResourceStrings.GetString2(323603);
        glassFeeGrid.CheckPanelVisible = true;
        glassFeeGrid.ShowLoadingForm = true;
        glassFeeGrid.WarningVisible = true;
        glassFeeGrid.Size = new System.Drawing.Size(344, 180);
        glassFeeGrid.TabIndex = 6;
        glassFeeGrid.UseSelectable = false;
        // 
        // clientLoader
        // 
        clientLoader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        clientLoader.DesignTimeElementType = null;
        clientLoader.SelectedId = null;
        clientLoader.IgnoredOnSearch = false;
        clientLoader.Location = new System.Drawing.Point(79, 106);
        clientLoader.MaximumSize = new System.Drawing.Size(1000, 24);
        clientLoader.MinimumSize = new System.Drawing.Size(100, 24);
        clientLoader.Name = ResourceStrings.GetString2(146570);
        clientLoader.Size = new System.Drawing.Size(339, 24);
        clientLoader.TabIndex = 4;
        clientLoader.ToolTipText = "";
        // 
        // priceListButton
        // 
        priceListButton.Appearance.FontSizeDelta = 1;
        priceListButton.Appearance.Options.UseFont = true;
        priceListButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
        priceListButton.Location = new System.Drawing.Point(814, 46);
        priceListButton.Name = ResourceStrings.GetString2(108433);
        priceListButton.Size = new System.Drawing.Size(106, 23);
        priceListButton.TabIndex = 2;
        priceListButton.Text = ResourceStrings.GetString2(158215);
        priceListButton.Click += new System.EventHandler(ResetEditors);
        // 
        // editButton
        // 
        editButton.Appearance.FontSizeDelta = 1;
        editButton.Appearance.Options.UseFont = true;
        editButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
        editButton.Location = new System.Drawing.Point(814, 17);
        editButton.Name = ResourceStrings.GetString2(169358);
        editButton.Size = new System.Drawing.Size(106, 23);
        editButton.TabIndex = 1;
        editButton.Text = ResourceStrings.GetString2(61887);
        editButton.Click += (sender, e) => RefreshServicesResults();
        // 
        // buttonPanel
        // 
        buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        buttonPanel.Controls.Add(gridEditEntities);
        buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonPanel.Location = new System.Drawing.Point(0, 418);
        buttonPanel.Name = ResourceStrings.GetString2(160553);
        buttonPanel.Size = new System.Drawing.Size(946, 335);
        buttonPanel.TabIndex = 2;
        // 
        // gridEditEntities
        // 
        gridEditEntities.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Sql;
        gridEditEntities.Dock = System.Windows.Forms.DockStyle.Fill;
        gridEditEntities.Location = new System.Drawing.Point(0, 0);
        gridEditEntities.Name = ResourceStrings.GetString2(217082);
        gridEditEntities.ReadOnly = false;
        gridEditEntities.ShowFooter = true;
        gridEditEntities.ShowRadioButtonFilters = false;
        gridEditEntities.Size = new System.Drawing.Size(946, 335);
        gridEditEntities.TabIndex = 0;
        // 
        // BillingChargesForm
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
        ClientSize = new System.Drawing.Size(946, 753);
        Controls.Add(buttonPanel);
        Controls.Add(mainPanel);
        Name = ResourceStrings.GetString2(323654);
        Text = ResourceStrings.GetString2(323685);
        Controls.SetChildIndex(HeaderPanel, 0);
        Controls.SetChildIndex(mainPanel, 0);
        Controls.SetChildIndex(buttonPanel, 0);
        ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(mainPanel)).EndInit();
        mainPanel.ResumeLayout(false);
        mainPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(billingTypeRadio.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(buttonPanel)).EndInit();
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
}
