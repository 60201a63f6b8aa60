using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingGridSortBehavior));
            this.insuranceSelection = new LabeledStatusBox();
            this.nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.patientSelection = new LabeledStatusBox();
            this.billToInsuranceCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billToPatientCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billToClientCheck = new DevExpress.XtraEditors.CheckEdit();
            this.optionsGroup = new DevExpress.XtraEditors.GroupControl();
            this.groupCheck = new RelationSelector();
            this.clientList = new LookupPanel();
            this.payerGrid = new LookupPanel();
            this.billTypeGrid = new LookupPanel();
            this.clientSelection = new LabeledStatusBox();
            this.panelLookup = new SearchLookUpEditor();
            this.effectiveDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.sourceSelector = new SearchLookUpControl();
            this.noteEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.testSelection = new LabeledStatusBox();
            this.panelGrid = new LookupPanel();
            this.comments = new CommentButton();
            this.helpButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.topPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.gridPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.rightPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.toolbarPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.statusPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToInsuranceCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToPatientCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToClientCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
            this.optionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.helpButton));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.comments));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.panelGrid));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.testSelection));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.effectiveDateEdit));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.panelLookup));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.clientSelection));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.optionsGroup));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.nameEdit));
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.Add((System.Windows.Forms.Control)(this.insuranceSelection));
            ((System.Windows.Forms.Control)(this.topPanel)).Size = new System.Drawing.Size(1187, 384);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.rightPanel), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.insuranceSelection), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.nameEdit), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.optionsGroup), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.clientSelection), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.panelLookup), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.effectiveDateEdit), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.testSelection), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.panelGrid), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.comments), 0);
            ((System.Windows.Forms.Control)(this.topPanel)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.helpButton), 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            ((System.Windows.Forms.Control)(this.gridPanel)).Location = new System.Drawing.Point(0, 388);
            ((System.Windows.Forms.Control)(this.gridPanel)).Size = new System.Drawing.Size(1187, 400);
            // 
            // rightPanel
            // 
            ((System.Windows.Forms.Control)(this.rightPanel)).Location = new System.Drawing.Point(1098, 0);
            ((System.Windows.Forms.Control)(this.rightPanel)).Size = new System.Drawing.Size(89, 384);
            // 
            // toolbarPanel
            // 
            ((System.Windows.Forms.Control)(this.toolbarPanel)).Size = new System.Drawing.Size(89, 171);
            ((System.Windows.Forms.Control)(this.toolbarPanel)).TabIndex = 0;
            // 
            // statusPanel
            // 
            ((System.Windows.Forms.Control)(this.statusPanel)).Size = new System.Drawing.Size(89, 213);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            ((System.Windows.Forms.Control)(this.reportGrid)).Size = new System.Drawing.Size(1187, 396);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)(this.HeaderPanel)).Size = new System.Drawing.Size(1187, 4);
            // 
            // insuranceSelection
            // 
            this.insuranceSelection.LabelText = "Age";
            this.insuranceSelection.Location = new System.Drawing.Point(24, 18);
            this.insuranceSelection.Name = "insuranceSelection";
            this.insuranceSelection.BadgeVisible = true;
            this.insuranceSelection.Size = new System.Drawing.Size(51, 21);
            this.insuranceSelection.TabIndex = 51;
            this.insuranceSelection.TabStop = false;
            // 
            // nameEdit
            // 
            this.nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameEdit.Location = new System.Drawing.Point(149, 15);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.Size = new System.Drawing.Size(207, 20);
            this.nameEdit.TabIndex = 0;
            // 
            // patientSelection
            // 
            this.patientSelection.LabelText = "Priority";
            this.patientSelection.Location = new System.Drawing.Point(12, 23);
            this.patientSelection.Name = "patientSelection";
            this.patientSelection.BadgeVisible = true;
            this.patientSelection.Size = new System.Drawing.Size(51, 21);
            this.patientSelection.TabIndex = 52;
            this.patientSelection.TabStop = false;
            // 
            // billToInsuranceCheck
            // 
            this.billToInsuranceCheck.Location = new System.Drawing.Point(113, 21);
            this.billToInsuranceCheck.Name = "billToInsuranceCheck";
            this.billToInsuranceCheck.Properties.Appearance.FontSizeDelta = 1;
            this.billToInsuranceCheck.Properties.Appearance.Options.UseFont = true;
            this.billToInsuranceCheck.Properties.Caption = "Normal";
            this.billToInsuranceCheck.Size = new System.Drawing.Size(76, 19);
            this.billToInsuranceCheck.TabIndex = 0;
            this.billToInsuranceCheck.CheckStateChanged += new System.EventHandler(this.OnPanelCheckChanged);
            // 
            // billToPatientCheck
            // 
            this.billToPatientCheck.Location = new System.Drawing.Point(297, 21);
            this.billToPatientCheck.Name = "billToPatientCheck";
            this.billToPatientCheck.Properties.Appearance.FontSizeDelta = 1;
            this.billToPatientCheck.Properties.Appearance.Options.UseFont = true;
            this.billToPatientCheck.Properties.Caption = "Later";
            this.billToPatientCheck.Size = new System.Drawing.Size(60, 19);
            this.billToPatientCheck.TabIndex = 2;
            this.billToPatientCheck.CheckStateChanged += new System.EventHandler(this.OnPayerCheckChanged);
            // 
            // billToClientCheck
            // 
            this.billToClientCheck.Location = new System.Drawing.Point(215, 21);
            this.billToClientCheck.Name = "billToClientCheck";
            this.billToClientCheck.Properties.Appearance.FontSizeDelta = 1;
            this.billToClientCheck.Properties.Appearance.Options.UseFont = true;
            this.billToClientCheck.Properties.Caption = "STAT";
            this.billToClientCheck.Size = new System.Drawing.Size(54, 19);
            this.billToClientCheck.TabIndex = 1;
            this.billToClientCheck.CheckStateChanged += new System.EventHandler(this.OnTestCheckChanged);
            // 
            // optionsGroup
            // 
            this.optionsGroup.AppearanceCaption.FontSizeDelta = 1;
            this.optionsGroup.AppearanceCaption.Options.UseFont = true;
            this.optionsGroup.Controls.Add(this.groupCheck);
            this.optionsGroup.Controls.Add(this.clientList);
            this.optionsGroup.Controls.Add(this.payerGrid);
            this.optionsGroup.Controls.Add(this.billTypeGrid);
            this.optionsGroup.Controls.Add(this.billToInsuranceCheck);
            this.optionsGroup.Controls.Add(this.billToClientCheck);
            this.optionsGroup.Controls.Add(this.patientSelection);
            this.optionsGroup.Controls.Add(this.billToPatientCheck);
            this.optionsGroup.Location = new System.Drawing.Point(382, 3);
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.Size = new System.Drawing.Size(581, 367);
            this.optionsGroup.TabIndex = 4;
            this.optionsGroup.Text = "LIMS Units";
            // 
            // groupCheck
            // 
            this.groupCheck.SelectedItems = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
            this.groupCheck.CheckText = ResourceStrings.GetString2(18050);
            this.groupCheck.IsChecked = false;
            this.groupCheck.Enabled = false;
            this.groupCheck.IgnoredOnSearch = true;
            this.groupCheck.Location = new System.Drawing.Point(294, 206);
            this.groupCheck.Margin = new System.Windows.Forms.Padding(0);
            this.groupCheck.Name = "groupCheck";
            this.groupCheck.CheckPanelVisible = true;
            this.groupCheck.ShowLoadingForm = true;
            this.groupCheck.WarningVisible = true;
            this.groupCheck.Size = new System.Drawing.Size(276, 150);
            this.groupCheck.TabIndex = 6;
            this.groupCheck.UseSelectable = false;
            // 
            // clientList
            // 
            this.clientList.SelectedRecords = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
            this.clientList.CaptionText = ResourceStrings.GetString2(17756);
            this.clientList.SelectAll = false;
            this.clientList.Enabled = false;
            this.clientList.IgnoredOnSearch = true;
            this.clientList.Location = new System.Drawing.Point(12, 206);
            this.clientList.Margin = new System.Windows.Forms.Padding(0);
            this.clientList.Name = "clientList";
            this.clientList.ShowCheckPanel = true;
            this.clientList.ShowSelectColumn = true;
            this.clientList.ShowRequiredMark = true;
            this.clientList.Size = new System.Drawing.Size(276, 150);
            this.clientList.TabIndex = 5;
            this.clientList.ExcludeInactive = false;
            this.clientList.UseSelectable = false;
            // 
            // payerGrid
            // 
            this.payerGrid.SelectedRecords = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
            this.payerGrid.CaptionText = ResourceStrings.GetString2(18067);
            this.payerGrid.SelectAll = false;
            this.payerGrid.Enabled = false;
            this.payerGrid.IgnoredOnSearch = true;
            this.payerGrid.Location = new System.Drawing.Point(294, 47);
            this.payerGrid.Margin = new System.Windows.Forms.Padding(0);
            this.payerGrid.Name = "payerGrid";
            this.payerGrid.ShowCheckPanel = true;
            this.payerGrid.ShowSelectColumn = true;
            this.payerGrid.ShowRequiredMark = true;
            this.payerGrid.Size = new System.Drawing.Size(276, 150);
            this.payerGrid.TabIndex = 4;
            this.payerGrid.ExcludeInactive = false;
            this.payerGrid.UseSelectable = false;
            // 
            // billTypeGrid
            // 
            this.billTypeGrid.SelectedRecords = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
            this.billTypeGrid.CaptionText = ResourceStrings.GetString2(17694);
            this.billTypeGrid.SelectAll = false;
            this.billTypeGrid.Enabled = false;
            this.billTypeGrid.IgnoredOnSearch = true;
            this.billTypeGrid.Location = new System.Drawing.Point(12, 47);
            this.billTypeGrid.Margin = new System.Windows.Forms.Padding(0);
            this.billTypeGrid.Name = "billTypeGrid";
            this.billTypeGrid.ShowCheckPanel = true;
            this.billTypeGrid.ShowSelectColumn = true;
            this.billTypeGrid.ShowRequiredMark = true;
            this.billTypeGrid.Size = new System.Drawing.Size(276, 150);
            this.billTypeGrid.TabIndex = 3;
            this.billTypeGrid.ExcludeInactive = false;
            this.billTypeGrid.UseSelectable = false;
            this.billTypeGrid.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.OnBillTypeChanged);
            // 
            // clientSelection
            // 
            this.clientSelection.LabelText = "Requisition No";
            this.clientSelection.Location = new System.Drawing.Point(24, 79);
            this.clientSelection.Name = "clientSelection";
            this.clientSelection.BadgeVisible = true;
            this.clientSelection.Size = new System.Drawing.Size(118, 21);
            this.clientSelection.TabIndex = 60;
            this.clientSelection.TabStop = false;
            // 
            // panelLookup
            // 
            this.panelLookup.DesignTimeElementType = null;
            this.panelLookup.SelectedRowId = null;
            this.panelLookup.IgnoredOnSearch = false;
            this.panelLookup.Location = new System.Drawing.Point(148, 75);
            this.panelLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.panelLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.panelLookup.Name = "panelLookup";
            this.panelLookup.Size = new System.Drawing.Size(208, 24);
            this.panelLookup.TabIndex = 2;
            this.panelLookup.ActionPerformed += new SearchLookUpEditor.RuleRowChangedHandler(this.OnPanelSelected);
            // 
            // effectiveDateEdit
            // 
            this.effectiveDateEdit.EditValue = null;
            this.effectiveDateEdit.Location = new System.Drawing.Point(149, 45);
            this.effectiveDateEdit.Name = "effectiveDateEdit";
            this.effectiveDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.effectiveDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.effectiveDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.effectiveDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
            this.effectiveDateEdit.Properties.Mask.EditMask = "d";
            this.effectiveDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.effectiveDateEdit.Size = new System.Drawing.Size(207, 20);
            this.effectiveDateEdit.TabIndex = 1;
            // 
            // sourceSelector
            // 
            this.sourceSelector.DesignTimeElementType = null;
            this.sourceSelector.SelectedId = null;
            this.sourceSelector.IgnoredOnSearch = false;
            this.sourceSelector.Location = new System.Drawing.Point(124, 304);
            this.sourceSelector.MaximumSize = new System.Drawing.Size(1000, 24);
            this.sourceSelector.MinimumSize = new System.Drawing.Size(100, 24);
            this.sourceSelector.Name = "sourceSelector";
            this.sourceSelector.Size = new System.Drawing.Size(248, 24);
            this.sourceSelector.TabIndex = 62;
            this.sourceSelector.ToolTipText = "";
            // 
            // noteEdit
            // 
            this.noteEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.noteEdit.Location = new System.Drawing.Point(124, 368);
            this.noteEdit.Name = "noteEdit";
            this.noteEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.noteEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.noteEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.noteEdit.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(283272);
            this.noteEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.noteEdit.Properties.EditFormat.FormatString = ResourceStrings.GetString2(283272);
            this.noteEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.noteEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
            this.noteEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.noteEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.noteEdit.Size = new System.Drawing.Size(248, 20);
            this.noteEdit.TabIndex = 64;
            // 
            // commentPanel
            // 
            this.commentPanel.CommentsText = resources.GetString("commentPanel.CommentsText");
            this.commentPanel.FormattedText = resources.GetString("commentPanel.FormattedText");
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(518, 274);
            this.commentPanel.Name = "commentPanel";
            this.commentPanel.PlaneText = resources.GetString("commentPanel.PlaneText");
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(630, 114);
            this.commentPanel.TabIndex = 66;
            // 
            // testSelection
            // 
            this.testSelection.LabelText = "Age";
            this.testSelection.Location = new System.Drawing.Point(24, 48);
            this.testSelection.Name = "testSelection";
            this.testSelection.BadgeVisible = true;
            this.testSelection.Size = new System.Drawing.Size(97, 21);
            this.testSelection.TabIndex = 67;
            this.testSelection.TabStop = false;
            // 
            // panelGrid
            // 
            this.panelGrid.SelectedRecords = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
            this.panelGrid.CaptionText = ResourceStrings.GetString2(128173);
            this.panelGrid.SelectAll = false;
            this.panelGrid.Enabled = false;
            this.panelGrid.IgnoredOnSearch = true;
            this.panelGrid.Location = new System.Drawing.Point(24, 120);
            this.panelGrid.Margin = new System.Windows.Forms.Padding(0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.ShowCheckPanel = true;
            this.panelGrid.ShowSelectColumn = true;
            this.panelGrid.ShowRequiredMark = true;
            this.panelGrid.Size = new System.Drawing.Size(332, 239);
            this.panelGrid.TabIndex = 3;
            this.panelGrid.ExcludeInactive = false;
            this.panelGrid.UseSelectable = false;
            // 
            // comments
            // 
            this.comments.ButtonText = ResourceStrings.GetString2(17804);
            this.comments.Location = new System.Drawing.Point(984, 12);
            this.comments.Name = "comments";
            this.comments.Size = new System.Drawing.Size(104, 23);
            this.comments.TabIndex = 5;
            // 
            // helpButton
            // 
            this.helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.helpButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpButton.ImageOptions.Image = global::LIS.Properties.Resources.info_icon_16;
            this.helpButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.helpButton.Location = new System.Drawing.Point(356, 76);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(20, 20);
            this.helpButton.TabIndex = 90;
            this.helpButton.ToolTip = "get accession number";
            // 
            // BillingGridSortBehavior
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 788);
            this.MaximumSize = new System.Drawing.Size(1221, 3000);
            this.MinimumSize = new System.Drawing.Size(1221, 850);
            this.Name = "BillingGridSortBehavior";
            this.Text = "Express\u2122 sybeNia";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.topPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.gridPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.rightPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.toolbarPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.statusPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToInsuranceCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToPatientCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToClientCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
            this.optionsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
