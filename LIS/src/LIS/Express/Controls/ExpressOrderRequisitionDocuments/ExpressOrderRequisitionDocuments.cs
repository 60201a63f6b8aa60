/*
 * Shows, in a DevExpress grid, the documents attached to an order or a requisition, and lets the
 * user add, replace, open and remove them. The host sets the mode and ids, then calls Initialize,
 * which loads the patient's documents through DocumentService and binds them. Filter changes,
 * removes, edits and adds end in RefreshData, which reapplies the predicates in m_filter and
 * resets the selection and button visibility. Documents come from the search dialog, from a name
 * typed in the flyout panel, or from a scanned barcode; each path flags them for the current mode
 * and ends in AddDocument, which skips duplicates. GetInfo returns only the rows flagged for that
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using MIVITIX.Core.DataTransferObjects.Common.Documents;

namespace LIS.Express.Controls.ExpressOrderRequisitionDocuments
{
    /// <summary>Контрол, позволяющий прикреплять документы к заявкам/направлениям</summary>
    public class ExpressOrderRequisitionDocuments : ExpressControlBase
    {
        #region Fields

        // Режим работы компонента
        private Enums.ControlMode m_mode;

        private int m_orderId;
        private int m_requisitionId;
        /// <summary>
        /// Initialize loads rows only when this is nonzero; Clear resets it to 0.
        /// </summary>
        private int m_patientId;
        // Флаг - показывает были ли данные считаны из базы
        private bool m_isInit;
        /// <summary>Таблица - элемент контрола</summary>
        private IGridPresenter<DocumentOrderRequisitionDTO> m_expressData;

        // Очередь событий
        private readonly System.Collections.Concurrent.ConcurrentQueue<ActionItem2> workItemQueue;

        // Сервис документов
        private MIVITIX.Core.BusinessLogic.Services.Common.DocumentService m_documentService;

        // Наименование кнопок
        private const string strButtonAdd = "barButtonAdd";
        /// <summary>
        /// Each name ties a bar item added in ConfigureGridView to the SetColumnsVisibility calls
        /// that show or hide it, so a name must match in both places.
        /// </summary>
        private const string strButtonOpen = "barButtonOpen";
        private const string strButtonSearch = "btnButtonSearch";
        private const string strButtonEdit = "barButtomEdit";
        private const string strButtonRemove = "barButtomRemove";

        // Элементы контрола
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.DefaultToolTipController toolTipController;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGridEditEntity;
        private DevExpress.Utils.FlyoutPanel flyoutPanel1;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl1;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        /// <summary>
        /// Holds the name typed in the flyout panel; flyoutPanel1_ButtonClick reads and validates
        /// it, and empties it when the panel closes.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textBox1;

        // Фильтры грида
        private List<Func<DocumentOrderRequisitionDTO, bool>> m_filter = new List<Func<DocumentOrderRequisitionDTO, bool>>();

        #endregion

        /// <summary>
        /// Builds the designer controls, the grid and the scanner work queue. It also creates one
        /// DocumentService that AddDocumentToDb uses for the control's lifetime and that Dispose
        /// releases; the search and edit handlers create their own.
        /// </summary>
        public ExpressOrderRequisitionDocuments() : base()
        {
            // Инициализация
            InitializeComponent();
            // InitializeGrid uses expressGridEditEntity, which InitializeComponent creates, so
            // these two calls cannot swap order.
            InitializeGrid();

            // Очередь
            workItemQueue = new System.Collections.Concurrent.ConcurrentQueue<ActionItem2>();

            // Сервис
            m_documentService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                    .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>();
        }

        /// <summary>Инициализируем кнопки на гриде</summary>
        private void InitializeGrid()
        {
            // The presenter returned here backs every row operation in the control, such as
            // BindRows, InsertRowAt, FilterRows and GetRowList; ConfigureGridView is the callback
            // that sets up its view.
            m_expressData = expressGridEditEntity.CreateGridBuilder<DocumentOrderRequisitionDTO>(ConfigureGridView);
            // Search and Add are shown from the start; Edit, Open and Remove are left to
            // buttonState, which ties them to a single selected row.
            m_expressData.SetColumnsVisibility(true, new string[] { strButtonSearch, strButtonAdd });

            this.expressGridEditEntity.RowSelected += ExpressDataGrid_OnRowSelected;
            this.expressGridEditEntity.ValueChanged += ExpressDataGrid_OnFilterRefresh;

            // Разворачиваем фильтры
            var filters = EnumItem.GetEnumItems<Enums.Filters>();
            // The second argument is set again by SetControlMode, which passes 1 in REQUISITION
            // mode and 2 otherwise.
            this.expressGridEditEntity.SetFilterItems(filters, 2);
        }

        /// <summary>Настройка источника данных, колонок и кнопок грида</summary>
        private void ConfigureGridView(IGridView<DocumentOrderRequisitionDTO> view)
        {
            // Starts from an empty list, so the grid shows nothing until Initialize or SetInfo
            // binds rows.
            view.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new List<DocumentOrderRequisitionDTO>())
                .ConfigureGrid(BuildGridColumns)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
                {
                    Name = strButtonRemove,
                    Caption = Properties.Resources.RemoveButtonText,
                    Image = Properties.Resources.Minus,
                    ClickEvent = ExpressButtonRemove_Click,
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
                {
                    Name = strButtonEdit,
                    Caption = Properties.Resources.EditButtonText,
                    Image = Properties.Resources.edit_oclimg16,
                    ClickEvent = ExpressButtonEdit_Click,
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
                {
                    Name = strButtonSearch,
                    Caption = Properties.Resources.SearchButtonText,
                    Image = Properties.Resources.search_oclimg16,
                    ClickEvent = expressButtonSearch_Click,
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
                {
                    Name = strButtonOpen,
                    Caption = Properties.Resources.OpenButtonText,
                    Image = Properties.Resources.Media_Play,
                    ClickEvent = ExpressButtonOpen_Click,
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
                {
                    Name = strButtonAdd,
                    Caption = Properties.Resources.AddButtonText,
                    Image = Properties.Resources.Add,
                    ClickEvent = ExpressButtonAdd_Click
                });
        }

        /// <summary>Колонки грида</summary>
        private static void BuildGridColumns(GridColumnBuilder5<DocumentOrderRequisitionDTO> columns)
        {
            // Id and the three flag columns are hidden and kept out of column customization, while
            // filters and duplicate checks read the same properties from the DTOs. AddDocumentToDb
            // sets CreationDate with DateTime.UtcNow, and the display converts it to local time,
            // so 09:30 UTC shows as 12:30 on a machine at UTC+3.
            columns
                .AddTextColumn(d => d.Id, c => c.WithCaption("Id").WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.Name, c => c.WithCaption("Имя"),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.CreationDate, c => c.WithCaption("Дата создания").WithDisplayFormat("dd.MM.yyyy HH:mm"),
                    null, date => date.ToLocalTime().ToString("dd.MM.yyyy HH:mm"), null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.IsPatient, c => c.WithCaption("Это документ пациента").WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.IsOrder, c => c.WithCaption("Это документ справочника").WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(d => d.IsRequisition, c => c.WithCaption("Это документ заявки").WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>Событие фильтров, устанавливаем нужные колонки при смене режима</summary>
        private void ExpressDataGrid_OnFilterRefresh(object sender, SelectedValueEventArgs e)
        {
            // Очищаем фильтры
            m_filter.Clear();

            // Устанавливаем фильтр
            object selectedValue = e.SelectedValue;
            // A selected value that is not one of the three handled cases leaves m_filter empty,
            // so RefreshData passes no predicate.
            if (selectedValue is Enums.Filters filters)
            {
                switch (filters)
                {
                    case Enums.Filters.Order:
                        // m_filter was cleared above, so each choice leaves at most one predicate
                        // in it.
                        m_filter.Add(d => d.IsOrder);
                        break;
                    case Enums.Filters.Requisition:
                        m_filter.Add(d => d.IsRequisition);
                        break;
                    case Enums.Filters.Patients:
                        m_filter.Add(d => d.IsPatient);
                        break;
                }
            }
            // Обновить грид
            RefreshData();
        }

        /// <summary>
        /// Событие при клике на строку во внешнем гриде
        /// </summary>
        private void ExpressDataGrid_OnRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            // Selecting a row only recalculates which buttons are visible.
            buttonState();
        }

        /// <summary>
        /// Установка состояния кнопок на гриде
        /// </summary>
        private void buttonState()
        {
            // Exactly one selected row makes Edit, Open and Remove visible; zero or several rows
            // hide them, because those handlers act on one row.
            var state = m_expressData.GetSelectedCount() == 1;
            m_expressData.SetColumnsVisibility(state, new string[] { strButtonEdit, strButtonOpen, strButtonRemove });
        }

        /// <summary>Инициализация данных</summary>
        public async Task Initialize()
        {
            // Without a patient id the method does nothing, and IsInit stays false.
            // GetStartDocuments runs through Task.Run and returns an IQueryable, which ToList
            // enumerates after the await, before BindRows.
            if (m_patientId != 0)
            {
                // Получаем документы
                var tmpData = await Task.Run(GetStartDocuments);

                // Устанавливаем в контрол
                m_expressData.BindRows(tmpData.ToList());

                // Обновляем грид
                RefreshData();

                // Set only after rows are bound and refreshed, so IsInit turns true only after a
                // completed load.
                m_isInit = true;
            }
        }

        /// <summary>Установка режим работы контрола (заявка или направление)</summary>
        public void SetControlMode(Enums.ControlMode mode)
        {
            // m_mode decides which flag new documents get, which duplicate check AddDocument
            // applies and which rows GetInfo returns.
            m_mode = mode;

            var filters = EnumItem.GetEnumItems<Enums.Filters>();
            // Reloads the filter items with the mode-dependent second argument: 1 for REQUISITION
            // and 2 for any other mode.
            this.expressGridEditEntity.SetFilterItems(filters, mode == Enums.ControlMode.REQUISITION ? 1 : 2);
        }

        /// <summary>Установка ID для режима справочника</summary>
        public void SetOrderId(int orderId) => m_orderId = orderId;

        /// <summary>Установка ID для режима заявки</summary>
        public void SetRequisitionId(int requisitionId) => m_requisitionId = requisitionId;

        /// <summary>Установка ID пациента</summary>
        public void SetPatientId(int patientId) => m_patientId = patientId;

        /// <summary>Метод, позволяющий понять были ли данные считаны из базы или нет</summary>
        public bool IsInit() => m_isInit;

        /// <summary>Получить данные из элемента контрола</summary>
        public IEnumerable<DocumentOrderRequisitionDTO> GetInfo()
        {
            // Only rows whose flag matches the mode are returned, so rows flagged only IsPatient
            // are left out.
            if (m_mode == Enums.ControlMode.ORDER)
                return m_expressData.GetRowList().Where(d => d.IsOrder);

            if (m_mode == Enums.ControlMode.REQUISITION)
                return m_expressData.GetRowList().Where(d => d.IsRequisition);

            // Any other mode value ends here, so callers must call SetControlMode with ORDER or
            // REQUISITION before GetInfo.
            throw new InvalidOperationException("Неизвестный режим работы контрола");
        }

        /// <summary>
        /// Установка данных в контрол
        /// </summary>
        public void SetInfo(List<DocumentOrderRequisitionDTO> info)
        {
            // Binds the list as given, without setting mode flags or calling RefreshData, so the
            // filters and button state stay as they were until the next refresh.
            m_expressData.BindRows(info);
        }

        /// <summary>Метод, очищающий элемент контрола</summary>
        public void Clear()
        {
            // Resets the grid entity, then drops every row with a non-negative Id through
            // FilterRows, zeros the three ids and clears IsInit. m_mode is kept.
            expressGridEditEntity.Clear();

            // Удаляем строки
            m_expressData.FilterRows(d => d.Id >= 0);

            // Очищаем идентификаторы 
            m_orderId = 0;
            m_requisitionId = 0;
            m_patientId = 0;

            // Сбрасываем флаг считанных данных
            m_isInit = false;

            // Обновляем элемент контрола
            RefreshData();
        }

        /// <summary>Метод, добавляющий документ</summary>
        private void AddDocument(DocumentOrderRequisitionDTO doc)
        {
            // The duplicate check depends on the mode. In ORDER mode, a row with the same Id and
            // the same IsOrder value blocks the insert: with Id 7 in the grid as IsOrder false, an
            // incoming Id 7 with IsOrder true is still inserted, so one Id can sit in two rows
            // with different flags. In a mode other than ORDER or REQUISITION, no check is made.
            if (m_mode == Enums.ControlMode.ORDER)
            {
                if (m_expressData.GetRowList().Any(d => d.Id == doc.Id && d.IsOrder == doc.IsOrder))
                    return;
            }
            else if (m_mode == Enums.ControlMode.REQUISITION)
            {
                if (m_expressData.GetRowList().Any(d => d.Id == doc.Id && d.IsRequisition == doc.IsRequisition))
                    return;
            }

            // New rows go to the top at index 0, and RefreshData then reapplies the filters and
            // clears the selection.
            m_expressData.InsertRowAt(doc, 0);

            RefreshData();
        }

        /// <summary>Метод, обновляющий данные в контроле</summary>
        private void RefreshData()
        {
            // buttonState runs last, so button visibility follows the selection left after
            // UnSelectAllRow.
            m_expressData.AddFilters(m_filter.ToArray());
            expressGridEditEntity.SaveLayout(true);
            expressGridEditEntity.UnSelectAllRow();
            buttonState();
        }

        /// <summary>
        /// Кнопка "Поиск документов"
        /// </summary>
        private void expressButtonSearch_Click(object sender, EventArgs e)
        {
            // The splash covers building the dialog and is closed before PickIds shows it.
            SplashHelper.ShowSplashControl(this, true, true, "Загрузка", null, false, false);
            var searchDialog = new DocumentEditForm();
            searchDialog.Source = CommentPermissions.Delete;
            using (searchDialog)
            {
                SplashHelper.CloseSplash(true);
                // PickIds returns the picked ids, but nothing is added unless the dialog also
                // reports a SelectedId.
                var documentIds = searchDialog.PickIds(this.ParentForm).ToList();
                if (!searchDialog.SelectedId.HasValue)
                    return;

                // A separate service is created per click and disposed by this using block, apart
                // from m_documentService.
                using (var documentService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>())
                {
                    SplashHelper.ShowSplashControl(this, true, true, "Загрузка", null, false, false);
                    // Result blocks the click handler until the lookup finishes, with the splash
                    // shown meanwhile.
                    var docs = Task.Run(() => documentService.GetDocumentsForOrderRequisitionByIdList(documentIds)).Result;
                    foreach (var doc in docs)
                    {
                        // Each fetched document gets the current mode's flag before AddDocument,
                        // so both its duplicate check and GetInfo see it. AddDocument refreshes
                        // the grid once per document.
                        if (m_mode == Enums.ControlMode.ORDER)
                            doc.IsOrder = true;
                        else if (m_mode == Enums.ControlMode.REQUISITION)
                            doc.IsRequisition = true;

                        AddDocument(doc);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>Кнопка "Удалить"</summary>
        private void ExpressButtonRemove_Click(object sender, EventArgs e)
        {
            // Удалить выбранный файл
            var result = NotificationDialogs.ShowNotification(ItemStyle.Summarizable, DialogResult.Yes, this.ParentForm);

            // Any answer other than Yes leaves the grid untouched.
            if (result != DialogResult.Yes)
                return;

            // The first row from GetRows is the one removed; the Remove button is visible only
            // while exactly one row is selected.
            var removeFile = m_expressData.GetRows().FirstOrDefault();

            if (removeFile != null)
            {
                // Every row with that Id is removed, so a document listed twice with different
                // flags loses both rows.
                this.m_expressData.FilterRows(d => d.Id == removeFile.Id);
            }

            RefreshData();
        }

        /// <summary>Кнопка "Изменить"</summary>
        private void ExpressButtonEdit_Click(object sender, EventArgs e)
        {
            // With no row, the handler exits before any dialog is shown.
            var file = m_expressData.GetRows().FirstOrDefault();

            if (file == null)
                return;

            // Переименовать файл
            SplashHelper.ShowSplashControl(this, true, true, "Загрузка", null, false, false);
            using (var documentdialog = new DocumentEditForm())
            {
                // The dialog gets the current row's Id. After it closes, SelectedId names the
                // document to put in that row's place; no value means nothing changes.
                documentdialog.Content.SetCount(file.Id);
                documentdialog.CloseOnModalUpdate = true;
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(documentdialog, this.ParentForm);
                if (!documentdialog.SelectedId.HasValue)
                    return;

                SplashHelper.ShowSplashControl(this, true, true, "Загрузка", null, false, false);
                using (var documentService2 = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>())
                {
                    var tmpdata = Task.Run(() => documentService2.GetByIdDocumentForOrderRequisition(documentdialog.SelectedId.Value)).Result;

                    // Copies the old row's flags onto the fetched DTO, so the replacement stays
                    // under the same filter and in GetInfo.
                    tmpdata.IsOrder = file.IsOrder;
                    tmpdata.IsPatient = file.IsPatient;
                    tmpdata.IsRequisition = file.IsRequisition;

                    // The old row is removed by Id before the new one is inserted. In the other
                    // order, the Id filter would also remove the new row when the dialog returns
                    // the same Id.
                    this.m_expressData.FilterRows(d => d.Id == file.Id);
                    this.m_expressData.InsertRowAt(tmpdata, 0);
                    RefreshData();
                }
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>Кнопка "Открыть в журнале документов"</summary>
        private void ExpressButtonOpen_Click(object sender, EventArgs e)
        {
            var file = m_expressData.GetRows().FirstOrDefault();

            if (file != null)
            {
                // Opens the document by its Id in the document archive, owned by the parent form.
                DocumentArchiveSync.OpenDocument(this.ParentForm, file.Id);
            }
        }

        /// <summary>Кнопка добавления</summary>
        private void ExpressButtonAdd_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only opens the flyout; the add itself happens in flyoutPanel1_ButtonClick when its
            // OK button is pressed.
            this.flyoutPanel1.ShowPopup();
        }

        /// <summary> FlyoutPanel - события </summary>
        private void flyoutPanel1_ButtonClick(object sender, DevExpress.Utils.FlyoutPanelButtonClickEventArgs e)
        {
            // Regex проверка имени файла (на спец. символы)
            Regex rgx = new Regex(@"^(([ a-zA-Z0-9.а-яА-ЯёЁ-])+)(.)([a-zA-Z0-9а-яА-Я-ёЁ]+)$");

            // Only "btnOK" does any work; any other button skips straight to closing the panel and
            // clearing the text.
            switch (e.Button.Tag.ToString())
            {
                case "btnOK":
                    var tmp = textBox1.Text.Trim();
                    // AddDocumentToDb appends ".pdf", so a typed dot is refused outright. rgx then
                    // needs at least three characters: "Scan 01" passes, while "ab" and "scan.pdf"
                    // are refused.
                    if (string.IsNullOrEmpty(tmp) || tmp.Contains(".") || !rgx.IsMatch(tmp))
                    {
                        // On a bad name the handler returns before HidePopup, so the panel stays
                        // open with the text for correction.
                        MessageDialogs.ShowMessage(Properties.Resources.InvalidFileName, ReviewStage.Submitted, MessageBoxButtons.OK, "", this.ParentForm);
                        return;
                    }
                    AddDocumentToDb(tmp);
                    break;
            }

            this.flyoutPanel1.HidePopup(true);
            this.textBox1.Text = string.Empty;
        }

        /// <summary>Событие сканера штрихкодов</summary>
        public void OnBarcode(MIVITIX.LIS.Zebra.Scanners.BarCode barcode)
        {
            // Each scan is queued and the queue is drained at once on the calling thread.
            // barcode.Data becomes the document name, so data "12345" adds "12345.pdf".
            workItemQueue.Enqueue(new ActionItem2 { Action = () => AddDocumentToDb(barcode.Data) });
            ProcessQueue();
        }

        /// <summary>Подключение/отключение сканера</summary>
        public void OnPnPEvent(MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType eventType, string data)
        {
            // Attached maps to Ascending and every other event type to Descending, the same
            // mapping OnLoad uses for whether scanners were found.
            expressGridEditEntity.ScannerState = eventType == MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType.Attached
                ? SortOrder2.Ascending
                : SortOrder2.Descending;
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The scanner probe runs on SingleThreadTaskScheduler.Instance and is awaited, so
            // OnLoad returns to its caller while CheckSupportedScanners runs. The indicator is set
            // when the probe finishes.
            var hasScanners = await MIVITIX.LIS.Core.Extensions.Schedulers.TaskFactoryExtensions.StartNew<bool>(
                Task<bool>.Factory,
                CheckSupportedScanners,
                MIVITIX.LIS.Core.Extensions.Schedulers.SingleThreadTaskScheduler.Instance);

            expressGridEditEntity.ScannerState = hasScanners ? SortOrder2.Ascending : SortOrder2.Descending;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned disposables are released only on an explicit Dispose; the filter list and grid
            // presenter references are dropped in both cases before the base call.
            if (disposing)
            {
                components?.Dispose();
                m_documentService?.Dispose();
            }

            m_filter?.Clear();
            m_filter = null;
            m_expressData = null;
            base.Dispose(disposing);
        }

        #region local methods data

        /// <summary>Выбор документов для контрола при старте работы</summary>
        private IQueryable<DocumentOrderRequisitionDTO> GetStartDocuments()
        {
            // Документы заданного пациента
            return MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                        .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>()
                        .GetByPatientIdDocumentsForOrderRequisition(m_patientId);
        }

        /// <summary>Добавление документа по имени (создаётся в базе, если его нет)</summary>
        private void AddDocumentToDb(string name)
        {
            // The name gets ".pdf" and is looked up by that full file name. A new record is
            // created only when none exists, stamped with UTC time and the current user, and its
            // Id is taken from AddDocument's return value.
            var fileName = name + ".pdf";
            var document = m_documentService.GetByName(fileName);
            if (document == null)
            {
                document = new DocumentOrderRequisitionDTO
                {
                    Name = fileName,
                    CreationDate = DateTime.UtcNow,
                    CreatedById = UserAuthenticator.CurrentUserId
                };
                document.Id = m_documentService.AddDocument(document);
            }

            // Flags the document for the current mode; in any other mode no flag is set.
            // AddDocument then applies its duplicate check.
            if (m_mode == Enums.ControlMode.ORDER)
                document.IsOrder = true;
            else if (m_mode == Enums.ControlMode.REQUISITION)
                document.IsRequisition = true;

            AddDocument(document);
        }

        /// <summary>Обработка очереди событий</summary>
        private void ProcessQueue()
        {
            // One splash covers the whole drain, however many scans are queued.
            SplashHelper.ShowSplashControl(this, true, true, "Загрузка", "Обработка штрихкода", false, false);
            while (workItemQueue.Any())
            {
                // Items run in enqueue order, and an item with a null Action is skipped.
                workItemQueue.TryDequeue(out var workItem);
                workItem.Action?.Invoke();
            }
            SplashHelper.CloseSplash(true);
        }

        #region Rescanner
        private static bool CheckSupportedScanners()
        {
            try
            {
                // When the scanner service is unsupported, the method returns false without
                // listing scanners.
                if (!MIVITIX.LIS.Zebra.Scanners.Services.ScannerService.IsSupported)
                    return false;

                var firstInit = false;

                // firstInit turns true at the first scanner listed, so the result tells whether at
                // least one was found. Each scanner's details are written to the info log.
                foreach (var scanner in MIVITIX.LIS.Zebra.Scanners.Services.ScannerService.Default.GetScanners())
                {
                    if (!firstInit)
                    {
                        // Найден хотя бы один сканер
                        firstInit = true;
                    }

                    MIVITIX.LIS.Logging.NLog.LISLogger.WriteInfoLog(new StringBuilder()
                       .AppendLine(string.Format("ТИП СКАНЕРА: " + scanner.ScannerType + " !!!", Array.Empty<object>()))
                       .AppendLine(string.Format("МОДЕЛЬ: " + scanner.Model + " !!!", Array.Empty<object>()))
                       .AppendLine(string.Format("СЕРИЙНЫЙ НОМЕР: " + scanner.SerialNumber + " !!!", Array.Empty<object>()))
                       .AppendLine(string.Format("НОМЕР ДЛЯ API: {0} !!!", scanner.Id))
                       .AppendLine(string.Format("ВЕРСИЯ ПРОШИВКИ: " + scanner.Firmware + " !!!", Array.Empty<object>()))
                       .AppendLine(string.Format("ПУТЬ К СКАНЕРУ: " + scanner.Guid + " !!!", Array.Empty<object>()))
                       .ToString());
                }

                return firstInit;
            }
            catch (Exception ex)
            {
                // Any exception from the probe is logged, and the method falls through to false,
                // so OnLoad treats it as no scanner.
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex, null);
            }

            return false;
        }
        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The grid fills the control and is read-only, with radio-button filters and a scanner
        /// indicator. The flyout holds the name label and textBox1, is owned by the grid, closes on
        /// an outer click, and has two buttons built with the names btnOK and btnCancel; its
        /// ButtonClick goes to flyoutPanel1_ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.toolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.expressGridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.flyoutPanelControl1 = new DevExpress.Utils.FlyoutPanelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.flyoutPanel1 = new DevExpress.Utils.FlyoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl1)).BeginInit();
            this.flyoutPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel1)).BeginInit();
            this.flyoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // expressGridEditEntity
            // 
            this.toolTipController.SetAllowHtmlText(this.expressGridEditEntity, DevExpress.Utils.DefaultBoolean.Default);
            this.expressGridEditEntity.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.expressGridEditEntity.Dock = DockStyle.Fill;
            this.expressGridEditEntity.Editable = false;
            this.expressGridEditEntity.Location = new System.Drawing.Point(0, 0);
            this.expressGridEditEntity.Name = "expressGridEditEntity";
            this.expressGridEditEntity.ReadOnly = true;
            this.expressGridEditEntity.ShowRadioButtonFilters = true;
            this.expressGridEditEntity.Size = new System.Drawing.Size(856, 350);
            this.expressGridEditEntity.TabIndex = 0;
            this.expressGridEditEntity.UseScannerIndicator = true;
            // 
            // flyoutPanelControl1
            // 
            this.toolTipController.SetAllowHtmlText(this.flyoutPanelControl1, DevExpress.Utils.DefaultBoolean.Default);
            this.flyoutPanelControl1.Controls.Add(this.FirstCaption);
            this.flyoutPanelControl1.Controls.Add(this.textBox1);
            this.flyoutPanelControl1.Dock = DockStyle.Fill;
            this.flyoutPanelControl1.FlyoutPanel = this.flyoutPanel1;
            this.flyoutPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.flyoutPanelControl1.Name = "flyoutPanelControl1";
            this.flyoutPanelControl1.Size = new System.Drawing.Size(273, 49);
            this.flyoutPanelControl1.TabIndex = 26;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(5, 15);
            this.FirstCaption.Name = "FirstCaption";
            this.FirstCaption.Size = new System.Drawing.Size(27, 13);
            this.FirstCaption.TabIndex = 1;
            this.FirstCaption.Text = "Имя";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(38, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(225, 20);
            this.textBox1.TabIndex = 0;
            // 
            // flyoutPanel1
            // 
            this.flyoutPanel1.Controls.Add(this.flyoutPanelControl1);
            this.flyoutPanel1.Location = new System.Drawing.Point(360, 86);
            this.flyoutPanel1.Name = "flyoutPanel1";
            this.flyoutPanel1.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Manual;
            this.flyoutPanel1.Options.CloseOnOuterClick = true;
            this.flyoutPanel1.OptionsBeakPanel.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Fade;
            this.flyoutPanel1.OptionsButtonPanel.ButtonPanelLocation = DevExpress.Utils.FlyoutPanelButtonPanelLocation.Bottom;
            this.flyoutPanel1.OptionsButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
                new DevExpress.Utils.PeekFormButton("btnOK", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Добавить документ", -1, true, null, true, false, true, "btnOK", -1, false),
                new DevExpress.Utils.PeekFormButton("btnCancel", true, buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "btnCancel", -1, true, null, true, false, true, "btnCancel", -1, false)});
            this.flyoutPanel1.OptionsButtonPanel.ShowButtonPanel = true;
            this.flyoutPanel1.OwnerControl = this.expressGridEditEntity;
            this.flyoutPanel1.Padding = new Padding(0, 0, 0, 30);
            this.flyoutPanel1.Size = new System.Drawing.Size(273, 79);
            this.flyoutPanel1.TabIndex = 27;
            this.flyoutPanel1.ButtonClick += new DevExpress.Utils.FlyoutPanelButtonClickEventHandler(this.flyoutPanel1_ButtonClick);
            // 
            // ExpressOrderRequisitionDocuments
            // 
            this.toolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flyoutPanel1);
            this.Controls.Add(this.expressGridEditEntity);
            this.Name = "ExpressOrderRequisitionDocuments";
            this.Size = new System.Drawing.Size(856, 350);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl1)).EndInit();
            this.flyoutPanelControl1.ResumeLayout(false);
            this.flyoutPanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel1)).EndInit();
            this.flyoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
