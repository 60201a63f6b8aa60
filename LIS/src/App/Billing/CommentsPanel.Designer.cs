using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace App.Billing
{
    partial class CommentsPanel
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl _internalCommentPanel;
        private CommentEditor _internalCommentCtrl;
        private PanelControl _addNewCommentPanel;
        private SimpleButton _addNewCommentButton;
        private PanelControl _internalCommentListPanel;
        private GridControl _commentListView;
        private GridView _internalCommentListView;
        private RepositoryItemRichTextEdit _staticRowValues;
        private LayoutControl Background;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem UsernameInformationItem;
        private LayoutControlItem _commentView;
        private SplitterItem splitterItem2;

        private void InitializeComponent()
        {
            this._internalCommentPanel = new PanelControl();
            this._internalCommentCtrl  = new CommentEditor();
            this._addNewCommentPanel   = new PanelControl();
            this._addNewCommentButton  = new SimpleButton();
            this._internalCommentListPanel = new PanelControl();
            this.Background                = new LayoutControl();
            this._commentListView          = new GridControl();
            this._internalCommentListView  = new GridView();
            this._staticRowValues          = new RepositoryItemRichTextEdit();
            this.layoutControlGroup1       = new LayoutControlGroup();
            this.UsernameInformationItem   = new LayoutControlItem();
            this._commentView              = new LayoutControlItem();
            this.splitterItem2             = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)this._internalCommentPanel).BeginInit();
            this._internalCommentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._addNewCommentPanel).BeginInit();
            this._addNewCommentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._internalCommentListPanel).BeginInit();
            this._internalCommentListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.Background).BeginInit();
            this.Background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._commentListView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._internalCommentListView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._staticRowValues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.UsernameInformationItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._commentView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.splitterItem2).BeginInit();
            this.SuspendLayout();
            // 
            // _internalCommentPanel
            // 
            this._internalCommentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._internalCommentPanel.Controls.Add((System.Windows.Forms.Control)this._internalCommentCtrl);
            this._internalCommentPanel.Controls.Add((System.Windows.Forms.Control)this._addNewCommentPanel);
            this._internalCommentPanel.Location = new System.Drawing.Point(2 , 2);
            this._internalCommentPanel.Name     = "_internalCommentPanel";
            this._internalCommentPanel.Size     = new System.Drawing.Size(480 , 107);
            this._internalCommentPanel.TabIndex = 0;
            // 
            // _internalCommentCtrl
            //
            this._internalCommentCtrl.ToolbarsVisible = false;
            this._internalCommentCtrl.Dock        = System.Windows.Forms.DockStyle.Fill;
            this._internalCommentCtrl.HtmlContent       = "";
            this._internalCommentCtrl.Location    = new System.Drawing.Point(2 , 2);
            this._internalCommentCtrl.Name        = "_internalCommentCtrl";
            this._internalCommentCtrl.QuickCustomizationAllowed      = true;
            this._internalCommentCtrl.Size        = new System.Drawing.Size(435 , 103);
            this._internalCommentCtrl.TabIndex    = 2;
            // 
            // _addNewCommentPanel
            // 
            this._addNewCommentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._addNewCommentPanel.Controls.Add((System.Windows.Forms.Control)this._addNewCommentButton);
            this._addNewCommentPanel.Dock     = System.Windows.Forms.DockStyle.Right;
            this._addNewCommentPanel.Location = new System.Drawing.Point(437 , 2);
            this._addNewCommentPanel.Name     = "_addNewCommentPanel";
            this._addNewCommentPanel.Size     = new System.Drawing.Size(41 , 103);
            this._addNewCommentPanel.TabIndex = 1;
            // 
            // _addNewCommentButton
            // 
            this._addNewCommentButton.Anchor           = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._addNewCommentButton.ImageOptions.Image = global::LIS.Properties.Resources.Add404040;
            this._addNewCommentButton.ImageOptions.Location = ImageLocation.TopCenter;
            this._addNewCommentButton.Location         = new System.Drawing.Point(0 , 79);
            this._addNewCommentButton.Name             = "_addNewCommentButton";
            this._addNewCommentButton.Size             = new System.Drawing.Size(27 , 23);
            this._addNewCommentButton.TabIndex         = 2;
            this._addNewCommentButton.ToolTip          = "Add new internal comment";
            this._addNewCommentButton.Click            += new System.EventHandler(this._addNewCommentButton_Click);
            // 
            // _internalCommentListPanel
            // 
            this._internalCommentListPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._internalCommentListPanel.Controls.Add((System.Windows.Forms.Control)this.Background);
            this._internalCommentListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._internalCommentListPanel.Location = new System.Drawing.Point(0 , 0);
            this._internalCommentListPanel.Name     = "_internalCommentListPanel";
            this._internalCommentListPanel.Size     = new System.Drawing.Size(488 , 382);
            this._internalCommentListPanel.TabIndex = 2;
            // 
            // Background
            // 
            this.Background.BackColor = System.Drawing.Color.Transparent;
            this.Background.Controls.Add((System.Windows.Forms.Control)this._internalCommentPanel);
            this.Background.Controls.Add((System.Windows.Forms.Control)this._commentListView);
            this.Background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Background.Location = new System.Drawing.Point(2 , 2);
            this.Background.Name = "Background";
            this.Background.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(2717 , 8 , 650 , 400);
            this.Background.Root = this.layoutControlGroup1;
            this.Background.Size = new System.Drawing.Size(484 , 378);
            this.Background.TabIndex = 3;
            this.Background.Text = "layoutControl1";
            // 
            // _commentListView
            // 
            this._commentListView.DataSource = typeof(CommentHolder);
            this._commentListView.Location = new System.Drawing.Point(2 , 125);
            this._commentListView.MainView = _internalCommentListView;
            this._commentListView.Name = "_commentListView";
            this._commentListView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {this._staticRowValues});
            this._commentListView.Size = new System.Drawing.Size(480 , 251);
            this._commentListView.TabIndex = 2;
            this._commentListView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this._internalCommentListView});
            // 
            // _internalCommentListView
            // 
            this._internalCommentListView.ActiveFilterEnabled = false;
            this._internalCommentListView.GridControl = _commentListView;
            this._internalCommentListView.Name = "_internalCommentListView";
            this._internalCommentListView.OptionsBehavior.ReadOnly = true;
            this._internalCommentListView.OptionsCustomization.AllowColumnMoving = false;
            this._internalCommentListView.OptionsCustomization.AllowGroup = false;
            this._internalCommentListView.OptionsCustomization.AllowSort = false;
            this._internalCommentListView.OptionsMenu.EnableColumnMenu = false;
            this._internalCommentListView.OptionsPrint.PrintFooter = false;
            this._internalCommentListView.OptionsPrint.PrintGroupFooter = false;
            this._internalCommentListView.OptionsPrint.PrintHeader = false;
            this._internalCommentListView.OptionsPrint.PrintHorzLines = false;
            this._internalCommentListView.OptionsView.RowAutoHeight = true;
            this._internalCommentListView.OptionsView.ShowGroupPanel = false;
            this._internalCommentListView.OptionsView.ShowIndicator = false;
            this._internalCommentListView.CustomRowCellEdit +=
                new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this
                                                                                    ._commentListView_CustomRowCellEdit);
            // 
            // _staticRowValues
            // 
            this._staticRowValues.Name = "_staticRowValues";
            this._staticRowValues.ShowCaretInReadOnly = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible           = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                                                    {
                                                        this.UsernameInformationItem,
                                                        this._commentView,
                                                        this.splitterItem2
                                                    });
            this.layoutControlGroup1.Name     = "Root";
            this.layoutControlGroup1.Padding  = new DevExpress.XtraLayout.Utils.Padding(0 , 0 , 0 , 0);
            this.layoutControlGroup1.Size     = new System.Drawing.Size(484 , 378);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // UsernameInformationItem
            // 
            this.UsernameInformationItem.Control = this._internalCommentPanel;
            this.UsernameInformationItem.Location = new System.Drawing.Point(0 , 0);
            this.UsernameInformationItem.Name     = "UsernameInformationItem";
            this.UsernameInformationItem.Size     = new System.Drawing.Size(484 , 111);
            this.UsernameInformationItem.TextSize = new System.Drawing.Size(0 , 0);
            this.UsernameInformationItem.TextVisible = false;
            // 
            // _commentView
            // 
            this._commentView.Control  = this._commentListView;
            this._commentView.Location = new System.Drawing.Point(0 , 123);
            this._commentView.Name     = "_commentView";
            this._commentView.Size     = new System.Drawing.Size(484 , 255);
            this._commentView.TextSize = new System.Drawing.Size(0 , 0);
            this._commentView.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location      = new System.Drawing.Point(0 , 111);
            this.splitterItem2.Name          = "splitterItem2";
            this.splitterItem2.Size          = new System.Drawing.Size(484 , 12);
            // 
            // CommentsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F , 13F);
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add((System.Windows.Forms.Control)this._internalCommentListPanel);
            this.Name     = "LISInternalCommentCtrl";
            this.Size     = new System.Drawing.Size(488 , 382);
            ((System.ComponentModel.ISupportInitialize)this._internalCommentPanel).EndInit();
            this._internalCommentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._addNewCommentPanel).EndInit();
            this._addNewCommentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._internalCommentListPanel).EndInit();
            this._internalCommentListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.Background).EndInit();
            this.Background.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._commentListView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._internalCommentListView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._staticRowValues).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.UsernameInformationItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._commentView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.splitterItem2).EndInit();
            this.ResumeLayout(false);
        }
    }
}
