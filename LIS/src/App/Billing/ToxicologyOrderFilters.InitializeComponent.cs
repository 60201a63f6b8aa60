/*
 * Builds and positions the form's filter controls.
 */
using System;

namespace App.Billing
{
internal partial class ToxicologyOrderFilters : GridEditForm
{
    /// <summary>
    /// Layout stays suspended until every control is configured.
    /// </summary>
    void InitializeComponent()
    {
        orderStatusLabel =
            new DevExpress.XtraEditors.LabelControl();
        clientFilter =
            new DevExpress.XtraEditors.CheckedComboBoxEdit();
        billingStatusLabel =
            new DevExpress.XtraEditors.LabelControl();
        billingStatusCombo =
            new DevExpress.XtraEditors.CheckedComboBoxEdit();
        billTypeLabel =
            new DevExpress.XtraEditors.LabelControl();
        billTypeCombo =
            new DevExpress.XtraEditors.CheckedComboBoxEdit();
        orderGroup =
            new DevExpress.XtraEditors.GroupControl();
        BillingTypeZeroCheck =
            new DevExpress.XtraEditors.CheckEdit();
        BillingTypeOneCheck =
            new DevExpress.XtraEditors.CheckEdit();
        BillingTypeTwoCheck =
            new DevExpress.XtraEditors.CheckEdit();
        dateGroup =
            new DevExpress.XtraEditors.GroupControl();
        FilterCheckFour =
            new DevExpress.XtraEditors.CheckEdit();
        FilterCheckFive =
            new DevExpress.XtraEditors.CheckEdit();
        ClientSearchFilter =
            new DateRangeSelector();
        PhysicianSearchFilter =
            new DateRangeSelector();
        UnitSearchFilter =
            new DateRangeSelector();
        FilterOne =
            new RelationSelector();
        FilterTwo =
            new RelationSelector();
        FilterThree =
            new RelationSelector();
        ClientGrid =
            new RelationSelector();
        DocumentGrid =
            new RelationSelector();
        FilterSix =
            new RelationSelector();
        FilterSeven =
            new RelationSelector();
        FilterEight =
            new RelationSelector();
        billingTypeLabel =
            new DevExpress.XtraEditors.LabelControl();
        billingTypeCombo =
            new DevExpress.XtraEditors.CheckedComboBoxEdit();
        clientLabel =
            new DevExpress.XtraEditors.LabelControl();
        StatusFilter =
            new DevExpress.XtraEditors.CheckedComboBoxEdit();
        cancelledOrdersCheck =
            new DevExpress.XtraEditors.CheckEdit();
        patientLabel =
            new DevExpress.XtraEditors.LabelControl();
        physicianLabel =
            new DevExpress.XtraEditors.LabelControl();
        codeFromTextBox =
            new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
        clientSearchEdit =
            new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
        ((System.ComponentModel.ISupportInitialize)
        (criteriaPanel)).BeginInit();
        criteriaPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)
        (HeaderPanel)).BeginInit();
        HeaderPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)
        (RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (clientFilter.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (billingStatusCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (billTypeCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (orderGroup)).BeginInit();
        orderGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeZeroCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeOneCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeTwoCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (dateGroup)).BeginInit();
        dateGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)
        (FilterCheckFour.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (FilterCheckFive.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (billingTypeCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (StatusFilter.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (cancelledOrdersCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (codeFromTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)
        (clientSearchEdit.Properties)).BeginInit();
        SuspendLayout();
        //
        // criteriaPanel
        //
        criteriaPanel.Controls.Add(patientLabel);
        criteriaPanel.Controls.Add(physicianLabel);
        criteriaPanel.Controls.Add(codeFromTextBox);
        criteriaPanel.Controls.Add(clientSearchEdit);
        criteriaPanel.Controls.Add(cancelledOrdersCheck);
        criteriaPanel.Controls.Add(clientLabel);
        criteriaPanel.Controls.Add(StatusFilter);
        criteriaPanel.Controls.Add(billingTypeLabel);
        criteriaPanel.Controls.Add(billingTypeCombo);
        criteriaPanel.Controls.Add(FilterEight);
        criteriaPanel.Controls.Add(FilterSeven);
        criteriaPanel.Controls.Add(FilterSix);
        criteriaPanel.Controls.Add(DocumentGrid);
        criteriaPanel.Controls.Add(ClientGrid);
        criteriaPanel.Controls.Add(FilterThree);
        criteriaPanel.Controls.Add(FilterOne);
        criteriaPanel.Controls.Add(FilterTwo);
        criteriaPanel.Controls.Add(orderGroup);
        criteriaPanel.Controls.Add(dateGroup);
        criteriaPanel.Controls.Add(ClientSearchFilter);
        criteriaPanel.Controls.Add(PhysicianSearchFilter);
        criteriaPanel.Controls.Add(UnitSearchFilter);
        criteriaPanel.Controls.Add(orderStatusLabel);
        criteriaPanel.Controls.Add(clientFilter);
        criteriaPanel.Controls.Add(billingStatusLabel);
        criteriaPanel.Controls.Add(billingStatusCombo);
        criteriaPanel.Controls.Add(billTypeLabel);
        criteriaPanel.Controls.Add(billTypeCombo);
        criteriaPanel.Size = new System.Drawing.Size(1046, 516);
        //
        // HeaderPanel
        //
        HeaderPanel.Size = new System.Drawing.Size(1171, 516);
        //
        // HeaderPanel
        //
        HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        HeaderPanel.Appearance.Options.UseBackColor = true;
        HeaderPanel.Size = new System.Drawing.Size(1171, 4);
        //
        // orderStatusLabel
        //
        orderStatusLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        orderStatusLabel.Appearance.Options.UseFont = true;
        orderStatusLabel.Location = new System.Drawing.Point(23, 225);
        orderStatusLabel.Name = ResourceStrings.GetString2(187967);
        orderStatusLabel.Size = new System.Drawing.Size(26, 14);
        orderStatusLabel.TabIndex = 64;
        orderStatusLabel.Text = ResourceStrings.GetString2(219538);
        //
        // clientFilter
        //
        clientFilter.Location = new System.Drawing.Point(100, 219);
        clientFilter.Name = ResourceStrings.GetString2(276121);
        clientFilter.Properties.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[]
            {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.
                Combo),});
        clientFilter.Size = new System.Drawing.Size(147, 20);
        clientFilter.TabIndex = 63;
        //
        // billingStatusLabel
        //
        billingStatusLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        billingStatusLabel.Appearance.Options.UseFont = true;
        billingStatusLabel.Location = new System.Drawing.Point(23, 191);
        billingStatusLabel.Name = ResourceStrings.GetString2(160634);
        billingStatusLabel.Size = new System.Drawing.Size(68, 14);
        billingStatusLabel.TabIndex = 60;
        billingStatusLabel.Text = ResourceStrings.GetString2(171959);
        //
        // billingStatusCombo
        //
        billingStatusCombo.Location = new System.Drawing.Point(100, 186);
        billingStatusCombo.Name = ResourceStrings.GetString2(276136);
        billingStatusCombo.Properties.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[]
            {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.
                Combo),});
        billingStatusCombo.Size = new System.Drawing.Size(147, 20);
        billingStatusCombo.TabIndex = 59;
        //
        // billTypeLabel
        //
        billTypeLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        billTypeLabel.Appearance.Options.UseFont = true;
        billTypeLabel.Location = new System.Drawing.Point(23, 89);
        billTypeLabel.Name = ResourceStrings.GetString2(160096);
        billTypeLabel.Size = new System.Drawing.Size(35, 14);
        billTypeLabel.TabIndex = 58;
        billTypeLabel.Text = ResourceStrings.GetString2(13842);
        //
        // billTypeCombo
        //
        billTypeCombo.Location = new System.Drawing.Point(100, 87);
        billTypeCombo.Name = ResourceStrings.GetString2(258592);
        billTypeCombo.Properties.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[]
            {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.
                Combo),});
        billTypeCombo.Size = new System.Drawing.Size(147, 20);
        billTypeCombo.TabIndex = 57;
        //
        // orderGroup
        //
        orderGroup.Controls.Add(BillingTypeZeroCheck);
        orderGroup.Controls.Add(BillingTypeOneCheck);
        orderGroup.Controls.Add(BillingTypeTwoCheck);
        orderGroup.Location = new System.Drawing.Point(306, 281);
        orderGroup.Name = ResourceStrings.GetString2(200436);
        orderGroup.Size = new System.Drawing.Size(226, 55);
        orderGroup.TabIndex = 69;
        orderGroup.Text = ResourceStrings.GetString2(151131);
        //
        // BillingTypeZeroCheck
        //
        BillingTypeZeroCheck.Location = new System.Drawing.Point(5, 27);
        BillingTypeZeroCheck.Name = ResourceStrings.GetString2(258395);
        BillingTypeZeroCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        BillingTypeZeroCheck.Properties.Appearance.Options.UseFont = true;
        BillingTypeZeroCheck.Properties.Caption = ResourceStrings.GetString2(258426);
        BillingTypeZeroCheck.Size = new System.Drawing.Size(81, 19);
        BillingTypeZeroCheck.TabIndex = 53;
        //
        // BillingTypeOneCheck
        //
        BillingTypeOneCheck.Location = new System.Drawing.Point(86, 27);
        BillingTypeOneCheck.Name = ResourceStrings.GetString2(258445);
        BillingTypeOneCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        BillingTypeOneCheck.Properties.Appearance.Options.UseFont = true;
        BillingTypeOneCheck.Properties.Caption = ResourceStrings.GetString2(147337);
        BillingTypeOneCheck.Size = new System.Drawing.Size(50, 19);
        BillingTypeOneCheck.TabIndex = 54;
        //
        // BillingTypeTwoCheck
        //
        BillingTypeTwoCheck.Location = new System.Drawing.Point(146, 27);
        BillingTypeTwoCheck.Name = ResourceStrings.GetString2(258470);
        BillingTypeTwoCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        BillingTypeTwoCheck.Properties.Appearance.Options.UseFont = true;
        BillingTypeTwoCheck.Properties.Caption = ResourceStrings.GetString2(152077);
        BillingTypeTwoCheck.Size = new System.Drawing.Size(75, 19);
        BillingTypeTwoCheck.TabIndex = 55;
        //
        // dateGroup
        //
        dateGroup.Controls.Add(FilterCheckFour);
        dateGroup.Controls.Add(FilterCheckFive);
        dateGroup.Location = new System.Drawing.Point(23, 282);
        dateGroup.Name = ResourceStrings.GetString2(186628);
        dateGroup.Size = new System.Drawing.Size(226, 54);
        dateGroup.TabIndex = 68;
        dateGroup.Text = ResourceStrings.GetString2(276169);
        //
        // FilterCheckFour
        //
        FilterCheckFour.Location = new System.Drawing.Point(5, 28);
        FilterCheckFour.Name = ResourceStrings.GetString2(276184);
        FilterCheckFour.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        FilterCheckFour.Properties.Appearance.Options.UseFont = true;
        FilterCheckFour.Properties.Caption = ResourceStrings.GetString2(147189);
        FilterCheckFour.Size = new System.Drawing.Size(81, 19);
        FilterCheckFour.TabIndex = 51;
        //
        // FilterCheckFive
        //
        FilterCheckFive.Location = new System.Drawing.Point(103, 28);
        FilterCheckFive.Name = ResourceStrings.GetString2(147214);
        FilterCheckFive.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        FilterCheckFive.Properties.Appearance.Options.UseFont = true;
        FilterCheckFive.Properties.Caption = ResourceStrings.GetString2(147247);
        FilterCheckFive.Size = new System.Drawing.Size(88, 19);
        FilterCheckFive.TabIndex = 52;
        //
        // ClientSearchFilter
        //
        ClientSearchFilter.LabelWidth = 65;
        ClientSearchFilter.EndDate = null;
        ClientSearchFilter.Location = new System.Drawing.Point(270, 192);
        ClientSearchFilter.Margin = new System.Windows.Forms.Padding(0);
        ClientSearchFilter.Name = ResourceStrings.GetString2(163330);
        ClientSearchFilter.Size = new System.Drawing.Size(262, 74);
        ClientSearchFilter.StartDate = null;
        ClientSearchFilter.TabIndex = 67;
        //
        // PhysicianSearchFilter
        //
        PhysicianSearchFilter.LabelWidth = 65;
        PhysicianSearchFilter.EndDate = null;
        PhysicianSearchFilter.Location = new System.Drawing.Point(270, 107);
        PhysicianSearchFilter.Margin = new System.Windows.Forms.Padding(0);
        PhysicianSearchFilter.Name = ResourceStrings.GetString2(163365);
        PhysicianSearchFilter.Size = new System.Drawing.Size(262, 74);
        PhysicianSearchFilter.StartDate = null;
        PhysicianSearchFilter.TabIndex = 66;
        //
        // UnitSearchFilter
        //
        UnitSearchFilter.LabelWidth = 65;
        UnitSearchFilter.EndDate = null;
        UnitSearchFilter.Location = new System.Drawing.Point(270, 22);
        UnitSearchFilter.Margin = new System.Windows.Forms.Padding(0);
        UnitSearchFilter.Name = ResourceStrings.GetString2(163404);
        UnitSearchFilter.Size = new System.Drawing.Size(262, 74);
        UnitSearchFilter.StartDate = null;
        UnitSearchFilter.TabIndex = 65;
        //
        // FilterOne
        //
        FilterOne.CheckText = ResourceStrings.GetString2(162451);
        FilterOne.IsChecked = false;
        FilterOne.IgnoredOnSearch = true;
        FilterOne.Location = new System.Drawing.Point(795, 10);
        FilterOne.Margin = new System.Windows.Forms.Padding(0);
        FilterOne.Name = ResourceStrings.GetString2(163024);
        FilterOne.CheckPanelVisible = true;
        FilterOne.ShowLoadingForm = true;
        FilterOne.WarningVisible = true;
        FilterOne.Size = new System.Drawing.Size(218, 156);
        FilterOne.TabIndex = 856;
        FilterOne.UseSelectable = false;
        //
        // FilterTwo
        //
        FilterTwo.CheckText = ResourceStrings.GetString2(17756);
        FilterTwo.IsChecked = false;
        FilterTwo.IgnoredOnSearch = true;
        FilterTwo.Location = new System.Drawing.Point(554, 10);
        FilterTwo.Margin = new System.Windows.Forms.Padding(0);
        FilterTwo.Name = ResourceStrings.GetString2(108914);
        FilterTwo.CheckPanelVisible = true;
        FilterTwo.ShowLoadingForm = true;
        FilterTwo.WarningVisible = true;
        FilterTwo.Size = new System.Drawing.Size(218, 156);
        FilterTwo.TabIndex = 855;
        FilterTwo.UseSelectable = false;
        //
        // FilterThree
        //
        FilterThree.CheckText = ResourceStrings.GetString2(150042);
        FilterThree.IsChecked = false;
        FilterThree.IgnoredOnSearch = true;
        FilterThree.Location = new System.Drawing.Point(306, 348);
        FilterThree.Margin = new System.Windows.Forms.Padding(0);
        FilterThree.Name = ResourceStrings.GetString2(163059);
        FilterThree.CheckPanelVisible = true;
        FilterThree.ShowLoadingForm = true;
        FilterThree.WarningVisible = true;
        FilterThree.Size = new System.Drawing.Size(226, 150);
        FilterThree.TabIndex = 857;
        FilterThree.UseSelectable = false;
        //
        // ClientGrid
        //
        ClientGrid.CheckText = ResourceStrings.GetString2(18281);
        ClientGrid.IsChecked = false;
        ClientGrid.Enabled = false;
        ClientGrid.IgnoredOnSearch = true;
        ClientGrid.Location = new System.Drawing.Point(795, 176);
        ClientGrid.Margin = new System.Windows.Forms.Padding(0);
        ClientGrid.Name = ResourceStrings.GetString2(108953);
        ClientGrid.CheckPanelVisible = true;
        ClientGrid.ShowLoadingForm = true;
        ClientGrid.WarningVisible = true;
        ClientGrid.Size = new System.Drawing.Size(218, 160);
        ClientGrid.TabIndex = 858;
        ClientGrid.UseSelectable = false;
        //
        // DocumentGrid
        //
        DocumentGrid.CheckText = ResourceStrings.GetString2(18050);
        DocumentGrid.IsChecked = false;
        DocumentGrid.IgnoredOnSearch = true;
        DocumentGrid.Location = new System.Drawing.Point(20, 348);
        DocumentGrid.Margin = new System.Windows.Forms.Padding(0);
        DocumentGrid.Name = ResourceStrings.GetString2(108988);
        DocumentGrid.CheckPanelVisible = true;
        DocumentGrid.ShowLoadingForm = true;
        DocumentGrid.WarningVisible = true;
        DocumentGrid.Size = new System.Drawing.Size(227, 150);
        DocumentGrid.TabIndex = 859;
        DocumentGrid.UseSelectable = false;
        //
        // FilterSix
        //
        FilterSix.CheckText = ResourceStrings.GetString2(18350);
        FilterSix.IsChecked = false;
        FilterSix.Enabled = false;
        FilterSix.IgnoredOnSearch = true;
        FilterSix.Location = new System.Drawing.Point(554, 191);
        FilterSix.Margin = new System.Windows.Forms.Padding(0);
        FilterSix.Name = ResourceStrings.GetString2(258734);
        FilterSix.CheckPanelVisible = true;
        FilterSix.ShowLoadingForm = true;
        FilterSix.WarningVisible = true;
        FilterSix.Size = new System.Drawing.Size(218, 145);
        FilterSix.TabIndex = 860;
        FilterSix.UseSelectable = false;
        //
        // FilterSeven
        //
        FilterSeven.CheckText = ResourceStrings.GetString2(175095);
        FilterSeven.IsChecked = false;
        FilterSeven.Enabled = false;
        FilterSeven.IgnoredOnSearch = true;
        FilterSeven.Location = new System.Drawing.Point(795, 348);
        FilterSeven.Margin = new System.Windows.Forms.Padding(0);
        FilterSeven.Name = ResourceStrings.GetString2(258687);
        FilterSeven.CheckPanelVisible = true;
        FilterSeven.ShowLoadingForm = true;
        FilterSeven.WarningVisible = true;
        FilterSeven.Size = new System.Drawing.Size(218, 150);
        FilterSeven.TabIndex = 861;
        FilterSeven.UseSelectable = false;
        //
        // FilterEight
        //
        FilterEight.CheckText = ResourceStrings.GetString2(17924);
        FilterEight.IsChecked = false;
        FilterEight.Enabled = false;
        FilterEight.IgnoredOnSearch = true;
        FilterEight.Location = new System.Drawing.Point(554, 348);
        FilterEight.Margin = new System.Windows.Forms.Padding(0);
        FilterEight.Name = ResourceStrings.GetString2(258644);
        FilterEight.CheckPanelVisible = true;
        FilterEight.ShowLoadingForm = true;
        FilterEight.WarningVisible = true;
        FilterEight.Size = new System.Drawing.Size(218, 150);
        FilterEight.TabIndex = 862;
        FilterEight.UseSelectable = false;
        //
        // billingTypeLabel
        //
        billingTypeLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        billingTypeLabel.Appearance.Options.UseFont = true;
        billingTypeLabel.Location = new System.Drawing.Point(23, 123);
        billingTypeLabel.Name = ResourceStrings.GetString2(159249);
        billingTypeLabel.Size = new System.Drawing.Size(37, 14);
        billingTypeLabel.TabIndex = 864;
        billingTypeLabel.Text = ResourceStrings.GetString2(146692);
        //
        // billingTypeCombo
        //
        billingTypeCombo.Location = new System.Drawing.Point(100, 120);
        billingTypeCombo.Name = ResourceStrings.GetString2(163454);
        billingTypeCombo.Properties.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[]
            {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.
                Combo),});
        billingTypeCombo.Size = new System.Drawing.Size(147, 20);
        billingTypeCombo.TabIndex = 863;
        //
        // clientLabel
        //
        clientLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        clientLabel.Appearance.Options.UseFont = true;
        clientLabel.Location = new System.Drawing.Point(23, 157);
        clientLabel.Name = ResourceStrings.GetString2(161377);
        clientLabel.Size = new System.Drawing.Size(66, 14);
        clientLabel.TabIndex = 866;
        clientLabel.Text = ResourceStrings.GetString2(17962);
        //
        // StatusFilter
        //
        StatusFilter.Location = new System.Drawing.Point(100, 153);
        StatusFilter.Name = ResourceStrings.GetString2(258563);
        StatusFilter.Properties.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[]
            {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.
                Combo),});
        StatusFilter.Size = new System.Drawing.Size(147, 20);
        StatusFilter.TabIndex = 865;
        //
        // cancelledOrdersCheck
        //
        cancelledOrdersCheck.Location = new System.Drawing.Point(22, 255);
        cancelledOrdersCheck.Name = ResourceStrings.GetString2(276215);
        cancelledOrdersCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        cancelledOrdersCheck.Properties.Appearance.Options.UseFont = true;
        cancelledOrdersCheck.Properties.Caption = ResourceStrings.GetString2(276260);
        cancelledOrdersCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        cancelledOrdersCheck.Size = new System.Drawing.Size(180, 20);
        cancelledOrdersCheck.TabIndex = 867;
        //
        // patientLabel
        //
        patientLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        patientLabel.Appearance.Options.UseFont = true;
        patientLabel.Location = new System.Drawing.Point(23, 55);
        patientLabel.Name = ResourceStrings.GetString2(193332);
        patientLabel.Size = new System.Drawing.Size(15, 14);
        patientLabel.TabIndex = 871;
        patientLabel.Text = ResourceStrings.GetString2(153334);
        //
        // physicianLabel
        //
        physicianLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
        physicianLabel.Appearance.Options.UseFont = true;
        physicianLabel.Location = new System.Drawing.Point(23, 21);
        physicianLabel.Name = ResourceStrings.GetString2(187994);
        physicianLabel.Size = new System.Drawing.Size(27, 14);
        physicianLabel.TabIndex = 870;
        physicianLabel.Text = ResourceStrings.GetString2(153370);
        //
        // codeFromTextBox
        //
        codeFromTextBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
        codeFromTextBox.Location = new System.Drawing.Point(102, 54);
        codeFromTextBox.Name = ResourceStrings.GetString2(276315);
        codeFromTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        codeFromTextBox.SaveLiteral = true;
        codeFromTextBox.Size = new System.Drawing.Size(147, 20);
        codeFromTextBox.TabIndex = 869;
        //
        // clientSearchEdit
        //
        clientSearchEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
        clientSearchEdit.Location = new System.Drawing.Point(102, 21);
        clientSearchEdit.Name = ResourceStrings.GetString2(276346);
        clientSearchEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        clientSearchEdit.SaveLiteral = true;
        clientSearchEdit.Size = new System.Drawing.Size(147, 20);
        clientSearchEdit.TabIndex = 868;
        //
        // ToxicologyOrderFilters
        //
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.ForeColor = System.Drawing.Color.Black;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        Appearance.Options.UseTextOptions = true;
        Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1171, 520);
        IconOptions.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(ToxicologyOrderFilters)).GetObject(ResourceStrings.GetString2(276381))));
        IconOptions.ShowIcon = false;
        Name = ResourceStrings.GetString2(276466);
        Text = ResourceStrings.GetString2(276517);
        ((System.ComponentModel.ISupportInitialize)
        (criteriaPanel)).EndInit();
        criteriaPanel.ResumeLayout(false);
        criteriaPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)
        (HeaderPanel)).EndInit();
        HeaderPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)
        (RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (clientFilter.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (billingStatusCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (billTypeCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (orderGroup)).EndInit();
        orderGroup.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeZeroCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeOneCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (BillingTypeTwoCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (dateGroup)).EndInit();
        dateGroup.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)
        (FilterCheckFour.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (FilterCheckFive.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (billingTypeCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (StatusFilter.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (cancelledOrdersCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (codeFromTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)
        (clientSearchEdit.Properties)).EndInit();
        ResumeLayout(false);
    }
}
}
