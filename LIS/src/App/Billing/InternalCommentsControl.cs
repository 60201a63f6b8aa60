/*
 * A WinForms user control that pairs a rich-text comment editor with a read-only grid of comments.
 * CreateDataSource must run first: it chooses a binder over the grid and stores it in a shared
 * field that most public members then call straight into. The add button, or Enter once
 * AttachAcceptButton has swapped the form's accept button, passes the editor's HTML to AddComment.
 * AddComment then either inserts a local grid row, exports the text to several selected ids, or
 * hands it to the binder and reloads. A line counter shared by the fetch handler and the local
 * insert keeps new row Ids above the loaded ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects;
using LIS.Express.ViewModels.InternalComments;
using LIS.Properties;

namespace App.Billing
{
    internal class InternalCommentsControl : XtraUserControl
    {
        /// <summary>
        /// Field name of the hidden colInternalComment column; InsertCommentInInternalComment
        /// writes the comment text into the new row through it.
        /// </summary>
        private const string EXPRESS_INTERNAL_COMMENT_COLUMN_NAME = "Origin-ExpressInternalComments";

        /// <summary>
        /// Null until CreateDataSource returns a binder, and only a Virtual or Simple call replaces
        /// it.
        /// </summary>
        private IInternalCommentGrid _dataManager;
        private CommentSourceMode _mode;
        /// <summary>
        /// Chooses AddComment's branch; it stays false until CreateDataSource sets it, so an
        /// earlier AddComment takes the local-insert path.
        /// </summary>
        private bool _allowMultipleComments;
        /// <summary>
        /// Highest line Id known to this control: raised by the fetch handler and incremented once
        /// per local insert.
        /// </summary>
        private int _lineIdCounter;
        /// <summary>
        /// Ids from the last multi-id SelectRows call, null before that; the single-id overload
        /// leaves it untouched, so an earlier multi-id list keeps IsMultiBilling true.
        /// </summary>
        private List<int> _cpIdList;

        private System.ComponentModel.IContainer components;
        private PanelControl xtraPanelControl1;
        private CommentEditor _internalCommentEditor;
        private PanelControl panelAddButton;
        private SimpleButton _btnAddInternalComment;
        private PanelControl panelMain;
        private GridControl gridControlInformationInward;
        private GridView gridInformationInward;
        private RepositoryItemRichTextEdit repositoryItemRichTextEdit;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private LayoutControlItem layoutItemEditor;
        private LayoutControlItem layoutItemGrid;
        private SplitterItem splitterItem;
        private GridColumn colComment;
        private GridColumn colInternalComment;
        private GridColumn colDate;
        private GridColumn colUserId;
        private GridColumn colUserName;
        private GridColumn colId;

        public InternalCommentsControl()
        {
            InitializeComponent();
            gridControlInformationInward.Tag = ResourceStrings.GetString2(385641);
            // This overrides the designer value, which turns quick customization on.
            _internalCommentEditor.QuickCustomizationAllowed = false;
        }

        /// <summary>
        /// More than one selected record switches AddComment to the multi-record path, which sends
        /// the comment to every id in the list.
        /// </summary>
        private bool IsMultiBilling => _cpIdList != null && _cpIdList.Count > 1;

        /// <summary>
        /// Returns the same instance CreateDataSource returned.
        /// </summary>
        public IInternalCommentGrid DataSource => _dataManager;

        /// <summary>
        /// Reports the binder's pending changes rather than whether rows exist.
        /// </summary>
        public bool HasData => _dataManager.HasChanges();

        public void SetVisibleRows(int lineCount)
        {
            // Each visible line takes 17 pixels, and the panel gets 7 more for padding; 3 lines
            // gives an editor of 51 and a panel of 58.
            xtraPanelControl1.Size = new System.Drawing.Size(xtraPanelControl1.Size.Width, lineCount * 17 + 7);
            _internalCommentEditor.Size = new System.Drawing.Size(_internalCommentEditor.Size.Width, 17 * lineCount);
        }

        /// <summary>
        /// Mode and flag are stored before the binder is chosen, so AddComment follows the latest
        /// call's flag even when the mode matches neither branch.
        /// </summary>
        public IInternalCommentGrid CreateDataSource<TInternalCommentInformationalCommentDto,
            TInternalCommentGridDto>(LocationType locationType,
            CommentSourceMode mode = CommentSourceMode.Virtual, bool allowMultipleComments = true)
            where TInternalCommentInformationalCommentDto : LISDTO where TInternalCommentGridDto : InternalCommentGridDTO, new()
        {
            _mode = mode;
            _allowMultipleComments = allowMultipleComments;

            if (mode == CommentSourceMode.Virtual)
            {
                var dataManager =
                    new VirtualCommentBinder<TInternalCommentInformationalCommentDto, TInternalCommentGridDto>(
                        gridControlInformationInward, locationType);

                // With single-comment mode, the grid does not let users add rows themselves. Rows
                // are only added through InsertCommentInInternalComment, and the fetch handler
                // keeps the line counter ahead of the loaded rows.
                if (!allowMultipleComments)
                {
                    gridInformationInward.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
                    gridInformationInward.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
                    gridInformationInward.NewItemRowText = string.Empty;
                    // Only single-comment virtual binders feed fetched rows into the counter; in
                    // the other modes local inserts number on from wherever the counter already
                    // stands, starting at 1.
                    dataManager.RowsFetched += LoadDataSourceCompletedSuccessfully;
                }

                _dataManager = dataManager;
                return _dataManager;
            }

            // Any mode other than Virtual or Simple leaves the current data manager in place and
            // returns it, which may be null on the first call.
            if (mode == CommentSourceMode.Simple)
                _dataManager = new CommentListBinder<TInternalCommentInformationalCommentDto, TInternalCommentGridDto>(gridControlInformationInward, locationType);

            return _dataManager;
        }

        private void LoadDataSourceCompletedSuccessfully(object sender, VirtualServerModeRowsTaskResult e)
        {
            // Cast throws if a fetched row is not an InternalCommentGridDTO.
            var internalComments = e.Rows.Cast<InternalCommentGridDTO>();
            if (!internalComments.Any())
                return;
            // Raises the counter to the highest Id among fetched rows, so locally added comments
            // get line numbers above those from the server. The counter never goes down; if rows
            // 3, 7 and 5 arrive, the next added line is 8.
            var maxLineId = internalComments.Max(x => x.Id);
            if (maxLineId > _lineIdCounter)
                _lineIdCounter = maxLineId;
        }

        /// <summary>
        /// Unlike ClearTextEdit, this leaves focus where it is.
        /// </summary>
        public void ClearEditor()
        {
            _internalCommentEditor.DocumentText = string.Empty;
        }

        /// <summary>
        /// Expanded gives a 140-pixel panel around a 130-pixel editor, collapsed 30 around 20; the
        /// null guard makes the call a no-op if the controls are absent.
        /// </summary>
        public void SetEditorExpanded(bool showGrid)
        {
            if (xtraPanelControl1 == null || _internalCommentEditor == null)
                return;

            xtraPanelControl1.Height = showGrid ? 140 : 30;
            _internalCommentEditor.Height = showGrid ? 130 : 20;
        }

        /// <summary>
        /// The text becomes real HTML content, not a placeholder, so if it has visible text the add
        /// button would add it as a comment.
        /// </summary>
        public void SetEditorText(string hintText)
        {
            _internalCommentEditor.HtmlContent = hintText;
        }

        /// <summary>
        /// Passes the id to the binder's DeleteById.
        /// </summary>
        public void SelectRows(int locationId)
        {
            _dataManager.DeleteById(locationId);
        }

        public void SelectRows(IEnumerable<int> locationIds)
        {
            // ToList copies the ids, so later changes to the caller's sequence do not reach
            // AddComment; a null argument throws.
            _cpIdList = locationIds.ToList();
            // With exactly one id, behavior matches the single-id overload. With several ids, the
            // list is only kept for AddComment, and the data manager is not called here.
            if (_cpIdList.Count() == 1)
            {
                _dataManager.DeleteById(_cpIdList.Single());
            }
        }

        /// <summary>
        /// Each call adds another Enter and Leave pair, and each pair keeps its own saved button.
        /// </summary>
        public void AttachAcceptButton(Form form)
        {
            IButtonControl previousfocusedButton = null;
            
            // The form's accept button is saved on Enter and restored on Leave, so Enter adds a
            // comment only while focus is inside this control.
            this.Enter += (sender, e) =>
            {
                previousfocusedButton = form.AcceptButton;
                form.AcceptButton = _btnAddInternalComment;
            };
            Leave += (sender, e) =>
            {
                // If Leave fires without a prior Enter from this pair, the saved button is null
                // and the form loses its accept button.
                form.AcceptButton = previousfocusedButton;
            };
        }

        /// <summary>
        /// In multi-comment mode with several records selected, the comment is shown locally and
        /// exported to every selected id, and the method returns after clearing the editor. With
        /// one record, the comment goes to the data manager and the grid reloads instead of a local
        /// row being added.
        /// </summary>
        public void AddComment(string comment)
        {
            if (_allowMultipleComments)
            {
                if (IsMultiBilling)
                {
                    InsertCommentInInternalComment(comment);
                    _dataManager.ExportByIds(_cpIdList, comment);
                    ClearTextEdit();
                    return;
                }
                else
                {
                    // This path adds no local row; the grid shows the comment only through what
                    // ApplySearch and Reload produce.
                    _dataManager.ApplySearch(comment);
                    _dataManager.Reload();
                }
            }
            else
            {
                InsertCommentInInternalComment(comment);
            }

            // Reached by both the single-record path and the single-comment insert; the
            // multi-record path has already cleared and returned.
            ClearTextEdit();
        }

        private void ClearTextEdit()
        {
            _internalCommentEditor.DocumentText = "";
            // Returns focus to the editor so the next comment can be typed at once.
            _internalCommentEditor.Select();
        }

        private void InsertCommentInInternalComment(string comment)
        {
            // AddNewRow must run before the SetRowCellValue calls, because they all write to the
            // new-item row handle.
            gridInformationInward.AddNewRow();
            // The counter is incremented before it is written into the Id cell, so the first local
            // line after loading rows up to 7 gets 8. The grid sorts by Id descending, so this row
            // appears at the top.
            _lineIdCounter++;
            // Every write targets the new-item row; a column is found by field name, so each name
            // must match a column's FieldName set in InitializeComponent.
            gridInformationInward.SetRowCellValue(GridControl.NewItemRowHandle, gridInformationInward.Columns[EXPRESS_INTERNAL_COMMENT_COLUMN_NAME], comment);
            // Local time of the insert, not a server timestamp.
            gridInformationInward.SetRowCellValue(GridControl.NewItemRowHandle, gridInformationInward.Columns[ResourceStrings.GetString2(168681)], DateTime.Now);
            gridInformationInward.SetRowCellValue(GridControl.NewItemRowHandle, gridInformationInward.Columns[ResourceStrings.GetString2(385113)], UserAuthenticator.CurrentUserId);
            gridInformationInward.SetRowCellValue(GridControl.NewItemRowHandle, gridInformationInward.Columns[nameof(InternalCommentGridDTO.EmployeeName)], UserAuthenticator.Instance.CurrentUser.DisplayName);
            gridInformationInward.SetRowCellValue(GridControl.NewItemRowHandle, gridInformationInward.Columns[nameof(InternalCommentGridDTO.Id)], _lineIdCounter);
        }

        public void LoadComments<TInformationalCommentsInformationalCommentDto>(IList<TInformationalCommentsInformationalCommentDto> internalComments) where TInformationalCommentsInformationalCommentDto : InternalCommentGridDTO
        {
            // A null or empty list leaves the grid unchanged instead of clearing it.
            if (internalComments == null || !internalComments.Any())
                return;

            // Rows are handed to the binder, which fills the grid; the local line counter is not
            // raised here.
            _dataManager.SaveRows(internalComments);
        }

        /// <summary>
        /// Reads the binder's rows on every access rather than caching them.
        /// </summary>
        public IEnumerable<InternalCommentGridDTO> Comments => _dataManager.GetGridRows();

        /// <summary>
        /// Handlers attach straight to the editor's event, so they are called with the editor's own
        /// arguments.
        /// </summary>
        public event CommentEditor.ContentChangedEventHandler ContentChanged
        {
            add { _internalCommentEditor.ContentChanged += value; }
            remove { _internalCommentEditor.ContentChanged -= value; }
        }

        private void _btnAddInternalComment_Click(object sender, EventArgs e)
        {
            // The check uses the plain document text so that HTML with no visible text is not
            // added. Only the HTML content is stored.
            if (!string.IsNullOrEmpty(_internalCommentEditor.DocumentText.Trim()))
            {
                AddComment(_internalCommentEditor.HtmlContent);
            }
        }

        /// <summary>
        /// The binder is owned here and disposed with the control, so a caller holding DataSource
        /// must stop using it afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _dataManager?.Dispose();
                _internalCommentEditor?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every BeginInit and SuspendLayout at the top is paired with an EndInit or ResumeLayout
        /// at the bottom. Only colComment is visible; the other columns exist to hold the fields
        /// that InsertCommentInInternalComment writes. Sorting on colId descending puts the highest
        /// line Id first, and the rich-text repository item renders colComment as HTML.
        /// </summary>
        private void InitializeComponent()
        {
            xtraPanelControl1 = new PanelControl();
            _internalCommentEditor = new CommentEditor();
            panelAddButton = new PanelControl();
            _btnAddInternalComment = new SimpleButton();
            panelMain = new PanelControl();
            layoutControl = new LayoutControl();
            gridControlInformationInward = new GridControl();
            gridInformationInward = new GridView();
            colComment = new GridColumn();
            repositoryItemRichTextEdit = new RepositoryItemRichTextEdit();
            colInternalComment = new GridColumn();
            colDate = new GridColumn();
            colUserId = new GridColumn();
            colUserName = new GridColumn();
            colId = new GridColumn();
            layoutControlGroupRoot = new LayoutControlGroup();
            layoutItemEditor = new LayoutControlItem();
            layoutItemGrid = new LayoutControlItem();
            splitterItem = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)xtraPanelControl1).BeginInit();
            xtraPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelAddButton).BeginInit();
            panelAddButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlInformationInward).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridInformationInward).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemRichTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem).BeginInit();
            SuspendLayout();
            // 
            // xtraPanelControl1
            // 
            xtraPanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            xtraPanelControl1.Controls.Add(_internalCommentEditor);
            xtraPanelControl1.Controls.Add(panelAddButton);
            xtraPanelControl1.Location = new Point(2, 2);
            xtraPanelControl1.Name = ResourceStrings.GetString2(158335);
            xtraPanelControl1.Size = new Size(484, 108);
            xtraPanelControl1.TabIndex = 0;
            // 
            // _internalCommentEditor
            // 
            _internalCommentEditor.ToolbarsVisible = false;
            _internalCommentEditor.Dock = DockStyle.Fill;
            _internalCommentEditor.HtmlContent = "";
            _internalCommentEditor.Location = new Point(0, 0);
            _internalCommentEditor.Name = ResourceStrings.GetString2(385159);
            _internalCommentEditor.QuickCustomizationAllowed = true;
            _internalCommentEditor.Size = new Size(443, 108);
            _internalCommentEditor.TabIndex = 2;
            // 
            // panelAddButton
            // 
            panelAddButton.Appearance.BackColor = Color.White;
            panelAddButton.Appearance.Options.UseBackColor = true;
            panelAddButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelAddButton.Controls.Add(_btnAddInternalComment);
            panelAddButton.Dock = DockStyle.Right;
            panelAddButton.Location = new Point(443, 0);
            panelAddButton.Name = ResourceStrings.GetString2(150342);
            panelAddButton.Size = new Size(41, 108);
            panelAddButton.TabIndex = 1;
            // 
            // _btnAddInternalComment
            // 
            _btnAddInternalComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _btnAddInternalComment.ImageOptions.Image = Resources.Add404040;
            _btnAddInternalComment.ImageOptions.Location = ImageLocation.TopCenter;
            _btnAddInternalComment.Location = new Point(0, 84);
            _btnAddInternalComment.Name = ResourceStrings.GetString2(385188);
            _btnAddInternalComment.Size = new Size(27, 23);
            _btnAddInternalComment.TabIndex = 2;
            _btnAddInternalComment.ToolTip = ResourceStrings.GetString2(24113);
            _btnAddInternalComment.Click += _btnAddInternalComment_Click;
            // 
            // panelMain
            // 
            panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelMain.Controls.Add(layoutControl);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = ResourceStrings.GetString2(385207);
            panelMain.Size = new Size(488, 382);
            panelMain.TabIndex = 2;
            // 
            // layoutControl
            // 
            layoutControl.BackColor = Color.White;
            layoutControl.Controls.Add(xtraPanelControl1);
            layoutControl.Controls.Add(gridControlInformationInward);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = ResourceStrings.GetString2(163104);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2717, 8, 650, 400);
            layoutControl.Root = layoutControlGroupRoot;
            layoutControl.Size = new Size(488, 382);
            layoutControl.TabIndex = 3;
            layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // gridControlInformationInward
            // 
            gridControlInformationInward.Location = new Point(2, 124);
            gridControlInformationInward.MainView = gridInformationInward;
            gridControlInformationInward.Name = ResourceStrings.GetString2(385230);
            gridControlInformationInward.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemRichTextEdit });
            gridControlInformationInward.Size = new Size(484, 256);
            gridControlInformationInward.TabIndex = 2;
            gridControlInformationInward.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridInformationInward });
            // 
            // gridInformationInward
            // 
            gridInformationInward.ActiveFilterEnabled = false;
            gridInformationInward.Columns.AddRange(new GridColumn[] { colComment, colInternalComment, colDate, colUserId, colUserName, colId });
            gridInformationInward.GridControl = gridControlInformationInward;
            gridInformationInward.Name = ResourceStrings.GetString2(385283);
            gridInformationInward.OptionsBehavior.ReadOnly = true;
            gridInformationInward.OptionsCustomization.AllowColumnMoving = false;
            gridInformationInward.OptionsCustomization.AllowGroup = false;
            gridInformationInward.OptionsMenu.EnableColumnMenu = false;
            gridInformationInward.OptionsPrint.PrintFooter = false;
            gridInformationInward.OptionsPrint.PrintGroupFooter = false;
            gridInformationInward.OptionsPrint.PrintHeader = false;
            gridInformationInward.OptionsPrint.PrintHorzLines = false;
            gridInformationInward.OptionsView.RowAutoHeight = true;
            gridInformationInward.OptionsView.ShowGroupPanel = false;
            gridInformationInward.OptionsView.ShowIndicator = false;
            gridInformationInward.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colId, ColumnSortOrder.Descending) });
            // 
            // colComment
            // 
            colComment.Caption = ResourceStrings.GetString2(17804);
            colComment.ColumnEdit = repositoryItemRichTextEdit;
            colComment.FieldName = ResourceStrings.GetString2(385330);
            colComment.Name = ResourceStrings.GetString2(385363);
            colComment.OptionsColumn.AllowSort = DefaultBoolean.False;
            colComment.OptionsFilter.AllowAutoFilter = false;
            colComment.OptionsFilter.AllowFilter = false;
            colComment.Visible = true;
            colComment.VisibleIndex = 0;
            // 
            // repositoryItemRichTextEdit
            // 
            repositoryItemRichTextEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            repositoryItemRichTextEdit.Name = ResourceStrings.GetString2(221169);
            repositoryItemRichTextEdit.ShowCaretInReadOnly = false;
            // 
            // colInternalComment
            // 
            colInternalComment.FieldName = EXPRESS_INTERNAL_COMMENT_COLUMN_NAME;
            colInternalComment.Name = ResourceStrings.GetString2(385384);
            // 
            // colDate
            // 
            colDate.FieldName = ResourceStrings.GetString2(168681);
            colDate.Name = ResourceStrings.GetString2(385413);
            // 
            // colUserId
            // 
            colUserId.FieldName = ResourceStrings.GetString2(385113);
            colUserId.Name = ResourceStrings.GetString2(385442);
            // 
            // colUserName
            // 
            colUserName.FieldName = nameof(InternalCommentGridDTO.EmployeeName);
            colUserName.Name = ResourceStrings.GetString2(385483);
            // 
            // colId
            // 
            colId.FieldName = nameof(InternalCommentGridDTO.Id);
            colId.Name = ResourceStrings.GetString2(385528);
            colId.OptionsColumn.AllowSort = DefaultBoolean.True;
            // 
            // layoutControlGroupRoot
            // 
            layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupRoot.GroupBordersVisible = false;
            layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] { layoutItemEditor, layoutItemGrid, splitterItem });
            layoutControlGroupRoot.Name = ResourceStrings.GetString2(163160);
            layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupRoot.Size = new Size(488, 382);
            layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemEditor
            // 
            layoutItemEditor.Control = xtraPanelControl1;
            layoutItemEditor.Location = new Point(0, 0);
            layoutItemEditor.Name = ResourceStrings.GetString2(385553);
            layoutItemEditor.Size = new Size(488, 112);
            layoutItemEditor.TextSize = new Size(0, 0);
            layoutItemEditor.TextVisible = false;
            // 
            // layoutItemGrid
            // 
            layoutItemGrid.Control = gridControlInformationInward;
            layoutItemGrid.Location = new Point(0, 122);
            layoutItemGrid.Name = ResourceStrings.GetString2(385594);
            layoutItemGrid.Size = new Size(488, 260);
            layoutItemGrid.TextSize = new Size(0, 0);
            layoutItemGrid.TextVisible = false;
            // 
            // splitterItem
            // 
            splitterItem.AllowHotTrack = true;
            splitterItem.Location = new Point(0, 112);
            splitterItem.Name = ResourceStrings.GetString2(315705);
            splitterItem.Size = new Size(488, 10);
            // 
            // InternalCommentsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = ResourceStrings.GetString2(150285);
            Size = new Size(488, 382);
            ((System.ComponentModel.ISupportInitialize)xtraPanelControl1).EndInit();
            xtraPanelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelAddButton).EndInit();
            panelAddButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlInformationInward).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridInformationInward).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemRichTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Virtual is value 0 and the default argument of CreateDataSource; any other cast value
        /// keeps the current binder.
        /// </summary>
        internal enum CommentSourceMode
        {
            Virtual = 0,
            Simple = 1,
        }
    }
}
