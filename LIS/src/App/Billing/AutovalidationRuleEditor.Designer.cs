using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using MIVITIX.Core.Shared;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor
    {
        private void InitializeComponent()
        {
            ruleValidating = new LabeledStatusBox();
            ruleValidated = new LabeledStatusBox();
            codeEdit = new DevExpress.XtraEditors.TextEdit();
            nameEdit = new DevExpress.XtraEditors.TextEdit();
            ruleSaving = new LabeledStatusBox();
            testsGroup = new DevExpress.XtraEditors.GroupControl();
            testsPicker = new LookupPanel();
            clientsPicker = new RelationSelector();
            patientsPicker = new RelationSelector();
            physiciansPicker = new RelationSelector();
            criteriaGroup = new DevExpress.XtraEditors.GroupControl();
            commentsCollector = new CommentButton();
            resultTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            actionFlag8Check = new DevExpress.XtraEditors.CheckEdit();
            actionFlag2Check = new DevExpress.XtraEditors.CheckEdit();
            actionFlag4Check = new DevExpress.XtraEditors.CheckEdit();
            actionsGroup = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.criteriaGroup)).BeginInit();
            this.criteriaGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag8Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag2Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag4Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsGroup)).BeginInit();
            this.actionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.resultTypeCombo);
            this.topPanel.Controls.Add(this.commentsCollector);
            this.topPanel.Controls.Add(this.criteriaGroup);
            this.topPanel.Controls.Add(this.testsGroup);
            this.topPanel.Controls.Add(this.ruleSaving);
            this.topPanel.Controls.Add(this.ruleValidating);
            this.topPanel.Controls.Add(this.ruleValidated);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.nameEdit);
            this.topPanel.Size = new System.Drawing.Size(1221, 427);
            this.topPanel.Controls.SetChildIndex(this.nameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ruleValidated, 0);
            this.topPanel.Controls.SetChildIndex(this.ruleValidating, 0);
            this.topPanel.Controls.SetChildIndex(this.ruleSaving, 0);
            this.topPanel.Controls.SetChildIndex(this.testsGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.criteriaGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.commentsCollector, 0);
            this.topPanel.Controls.SetChildIndex(this.resultTypeCombo, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 431);
            this.gridPanel.Size = new System.Drawing.Size(1221, 304);
            this.gridPanel.Tag = ResourceStrings.GetString2(12002);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1132, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 427);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Controls.Add(this.actionsGroup);
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 256);
            this.statusPanel.Controls.SetChildIndex(this.actionsGroup, 0);
            this.statusPanel.Controls.SetChildIndex(this.statusSwitcher, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1221, 300);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1221, 4);
            // 
            // ruleValidating
            // 
            this.ruleValidating.AutoSize = true;
            this.ruleValidating.LabelText = ResourceStrings.GetString2(160893);
            this.ruleValidating.Location = new System.Drawing.Point(480, 12);
            this.ruleValidating.Name = ResourceStrings.GetString2(219735);
            this.ruleValidating.BadgeVisible = true;
            this.ruleValidating.Size = new System.Drawing.Size(43, 19);
            this.ruleValidating.TabIndex = 124;
            this.ruleValidating.TabStop = false;
            this.ruleValidating.Tag = ResourceStrings.GetString2(105522);
            // 
            // ruleValidated
            // 
            this.ruleValidated.AutoSize = true;
            this.ruleValidated.LabelText = ResourceStrings.GetString2(160931);
            this.ruleValidated.Location = new System.Drawing.Point(12, 12);
            this.ruleValidated.Name = ResourceStrings.GetString2(219750);
            this.ruleValidated.BadgeVisible = true;
            this.ruleValidated.Size = new System.Drawing.Size(45, 19);
            this.ruleValidated.TabIndex = 123;
            this.ruleValidated.TabStop = false;
            this.ruleValidated.Tag = ResourceStrings.GetString2(105522);
            // 
            // codeEdit
            // 
            this.codeEdit.Location = new System.Drawing.Point(529, 11);
            this.codeEdit.Name = ResourceStrings.GetString2(219765);
            this.codeEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.codeEdit.Size = new System.Drawing.Size(158, 20);
            this.codeEdit.TabIndex = 122;
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new System.Drawing.Point(63, 11);
            this.nameEdit.Name = ResourceStrings.GetString2(219780);
            this.nameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.nameEdit.Size = new System.Drawing.Size(411, 20);
            this.nameEdit.TabIndex = 121;
            // 
            // ruleSaving
            // 
            this.ruleSaving.AutoSize = true;
            this.ruleSaving.LabelText = ResourceStrings.GetString2(173449);
            this.ruleSaving.Location = new System.Drawing.Point(693, 12);
            this.ruleSaving.Name = ResourceStrings.GetString2(105493);
            this.ruleSaving.BadgeVisible = true;
            this.ruleSaving.Size = new System.Drawing.Size(81, 19);
            this.ruleSaving.TabIndex = 136;
            this.ruleSaving.TabStop = false;
            this.ruleSaving.Tag = ResourceStrings.GetString2(105522);
            // 
            // testsGroup
            // 
            this.testsGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.testsGroup.Appearance.Options.UseBackColor = true;
            this.testsGroup.Location = new System.Drawing.Point(12, 231);
            this.testsGroup.Name = ResourceStrings.GetString2(219795);
            this.testsGroup.Padding = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.testsGroup.Size = new System.Drawing.Size(1088, 183);
            this.testsGroup.TabIndex = 137;
            this.testsGroup.Text = ResourceStrings.GetString2(16656);
            // 
            // testsPicker
            // 
            this.testsPicker.CaptionText = ResourceStrings.GetString2(18281);
            this.testsPicker.SelectAll = false;
            this.testsPicker.Enabled = false;
            this.testsPicker.IgnoredOnSearch = true;
            this.testsPicker.Location = new System.Drawing.Point(10, 22);
            this.testsPicker.Margin = new System.Windows.Forms.Padding(0);
            this.testsPicker.Name = ResourceStrings.GetString2(108953);
            this.testsPicker.ShowCheckPanel = true;
            this.testsPicker.ShowSelectColumn = true;
            this.testsPicker.ShowRequiredMark = true;
            this.testsPicker.Size = new System.Drawing.Size(259, 153);
            this.testsPicker.TabIndex = 3;
            this.testsPicker.ExcludeInactive = false;
            this.testsPicker.UseSelectable = false;
            // 
            // clientsPicker
            // 
            this.clientsPicker.CheckText = ResourceStrings.GetString2(17756);
            this.clientsPicker.IsChecked = false;
            this.clientsPicker.Enabled = false;
            this.clientsPicker.IgnoredOnSearch = true;
            this.clientsPicker.Location = new System.Drawing.Point(279, 22);
            this.clientsPicker.Margin = new System.Windows.Forms.Padding(0);
            this.clientsPicker.Name = ResourceStrings.GetString2(108914);
            this.clientsPicker.CheckPanelVisible = true;
            this.clientsPicker.ShowLoadingForm = true;
            this.clientsPicker.WarningVisible = true;
            this.clientsPicker.Size = new System.Drawing.Size(259, 153);
            this.clientsPicker.TabIndex = 5;
            this.clientsPicker.UseSelectable = false;
            // 
            // patientsPicker
            // 
            this.patientsPicker.CheckText = ResourceStrings.GetString2(18050);
            this.patientsPicker.IsChecked = false;
            this.patientsPicker.Enabled = false;
            this.patientsPicker.IgnoredOnSearch = true;
            this.patientsPicker.Location = new System.Drawing.Point(548, 22);
            this.patientsPicker.Margin = new System.Windows.Forms.Padding(0);
            this.patientsPicker.Name = ResourceStrings.GetString2(108988);
            this.patientsPicker.CheckPanelVisible = true;
            this.patientsPicker.ShowLoadingForm = true;
            this.patientsPicker.WarningVisible = true;
            this.patientsPicker.Size = new System.Drawing.Size(259, 153);
            this.patientsPicker.TabIndex = 6;
            this.patientsPicker.UseSelectable = false;
            // 
            // physiciansPicker
            // 
            this.physiciansPicker.CheckText = ResourceStrings.GetString2(18080);
            this.physiciansPicker.IsChecked = false;
            this.physiciansPicker.Enabled = false;
            this.physiciansPicker.IgnoredOnSearch = true;
            this.physiciansPicker.Location = new System.Drawing.Point(817, 22);
            this.physiciansPicker.Margin = new System.Windows.Forms.Padding(0);
            this.physiciansPicker.Name = ResourceStrings.GetString2(163059);
            this.physiciansPicker.CheckPanelVisible = true;
            this.physiciansPicker.ShowLoadingForm = true;
            this.physiciansPicker.WarningVisible = true;
            this.physiciansPicker.Size = new System.Drawing.Size(259, 153);
            this.physiciansPicker.TabIndex = 4;
            this.physiciansPicker.UseSelectable = false;
            // 
            // criteriaGroup
            // 
            this.criteriaGroup.Controls.Add(this.physiciansPicker);
            this.criteriaGroup.Controls.Add(this.patientsPicker);
            this.criteriaGroup.Controls.Add(this.clientsPicker);
            this.criteriaGroup.Controls.Add(this.testsPicker);
            this.criteriaGroup.Location = new System.Drawing.Point(12, 38);
            this.criteriaGroup.Name = ResourceStrings.GetString2(219818);
            this.criteriaGroup.Size = new System.Drawing.Size(1088, 187);
            this.criteriaGroup.TabIndex = 2;
            this.criteriaGroup.Text = ResourceStrings.GetString2(219841);
            // 
            // commentsCollector
            // 
            this.commentsCollector.ButtonText = ResourceStrings.GetString2(17804);
            this.commentsCollector.Location = new System.Drawing.Point(991, 11);
            this.commentsCollector.Name = ResourceStrings.GetString2(163857);
            this.commentsCollector.Size = new System.Drawing.Size(124, 23);
            this.commentsCollector.TabIndex = 153;
            // 
            // resultTypeCombo
            // 
            this.resultTypeCombo.Location = new System.Drawing.Point(780, 11);
            this.resultTypeCombo.Name = ResourceStrings.GetString2(219860);
            this.resultTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.resultTypeCombo.Size = new System.Drawing.Size(158, 20);
            this.resultTypeCombo.TabIndex = 154;
            this.resultTypeCombo.SelectedIndexChanged += new EventHandler(this.OnResultTypeChanged);
            this.resultTypeCombo.SelectedIndexChanged += new EventHandler(this.FilterTestsByResultType);
            // 
            // actionFlag8Check
            // 
            this.actionFlag8Check.Location = new System.Drawing.Point(5, 25);
            this.actionFlag8Check.Name = ResourceStrings.GetString2(219887);
            this.actionFlag8Check.Properties.Caption = ResourceStrings.GetString2(109761);
            this.actionFlag8Check.Size = new System.Drawing.Size(66, 19);
            this.actionFlag8Check.TabIndex = 155;
            // 
            // actionFlag2Check
            // 
            this.actionFlag2Check.Location = new System.Drawing.Point(5, 50);
            this.actionFlag2Check.Name = ResourceStrings.GetString2(219910);
            this.actionFlag2Check.Properties.Caption = ResourceStrings.GetString2(219933);
            this.actionFlag2Check.Size = new System.Drawing.Size(66, 19);
            this.actionFlag2Check.TabIndex = 156;
            // 
            // actionFlag4Check
            // 
            this.actionFlag4Check.Location = new System.Drawing.Point(5, 75);
            this.actionFlag4Check.Name = ResourceStrings.GetString2(219946);
            this.actionFlag4Check.Properties.Caption = ResourceStrings.GetString2(211497);
            this.actionFlag4Check.Size = new System.Drawing.Size(66, 19);
            this.actionFlag4Check.TabIndex = 157;
            this.actionFlag4Check.CheckedChanged += new EventHandler(this.OnNotifyCheckChanged);
            // 
            // actionsGroup
            // 
            this.actionsGroup.Controls.Add(this.actionFlag8Check);
            this.actionsGroup.Controls.Add(this.actionFlag2Check);
            this.actionsGroup.Controls.Add(this.actionFlag4Check);
            this.actionsGroup.Location = new System.Drawing.Point(0, 94);
            this.actionsGroup.Name = ResourceStrings.GetString2(219971);
            this.actionsGroup.Size = new System.Drawing.Size(75, 106);
            this.actionsGroup.TabIndex = 0;
            this.actionsGroup.Text = ResourceStrings.GetString2(219994);
            // 
            // AutovalidationRuleEditor
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1221, 735);
            this.MaximumSize = new System.Drawing.Size(1255, 3000);
            this.MinimumSize = new System.Drawing.Size(1255, 797);
            this.Name = ResourceStrings.GetString2(220011);
            this.Text = ResourceStrings.GetString2(220011);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.criteriaGroup)).EndInit();
            this.criteriaGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag8Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag2Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag4Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsGroup)).EndInit();
            this.actionsGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
