/*
 * Shows one grid of ContactInfo rows tied to two relation search dialogs, one for contacts and one
 * for physicians, with a caption label above it and two buttons on the right that open those
 * dialogs. The constructor builds the designer controls, then binds the grid through the
 * GridBinding held in Controller2, then creates the two RelationSearchForm instances and their
 * IRelationDiagram bindings. Each selection path calls CheckIfResolvedFormsLoaded, refreshes
 * Controller2 and passes the active items of both bindings to its RemoveRange. Callers read the
 * chosen ids back through ContactIds and PhysicianIds.
 */
using App.Billing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Controls.Clients.ExpressContactInfo
{
    /// <summary>
    /// Грід для контроллов контактных лиц и врачей
    /// </summary>
    public class ExpressContactInfoGridControl : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Binding returned by the contact search dialog, created in InitFormRelations and used by
        /// ContactIds, the selection methods and ClearAll.
        /// </summary>
        private IRelationDiagram _bindContactInfo;
        /// <summary>
        /// Binding returned by the physician search dialog, used in the same places as the contact
        /// binding.
        /// </summary>
        private IRelationDiagram _bindPhysicianInfo;
        /// <summary>
        /// Grid binding created by InitGrid&lt;CheckData&gt; as a GridBinding&lt;ContactInfo&gt;;
        /// every refresh and removal on the grid goes through it.
        /// </summary>
        private IItemList Controller2;
        /// <summary>
        /// Dialog forms are kept for the control's lifetime so each button click reopens the same
        /// instance; Dispose releases both.
        /// </summary>
        private RelationSearchForm _currentContactForm;
        private RelationSearchForm _currentPhysicianForm;

        private IContainer components;
        private PanelControl panelCaption;
        private LabelControl labelCaption;
        private PanelControl panelButtons;
        private SimpleButton buttonContacts;
        private SimpleButton buttonPhysicians;
        private PanelControl ContentScroll;
        private GridControl ChargeGrid;
        private GridView grid;
        /// <summary>
        /// BehaviorManager that attaches the drag-and-drop behavior to the grid view and is also
        /// handed to GridBinding.
        /// </summary>
        private BehaviorManager dataEntityFactory;
        private DragDropEvents dragDropEvents;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Инициализация
        /// </summary>
        public ExpressContactInfoGridControl()
        {
            // Must run first, because InitGrid passes ChargeGrid, grid and dataEntityFactory to
            // GridBinding and they are null until the designer code creates them.
            InitializeComponent();
            InitGrid();
            // After this call both bindings exist, which the button handlers and the id properties
            // rely on.
            InitFormRelations();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Все контактные лица и врачи
        /// </summary>
        public IEnumerable<ContactInfo> AllEntities
        {
            // The cast throws InvalidCastException if Items is not a List<ContactInfo> at runtime.
            get { return (List<ContactInfo>)Controller2.Items; }
        }

        /// <summary>
        /// Id контактных лиц
        /// </summary>
        public IEnumerable<int> ContactIds
        {
            // Asks the binding on every read, so the result follows the latest dialog or
            // UpdateDatasourseByIds selection.
            get { return _bindContactInfo.GetSelectedIds(); }
        }

        /// <summary>
        /// Id врачей
        /// </summary>
        public IEnumerable<int> PhysicianIds
        {
            get { return _bindPhysicianInfo.GetSelectedIds(); }
        }

        /// <summary>
        /// Надпись грида
        /// </summary>
        public string Caption
        {
            get 
            { 
                return labelCaption.Text; 
            }
            set 
            { 
                labelCaption.Text = value; 
            }
        }

        #endregion Properties

        #region Events-handler

        /// <summary>
        /// Инициализирует грид с контактными лицами
        /// </summary>
        public void InitGrid()
        {
            // The Order column is hidden but sorted ascending, so rows keep Order sequence; users
            // cannot re-sort because AllowSort is false in the designer.
            InitGrid<ContactInfo>(innerGridView =>
            {
                innerGridView
                    .WithColumn(di => di.FirstName)
                    .WithColumn(di => di.LastName)
                    .WithColumn(di => di.Phone)
                    .WithColumn(di => di.Type)
                    .WithColumn(di => di.Order, column => column
                        .WithVisible(false)
                        .WithSortOrder(ColumnSortOrder.Ascending));
            });
            // Called only after the handler has added all columns.
            Controller2.Show();
        }

        /// <summary>
        /// Устанавливает информационные связи с формами врачей и контактных лиц
        /// </summary>
        public void InitFormRelations() 
        {
            _currentContactForm = new RelationSearchForm { ShowLoadingForm = false };
            // Both dialogs start with an empty id set, the shared title resource and false as the
            // last argument; here the columns list first name before last name.
            _bindContactInfo = _currentContactForm.ShowSearchDialog<ContactDTO, ContactInfo, ContactEditForm>(
                Enumerable.Empty<int>(),
                Resources.AssignersToDialogTitle,
                query => query
                    .OrderBy(columns => columns
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.Phone)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status")),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy(columns => columns
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.Phone)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status")),
                        ColumnSortOrder.Descending),
                false);
            _currentPhysicianForm = new RelationSearchForm { ShowLoadingForm = false };
            // Differs from the contact dialog by putting last name before first name, fitting the
            // status column to its best width and using ContactFilterBuilder as the third type
            // argument.
            _bindPhysicianInfo = _currentPhysicianForm.ShowSearchDialog<PhysicianDTO, ContactInfo, ContactFilterBuilder>(
                Enumerable.Empty<int>(),
                Resources.AssignersToDialogTitle,
                query => query
                    .OrderBy(columns => columns
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.Phone)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth()),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy(columns => columns
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.Phone)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth()),
                        ColumnSortOrder.Descending),
                false);
        }

        /// <summary>
        /// Выбирает и устанавливает информацию о контактных лицах
        /// </summary>
        public void SelectContacts()
        { 
            // The handler ignores sender and arguments, so passing this and EventArgs.Empty
            // behaves the same as a button click.
            ContactButtonClick(this, EventArgs.Empty); 
        }

        /// <summary>
        /// Выбирает и устанавливает информацию о врачах
        /// </summary>
        public void SelectPhysicians()
        { 
            PhysicianButtonClick(this, EventArgs.Empty); 
        }

        #endregion Events-handler

        #region Functions

        /// <summary>
        /// Обработчик события выбора контактных лиц
        /// </summary>
        /// <param name="sender">Объект вызывающий событие</param>
        /// <param name="e">Аргументы</param>
        private void ContactButtonClick(object sender, EventArgs e)
        {
            // Runs before the dialog opens, so each binding that is not read-only has its
            // SaveAsync started first.
            CheckIfResolvedFormsLoaded();
            if (WinFormsHelpers.ShowDialogTracked(_currentContactForm, this) == DialogResult.OK)
            {
                // The grid changes only on OK; any other dialog result leaves it as it was.
                Controller2.Refresh();
                // Both bindings go to RemoveRange whichever dialog was shown, so this block is
                // identical in both handlers.
                Controller2.RemoveRange(_bindContactInfo.GetActiveItems<ContactInfo>());
                Controller2.RemoveRange(_bindPhysicianInfo.GetActiveItems<ContactInfo>());
            }
        }

        /// <summary>
        /// Обработчик события выбора врачей
        /// </summary>
        /// <param name="sender">Объект вызывающий событие</param>
        /// <param name="e">Аргументы</param>
        private void PhysicianButtonClick(object sender, EventArgs e)
        {
            CheckIfResolvedFormsLoaded();
            if (WinFormsHelpers.ShowDialogTracked(_currentPhysicianForm, this) == DialogResult.OK)
            {
                Controller2.Refresh();
                Controller2.RemoveRange(_bindContactInfo.GetActiveItems<ContactInfo>());
                Controller2.RemoveRange(_bindPhysicianInfo.GetActiveItems<ContactInfo>());
            }
        }

        /// <summary>
        /// Проверяет загружены ли зарезолвленные формы
        /// </summary>
        private void CheckIfResolvedFormsLoaded()
        {
            // Read-only bindings are skipped; the task from SaveAsync is kept in a local and not
            // awaited, so this method returns without waiting for it.
            if (!_bindContactInfo.IsReadOnly)
            {
                var task = _bindContactInfo.SaveAsync();
            }
            if (!_bindPhysicianInfo.IsReadOnly)
            {
                var task = _bindPhysicianInfo.SaveAsync();
            }
        }

        /// <summary>
        /// Устанавливаем значения в источники данных грида по идентификаторам
        /// </summary>
        /// <param name="idsContact">Список идентификаторов контактных лиц</param>
        /// <param name="idsPhysician">Список идентификаторов врачей</param>
        public void UpdateDatasourseByIds(List<int> idsContact, List<int> idsPhysician)
        {
            // Unlike the button handlers, the refresh happens before saving and selecting.
            Controller2.Refresh();
            CheckIfResolvedFormsLoaded();
            // The caller's id lists are applied to each binding before their active items are read
            // below.
            _bindContactInfo?.SelectRelations(idsContact);
            _bindPhysicianInfo?.SelectRelations(idsPhysician);
            Controller2.RemoveRange(_bindContactInfo?.GetActiveItems<ContactInfo>());
            Controller2.RemoveRange(_bindPhysicianInfo?.GetActiveItems<ContactInfo>());
        }

        /// <summary>
        /// Инициализирует грид
        /// </summary>
        /// <typeparam name="CheckData">Тип таблицы</typeparam>
        /// <param name="gridHandler">Обработчик колонок грида</param>
        private ExpressContactInfoGridControl InitGrid<CheckData>(Action<GridBinding<CheckData>> gridHandler)
            where CheckData : LISDTO
        {
            // A null handler is rejected before Controller2 is replaced, so the earlier binding
            // stays in place.
            if (gridHandler == null)
            {
                throw new ArgumentNullException(nameof(gridHandler));
            }
            // The binding works on the designer's grid control, view and behavior manager.
            Controller2 = new GridBinding<CheckData>(ChargeGrid, grid, dataEntityFactory);
            // Cast back to the generic type so the handler can add columns with typed expressions.
            gridHandler.Invoke((GridBinding<CheckData>)Controller2);
            // Returns this to allow chaining; InitGrid() ignores the result.
            return this;
        }

        /// <summary>
        /// Очищает все значения
        /// </summary>
        public void ClearAll()
        {
            Controller2.Refresh();
            // ZoomIn is called only on bindings that report IsReadOnly.
            if (_bindContactInfo.IsReadOnly) 
            {
                _bindContactInfo?.ZoomIn();
            }
            if (_bindPhysicianInfo.IsReadOnly)
            {
                _bindPhysicianInfo?.ZoomIn();
            }
        }

        #endregion Functions

        #region Dispose

        /// <summary>
        /// Диспозиция объекта
        /// </summary>
        /// <param name="disposing">Отчищать ли все объекты</param>
        protected override void Dispose(bool disposing)
        {
            // The binding and both dialog forms are owned by this control, so they are released
            // only on explicit disposal, together with the designer components.
            if (disposing)
            {
                components?.Dispose();
                Controller2?.Dispose();
                _currentPhysicianForm?.Dispose();
                _currentContactForm?.Dispose();
            }
            // Runs whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Designer

        /// <summary>
        /// Designer layout: because WinForms docks controls in reverse of their Controls order,
        /// panelCaption takes the top strip first, panelButtons then takes the right edge below it,
        /// and ContentScroll fills the rest with the grid. The grid view is read-only and
        /// multi-select, with filtering, sorting and the column menu turned off, and drag-and-drop
        /// is attached through dataEntityFactory with dragDropEvents.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panelCaption = new PanelControl();
            labelCaption = new LabelControl();
            panelButtons = new PanelControl();
            buttonPhysicians = new SimpleButton();
            buttonContacts = new SimpleButton();
            ContentScroll = new PanelControl();
            ChargeGrid = new GridControl();
            grid = new GridView();
            dataEntityFactory = new BehaviorManager(components);
            dragDropEvents = new DragDropEvents(components);
            ((ISupportInitialize)panelCaption).BeginInit();
            panelCaption.SuspendLayout();
            ((ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            ((ISupportInitialize)ContentScroll).BeginInit();
            ContentScroll.SuspendLayout();
            ((ISupportInitialize)ChargeGrid).BeginInit();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)dataEntityFactory).BeginInit();
            SuspendLayout();
            // 
            // panelCaption
            // 
            panelCaption.BorderStyle = BorderStyles.NoBorder;
            panelCaption.Controls.Add(labelCaption);
            panelCaption.Dock = DockStyle.Top;
            panelCaption.Location = new Point(0, 0);
            panelCaption.Name = "panelCaption";
            panelCaption.Size = new Size(526, 26);
            panelCaption.TabIndex = 0;
            // 
            // labelCaption
            // 
            labelCaption.Appearance.FontSizeDelta = 1;
            labelCaption.Appearance.Options.UseFont = true;
            labelCaption.Location = new Point(3, 6);
            labelCaption.Name = "labelCaption";
            labelCaption.Size = new Size(41, 14);
            labelCaption.TabIndex = 0;
            labelCaption.Text = "Caption";
            // 
            // panelButtons
            // 
            panelButtons.BorderStyle = BorderStyles.NoBorder;
            panelButtons.Controls.Add(buttonPhysicians);
            panelButtons.Controls.Add(buttonContacts);
            panelButtons.Dock = DockStyle.Right;
            panelButtons.Location = new Point(494, 26);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(32, 274);
            panelButtons.TabIndex = 0;
            // 
            // buttonPhysicians
            // 
            buttonPhysicians.ImageOptions.Image = Resources.Physician_img16;
            buttonPhysicians.Location = new Point(3, 30);
            buttonPhysicians.Name = "buttonPhysicians";
            buttonPhysicians.Size = new Size(25, 23);
            buttonPhysicians.TabIndex = 1;
            buttonPhysicians.ToolTip = Resources.AssignersToDialogTitle;
            buttonPhysicians.Click += new EventHandler(PhysicianButtonClick);
            // 
            // buttonContacts
            // 
            buttonContacts.ImageOptions.Image = Resources.ContactBook;
            buttonContacts.Location = new Point(3, 1);
            buttonContacts.Name = "buttonContacts";
            buttonContacts.Size = new Size(25, 23);
            buttonContacts.TabIndex = 0;
            buttonContacts.ToolTip = Resources.AssignersToDialogTitle;
            buttonContacts.Click += new EventHandler(ContactButtonClick);
            // 
            // ContentScroll
            // 
            ContentScroll.Controls.Add(ChargeGrid);
            ContentScroll.Dock = DockStyle.Fill;
            ContentScroll.Location = new Point(0, 26);
            ContentScroll.Name = "ContentScroll";
            ContentScroll.Size = new Size(494, 274);
            ContentScroll.TabIndex = 2;
            // 
            // ChargeGrid
            // 
            ChargeGrid.Dock = DockStyle.Fill;
            ChargeGrid.Location = new Point(2, 2);
            ChargeGrid.MainView = grid;
            ChargeGrid.Margin = new Padding(0);
            ChargeGrid.Name = "ChargeGrid";
            ChargeGrid.Size = new Size(490, 270);
            ChargeGrid.TabIndex = 0;
            ChargeGrid.TabStop = false;
            ChargeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grid });
            // 
            // dataEntityFactory
            // 
            dataEntityFactory.SetBehaviors(grid, new Behavior[]
            {
                DragDropBehavior.Create(typeof(ColumnViewDragDropSource), true, true, true, true, dragDropEvents)
            });
            // 
            // grid
            // 
            grid.GridControl = ChargeGrid;
            grid.Name = "grid";
            grid.OptionsBehavior.Editable = false;
            grid.OptionsCustomization.AllowFilter = false;
            grid.OptionsCustomization.AllowSort = false;
            grid.OptionsFilter.AllowAutoFilterConditionChange = DefaultBoolean.False;
            grid.OptionsFilter.AllowColumnMRUFilterList = false;
            grid.OptionsFilter.AllowFilterEditor = false;
            grid.OptionsFilter.AllowFilterIncrementalSearch = false;
            grid.OptionsFilter.AllowMRUFilterList = false;
            grid.OptionsMenu.EnableColumnMenu = false;
            grid.OptionsSelection.EnableAppearanceFocusedCell = false;
            grid.OptionsSelection.MultiSelect = true;
            grid.OptionsView.ShowGroupPanel = false;
            grid.OptionsView.ShowIndicator = false;
            // 
            // ExpressContactInfoGridControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ContentScroll);
            Controls.Add(panelButtons);
            Controls.Add(panelCaption);
            Name = "ExpressContactInfoGridControl";
            Size = new Size(526, 300);
            ((ISupportInitialize)panelCaption).EndInit();
            panelCaption.ResumeLayout(false);
            panelCaption.PerformLayout();
            ((ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ((ISupportInitialize)ContentScroll).EndInit();
            ContentScroll.ResumeLayout(false);
            ((ISupportInitialize)ChargeGrid).EndInit();
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)dataEntityFactory).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
