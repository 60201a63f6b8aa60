/*
 * Lays out this form's controls inside panels inherited from GridForm.
 */
namespace App.Billing
{
    partial class DocumentEditForm : GridForm
    {
        /// <summary>
        /// Layout stays suspended until every control is placed, then resumes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentEditForm));
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.commentService = new CommentButton();
            this.casesButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.labResultsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.ordersButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.fourthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.fifthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.findEditOrderButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.findEditOrderSecondaryButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.editOrderButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.ninthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.clientButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.firstQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.documentTitleEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.patientNameEdit = new LabeledStatusBox();
            this.patientIdEdit = new LabeledStatusBox();
            this.clientNameEdit = new LabeledStatusBox();
            this.documentTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.referenceTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.showInternalCheck = new DevExpress.XtraEditors.CheckEdit();
            this.allowEditCheck = new DevExpress.XtraEditors.CheckEdit();
            this.dateTextEdit = new LabeledStatusBox();
            this.hl7OrdersCheck = new DevExpress.XtraEditors.CheckEdit();
            this.documentGroup = new DevExpress.XtraEditors.GroupControl();
            this.openButton = new DevExpress.XtraEditors.SimpleButton();
            this.commentsHelper = new TagEditorControl();
            this.searchTextEdit = new LabeledStatusBox();
            this.labResultsCheck = new DevExpress.XtraEditors.CheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentTitleEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showInternalCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowEditCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hl7OrdersCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup)).BeginInit();
            this.documentGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labResultsCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.searchTextEdit);
            this.topPanel.Controls.Add(this.commentsHelper);
            this.topPanel.Controls.Add(this.openButton);
            this.topPanel.Controls.Add(this.documentGroup);
            this.topPanel.Controls.Add(this.documentTitleEdit);
            this.topPanel.Controls.Add(this.patientNameEdit);
            this.topPanel.Controls.Add(this.patientIdEdit);
            this.topPanel.Controls.Add(this.clientNameEdit);
            this.topPanel.Controls.Add(this.documentTypeCombo);
            this.topPanel.Controls.Add(this.descriptionMemo);
            this.topPanel.Controls.Add(this.referenceTextEdit);
            this.topPanel.Controls.Add(this.dateTextEdit);
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Size = new System.Drawing.Size(1081, 289);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.dateTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.referenceTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.descriptionMemo, 0);
            this.topPanel.Controls.SetChildIndex(this.documentTypeCombo, 0);
            this.topPanel.Controls.SetChildIndex(this.clientNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.patientIdEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.patientNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.documentTitleEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.documentGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.openButton, 0);
            this.topPanel.Controls.SetChildIndex(this.commentsHelper, 0);
            this.topPanel.Controls.SetChildIndex(this.searchTextEdit, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 293);
            this.gridPanel.Size = new System.Drawing.Size(1081, 391);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1002, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 289);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 136);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1081, 387);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1081, 4);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.commentService);
            this.buttonPanel.Controls.Add(this.casesButton);
            this.buttonPanel.Controls.Add(this.labResultsButton);
            this.buttonPanel.Controls.Add(this.ordersButton);
            this.buttonPanel.Controls.Add(this.fourthQuantityButton);
            this.buttonPanel.Controls.Add(this.fifthQuantityButton);
            this.buttonPanel.Controls.Add(this.findEditOrderButton);
            this.buttonPanel.Controls.Add(this.findEditOrderSecondaryButton);
            this.buttonPanel.Controls.Add(this.editOrderButton);
            this.buttonPanel.Controls.Add(this.ninthQuantityButton);
            this.buttonPanel.Controls.Add(this.clientButton);
            this.buttonPanel.Controls.Add(this.firstQuantityButton);
            this.buttonPanel.Location = new System.Drawing.Point(699, 8);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(299, 268);
            this.buttonPanel.TabIndex = 7;
            // 
            // commentService
            // 
            this.commentService.ButtonText = "EXPIRED";
            this.commentService.Location = new System.Drawing.Point(149, 104);
            this.commentService.Name = "commentService";
            this.commentService.Size = new System.Drawing.Size(143, 23);
            this.commentService.TabIndex = 11;
            this.commentService.UseAsyncLoad = false;
            // 
            // casesButton
            // 
            this.casesButton.ButtonText = "EVIDENCE";
            this.casesButton.Location = new System.Drawing.Point(0, 0);
            this.casesButton.Name = "casesButton";
            this.casesButton.SelectedAmount = 0;
            this.casesButton.Size = new System.Drawing.Size(143, 28);
            this.casesButton.TabIndex = 0;
            this.casesButton.TotalAmount = 0;
            // 
            // labResultsButton
            // 
            this.labResultsButton.ButtonText = "NO BARCODE";
            this.labResultsButton.Location = new System.Drawing.Point(0, 238);
            this.labResultsButton.Name = "labResultsButton";
            this.labResultsButton.SelectedAmount = 0;
            this.labResultsButton.Size = new System.Drawing.Size(143, 28);
            this.labResultsButton.TabIndex = 7;
            this.labResultsButton.TotalAmount = 0;
            // 
            // ordersButton
            // 
            this.ordersButton.ButtonText = "DAMAGED";
            this.ordersButton.Location = new System.Drawing.Point(0, 204);
            this.ordersButton.Name = "ordersButton";
            this.ordersButton.SelectedAmount = 0;
            this.ordersButton.Size = new System.Drawing.Size(143, 28);
            this.ordersButton.TabIndex = 6;
            this.ordersButton.TotalAmount = 0;
            // 
            // fourthQuantityButton
            // 
            this.fourthQuantityButton.ButtonText = "CLOT TOP";
            this.fourthQuantityButton.Location = new System.Drawing.Point(0, 170);
            this.fourthQuantityButton.Name = "fourthQuantityButton";
            this.fourthQuantityButton.SelectedAmount = 0;
            this.fourthQuantityButton.Size = new System.Drawing.Size(143, 28);
            this.fourthQuantityButton.TabIndex = 5;
            this.fourthQuantityButton.TotalAmount = 0;
            // 
            // fifthQuantityButton
            // 
            this.fifthQuantityButton.ButtonText = "NOT ON HOLD";
            this.fifthQuantityButton.Location = new System.Drawing.Point(0, 136);
            this.fifthQuantityButton.Name = "fifthQuantityButton";
            this.fifthQuantityButton.SelectedAmount = 0;
            this.fifthQuantityButton.Size = new System.Drawing.Size(143, 28);
            this.fifthQuantityButton.TabIndex = 4;
            this.fifthQuantityButton.TotalAmount = 0;
            // 
            // findEditOrderButton
            // 
            this.findEditOrderButton.ButtonText = "PENDING";
            this.findEditOrderButton.Location = new System.Drawing.Point(0, 102);
            this.findEditOrderButton.Name = "findEditOrderButton";
            this.findEditOrderButton.SelectedAmount = 0;
            this.findEditOrderButton.Size = new System.Drawing.Size(143, 28);
            this.findEditOrderButton.TabIndex = 3;
            this.findEditOrderButton.TotalAmount = 0;
            // 
            // findEditOrderSecondaryButton
            // 
            this.findEditOrderSecondaryButton.ButtonText = "BLOCKED";
            this.findEditOrderSecondaryButton.Location = new System.Drawing.Point(0, 68);
            this.findEditOrderSecondaryButton.Name = "findEditOrderSecondaryButton";
            this.findEditOrderSecondaryButton.SelectedAmount = 0;
            this.findEditOrderSecondaryButton.Size = new System.Drawing.Size(143, 28);
            this.findEditOrderSecondaryButton.TabIndex = 2;
            this.findEditOrderSecondaryButton.TotalAmount = 0;
            // 
            // editOrderButton
            // 
            this.editOrderButton.ButtonText = "NO TOLERANCE";
            this.editOrderButton.Location = new System.Drawing.Point(0, 34);
            this.editOrderButton.Name = "editOrderButton";
            this.editOrderButton.SelectedAmount = 0;
            this.editOrderButton.Size = new System.Drawing.Size(143, 28);
            this.editOrderButton.TabIndex = 1;
            this.editOrderButton.TotalAmount = 0;
            // 
            // ninthQuantityButton
            // 
            this.ninthQuantityButton.ButtonText = "CLOT BOTTOM";
            this.ninthQuantityButton.Location = new System.Drawing.Point(149, 0);
            this.ninthQuantityButton.Name = "ninthQuantityButton";
            this.ninthQuantityButton.SelectedAmount = 0;
            this.ninthQuantityButton.Size = new System.Drawing.Size(143, 28);
            this.ninthQuantityButton.TabIndex = 8;
            this.ninthQuantityButton.TotalAmount = 0;
            // 
            // clientButton
            // 
            this.clientButton.ButtonText = "DIVERSION";
            this.clientButton.Location = new System.Drawing.Point(149, 34);
            this.clientButton.Name = "clientButton";
            this.clientButton.SelectedAmount = 0;
            this.clientButton.Size = new System.Drawing.Size(143, 28);
            this.clientButton.TabIndex = 9;
            this.clientButton.TotalAmount = 0;
            // 
            // firstQuantityButton
            // 
            this.firstQuantityButton.ButtonText = "HEMOLYZED";
            this.firstQuantityButton.Location = new System.Drawing.Point(149, 68);
            this.firstQuantityButton.Name = "firstQuantityButton";
            this.firstQuantityButton.SelectedAmount = 0;
            this.firstQuantityButton.Size = new System.Drawing.Size(143, 28);
            this.firstQuantityButton.TabIndex = 10;
            this.firstQuantityButton.TotalAmount = 0;
            // 
            // documentTitleEdit
            // 
            this.documentTitleEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.documentTitleEdit.Location = new System.Drawing.Point(79, 10);
            this.documentTitleEdit.Name = "documentTitleEdit";
            this.documentTitleEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.documentTitleEdit.Properties.ReadOnly = true;
            this.documentTitleEdit.SaveLiteral = true;
            this.documentTitleEdit.Size = new System.Drawing.Size(433, 20);
            this.documentTitleEdit.TabIndex = 0;
            this.documentTitleEdit.TabStop = false;
            // 
            // patientNameEdit
            // 
            this.patientNameEdit.LabelText = "BARCODE";
            this.patientNameEdit.Location = new System.Drawing.Point(0, 11);
            this.patientNameEdit.Name = "patientNameEdit";
            this.patientNameEdit.BadgeVisible = false;
            this.patientNameEdit.ShowLabelToolTips = true;
            this.patientNameEdit.Size = new System.Drawing.Size(62, 26);
            this.patientNameEdit.TabIndex = 60;
            this.patientNameEdit.TabStop = false;
            this.patientNameEdit.LabelToolTip = "";
            this.patientNameEdit.LabelUseMnemonic = false;
            // 
            // patientIdEdit
            // 
            this.patientIdEdit.LabelText = "TYPE";
            this.patientIdEdit.Location = new System.Drawing.Point(0, 41);
            this.patientIdEdit.Name = "patientIdEdit";
            this.patientIdEdit.BadgeVisible = false;
            this.patientIdEdit.ShowLabelToolTips = true;
            this.patientIdEdit.Size = new System.Drawing.Size(62, 21);
            this.patientIdEdit.TabIndex = 61;
            this.patientIdEdit.TabStop = false;
            this.patientIdEdit.LabelToolTip = "";
            this.patientIdEdit.LabelUseMnemonic = false;
            // 
            // clientNameEdit
            // 
            this.clientNameEdit.LabelText = "Name";
            this.clientNameEdit.Location = new System.Drawing.Point(257, 41);
            this.clientNameEdit.Name = "clientNameEdit";
            this.clientNameEdit.BadgeVisible = false;
            this.clientNameEdit.ShowLabelToolTips = true;
            this.clientNameEdit.Size = new System.Drawing.Size(85, 21);
            this.clientNameEdit.TabIndex = 64;
            this.clientNameEdit.TabStop = false;
            this.clientNameEdit.LabelToolTip = "";
            this.clientNameEdit.LabelUseMnemonic = false;
            // 
            // documentTypeCombo
            // 
            this.documentTypeCombo.Location = new System.Drawing.Point(79, 40);
            this.documentTypeCombo.Name = "documentTypeCombo";
            this.documentTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.documentTypeCombo.Size = new System.Drawing.Size(159, 20);
            this.documentTypeCombo.TabIndex = 2;
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(79, 70);
            this.descriptionMemo.Name = "descriptionMemo";
            this.descriptionMemo.Size = new System.Drawing.Size(433, 78);
            this.descriptionMemo.TabIndex = 4;
            // 
            // referenceTextEdit
            // 
            this.referenceTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.referenceTextEdit.Location = new System.Drawing.Point(348, 40);
            this.referenceTextEdit.Name = "referenceTextEdit";
            this.referenceTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.referenceTextEdit.Properties.ReadOnly = true;
            this.referenceTextEdit.SaveLiteral = true;
            this.referenceTextEdit.Size = new System.Drawing.Size(164, 20);
            this.referenceTextEdit.TabIndex = 3;
            this.referenceTextEdit.TabStop = false;
            // 
            // showInternalCheck
            // 
            this.showInternalCheck.Location = new System.Drawing.Point(5, 25);
            this.showInternalCheck.Name = "showInternalCheck";
            this.showInternalCheck.Properties.Caption = "Add Tube";
            this.showInternalCheck.Size = new System.Drawing.Size(87, 19);
            this.showInternalCheck.TabIndex = 52;
            // 
            // allowEditCheck
            // 
            this.allowEditCheck.Enabled = false;
            this.allowEditCheck.Location = new System.Drawing.Point(5, 50);
            this.allowEditCheck.Name = "allowEditCheck";
            this.allowEditCheck.Properties.Caption = "Show in Tube Container";
            this.allowEditCheck.Size = new System.Drawing.Size(136, 19);
            this.allowEditCheck.TabIndex = 53;
            this.allowEditCheck.ToolTip = "Add local tube to Order Entry Grid";
            this.allowEditCheck.ToolTipController = this.ToolTips;
            this.allowEditCheck.Visible = false;
            // 
            // dateTextEdit
            // 
            this.dateTextEdit.LabelText = "DESCRIPTION";
            this.dateTextEdit.Location = new System.Drawing.Point(0, 71);
            this.dateTextEdit.Name = "dateTextEdit";
            this.dateTextEdit.BadgeVisible = false;
            this.dateTextEdit.ShowLabelToolTips = true;
            this.dateTextEdit.Size = new System.Drawing.Size(73, 20);
            this.dateTextEdit.TabIndex = 71;
            this.dateTextEdit.TabStop = false;
            this.dateTextEdit.LabelToolTip = "";
            this.dateTextEdit.LabelUseMnemonic = false;
            // 
            // hl7OrdersCheck
            // 
            this.hl7OrdersCheck.Location = new System.Drawing.Point(5, 51);
            this.hl7OrdersCheck.Name = "hl7OrdersCheck";
            this.hl7OrdersCheck.Properties.Caption = "Print Tubes";
            this.hl7OrdersCheck.Size = new System.Drawing.Size(87, 19);
            this.hl7OrdersCheck.TabIndex = 76;
            // 
            // documentGroup
            // 
            this.documentGroup.Controls.Add(this.labResultsCheck);
            this.documentGroup.Controls.Add(this.hl7OrdersCheck);
            this.documentGroup.Controls.Add(this.allowEditCheck);
            this.documentGroup.Controls.Add(this.showInternalCheck);
            this.documentGroup.Location = new System.Drawing.Point(531, 41);
            this.documentGroup.Name = "documentGroup";
            this.documentGroup.Size = new System.Drawing.Size(146, 107);
            this.documentGroup.TabIndex = 5;
            this.documentGroup.Text = "Tube Operations";
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(531, 10);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(146, 23);
            this.openButton.TabIndex = 1;
            this.openButton.Text = "Print Tube";
            this.openButton.Click += new System.EventHandler(this.BrowseDocumentFile);
            // 
            // commentsHelper
            // 
            this.commentsHelper.CaptionText = "";
            this.commentsHelper.CaptionVisible = false;
            this.commentsHelper.Caption = null;
            this.commentsHelper.IgnoredOnSearch = false;
            this.commentsHelper.Location = new System.Drawing.Point(79, 156);
            this.commentsHelper.Name = "commentsHelper";
            this.commentsHelper.Size = new System.Drawing.Size(598, 116);
            this.commentsHelper.TabIndex = 6;
            // 
            // searchTextEdit
            // 
            this.searchTextEdit.LabelText = "Barcode Putter";
            this.searchTextEdit.Location = new System.Drawing.Point(0, 159);
            this.searchTextEdit.Name = "searchTextEdit";
            this.searchTextEdit.BadgeVisible = false;
            this.searchTextEdit.ShowLabelToolTips = true;
            this.searchTextEdit.Size = new System.Drawing.Size(62, 25);
            this.searchTextEdit.TabIndex = 80;
            this.searchTextEdit.TabStop = false;
            this.searchTextEdit.LabelToolTip = "";
            this.searchTextEdit.LabelUseMnemonic = false;
            // 
            // labResultsCheck
            // 
            this.labResultsCheck.Location = new System.Drawing.Point(5, 77);
            this.labResultsCheck.Enabled = false;
            this.labResultsCheck.Name = "labResultsCheck";
            this.labResultsCheck.Properties.Caption = "No Print";
            this.labResultsCheck.Size = new System.Drawing.Size(130, 19);
            this.labResultsCheck.TabIndex = 77;
            // 
            // DocumentEditForm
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
            this.ClientSize = new System.Drawing.Size(1081, 684);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("DocumentEditForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1115, 3000);
            this.MinimumSize = new System.Drawing.Size(1115, 746);
            this.Name = "DocumentEditForm";
            this.Text = "Multiple Tubes";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentTitleEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showInternalCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowEditCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hl7OrdersCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup)).EndInit();
            this.documentGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.labResultsCheck.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
