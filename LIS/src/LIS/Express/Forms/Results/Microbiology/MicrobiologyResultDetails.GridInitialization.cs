#region Using Directives

using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

#endregion

namespace LIS.Express.Forms.Results.Microbiology
{
    /// <summary>
    /// This is the user control for microbiology results
    /// </summary>
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        #region Methods

        /// <summary>
        /// Initializes the result grids and the tab page change handling.
        /// </summary>
        public void Init(bool allowEdit = true)
        {
            // The edit flag also decides whether the edit check box can be toggled.
            actionsEnabled = allowEdit;
            allowEditCheck.Enabled = actionsEnabled;
            // The details tab is recorded as the active page before the page change handler is
            // attached, so the first page change has a known previous page.
            activePageName = detailsTab.Name;

            InitSourceGrid();
            InitAntibioticGrid();
            InitCollectionSiteGrid();
            InitPreliminaryFindingGrid();
            InitOrganismFinalGrid();
            InitAntibioticOrganismGrid();

            // The handler is attached after all grids are initialized, so a page change cannot
            // reach a grid that is not set up yet.
            detailsTabControl.SelectedPageChanged += OnTabPageChanged;
        }

        /// <summary>
        /// Sets up all the required changes to display the form in full screen.
        /// </summary>
        /// <param name="titleText">The title bar text.</param>
        public void InitFullScreen(string titleText = null)
        {
            // When no title is given, the host form takes the parent form's title, which is null
            // if the control has no parent form.
            EmbeddedHostForm form = new EmbeddedHostForm
            {
                CallerForm = ParentForm,
                Text = string.IsNullOrEmpty(titleText) ? ParentForm?.Text : titleText,
                WindowState = FormWindowState.Maximized
            };

            // Add the control to the host form
            form.EmbedControl(this);
            // The host form is shown modally with the parent form as owner, so this call returns
            // only when the full screen window closes.
            WinFormsHelpers.ShowDialogTracked(form, ParentForm);
        }

        /// <summary>
        /// Shows the culture quantity name for numeric values in the excel filter drop down
        /// </summary>
        /// <param name="e"></param>
        private void HandleFilterPopupExcelData(FilterPopupExcelDataEventArgs e)
        {
            foreach (ExcelFilterDataItem item in e.DataItems)
            {
                if (item.Value is int)
                {
                    // Integer filter values are shown as the matching culture quantity name; if no
                    // quantity has that Id, or the quantities have not been loaded yet, the grid's
                    // own text is kept.
                    item.Text = cultureQuantities?.FirstOrDefault(a => a.Id == (int)item.Value)?.Name ?? item.Text;
                }
                else
                {
                    // A null value is labelled with the localized blanks text; any other
                    // non-integer value keeps its text.
                    item.Text = item.Value != null ? item.Text : LIS.Express.Helpers.FormResources.SORT_BLANKS;
                }
            }
        }

        /// <summary>
        /// Called when a row is updated in the preliminary grid
        /// </summary>
        /// <param name="args">The updated row.</param>
        /// <returns>The list of affected preliminary ID values.</returns>
        private IEnumerable<int> NotifyPreliminaryResultChanged(IndexedItem<FindingPreliminaryResultDetails> args)
        {
            // Listeners receive the updated row as the sender. The returned sequence always holds
            // just the one ID of that row.
            findingHandlers?.Invoke(args.Item, EventArgs.Empty);

            return new[] { args.Item.Id };
        }

        /// <summary>
        /// Initializes the collection site grid
        /// </summary>
        private void InitCollectionSiteGrid()
        {
            collectionSiteGrid.CreateEngine<CollectionSiteDTO>(BuildCollectionSiteBarItems)
                              .WithMultiSelect(true)
                              .WithEditable(true)
                              .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            // Two handlers are attached to the same event; they run in the order they are added.
            collectionSiteGrid.ExportRequested += OnFindingsLoaded;
            collectionSiteGrid.ExportRequested += OnCollectionSiteRefresh;

            // Automatic refresh is turned off so the grid shows only what this control binds to
            // it; IsInitialized is set after the engine is created.
            collectionSiteGrid.AutoRefresh = false;
            collectionSiteGrid.IsInitialized = true;
            collectionSiteGrid.GroupPanelVisible = false;
            collectionSiteGrid.TertiaryButtonVisible = false;
            collectionSiteGrid.SecondaryButtonVisible = false;
            collectionSiteGrid.ShowRowIndicator = true;

            ConfigureCollectionSiteColumns();
        }

