/*
 * Lets the user build the list of documents tied to one or more billing transactions, then saves
 * that list through TransactionService. The constructor copies the transaction ids, sets tooltips
 * and wires the button and grid handlers. Only when there is exactly one id does it fill the
 * documents list from the service; with several ids the list starts empty. The documents list is
 * the grid's data source, and every change to it (adding through the picker, replacing through the
 * edit dialog, deleting after confirmation) goes through GridRefresh, which rebinds the grid and
 * re-evaluates which row buttons are enabled. Nothing is written until Save, which sends the Ids
 * of all listed documents either for the single transaction or for every transaction; Cancel
 * closes without calling the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    internal partial class TransactionDocumentsForm : ScannerForm
    {
        /// <summary>
        /// In-memory working copy shown in the grid; edits change only this list until Save sends
        /// its Ids to the service.
        /// </summary>
        private List<TransactionDocumentDTO> documents = new System.Collections.Generic.List<TransactionDocumentDTO>();
        /// <summary>
        /// Direction last applied to the Name column by SortGrid. It starts at Descending so that
        /// the first SortGrid call, made in the constructor, yields Ascending.
        /// </summary>
        private ColumnSortOrder sortOrder = DevExpress.Data.ColumnSortOrder.Descending;

        /// <summary>
        /// Filled once from the constructor argument. Its count chooses both whether existing
        /// documents are loaded and which service call Save makes.
        /// </summary>
        private List<int> transactionIds = new System.Collections.Generic.List<int>();
        
        public TransactionDocumentsForm(List<int> transactionIdentifiers)
        {
            InitializeComponent();
            // The ids must be copied before InitializeFormData runs, because that method checks
            // transactionIds.Count to decide whether to load data.
            this.transactionIds.AddRange(transactionIdentifiers);
            InitializeFormData();
        }

        /// <summary>
        /// Initializes the form data.
        /// </summary>
        private void InitializeFormData()
        {
            SetToolTips();
            InitializeEvent();
            InitializeGridEvents();
            InitializeGridControlFunctions();

            // Existing documents are loaded only for a single transaction; with zero or several
            // ids the grid starts empty and Save adds the chosen documents rather than updating
            // one transaction.
            if (transactionIds.Count == 1)
            {
                LoadGridData();
            }

            SortGrid();
        }

        /// <summary>
        /// Initializes the grid options.
        /// </summary>
        private void InitializeGridEvents()
        {
            // The filter panel is never shown, and the navigator is bound to the grid so that its
            // buttons move the focused row.
            gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            navigatorGrid.NavigatableControl = gridControl;
        }

        /// <summary>
        /// Initialises the events.
        /// </summary>
        private void InitializeEvent()
        {
            // Save and Cancel are wired in InitializeComponent; only the toolbar buttons and the
            // grid events are attached here.
            btnReset.Click += this.BtnResetClick;
            btnSort.Click += this.BtnSortClick;
            btnPrint.Click += this.BtnPrintClick;
            btnSearch.Click += this.BtnSearchClick;
            btnEdit.Click += this.BtnEditClick;
            btnDelete.Click += this.BtnDeleteClick;
            btnView.Click += this.BtnViewClick;

            // All three grid events lead to InitializeGridControlFunctions, so the Edit, Delete
            // and View buttons follow the current data, filter and selection.
            gridControl.DataSourceChanged += this.GridControlMainDataSourceChanged;
            gridView.ColumnFilterChanged += this.GridViewMainColumnFilterChanged;
            gridView.SelectionChanged += this.GridViewMainSelectionChanged;
        }

        private void SetToolTips()
        {
            toolTipController.SetToolTip(btnSort, "Gridgegevens sorteren");
            // btnReload is hidden in the designer, but it still receives a tooltip here.
            toolTipController.SetToolTip(btnReload, LIS.Properties.Resources.Refresh);
            toolTipController.SetToolTip(btnReset, LIS.Properties.Resources.Reset);
            toolTipController.SetToolTip(btnPrint, LIS.Properties.Resources.Print);
            toolTipController.SetToolTip(btnDelete, "Geselecteerde document(en) verwijderen");
            toolTipController.SetToolTip(btnSearch, "Document toevoegen");
            toolTipController.SetToolTip(btnEdit, ResourceStrings.GetString2(161678));
            toolTipController.SetToolTip(btnView, "Document weergeven");
        }

        /// <summary>
        /// Clears the panel data.
        /// </summary>
        public void ClearDocuments()
        {
            this.documents.Clear();
            this.GridRefresh();
            // The direction is reset to Descending so that the next SortGrid call sorts Name
            // ascending, as it does when the form opens.
            this.sortOrder = ColumnSortOrder.Descending;
        }

        /// <summary>
        /// Refreshes the grid.
        /// </summary>
        private void GridRefresh()
        {
            // The same list instance is reassigned and then RefreshDataSource is called, because a
            // plain List<T> raises no change notifications and the grid would otherwise keep
            // showing stale rows.
            this.gridControl.DataSource = this.documents;
            this.gridControl.RefreshDataSource();

            // Button states are recomputed after each rebind, because the row count may have
            // changed.
            InitializeGridControlFunctions();
        }

        #region EventRegion

        /// <summary>
        /// Loads the grid data.
        /// </summary>
        private void LoadGridData()
        {
            TransactionService reportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();
            // First() is the only id here, because InitializeFormData calls this method only when
            // exactly one transaction id exists.
            IList<TransactionDocumentDTO> reportFileNames = reportService.GetTransactionDocuments(this.transactionIds.First());
            this.documents.AddRange(reportFileNames);
            this.GridRefresh();
        }

        /// <summary>
        /// Adds the file in the grid.
        /// </summary>
        /// <param name="documentDTO">The report file DTO.</param>
        private void AddDocumentInGrid(TransactionDocumentDTO documentDTO)
        {
            // No check is made for an Id already in the list, so a document added twice appears
            // twice and its Id is sent twice on Save.
            this.documents.Add(documentDTO);
            this.GridRefresh();
        }

        /// <summary>
        /// Deletes the grid value.
        /// </summary>
        /// <param name="rowHandle">The selected report file DTO.</param>
        private void DeleteGridValue(int rowHandle)
        {
            // GetRow returns null for an invalid handle; List.Remove(null) then finds nothing and
            // the list stays unchanged.
            TransactionDocumentDTO valueAddDTO = this.gridView.GetRow(rowHandle) as TransactionDocumentDTO;
            var returnValue = this.documents.Remove(valueAddDTO);
            this.GridRefresh();
        }

        /// <summary>
        /// Updates the grid document.
        /// </summary>
        /// <param name="selectedReportFileId">The selected report file identifier.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="previousReportFileDTO">The previous report file DTO.</param>
        private void UpdateGridDocument(int selectedReportFileId, int rowHandle, TransactionDocumentDTO previousReportFileDTO)
        {
            TransactionDocumentDTO referencedReportFileDTO = this.gridView.GetRow(rowHandle) as TransactionDocumentDTO;
            // The old row object is removed first, and the new DTO is then inserted at the index
            // rowHandle so that it takes the vacated position. For example, with three documents
            // and rowHandle 1, the second entry is replaced and the other two keep their places.
            var returnValue = this.documents.Remove(referencedReportFileDTO);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var newReportFileDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>().GetById(selectedReportFileId);
            // The document fetched from DocumentService is wrapped in a new TransactionDocumentDTO
            // so that the list holds only one element type.
            var defaultReportFileDTO = new TransactionDocumentDTO(newReportFileDTO);
            this.documents.Insert(rowHandle, defaultReportFileDTO);
            this.GridRefresh();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Initializes the grid control functions.
        /// </summary>
        private void InitializeGridControlFunctions()
        {
            // Edit, Delete and View act on a single focused document, so they are enabled only
            // when the grid has rows and exactly one is selected. For example, 3 rows with 2
            // selected leaves all three disabled, and an empty grid always disables them.
            if (this.gridView.RowCount > 0)
            {
                if (this.gridView.SelectedRowsCount == 1)
                {
                    this.btnEdit.Enabled = true;
                    this.btnDelete.Enabled = true;
                    this.btnView.Enabled = true;
                }
                else
                {
                    this.btnEdit.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnView.Enabled = false;
                }
            }
            else
            {
                this.btnEdit.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnView.Enabled = false;
            }
        }

        /// <summary>
        /// Sorting the grid.
        /// </summary>
        private void SortGrid()
        {
            // Toggles the sort of the Name column, which is hidden in the designer, so the grid is
            // ordered by a field that is not displayed. Trace: the constructor call gives
            // Ascending, the first Sort click gives Descending, and the next click gives Ascending
            // again.
            if (this.sortOrder == ColumnSortOrder.Descending)
            {
                this.gridView.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.sortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            else
            {
                this.gridView.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                this.sortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            }
        }

        private void GridControlMainDataSourceChanged(object sender, EventArgs e)
        {
            this.InitializeGridControlFunctions();
        }

        private void GridViewMainColumnFilterChanged(object sender, EventArgs e)
        {
            this.InitializeGridControlFunctions();
        }

        private void GridViewMainSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.InitializeGridControlFunctions();
        }

        #endregion

        #region Button Events
        /// <summary>
        /// Handles the click event of the btn Reset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnResetClick(object sender, EventArgs e)
        {
            // Clears the grid's sorting but not the sortOrder field, so the next Sort click
            // continues the toggle from the last applied direction.
            this.gridView.ClearColumnsFilter();
            this.gridView.ClearColumnErrors();
            this.gridView.ClearGrouping();
            this.gridView.ClearSelection();
            this.gridView.ClearSorting();
        }

        /// <summary>
        /// Handles the click event of the btn Sort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnSortClick(object sender, EventArgs e)
        {
            this.SortGrid();
        }

        /// <summary>
        /// Handles the click event of the btn Print control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnPrintClick(object sender, EventArgs e)
        {
            GridReportPrinter<TransactionDocumentDTO> gridReportPrinter = new GridReportPrinter<TransactionDocumentDTO>(this.gridView);
            // The printer is built over the grid view, so the output is taken from the grid's
            // current rows.
            gridReportPrinter.ShowGrid(null, GridDataSourceType.List, null);
        }

        /// <summary>
        /// Handles the click event of the btn Search control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnSearchClick(object sender, EventArgs e)
        {
            // The splash covers only the construction of the picker dialog and is closed before
            // PickIds shows it, so the user can interact with the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            DocumentEditForm dialog = new DocumentEditForm { Source = CommentPermissions.Delete };
            SplashHelper.CloseSplash(true);

            // PickIds returns the ids chosen in the dialog; if the dialog ends with no SelectedId,
            // those ids are discarded and nothing is added.
            List<int> allowedIds = dialog.PickIds(this).ToList();
            int? id = dialog.SelectedId;
            if (id == null)
            {
                return;
            }
               
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Only active documents whose Id is among the picked ids are queried; picked ids with
            // no active document are silently skipped.
            IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.Documents.Document> source = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>()
                .GetAllActiveEntities().Where(document => allowedIds.Contains(document.Id));

            // Only Id, Name, Size, CreationDate and Active are copied; the other DTO properties,
            // such as category and creator, keep their defaults for rows added this way.
            var documentsInfolder = source.Select(document => new MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionDocumentDTO
            {
                Id = document.Id,
                Name = document.Name,
                Size = document.Size,
                CreationDate = document.CreationDate,
                Active = document.Active,
            }).ToList();

            foreach (var document in documentsInfolder)
            {
                // Each document is added one at a time, so the grid is rebound once per document.
                AddDocumentInGrid(document);
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Handles the click event of the btn Edit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnEditClick(object sender, EventArgs e)
        {
            // The focused row is read before the dialog opens, so the replacement goes back into
            // the position the user picked, even if focus moves during the dialog.
            int rowHandle = this.gridView.FocusedRowHandle;
            TransactionDocumentDTO previousReportFileDTO = this.gridView.GetRow(rowHandle) as TransactionDocumentDTO;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (DocumentEditForm dialog = new DocumentEditForm())
            {
                // The dialog opens preset to the current document; the row is replaced only if the
                // dialog returns a SelectedId.
                dialog.SetSelectedId(previousReportFileDTO.Id);
                dialog.CloseOnModalUpdate = true;

                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(dialog, this);

                int? id = dialog.SelectedId;
                if (id == null)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                this.UpdateGridDocument(id.Value, rowHandle, previousReportFileDTO);
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handles the click event of the btn Delete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnDeleteClick(object sender, EventArgs e)
        {
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.DeleteConfirmationMessage, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
            {
                // The focused row is removed only after the user answers Yes; any other answer
                // leaves the list unchanged.
                int rowHandle = this.gridView.FocusedRowHandle;
                this.DeleteGridValue(rowHandle);
            }
        }

        /// <summary>
        /// Handles the click event of the btn View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnViewClick(object sender, EventArgs e)
        {
            int selectedRowId = this.gridView.FocusedRowHandle;
            var selectedReportFileDTO = this.gridView.GetRow(selectedRowId) as TransactionDocumentDTO;
            // The document is opened by its Id, independently of the edits pending in the list.
            int reportFileId = selectedReportFileDTO.Id;
            DocumentArchiveSync.OpenDocument(this, reportFileId);
        }

        /// <summary>
        /// Handles the click event of the btn Save control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            TransactionService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();

            // With one transaction, the full list of Ids is sent for that transaction. With
            // several, the same Ids are sent for all of them, which matches the list having
            // started empty.
            if (this.transactionIds.Count == 1)
            {
                service.UpdateDocumentFromTransaction(this.documents.Select(document => document.Id).ToList(), this.transactionIds.First());
            }
            else
            {
                service.AddDocumentToTransaction(this.documents.Select(document => document.Id).ToList(),  this.transactionIds);
            }
            
            SplashHelper.CloseSplash(true);
            // The form closes after the service call returns; if the call throws, the splash is
            // not closed and the form stays open.
            this.Close();
        }

        /// <summary>
        /// Handles the click event of the btn Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Closes without calling the service, so all additions, replacements and deletions
            // made in the grid are dropped.
            this.Close();
        }

        #endregion
    }
}
