/*
 * Lays out the rule editor: uppercase name and code fields, a cascade checkbox with its handler, a
 * disabled spin limited to 1–100, medication and client selectors, and test relations.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ReflexRuleEditor : EntityEditForm
    {
        private LabeledStatusBox codeLabel;
        private LabeledStatusBox endAfterLabel;
        private LabeledStatusBox nameLabel;

        private void InitializeComponent()
        {  
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReflexRuleEditor));
            nameLabel = new LabeledStatusBox();
            codeLabel = new LabeledStatusBox();
            nameEdit = new AdvancedTextEdit();
            codeEdit = new AdvancedTextEdit();
            cascadeCheck = new CheckEdit();
            endAfterLabel = new LabeledStatusBox();
            medicationsSelector = new MultiSelectLookUp();
            clientsSelector = new MultiSelectLookUp();
            ruleGroup = new GroupControl();
            criteriaPanel = new PanelControl();
            detailsPanel = new PanelControl();
            testRelations = new RelationSelector();
            endAfterSpin = new SpinEdit();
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
            ((System.ComponentModel.ISupportInitialize)(nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cascadeCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ruleGroup)).BeginInit();
            ruleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(criteriaPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(detailsPanel)).BeginInit();
            detailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(endAfterSpin.Properties)).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(endAfterSpin);
            topPanel.Controls.Add(ruleGroup);
            topPanel.Controls.Add(clientsSelector);
            topPanel.Controls.Add(medicationsSelector);
            topPanel.Controls.Add(endAfterLabel);
            topPanel.Controls.Add(cascadeCheck);
            topPanel.Controls.Add(codeEdit);
            topPanel.Controls.Add(nameEdit);
            topPanel.Controls.Add(codeLabel);
            topPanel.Controls.Add(nameLabel);
            topPanel.Size = new System.Drawing.Size(815, 480);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(nameLabel, 0);
            topPanel.Controls.SetChildIndex(codeLabel, 0);
            topPanel.Controls.SetChildIndex(nameEdit, 0);
            topPanel.Controls.SetChildIndex(codeEdit, 0);
            topPanel.Controls.SetChildIndex(cascadeCheck, 0);
            topPanel.Controls.SetChildIndex(endAfterLabel, 0);
            topPanel.Controls.SetChildIndex(medicationsSelector, 0);
            topPanel.Controls.SetChildIndex(clientsSelector, 0);
            topPanel.Controls.SetChildIndex(ruleGroup, 0);
            topPanel.Controls.SetChildIndex(endAfterSpin, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 484);
            gridPanel.Size = new System.Drawing.Size(815, 312);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(736, 0);
            rightPanel.Size = new System.Drawing.Size(79, 480);
            // 
            // toolbarPanel
            // 
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 327);
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            grid.AutoSizeColumns = true;
            grid.Size = new System.Drawing.Size(815, 308);
            grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(815, 4);
            // 
            // nameLabel
            // 
            nameLabel.LabelText = ResourceStrings.GetString2(160931);
            nameLabel.Location = new System.Drawing.Point(13, 13);
            nameLabel.Name = ResourceStrings.GetString2(158997);
            nameLabel.BadgeVisible = true;
            nameLabel.ShowLabelToolTips = true;
            nameLabel.Size = new System.Drawing.Size(45, 26);
            nameLabel.TabIndex = 25;
            nameLabel.TabStop = false;
            nameLabel.LabelToolTip = "";
            nameLabel.LabelUseMnemonic = false;
            // 
            // codeLabel
            // 
            codeLabel.LabelText = ResourceStrings.GetString2(160893);
            codeLabel.Location = new System.Drawing.Point(13, 40);
            codeLabel.Name = ResourceStrings.GetString2(158894);
            codeLabel.BadgeVisible = true;
            codeLabel.ShowLabelToolTips = true;
            codeLabel.Size = new System.Drawing.Size(45, 26);
            codeLabel.TabIndex = 26;
            codeLabel.TabStop = false;
            codeLabel.LabelToolTip = "";
            codeLabel.LabelUseMnemonic = false;
            // 
            // nameEdit
            // 
            nameEdit.Format = TextFormat.Text;
            nameEdit.Location = new System.Drawing.Point(80, 11);
            nameEdit.Name = ResourceStrings.GetString2(163924);
            nameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            nameEdit.SaveLiteral = true;
            nameEdit.Size = new System.Drawing.Size(267, 20);
            nameEdit.TabIndex = 0;
            // 
            // codeEdit
            // 
            codeEdit.Format = TextFormat.Text;
            codeEdit.Location = new System.Drawing.Point(80, 40);
            codeEdit.Name = ResourceStrings.GetString2(183360);
            codeEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            codeEdit.SaveLiteral = true;
            codeEdit.Size = new System.Drawing.Size(267, 20);
            codeEdit.TabIndex = 1;
            // 
            // cascadeCheck
            // 
            cascadeCheck.Location = new System.Drawing.Point(80, 69);
            cascadeCheck.Name = ResourceStrings.GetString2(300531);
            cascadeCheck.Properties.Caption = ResourceStrings.GetString2(300552);
            cascadeCheck.Size = new System.Drawing.Size(75, 19);
            cascadeCheck.TabIndex = 2;
            cascadeCheck.CheckedChanged += new System.EventHandler(CascadeCheckedChanged);
            // 
            // endAfterLabel
            // 
            endAfterLabel.LabelText = ResourceStrings.GetString2(300567);
            endAfterLabel.Location = new System.Drawing.Point(203, 71);
            endAfterLabel.Name = ResourceStrings.GetString2(180448);
            endAfterLabel.BadgeVisible = false;
            endAfterLabel.ShowLabelToolTips = true;
            endAfterLabel.Size = new System.Drawing.Size(67, 26);
            endAfterLabel.TabIndex = 30;
            endAfterLabel.TabStop = false;
            endAfterLabel.LabelToolTip = "";
            endAfterLabel.LabelUseMnemonic = false;
            // 
            // medicationsSelector
            // 
            medicationsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            medicationsSelector.Caption = ResourceStrings.GetString2(17459);
            medicationsSelector.DesignTimeElementType = null;
            medicationsSelector.Location = new System.Drawing.Point(12, 103);
            medicationsSelector.Name = ResourceStrings.GetString2(300586);
            medicationsSelector.RequiredVisible = true;
            medicationsSelector.Size = new System.Drawing.Size(335, 185);
            medicationsSelector.TabIndex = 4;
            // 
            // clientsSelector
            // 
            clientsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            clientsSelector.Caption = ResourceStrings.GetString2(17756);
            clientsSelector.DesignTimeElementType = null;
            clientsSelector.Location = new System.Drawing.Point(12, 294);
            clientsSelector.Name = ResourceStrings.GetString2(255600);
            clientsSelector.RequiredVisible = true;
            clientsSelector.Size = new System.Drawing.Size(335, 180);
            clientsSelector.TabIndex = 5;
            // 
            // ruleGroup
            // 
            ruleGroup.Controls.Add(criteriaPanel);
            ruleGroup.Controls.Add(detailsPanel);
            ruleGroup.Location = new System.Drawing.Point(358, 90);
            ruleGroup.Name = ResourceStrings.GetString2(295563);
            ruleGroup.Size = new System.Drawing.Size(355, 384);
            ruleGroup.TabIndex = 6;
            ruleGroup.Text = ResourceStrings.GetString2(16656);
            // 
            // criteriaPanel
            // 
            criteriaPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            criteriaPanel.Dock = System.Windows.Forms.DockStyle.Top;
            criteriaPanel.Location = new System.Drawing.Point(2, 22);
            criteriaPanel.Name = ResourceStrings.GetString2(300619);
            criteriaPanel.Size = new System.Drawing.Size(351, 176);
            criteriaPanel.TabIndex = 0;
            // 
            // detailsPanel
            // 
            detailsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailsPanel.Controls.Add(testRelations);
            detailsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            detailsPanel.Location = new System.Drawing.Point(2, 204);
            detailsPanel.Name = ResourceStrings.GetString2(300648);
            detailsPanel.Size = new System.Drawing.Size(351, 178);
            detailsPanel.TabIndex = 0;
            // 
            // testRelations
            // 
            testRelations.CheckText = ResourceStrings.GetString2(300683);
            testRelations.IsChecked = false;
            testRelations.IgnoredOnSearch = true;
            testRelations.Location = new System.Drawing.Point(3, 4);
            testRelations.Margin = new System.Windows.Forms.Padding(0);
            testRelations.Name = ResourceStrings.GetString2(245705);
            testRelations.SelectionLimit = 5000;
            testRelations.CheckPanelVisible = true;
            testRelations.ShowLoadingForm = true;
            testRelations.WarningVisible = true;
            testRelations.Size = new System.Drawing.Size(347, 174);
            testRelations.TabIndex = 0;
            testRelations.UseSelectable = false;
            // 
            // endAfterSpin
            // 
            endAfterSpin.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            endAfterSpin.Enabled = false;
            endAfterSpin.Location = new System.Drawing.Point(273, 70);
            endAfterSpin.Name = ResourceStrings.GetString2(300704);
            endAfterSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) });
            endAfterSpin.Properties.Mask.EditMask = ResourceStrings.GetString2(82407);
            endAfterSpin.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            endAfterSpin.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            endAfterSpin.Size = new System.Drawing.Size(74, 20);
            endAfterSpin.TabIndex = 3;
            // 
            // ReflexRuleEditor
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(815, 796);
            IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(300729))));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(849, 3000);
            MinimumSize = new System.Drawing.Size(849, 858);
            Name = ResourceStrings.GetString2(300802);
            Text = ResourceStrings.GetString2(298765);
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
            ((System.ComponentModel.ISupportInitialize)(nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cascadeCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ruleGroup)).EndInit();
            ruleGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(criteriaPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(detailsPanel)).EndInit();
            detailsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(endAfterSpin.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
