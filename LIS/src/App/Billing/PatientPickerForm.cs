/*
 * Lets a user build a list of patients in a read-only grid and return it through OK or Cancel.
 * Rows never come from the grid control itself: the search, relation, edit and reload paths each
 * gather ids from a dialog or from the grid, fetch picker rows from PatientService on a worker
 * thread via Task.Run, and pass them to the DTO overload of BindPatientIdsAsync, which changes the
 * grid on the UI thread. The gridPresenter field is created after InitializeComponent builds the
 * grid control and is shared by the bar-button handlers and the accessors. A splash is shown
 * around each slow step and closed before any modal dialog opens.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Inherits the header panel and the two error providers from ScannerForm, which
    /// InitializeComponent configures alongside its own controls.
    /// </summary>
    internal class PatientPickerForm : ScannerForm
    {
        #region [Fields]

        /// <summary>
        /// Built in InitializeGrid and nulled in Dispose; GetRowList reads every row, while GetRows
        /// and GetRowIds back the selected-row accessors and the edit and remove handlers.
        /// </summary>
        private IGridPresenter<PatientPickerDTO> gridPresenter;

        /// <summary>
        /// Bar item names; the same constants register the items in ConfigureGridView and identify
        /// edit and remove when the RowSelected handler toggles them.
        /// </summary>
        private const string BAR_BUTTON_MINUS = "BarButtonMinus";
        private const string BAR_BUTTON_SEARCH = "BarButtonSearch";
        private const string BAR_BUTTON_EDIT = "BarButtonEdit";
        private const string BAR_BUTTON_SEARCH_FORM_RELATION = "BarButtonSearchFormRelation";

        private System.ComponentModel.IContainer components = null;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity PatientsGridEditEntity;
        private PanelControl panelButtons;
        private SimpleButton buttonSave;
        private SimpleButton buttonCancel;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates PatientsGridEditEntity, which
        /// InitializeGrid dereferences.
        /// </summary>
        public PatientPickerForm()
        {
            InitializeComponent();

            this.InitializeGrid();
        }

        #region [Method(s)]

        private void InitializeGrid()
        {
            // The builder calls ConfigureGridView with the typed view, and the returned presenter
            // is the only handle the rest of the form uses to read and change rows.
            this.gridPresenter = this.PatientsGridEditEntity.CreateGridBuilder<PatientPickerDTO>(this.ConfigureGridView);
            this.PatientsGridEditEntity.RowSelected += PatientsGridEditEntity_RowSelected;
        }

        private void ConfigureGridView(IGridView<PatientPickerDTO> view)
        {
            #region Barbutton(s)

            // The grid starts on an empty list, so rows arrive only through BindPatientIdsAsync.
            // Search and relation set DefaultEnabled while remove and edit do not and are toggled
            // on row selection. Data changes route to ReloadPatients, and both the Id column and
            // the view sort by Id descending, putting the highest Id on top.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<PatientPickerDTO>())
                .ConfigureGrid(ConfigureColumns)
                .AddBarItem(new LISBarItem
                {
                    Name = BAR_BUTTON_MINUS,
                    Caption = "Eliminar",
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = BarButtonMinusClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = BAR_BUTTON_SEARCH,
                    Caption = ResourceStrings.GetString2(61887),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = BarButtonSearchClick,
                    DefaultEnabled = true
                })
                .AddBarItem(new LISBarItem
                {
                    Name = BAR_BUTTON_EDIT,
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = BarButtonEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = BAR_BUTTON_SEARCH_FORM_RELATION,
                    Caption = ResourceStrings.GetString2(61887),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = BarButtonSearchFormRelationClick,
                    DefaultEnabled = true
                })
                .OnDataChanged(this.ReloadPatients)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(p => p.Id, ColumnSortOrder.Descending);

            #endregion
        }

        private static void ConfigureColumns(GridColumnBuilder5<PatientPickerDTO> columns)
        {
            // Id, ClientId, CityId and StateId are hidden and kept out of column customization; Id
            // stays in each row because every handler matches rows by it. Code, name, date of
            // birth and gender columns get a fixed width of 100, while client, city and state
            // names size to displayed cells. The ninth argument repeats the column's selector for
            // text columns and is null for Id, date of birth and the hidden id columns.
            columns
                .AddTextColumn(p => p.Id,
                    c => c.WithCaption("Id").WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Code,
                    c => c.WithCaption(ResourceStrings.GetString2(151094)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, p => p.Code, false)
                .AddTextColumn(p => p.PatientLastName,
                    c => c.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, p => p.PatientLastName, false)
                .AddTextColumn(p => p.PatientFirstName,
                    c => c.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, p => p.PatientFirstName, false)
                .AddTextColumn(p => p.PatientMiddleName,
                    c => c.WithCaption(ResourceStrings.GetString2(286403)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, p => p.PatientMiddleName, false)
                .AddTextColumn(p => p.PatientDob,
                    c => c.WithCaption(ResourceStrings.GetString2(306786)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Gender,
                    c => c.WithCaption(ResourceStrings.GetString2(107056)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                    null, null, null, null, false, Priority2.None, p => p.Gender, false)
                .AddTextColumn(p => p.ClientId,
                    c => c.WithCaption(ResourceStrings.GetString2(347430)).WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ClientName,
                    c => c.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, p => p.ClientName, false)
                .AddTextColumn(p => p.CityId,
                    c => c.WithCaption(ResourceStrings.GetString2(6020)).WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.CityName,
                    c => c.WithCaption(ResourceStrings.GetString2(285799)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, p => p.CityName, false)
                .AddTextColumn(p => p.StateId,
                    c => c.WithCaption(ResourceStrings.GetString2(6033)).WithVisible(false).HideFromCustomization(),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.StateName,
                    c => c.WithCaption(ResourceStrings.GetString2(285700)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, p => p.StateName, false);
        }

        /// <summary>
        /// Supplies the ordering for RelationSearchForm.ShowSearchDialog: a descending primary
        /// ordering from OrderByCodeAndName, then a descending secondary one from OrderByName.
        /// </summary>
        private static void SortPatientsByName(IDtoQuery<PatientDTO, PatientModel2> query)
        {
            query.OrderBy(OrderByCodeAndName, ColumnSortOrder.Descending)
                .ThenOrderBy(OrderByName, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Lists the model columns Code, LastName, FirstName and StatusFormatted, with only the
        /// status column given a resource caption; this list forms the primary ordering.
        /// </summary>
        private static void OrderByCodeAndName(GridColumnConfigurator<PatientModel2> columns)
        {
            columns
                .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Builds the secondary ordering's column list for SortPatientsByName from the same four
        /// model properties.
        /// </summary>
        private static void OrderByName(GridColumnConfigurator<PatientModel2> columns)
        {
            columns
                .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(m => m.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Runs on the grid's data-changed notification, re-fetching every row now in the grid by
        /// Id and rebinding the fresh data; the splash closes only after the await completes.
        /// </summary>
        private async void ReloadPatients()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // reloadGridRows: true makes PopulateIfNeeded ignore ids and read them from GetRowList
            // instead.
            await this.PopulateIfNeeded(reloadGridRows: true, ids: null);

            SplashHelper.CloseSplash(true);
        }

        private void PatientsGridEditEntity_RowSelected(object sender, RowselectedEventArgs e)
        {
            // Example: RowCount 0 gives false and 3 gives true, so edit and remove are offered
            // only while at least one row is selected.
            var value = e.RowCount >= 1;
            this.gridPresenter.SetColumnsVisibility(value, new string[] { BAR_BUTTON_EDIT, BAR_BUTTON_MINUS });
        }

        #region Event(s)

        private void ButtonCancel(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ButtonSaveClick(object sender, EventArgs e)
        {
            // Returns OK to the ShowDialog caller; the grid's rows are the result, read afterwards
            // through the accessors.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Delete row.
        /// </summary>
        private void BarButtonMinusClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // GetRowIds yields the selected rows' ids, so the predicate matches exactly the
            // selected rows; the call is synchronous, so the splash closes right after it.
            this.gridPresenter.FilterRows(p => this.gridPresenter.GetRowIds().Contains(p.Id));

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Filter.
        /// </summary>
        private async void BarButtonSearchClick(object sender, ItemClickEventArgs e)
        {
            // The splash covers constructing PatientForm and is closed before the dialog opens, so
            // an empty selection can return without leaving a splash open.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var patientForm = new PatientForm())
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(patientForm, this.ParentForm);

                // Materialized once so the emptiness check and the background fetch read the same
                // ids.
                var selectedIds = patientForm.SelectedIds.ToList();
                if (!selectedIds.Any()) { return; }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                using (var patientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
                {
                    var pickerPatients = await Task.Run(() => patientService.GetPickerByIds(selectedIds).ToList());
                    // The argument is a List of PatientPickerDTO, so overload resolution picks the
                    // IList<PatientPickerDTO> overload over the IList<int> one.
                    this.BindPatientIdsAsync(pickerPatients);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void BarButtonEditClick(object sender, ItemClickEventArgs e)
        {
            // Returns before any splash appears when no row is selected.
            if (!this.gridPresenter.GetRowIds().Any()) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            IEnumerable<int> selectedIds = this.gridPresenter.GetRowIds();
            // The filter closes over selectedIds so PatientForm opens limited to the patients
            // selected in this grid.
            Expression<Func<Patient, bool>> filter = p => selectedIds.Contains(p.Id);

            using (var patientForm = new PatientForm(filter))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(patientForm, this.ParentForm);
                // Continues when the dialog returned OK or the form reports Updated; example:
                // Cancel with Updated true still refreshes, Cancel with Updated false returns.
                if (patientForm.DialogResult != DialogResult.OK && !patientForm.Updated) { return; }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // Only the edited ids are re-fetched and rebound, not the whole grid, and the
                // selection is cleared afterwards.
                await this.PopulateIfNeeded(reloadGridRows: false, ids: selectedIds);

                this.PatientsGridEditEntity.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void BarButtonSearchFormRelationClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var searchForm = new RelationSearchForm())
            {
                // Ids of the currently visible rows go to the search dialog together with the
                // form's own title string and the SortPatientsByName ordering.
                var currentIds = this.gridPresenter.GetVisibleRows().Select(p => p.Id).ToList();
                // relationDiagram is obtained before the dialog is shown and asked for its
                // selection only after the dialog returns OK.
                var relationDiagram = searchForm.ShowSearchDialog<PatientDTO, PatientModel2, PatientForm>(currentIds, ResourceStrings.GetString2(18050), SortPatientsByName, false);

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(searchForm, this.ParentForm) != DialogResult.OK) { return; }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                var selectedIds = relationDiagram.GetSelectedIds();

                using (var patientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
                {
                    var pacientes = await Task.Run(() => patientService.GetPickerByIds(selectedIds).ToList());

                    // The Id > 0 predicate matches every row with a positive Id before the fetched
                    // set is bound, a step the search handler does not take.
                    this.gridPresenter.FilterRows(p => p.Id > 0);
                    this.BindPatientIdsAsync(pacientes);

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// reloadGridRows picks the id source: true reads every grid row's Id, false uses ids as
        /// given; with both defaults, null reaches GetPickerByIds. The service is created per call
        /// and disposed by the using block once the fetch finishes.
        /// </summary>
        private async Task PopulateIfNeeded(bool reloadGridRows = false, IEnumerable<int> ids = null)
        {
            var patientIds = reloadGridRows ? this.gridPresenter.GetRowList().Select(p => p.Id) : ids;

            using (var patientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                var patients = await Task.Run(() => patientService.GetPickerByIds(patientIds).ToList());
                // The DTO overload returns void and marshals to the UI thread itself, so there is
                // nothing to await here.
                this.BindPatientIdsAsync(patients);
            }
        }

        /// <summary>
        /// Public entry point taking bare ids: it fetches picker rows on a worker thread, lets the
        /// using block dispose the service, then delegates to the DTO overload, so the service is
        /// no longer held while the grid is updated.
        /// </summary>
        public async Task BindPatientIdsAsync(IList<int> ids)
        {
            IList<PatientPickerDTO> patients;

            using (var patientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                patients = await Task.Run(() => patientService.GetPickerByIds(ids).ToList());
            }

            this.BindPatientIdsAsync(patients);
        }

        /// <summary>
        /// Returns void and does all grid work inside InvokeOnUiThread3; every fetch path in this
        /// form ends here.
        /// </summary>
        public void BindPatientIdsAsync(IList<PatientPickerDTO> patients)
        {
            this.InvokeOnUiThread3(() =>
            {
                // The predicate matches rows whose Id appears in the incoming list, so existing
                // copies of those patients go through FilterRows before AddRange adds the fetched
                // versions; example: grid rows 5 and 7 with incoming 7 and 9 match only row 7.
                this.gridPresenter.FilterRows(p => patients.Any(c => c.Id == p.Id));
                this.gridPresenter.AddRange(patients);
                // Layout is saved and the selection cleared after every bind.
                this.gridPresenter.SaveLayout();
                this.PatientsGridEditEntity.UnSelectAllRow();
            });
        }

        /// <summary>
        /// GetPatients and GetPatientIds cover every row in the grid; the two Selected variants
        /// below cover only the selected rows.
        /// </summary>
        public IList<PatientPickerDTO> GetPatients() => this.gridPresenter.GetRowList().ToList();

        public IList<int> GetPatientIds() => this.gridPresenter.GetRowList().Select(p => p.Id).ToList();

        public IList<PatientPickerDTO> GetSelectedPatients() => this.gridPresenter.GetRows().ToList();

        public IList<int> GetSelectedPatientIds() => this.gridPresenter.GetRowIds().ToList();

        #endregion

        /// <summary>
        /// components is disposed only on an explicit dispose, while the presenter is disposed on
        /// either path; nulling it makes a repeated Dispose skip it through the null-conditional
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            this.gridPresenter?.Dispose();
            this.gridPresenter = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// MinimumSize and MaximumSize share width 1335, so only height can change, from 493 up to
        /// 3000. The grid is read-only and not editable, so rows change only through the presenter.
        /// Each SetChildIndex call moves a control to index 0, leaving the grid frontmost; WinForms
        /// docks in reverse z-order, so the fill-docked grid is laid out last and takes the space
        /// between the header and the 40-pixel bottom button panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.PatientsGridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.panelButtons = new PanelControl();
            this.buttonSave = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.panelButtons).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // HeaderPanel
            //
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1301, 4);
            //
            // PatientsGridEditEntity
            //
            this.PatientsGridEditEntity.CurrentReportType = default(ReportTypeEnum);
            this.PatientsGridEditEntity.Dock = DockStyle.Fill;
            this.PatientsGridEditEntity.Editable = false;
            this.PatientsGridEditEntity.Location = new Point(0, 4);
            this.PatientsGridEditEntity.Name = ResourceStrings.GetString2(8803);
            this.PatientsGridEditEntity.ReadOnly = true;
            this.PatientsGridEditEntity.ShowBottomBorder = true;
            this.PatientsGridEditEntity.ShowRadioButtonFilters = false;
            this.PatientsGridEditEntity.Size = new Size(1301, 387);
            this.PatientsGridEditEntity.TabIndex = 1;
            //
            // panelButtons
            //
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.buttonSave);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new Point(0, 391);
            this.panelButtons.Name = ResourceStrings.GetString2(148385);
            this.panelButtons.Size = new Size(1301, 40);
            this.panelButtons.TabIndex = 2;
            //
            // buttonSave
            //
            this.buttonSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.buttonSave.Location = new Point(1133, 6);
            this.buttonSave.Name = ResourceStrings.GetString2(135146);
            this.buttonSave.Size = new Size(80, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = ResourceStrings.GetString2(69289);
            this.buttonSave.Click += new EventHandler(this.ButtonSaveClick);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(1218, 6);
            this.buttonCancel.Name = ResourceStrings.GetString2(106276);
            this.buttonCancel.Size = new Size(80, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = ResourceStrings.GetString2(106295);
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel);
            //
            // PatientPickerForm
            //
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1301, 431);
            this.Controls.Add(this.PatientsGridEditEntity);
            this.Controls.Add(this.panelButtons);
            this.MaximumSize = new Size(1335, 3000);
            this.MinimumSize = new Size(1335, 493);
            this.Name = ResourceStrings.GetString2(109608);
            this.Text = ResourceStrings.GetString2(18050);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.PatientsGridEditEntity, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.panelButtons).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