        /// <summary>
        /// Initializes the final organism grid
        /// </summary>
        private void InitOrganismFinalGrid()
        {
            detailGrid.CreateEngine<OrganismFinalResultDetails>(BuildOrganismBarItems)
                      .WithMultiSelect(true)
                      .WithEditable(true)
                      .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            detailGrid.ExportRequested += RefreshResultsAsync;
            detailGrid.ExportRequested += OnOrganismRefresh;

            // The final organism grid hides the primary button as well as the secondary and
            // tertiary ones, so it shows no bar buttons of its own.
            detailGrid.AutoRefresh = false;
            detailGrid.IsInitialized = true;
            detailGrid.GroupPanelVisible = false;
            detailGrid.TertiaryButtonVisible = false;
            detailGrid.SecondaryButtonVisible = false;
            detailGrid.PrimaryButtonVisible = false;

            ConfigureOrganismFinalColumns();
        }

        /// <summary>
        /// Initializes the preliminary findings grid
        /// </summary>
        private void InitPreliminaryFindingGrid()
        {
            preliminaryFindingGrid.CreateEngine<FindingPreliminaryResultDetails>(BuildFindingBarItems)
                                  .WithMultiSelect(true)
                                  .WithEditable(true)
                                  .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            preliminaryFindingGrid.ExportRequested += OnFindingsSaved;
            preliminaryFindingGrid.ExportRequested += OnFindingRefresh;

            preliminaryFindingGrid.AutoRefresh = false;
            preliminaryFindingGrid.IsInitialized = true;
            preliminaryFindingGrid.GroupPanelVisible = false;
            preliminaryFindingGrid.TertiaryButtonVisible = false;
            preliminaryFindingGrid.SecondaryButtonVisible = false;

            ConfigurePreliminaryColumns();
        }

        /// <summary>
        /// Initializes the antibiotic grid
        /// </summary>
        private void InitAntibioticGrid()
        {
            // The antibiotic grid is bound to ProcedureAction rows, and that matches the row type
            // used by NotifyAntibioticOrganismChanged.
            antibioticGrid.CreateEngine<ProcedureAction>(ApplyMicrobiologyFilters)
                          .WithMultiSelect(true)
                          .WithEditable(true)
                          .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            antibioticGrid.ExportRequested += OnCommentsChanged;
            antibioticGrid.ExportRequested += OnDetailsRefresh;

            antibioticGrid.AutoRefresh = false;
            antibioticGrid.IsInitialized = true;
            antibioticGrid.GroupPanelVisible = false;
            antibioticGrid.TertiaryButtonVisible = false;
            antibioticGrid.SecondaryButtonVisible = false;
            antibioticGrid.ShowRowIndicator = true;

            ConfigureAntibioticColumns();
        }

        /// <summary>
        /// Initializes the antibiotic organism grid
        /// </summary>
        private void InitAntibioticOrganismGrid()
        {
            // Unlike the other grids, this one has no column configuration step after setup.
            antibioticOrganismGrid.CreateEngine<AntibioticOrganismFinalResultDetails>(ApplyAntibioticOrganismFilters)
                                  .WithMultiSelect(true)
                                  .WithEditable(true)
                                  .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            antibioticOrganismGrid.ExportRequested += OnAntibioticDetailsRefresh;

            antibioticOrganismGrid.AutoRefresh = false;
            antibioticOrganismGrid.IsInitialized = true;
            antibioticOrganismGrid.GroupPanelVisible = false;
            antibioticOrganismGrid.TertiaryButtonVisible = false;
            antibioticOrganismGrid.SecondaryButtonVisible = false;
            antibioticOrganismGrid.ShowRowIndicator = true;
            antibioticOrganismGrid.PrimaryButtonVisible = false;
        }

        /// <summary>
        /// Initializes the source grid
        /// </summary>
        private void InitSourceGrid()
        {
            cultureGrid.CreateEngine<SourceDTO>(AddSourceBarItems)
                       .WithMultiSelect(true)
                       .WithEditable(true)
                       .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            cultureGrid.ExportRequested += OnDetailsChanged;
            cultureGrid.ExportRequested += HandleRefresh;

            cultureGrid.AutoRefresh = false;
            cultureGrid.IsInitialized = true;
            cultureGrid.GroupPanelVisible = false;
            cultureGrid.TertiaryButtonVisible = false;
            cultureGrid.SecondaryButtonVisible = false;
            cultureGrid.ShowRowIndicator = true;

            ConfigureSourceColumns();
        }

        /// <summary>
        /// Loads the reference list of culture quantities once
        /// </summary>
        private void LoadCultureQuantities()
        {
            // The quantities are loaded only on the first call; later calls reuse the cached list.
            if (cultureQuantities != null)
            {
                return;
            }

            // Use a single connection
            using (CultureQuantityServices microbiologyCultureQuantityServices =
                providerService.Create<CultureQuantityServices>())
            {
                // The service is disposed as soon as the list is built. The query result is
                // materialized before mapping, so each service item is wrapped in a view model
                // CultureQuantityDTO.
                cultureQuantities = microbiologyCultureQuantityServices.GetAll()
                    .ToList()
                    .Select(a => new LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO { Id = a.Id, Code = a.Code, Name = a.Name }).ToList();
            }
        }

