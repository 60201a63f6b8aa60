/*
 * Runs a picker dialog that lists document records in a grid, seeded either from one transaction's
 * documents or from documents the user picks in DocumentEditForm, adds names typed into a flyout,
 * and handles barcode scans. The grid presenter documentDataSource, created in
 * initializeComponents, is the shared state: every load path fetches DocumentPickerDTO rows from
 * DocumentService on a worker task and merges them back on the UI side via LoadDataByIds or
 * ReloadDocumentRecord. Typed names and scanned barcodes both end in OpenDocumentAsync, which
 * finds the active document with that name plus ".png" or creates it first. Callers read the
 * result through the GetAll and GetSelected methods after Save or Cancel sets DialogResult.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Services.Documents;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Services;

namespace App.Billing
{
    internal partial class DocumentPickerForm : ScannerForm
    {
        /// <summary>
        /// Grid presenter built by CreateGridBuilder in initializeComponents; it stays null until
        /// then and is set back to null in Dispose.
        /// </summary>
        private IGridPresenter<DocumentPickerDTO> documentDataSource;

        /// <summary>
        /// Scanned barcodes wait here as work items until AddBarcodeData drains the queue.
        /// </summary>
        private readonly ConcurrentQueue<WorkItem> _qrCodeDataQueue;

        /// <summary>
        /// These names are given to the bar items in SetupGrid and passed again to
        /// SetColumnsVisibility, so a name changed in one place must change in the other.
        /// </summary>
        private const string minusTag = "BarButtonMinus";
        private const string addTag = "BarButtonAdd";
        private const string searchTag = "BarButtonSearch";
        private const string editTag = "BarButtonEdit";
        private const string openTag = "BarButtonOpen";

        public DocumentPickerForm()
        {
            // InitializeComponent must run first, because initializeComponents reads gridEntity,
            // which the designer code creates.
            InitializeComponent();

            _qrCodeDataQueue = new ConcurrentQueue<WorkItem>();

            initializeComponents();
        }

        #region Methods
        /// <summary>
        /// Returns the form unshown; the caller displays it. Rows are loaded only when exactly one
        /// id is given, e.g. [7] fills the grid with transaction 7's documents, while [] or [7, 8]
        /// return an empty grid. The ids are copied to a list once, so the sequence is enumerated
        /// only once.
        /// </summary>
        public static async Task<DocumentPickerForm> ShowForIdsAsync(IEnumerable<int> transactionIds)
        {
            var frm = new DocumentPickerForm();

            var transactionIdList = transactionIds.ToList();

            if (transactionIdList.Any())
            {
                if (transactionIdList.Count == 1)
                {
                    await frm.PopulateItemByTransactionIdAsync(transactionIdList.Single());
                }
            }

            return frm;
        }

        private async Task PopulateItemByTransactionIdAsync(int transactionId)
        {
            // Fetching runs on a worker task; the await resumes here so the rows are bound after
            // the fetch.
            var document = await GetDocumentsByTransactionIdAsync(transactionId);

            // BindRows is used here, whereas the other load paths go through FilterRows and
            // AddRange.
            documentDataSource.BindRows(document);

            gridEntity.UnSelectAllRow();
        }

        /// <summary>
        /// Both service calls run inside Task.Run: first the transaction's document ids are read,
        /// then those ids are turned into picker DTOs; the using declaration disposes
        /// DocumentService when the lambda returns.
        /// </summary>
        private async Task<List<DocumentPickerDTO>> GetDocumentsByTransactionIdAsync(int transactionId)
        {
            return await Task.Run(() =>
            {
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
                var documentIds = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>().GetTransactionDocuments(transactionId).Select(o => o.Id);
                return documentService.GetPickerByIds(documentIds).ToList();

            });
        }

        private void initializeComponents()
        {
            // SetupGrid is passed as the configuration callback, which also wires the bar buttons
            // and the data-changed reload.
            documentDataSource = gridEntity.CreateGridBuilder<DocumentPickerDTO>(SetupGrid);

            gridEntity.RowSelected += GridEntity_RowSelected;
        }

        private void SetupGrid(IGridView<DocumentPickerDTO> grid)
        {
            // The hidden Id column sorts descending, so the highest ids appear first. Search and
            // Add are the only bar items with DefaultEnabled set; Remove, Edit and Open are shown
            // or hidden by GridEntity_RowSelected according to the row count.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<DocumentPickerDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(o => o.Id, column => column.WithCaption("Id").WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Name, column => column.WithCaption(LIS.Properties.Resources.Path).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, o => o.Name, false)
                    .AddTextColumn(o => o.CreatedById, column => column.WithCaption("Created By Id").WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.CreatedLastName, column => column.WithCaption(LIS.Properties.Resources.UserLastName).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90), null, null, null, null, false, Priority2.None, o => o.CreatedLastName, false)
                    .AddTextColumn(o => o.CreatedFirstName, column => column.WithCaption(LIS.Properties.Resources.UserFirstName).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90), null, null, null, null, false, Priority2.None, o => o.CreatedFirstName, false)
                    .AddTextColumn(o => o.CreationDateLocal, column => column.WithCaption(LIS.Properties.Resources.CreationDate).WithDisplayFormat("{0:MM/dd/yyyy HH:mm:ss}").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(150), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Tags, column => column.WithCaption(LIS.Properties.Resources.Category), null, null, null, null, false, Priority2.None, null, false))
                .AddBarItem(new LISBarItem { Name = minusTag, Caption = LIS.Properties.Resources.Remove, Image = LIS.Properties.Resources.Minus, ClickEvent = BarButtonMinus_ItemClick })
                .AddBarItem(new LISBarItem { Name = searchTag, Caption = LIS.Properties.Resources.Search, Image = LIS.Properties.Resources.search_oclimg16, ClickEvent = BarButtonSearch_ItemClick, DefaultEnabled = true })
                .AddBarItem(new LISBarItem { Name = editTag, Caption = LIS.Properties.Resources.Edit, Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = BarButtonEdit_ItemClick })
                .AddBarItem(new LISBarItem { Name = openTag, Caption = LIS.Properties.Resources.Open, Image = LIS.Properties.Resources.Media_Play, ClickEvent = BarButtonOpen_ItemClick })
                .AddBarItem(new LISBarItem { Name = addTag, Caption = LIS.Properties.Resources.AddButtonText, Image = LIS.Properties.Resources.Add, ClickEvent = BarButtonAdd_ItemClick, DefaultEnabled = true })
                .OnDataChanged(ReloadGrid)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(o => o.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// async void because it is used as the OnDataChanged callback; ignoreOriginal true makes
        /// LoadDataAsync refetch every row currently in the grid, between the splash open and
        /// close.
        /// </summary>
        private async void ReloadGrid()
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            await LoadDataAsync(true, null);

            SplashHelper.CloseSplash(true);
        }

        #region Events
        /// <summary>
        /// Open needs exactly one row and Edit/Remove need at least one. E.g. RowCount 3 shows Edit
        /// and Remove and hides Open; RowCount 0 hides all three.
        /// </summary>
        private void GridEntity_RowSelected(object sender, RowselectedEventArgs e)
        {
            bool hasRow = e.RowCount >= 1;
            bool singleRow = e.RowCount == 1;

            documentDataSource.SetColumnsVisibility(singleRow, new[] { openTag });
            documentDataSource.SetColumnsVisibility(hasRow, new[] { editTag, minusTag });
        }

        /// <summary>
        /// Save only sets DialogResult and closes; the caller reads the rows through the getter
        /// methods.
        /// </summary>
        private void BarButtonOK_ItemClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            Close();
        }

        private void BarButtonCancel_ItemClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }

        private void BarButtonMinus_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The predicate passed to FilterRows below is applied only when the notification
            // returns Yes.
            if (NotificationDialogs.ShowNotification(ItemStyle.Summarizable, DialogResult.Yes, ParentForm) == DialogResult.Yes)
            {
                SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

                // FilterRows receives a predicate matching rows whose Id is among the ids
                // GetRowIds returns.
                documentDataSource.FilterRows(o => documentDataSource.GetRowIds().Contains(o.Id));

                SplashHelper.CloseSplash(true);
            }
        }

        private async void BarButtonSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            // The splash covers only the construction of the edit form and is closed before the
            // modal dialog opens.
            using var editForm = new DocumentEditForm();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowDialogTracked(editForm, ParentForm);

            // SelectedIds is read after the dialog closes; if it is empty, nothing is fetched and
            // the grid is left as is.
            var selectedIds = editForm.SelectedIds.ToList();

            if (selectedIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, true, ParentFormState.Unlocked);

                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

                // GetPickerByIds runs on a worker task; the using declaration keeps
                // documentService alive across this await and disposes it when the handler ends.
                var documents = await Task.Run(() => documentService.GetPickerByIds(selectedIds).ToList());

                LoadDataByIds(documents);

                SplashHelper.CloseSplash(true);
            }
        }

        private async void BarButtonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No ids means there is nothing to edit, so the handler exits before any splash is
            // shown.
            if (!documentDataSource.GetRowIds().Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            // The ids are copied before the edit form opens so the later refetch targets the same
            // records even if the grid changes.
            var selectedIds = documentDataSource.GetRowIds().ToList();

            using var editForm = new DocumentEditForm();

            SplashHelper.CloseSplash(true);

            editForm.ShowSelected(selectedIds, this);

            // The grid is refreshed when either the form returned OK or it reports Updated; e.g.
            // Cancel with Updated true still reloads, while Cancel with Updated false returns.
            if (editForm.DialogResult != DialogResult.OK && !editForm.Updated)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            // ignoreOriginal false makes LoadDataAsync use selectedIds, so only the edited
            // documents are refetched.
            await LoadDataAsync(false, selectedIds);

            gridEntity.UnSelectAllRow();

            SplashHelper.CloseSplash(true);
        }

        private void BarButtonOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opening is allowed only for exactly one id, matching the Open button's visibility
            // rule.
            if (documentDataSource.GetRowIds().Count() != 1)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Unlocked);

            var documentId = documentDataSource.GetRowIds().Single();

            DocumentArchiveSync.OpenDocument(this, documentId);

            SplashHelper.CloseSplash(true);
        }

        private void BarButtonAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            flyoutPanel1.ShowPopup();
        }

        private async void flyoutPanel1_ButtonClick(object sender, FlyoutPanelButtonClickEventArgs e)
        {
            // The pattern comes from the resources; it is built on every click of either button.
            var reTrialFileName = new Regex(LIS.Properties.Resources.FileNameRexExpression);

            // The tag strings "Add" and "Cancel" match those given to the flyout buttons in the
            // designer code.
            var popupType = e.Button.Tag.ToString();

            switch (popupType)
            {
                case "Add":

                    var trimmedText = fileNameTextEdit.Text.Trim();

                    // Empty text, a backslash or a regex mismatch rejects the name; the early
                    // return leaves the popup open and the text untouched so it can be corrected.
                    if (string.IsNullOrEmpty(trimmedText) || trimmedText.Contains(@"\") || !reTrialFileName.IsMatch(trimmedText))
                    {
                        MessageDialogs.ShowMessage(LIS.Properties.Resources.InvalidFileName, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm);

                        return;
                    }

                    // OpenDocumentAsync appends ".png" and finds or creates the record before the
                    // popup closes.
                    await OpenDocumentAsync(trimmedText);

                    break;

                case "Cancel":

                    break;
            }

            // Hide Popup
            flyoutPanel1.HidePopup(true);

            // Runs after both Add and Cancel, so the next popup starts with an empty box.
            fileNameTextEdit.Text = string.Empty;
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Scanner enumeration runs on SingleThreadTaskScheduler.Instance rather than the UI
            // thread; the grid's ScannerState is then Descending when a scanner was found and
            // Ascending otherwise.
            var hasScanner = await Task<bool>.Factory.StartNew(IsBarcodeScannerEnabled, SingleThreadTaskScheduler.Instance);

            gridEntity.ScannerState = hasScanner ? SortOrder2.Descending : SortOrder2.Ascending;
        }
        #endregion

        #region Barcode Scanner methods
        /// <summary>
        /// Returns true only when ScannerService.IsSupported is true and at least one scanner is
        /// enumerated; each scanner's details are logged. Any exception is logged and treated as no
        /// scanner.
        /// </summary>
        private static bool IsBarcodeScannerEnabled()
        {
            try
            {
                if (ScannerService.IsSupported == true)
                {
                    // Enumerate scanners
                    var hasScanner = false;

                    foreach (var scanner in ScannerService.Default.GetScanners())
                    {
                        if (hasScanner == false)
                        {
                            hasScanner = true;
                        }

                        LISLogger.WriteInfoLog(new StringBuilder()
                            .AppendLine(string.Format("Type: {0}", scanner.ScannerType))
                            .AppendLine(string.Format("Model: {0}", scanner.Model))
                            .AppendLine(string.Format("Serial Number: {0}", scanner.SerialNumber))
                            .AppendLine(string.Format("Id: {0}", scanner.Id))
                            .AppendLine(string.Format("Firmware: {0}", scanner.Firmware))
                            .AppendLine(string.Format("Guid: {0}", scanner.Guid))
                            .ToString());
                    }

                    // Return status
                    return (hasScanner);
                }
            }
            catch (Exception exception)
            {
                LISLogger.WriteErrorLog(exception);
            }

            return false;
        }

        protected override void OnBarcodeScanned(BarCode barcode)
        {
            base.OnBarcodeScanned(barcode);

            // Empty barcode data is ignored, so no blank document name reaches OpenDocumentAsync.
            if (string.IsNullOrEmpty(barcode.Data))
            {
                return;
            }

            // The lambda captures barcode, so the queued action opens or creates a document named
            // after this scan's data.
            _qrCodeDataQueue.Enqueue(new WorkItem
            {
                Action = async () => await OpenDocumentAsync(barcode.Data)
            });

            AddBarcodeData();
        }

        protected override void OnPnPEvent(PnPEventType eventType, string data)
        {
            base.OnPnPEvent(eventType, data);

            // NoChange events leave ScannerState as it is; Attached sets Descending and every
            // other event type sets Ascending.
            if (eventType == PnPEventType.NoChange)
            {
                return;
            }

            InvokeOnUiThread3(() =>
            {
                gridEntity.ScannerState = eventType == PnPEventType.Attached ? SortOrder2.Descending : SortOrder2.Ascending;
            });
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread through InvokeOnUiThread3; the item is passed to FilterRows by id,
        /// then to RemoveRow, and the layout is saved before the selection is cleared.
        /// </summary>
        private void ReloadDocumentRecord(DocumentPickerDTO documentItem)
        {
            InvokeOnUiThread3(() =>
            {
                documentDataSource.FilterRows(o => documentItem.Id == o.Id);
                documentDataSource.RemoveRow(documentItem);
                documentDataSource.SaveLayout();

                gridEntity.UnSelectAllRow();
            });
        }

        /// <summary>
        /// Dequeues until the queue is empty, invoking each item's Action when it is not null; the
        /// splash stays up for the whole loop.
        /// </summary>
        private void AddBarcodeData()
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LIS.Properties.Resources.TransactionProcessingDataForScannedBarcode, false, false, ParentFormState.Unlocked);

            while (_qrCodeDataQueue.Any())
            {
                if (_qrCodeDataQueue.TryDequeue(out var qrCode))
                {
                    qrCode.Action?.Invoke();
                }
            }

            SplashHelper.CloseSplash(true);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal; the presenter is disposed on both
            // paths and nulled so a second Dispose skips it.
            if (disposing)
            {
                components?.Dispose();
            }

            documentDataSource?.Dispose();
            documentDataSource = null;

            base.Dispose(disposing);
        }
        #endregion

        #region Data
        /// <summary>
        /// Rows whose Id matches any incoming item are passed to FilterRows before AddRange adds
        /// the fetched items; all grid work goes through InvokeOnUiThread3, so it may be called
        /// after an await.
        /// </summary>
        public void LoadDataByIds(IList<DocumentPickerDTO> selected)
        {
            InvokeOnUiThread3(() =>
            {
                documentDataSource.FilterRows(o => selected.Any(y => y.Id == o.Id));
                documentDataSource.AddRange(selected);
                documentDataSource.SaveLayout();

                gridEntity.UnSelectAllRow();
            });
        }

        public async Task LoadDataByIds(IEnumerable<int> selected)
        {
            // An int[] is used as is, other sequences are copied once, so the ids are not
            // enumerated twice.
            var ids = selected as int[] ?? selected.ToArray();

            // An empty id list returns before any service is created.
            if (!ids.Any())
            {
                return;
            }

            using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

            var dto = await Task.Run(() => documentService.GetPickerByIds(ids).ToList());

            LoadDataByIds(dto);
        }

        private async Task LoadDataAsync(bool ignoreOriginal = false, IEnumerable<int> ignoreIds = null)
        {
            // With ignoreOriginal true the ids come from every row now in the grid (ReloadGrid);
            // otherwise the given ignoreIds are fetched (Edit passes the edited ids).
            IEnumerable<int> Ids = ignoreOriginal ? documentDataSource.GetRowList().Select(o => o.Id) : ignoreIds;

            using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

            var dto = await Task.Run(() => documentService.GetPickerByIds(Ids).ToList());

            LoadDataByIds(dto);
        }

        /// <summary>
        /// Reads GetRowList, the same source LoadDataAsync uses for a full reload.
        /// </summary>
        public IList<DocumentPickerDTO> GetAllPickers()
        {
            return documentDataSource.GetRowList().ToList();
        }

        public IList<int> GetAllPickerIds()
        {
            var allSelected = documentDataSource.GetRowList();

            return allSelected.Select(_ => _.Id).ToList();
        }

        /// <summary>
        /// Reads GetRows, unlike GetAllPickers, which reads GetRowList.
        /// </summary>
        public IList<DocumentPickerDTO> GetSelectedPickers()
        {
            return documentDataSource.GetRows().ToList();
        }

        public IList<int> GetSelectedPickerIds()
        {
            return documentDataSource.GetRowIds().ToList();
        }
        #endregion

        #region Async methods
        private async Task OpenDocumentAsync(string fileName)
        {
            // The stored name always carries ".png", e.g. input "scan01" is stored and looked up
            // as "scan01.png".
            var documentName = fileName + @".png";

            using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

            // Check Existence
            var projection = DAODocument.ProjectionPicker();
            // Existence is checked by exact name among active entities on the calling thread; only
            // the add and refetch below run on worker tasks.
            var document = projection(documentService.GetAllActiveEntities().Where(o => o.Name == documentName)).FirstOrDefault();

            if (document == null)
            {
                // Add new document
                var documentId = await Task.Run(() => documentService.AddDocument(new DocumentOrderRequisitionDTO
                {
                    Name = documentName,
                    CreationDate = DateTime.UtcNow,
                    CreatedById = UserAuthenticator.CurrentUserId
                }));

                // The new id is turned back into a picker DTO so ReloadDocumentRecord receives the
                // same shape as the found-document path.
                document = await Task.Run(() => documentService.GetPickerByIds(new[] { documentId }).FirstOrDefault());
            }

            ReloadDocumentRecord(document);
        }
        #endregion
    }
}