        /// <summary>
        /// Notifies the save listeners
        /// </summary>
        private void RaiseSaveRequested() => detailsGridSelectionHandlers?.Invoke();

        /// <summary>
        /// Notifies the refresh listeners
        /// </summary>
        private void RaiseRefreshRequested() => detailsTabPageHandlers?.Invoke();

        /// <summary>
        /// Called when a row is updated in the organism results grid.
        /// </summary>
        /// <param name="e">The updated <see cref="OrganismFinalResultDetails"/> row.</param>
        /// <returns>An enumerable instance containing the ID of the updated <see cref="OrganismFinalResultDetails"/>.</returns>
        private IEnumerable<int> NotifyOrganismFinalResultChanged(IndexedItem<OrganismFinalResultDetails> e)
        {
            // Same pattern as the preliminary grid: the changed row is the sender and only its ID
            // is returned.
            organismFinalResultChanged?.Invoke(e.Item, EventArgs.Empty);

            return new[] { e.Item.Id };
        }

        /// <summary>
        /// Called when a row is updated in the anti-biotic grid
        /// </summary>
        private IEnumerable<int> NotifyAntibioticOrganismChanged(IndexedItem<ProcedureAction> args)
        {
            // The sender is the changed ProcedureAction row, and only its ID is returned.
            antibioticOrganismChanged?.Invoke(args.Item, EventArgs.Empty);
            return new[] { args.Item.Id };
        }

        /// <summary>
        /// Sets the export options of the collection site grid
        /// </summary>
        private void ConfigureCollectionSiteColumns()
        {
            // Export is tied to whether rows are selected in this grid.
            collectionSiteGrid.SetExportOptions(collectionSiteGrid.HasSelection, new[] { LocalizedText09 });
        }

        /// <summary>
        /// Sets the export options of the final organism grid
        /// </summary>
        private void ConfigureOrganismFinalColumns()
        {
            detailGrid.SetExportOptions(detailGrid.HasSelection, new[] { LocalizedText15 });
        }

        /// <summary>
        /// Sets the export options of the preliminary grid
        /// </summary>
        private void ConfigurePreliminaryColumns()
        {
            preliminaryFindingGrid.SetExportOptions(preliminaryFindingGrid.HasSelection, new[] { LocalizedText12 });
        }

        /// <summary>
        /// Sets the export options of the antibiotic grid
        /// </summary>
        private void ConfigureAntibioticColumns()
        {
            antibioticGrid.SetExportOptions(antibioticGrid.HasSelection, new[] { LocalizedText06 });
        }

        /// <summary>
        /// Sets the export options of the source grid
        /// </summary>
        private void ConfigureSourceColumns()
        {
            cultureGrid.SetExportOptions(cultureGrid.HasSelection, new[] { LocalizedText03 });
        }

        /// <summary>
        /// Removes the rows selected in the grid from the bound list and notifies the callback.
        /// </summary>
        private void RefreshGridList<T>(BillingReportControl grid, BindingList<T> list,
            Expression<Func<T, object>> keyExpression, EventHandler callback) where T : LISDTO
        {
            // Only rows selected in the grid are removed; with no selection the method returns
            // before touching the list, the engine or the callback.
            List<T> selectedItems = grid.GetSelectedRowObjects<T>().ToList();
            if (!selectedItems.Any())
            {
                return;
            }

            // The key expression is compiled once here and reused for every comparison, rather
            // than compiled per row.
            Func<T, object> keySelector = keyExpression.Compile();

            // Updates are suspended while rows are removed so the grid is not redrawn for each
            // removal from the binding list; the engine is reset before the update is ended.
            grid.BeginUpdate2();

            foreach (T selected in selectedItems)
            {
                // Rows are matched by key with Equals on the boxed key values, so a selected
                // object that is a different instance from the bound one still finds its row.
                // SingleOrDefault throws if two rows in the list share the same key, so keys must
                // be unique within the list.
                T match = list.SingleOrDefault(a => Equals(keySelector(a), keySelector(selected)));
                // A selected row whose key is no longer in the list is skipped without error.
                if (match != null)
                {
                    list.Remove(match);
                }
            }

            grid.ResetEngine();
            grid.EndUpdate3();

            // The callback receives the list itself as the sender, after the removals, so
            // listeners see the remaining rows.
            callback?.Invoke(list, EventArgs.Empty);
        }
    }

    #endregion
}
