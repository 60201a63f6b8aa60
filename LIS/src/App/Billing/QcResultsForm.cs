/*
 * Browses quality-control results in two linked grids: the upper grid holds QC controls picked
 * through a selection dialog, and the lower grid shows results filtered to the controls selected
 * in the upper one. The list selectedControlsId carries that link: OnSelectionChanged fills it,
 * the results filter reads it, and ClearControlSelection and ReloadControls empty or trim it. Bar
 * items on each grid open editors, a chart dialog or a PDF report, and the Activate methods show
 * or hide them by name according to selection counts. Data loads run on background tasks under a
 * splash, which is closed before each modal dialog and reopened for the reload that follows it.
 */
using DevExpress.XtraBars;
using LIS.Automapper;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.ViewModels.QC;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry38))]
    internal partial class QcResultsForm : ScannerForm
    {
        /// <summary>
        /// Presenter for the upper grid of controls; its rows are refreshed through FilterRows
        /// followed by AddRange whenever controls are picked, edited or reloaded, and its selection
        /// drives selectedControlsId.
        /// </summary>
        private IGridPresenter<QCControlResultDTO> ResultBindingList;
        /// <summary>
        /// Controller for the lower results grid; its visible row count decides whether
        /// OpenResultsDialog proceeds and, in UpdateSelectionCounts, which result bar items show.
        /// </summary>
        private IGridController<QCResultGrid> _gridBrowser;
        /// <summary>
        /// Resolved once in the constructor; only ShowEditResultPopup creates its service from it,
        /// while the async loaders resolve the provider again inside their tasks.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService ServiceFactory;
        /// <summary>
        /// Read by the results grid filter; the filter lambda reads this field through the form
        /// instance, so reassigning it in OnSelectionChanged changes what the filter matches, and
        /// an empty list matches no result.
        /// </summary>
        private List<int> selectedControlsId = new List<int>();
        private const string DefaultDateFormat = "MM/dd/yyyy";
        private const string MinusControlGridName =  "barButtonMinusControlGrid";
        private const string editControlGridName =  "barButtoneditGridControl";
        private const string show = "barButtonShowAnalyticGrid";
        private const string editResultGridName =  "barButtoneditGridResult";
        private const string editAlphaResultReport =  "barButtoneditAlphaResultReport";

        public QcResultsForm()
        {
            // Must run first: the grid setup below configures ResultGridView and SelectedRowsList,
            // which exist only after the designer code creates them.
            InitializeComponent();
            ServiceFactory = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
            CreateControlGrid();
            CreateResultGrid();
        }

        private void CreateControlGrid()
        {
            // The grid starts from an empty list; rows appear only once RefreshGridResults,
            // ShowEditResultPopup or ReloadControls add them.
            ResultBindingList = ResultGridView.CreateGridBuilder<QCControlResultDTO>(ConfigureControlGrid);

            // Selection changes update button visibility and the results filter; a reload request
            // from the grid re-fetches every visible control.
            ResultGridView.RowSelected += OnSelectionChanged;
            ResultGridView.Reload += CallResultBrowserFormFormReload;
        }

        private void ConfigureControlGrid(IGridView<QCControlResultDTO> grid)
        {
            // The two bar item names set here are the same resource keys ActivateControlButtons
            // uses to show or hide them, so changing one requires changing the other.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<QCControlResultDTO>())
                .ConfigureGrid(AddControlColumns)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(262393),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = RemoveSelectedControls
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(262444),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = ShowEditControlPopup
                })
                .SetShowGroupPanel(true)
                .SortBy(x => x.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        private static void AddControlColumns(GridColumnBuilder5<QCControlResultDTO> columns)
        {
            // Only the hidden Id column carries a sort order, matching SortBy so the highest ids
            // come first; the three Fill columns share the leftover width and cannot be sorted by
            // the user.
            columns
                .AddTextColumn(x => x.Id,
                    c => c.WithCaption("Id").WithVisible(false).HideFromCustomization()
                        .WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Code,
                    null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ShortName,
                    c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.LevelFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(265304))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TypeFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(173449))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InstrumentFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(17962))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(18281))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.QCLotFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(265097))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Re-fetches every control currently visible in the upper grid, not only the selected
        /// ones; the splash stays up until ReloadControls has finished.
        /// </summary>
        private async void CallResultBrowserFormFormReload(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400232), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The ids are copied into an array before the await, so later grid changes do not
            // alter the set being reloaded.
            int[] ids = ResultBindingList.GetVisibleRows().Select(x => x.Id).ToArray();
            await ReloadControls(ids);
            SplashHelper.CloseSplash(true);
        }

        private void CreateResultGrid()
        {
            // ProcessSelection loads QCBResultDTO entities and shows them as QCResultGrid rows,
            // using the filter, columns and bar items from ConfigureResultGrid.
            _gridBrowser = SelectedRowsList.ProcessSelection<QCBResultDTO, QCResultGrid>(ConfigureResultGrid);

            SelectedRowsList.SelectionChanged += OnResultRowSelected;
            // HideBarItems is called once at setup; ActivateResultButtons later toggles the items
            // by name.
            SelectedRowsList.HideBarItems();
        }

        private void ConfigureResultGrid(EntityGridController<QCBResultDTO, QCResultGrid> grid)
        {
            // The filter keeps results whose ControlId is in selectedControlsId; with ids {5, 9},
            // a result of control 7 is excluded, and with an empty list every result is excluded.
            grid.SetFilter(new Expression<Func<QCBResultDTO, bool>>[] { x => selectedControlsId.Contains(x.ControlId) })
                .AddColumn(x => x.Id,
                    c => c.WithCaption("Id").WithVisible(false).HideFromCustomization(),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.ControlName,
                    c => c.WithCaption(ResourceStrings.GetString2(400186)).WithWidth(150),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Run,
                    c => c.WithWidth(50).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.LotNumber,
                    c => c.WithCaption(ResourceStrings.GetString2(264022)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.TestName,
                    c => c.WithCaption(ResourceStrings.GetString2(128173))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.InstrumentName,
                    c => c.WithCaption(ResourceStrings.GetString2(263860))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Result,
                    c => c.WithCaption(ResourceStrings.GetString2(6419)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.MeasuringUnit,
                    c => c.WithCaption(ResourceStrings.GetString2(107156)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.ExpectedResult,
                    c => c.WithCaption(ResourceStrings.GetString2(264961))
                        .WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Flag,
                    c => c.WithCaption(ResourceStrings.GetString2(145293)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.EntryDate,
                    c => c.WithDisplayFormat(ResourceStrings.GetString2(392919))
                        .WithCaption(ResourceStrings.GetString2(262896)),
                    null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(266923),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = ShowEditResultPopup
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(266811),
                    Caption = ResourceStrings.GetString2(267093),
                    ClickEvent = OpenResultsDialog
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(266862),
                    Caption = ResourceStrings.GetString2(267120),
                    ClickEvent = ShowReport
                })
                .WithMultiSelect(true);
        }

        /// <summary>
        /// Reports on the results selected in the lower grid; this splash covers the background
        /// fetch and is closed before DisplayReport opens its own splash for report creation.
        /// </summary>
        private async void ShowReport(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // Ids are taken from the selected entities here, not from cell values as
            // GetSelectedResultIds does.
            List<int> selectedIds = SelectedRowsList.GetSelectedEntities<QCResultGrid>().Select(x => x.Id).ToList();
            List<QCReportResultDTO> dataSource = await GetReportResults(selectedIds);

            // LIS-7262 cacher la barre d'attent avant d'afficher le report
            SplashHelper.CloseSplash(true);
            DisplayReport(dataSource);
        }

        /// <summary>
        /// flagSeveral is true only when exactly one row is selected; with 3 rows it is false and
        /// flagSelected is true, so the chart and report items show and the edit item hides.
        /// </summary>
        private void OnResultRowSelected(object sender, SelectedRowsEventArgs e)
        {
            int nbr = e.SelectedRows;
            bool flagSeveral = nbr == 1;
            bool flagSelected = nbr > 0;
            ActivateResultButtons(flagSeveral, flagSelected);
        }

        /// <summary>
        /// Reads the Id cell of each selected row handle; the handles are copied with ToList first,
        /// and the unboxing cast throws if a cell holds null or a value that is not an int.
        /// </summary>
        public List<int> GetSelectedResultIds()
        {
            var ids = new List<int>();
            foreach (var rowHandle in SelectedRowsList.SelectedRowHandles.ToList())
            {
                ids.Add((int)SelectedRowsList.GridView.GetRowCellValue(rowHandle, "Id"));
            }
            return ids;
        }

        private async void ShowEditResultPopup(object sender, ItemClickEventArgs e)
        {
            // The service is disposed only after the editor has closed and the reload has
            // finished, since this using block spans the whole method.
            using (QCBResultServices resultServices = ServiceFactory.Create<QCBResultServices>())
            {
                // With no selection, FirstOrDefault yields 0, and the lookup then matches only a
                // result whose Id is 0.
                int resultId = GetSelectedResultIds().FirstOrDefault();
                // GetAll loads results through the service and the first one with the matching id
                // is mapped; a miss passes null into the mapper.
                QCResultGrid resultGrid = LISMapper.Instance.Mapper.Map<QCBResultDTO, QCResultGrid>(
                    resultServices.GetAll().FirstOrDefault(x => x.Id == resultId));
                // This return comes before any splash is shown, so nothing is left open.
                if (resultGrid == null)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                // The splash stays visible while the editor loads asynchronously and is closed
                // before the modal dialog so that it does not cover it.
                using (ControlResultGridBuilder editor = await ControlResultGridBuilder.CreateAsync(resultGrid.ControlId, resultGrid.Id))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(editor, this);
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

                    // After editing, the row of the result's control goes through FilterRows and
                    // is re-fetched and added with AddRange; clearing the selection then empties
                    // selectedControlsId and reloads the results grid.
                    ResultBindingList.FilterRows(x => resultGrid.ControlId == x.Id);
                    List<QCControlResultDTO> controls = await GetControlsWithoutResultsAsync(new[] { resultGrid.ControlId });
                    ResultBindingList.AddRange(controls);
                    ClearControlSelection();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OpenResultsDialog(object sender, ItemClickEventArgs e)
        {
            // With no visible result rows, the method returns before any splash is shown.
            if (_gridBrowser.GetVisibleRowCount() == 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The ids come asynchronously from the results grid and are copied into a list for the
            // chart form factory.
            IEnumerable<int> selectedIds = await SelectedRowsList.GetSelectedIdsAsync();
            using (QcLotChartForm2 chartForm = await QcLotChartForm2.CreateAsync(selectedIds.ToList()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(chartForm, this);
            }
        }

        /// <summary>
        /// Runs on a thread-pool task, resolving the provider and creating a QCResultServices
        /// inside the task rather than using ServiceFactory.
        /// </summary>
        private Task<List<QCReportResultDTO>> GetReportResults(IEnumerable<int> selectedIds)
        {
            var task = Task.Run(
                () =>
                {
                    MIVITIX.Core.BusinessLogic.Interfaces.Services.QC.IQCResultServices qcResultServices =
                        GlobalConfiguration
                            .Current
                            .Services
                            .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                            .Create<MIVITIX.Core.BusinessLogic.Services.QC.QCResultServices>();
                    IList<QCAnalyticResultDTO> qcAnalyticResult = qcResultServices.GetQCResultById(selectedIds);
                    // Only results whose lot type is Control are reported; null statistics become
                    // the default value through ?? default, so a null StandardDeviation appears as
                    // 0.
                    return qcAnalyticResult.Where(x => x.QcLotDto.QCLotType == QCLotType.Control).Select(x =>
                            new QCReportResultDTO
                            {
                                TestName = x.TestName,
                                InstrumentName =  x.InstrumentName,
                                ControlName = x.ControlName,
                                LotNumber = x.QcLotDto.LotNumber,
                                AssignedMean = x.AssignedMean ?? default,
                                CalculatedMean = x.CalculatedMean ?? default,
                                StandardDeviation = x.StandardDeviation ?? default,
                                NTimesSD = x.NTimesSD ?? default,
                                MinValue = x.MinValue ?? default,
                                MaxValue = x.MaxValue ?? default,
                                Unit = x.MeasuringUnitName,
                                DefaultResult = x.ExpectedResult,
                                Run = x.Run,
                                ResultDb = x.Result,
                                FlagDb = x.Flag,
                                EntryDate = x.EntryDate
                            }).ToList();
                });
            return task;
        }

        /// <summary>
        /// Builds a PDF report of type QCEvaluationQualityControl from the rows; the splash covers
        /// report creation only, and the report form is disposed once its dialog closes.
        /// </summary>
        private void DisplayReport(IEnumerable<QCReportResultDTO> dataSource)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (ScannerForm report = ReportFactory.Instance.CreateReport<QCReportResultDTO>(dataSource, ReportTypeEnum.QCEvaluationQualityControl, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        private void ShowEditControlPopup(object sender, ItemClickEventArgs e)
        {
            // Single throws unless exactly one id comes back; the edit item is visible only when
            // exactly one control row is selected, which keeps this call valid.
            int id = ResultBindingList.GetRowIds().Single();
            EditControl(id);
        }

        private void RemoveSelectedControls(object sender, ItemClickEventArgs e)
        {
            // The selected ids are handed to FilterRows, then the control selection and the
            // results grid are cleared and button visibility is recomputed from the new state.
            IEnumerable<int> selectedIds = ResultBindingList.GetRowIds();
            ResultBindingList.FilterRows(x => selectedIds.Contains(x.Id));
            ClearControlSelection();
            RefreshSelectionState();
        }

        /// <summary>
        /// Also called directly by UpdateSelectionCounts with built event args, so that buttons and
        /// the results grid refresh after changes made in code.
        /// </summary>
        private void OnSelectionChanged(object sender, RowselectedEventArgs e)
        {
            int nbr = e.RowCount;
            bool flagSeveral = nbr == 1;
            bool flagSelected = nbr > 0;

            ActivateControlButtons(flagSeveral, flagSelected);

            // With a selection, selectedControlsId is replaced by the selected control ids and the
            // results grid is refreshed so its filter applies them; with none, the list is left as
            // it is and the grid reloads its selection before refreshing.
            if (flagSelected)
            {
                //Charger les qcresult avec les qccontrols selectionnées,' voir dans la prochaine table
                selectedControlsId = ResultBindingList.GetRowIds().ToList();
                SelectedRowsList.ShowReportPreview();
            }
            else
            {
                SelectedRowsList.ReloadSelection();
                SelectedRowsList.ShowReportPreview();
            }
        }

        private void ActivateResultButtons(bool flagSeveral, bool flagSelected)
        {
            // The names passed are the bar item names from ConfigureResultGrid: the chart and
            // report items follow flagSelected, and the edit item follows flagSeveral.
            _gridBrowser.SetColumnsVisible(flagSelected, new[] { ResourceStrings.GetString2(266811), ResourceStrings.GetString2(266862) });
            _gridBrowser.SetColumnsVisible(flagSeveral, new[] { ResourceStrings.GetString2(266923) });
        }

        private async Task ReloadControls(IEnumerable<int> controlIds)
        {
            // Grid changes on both sides of the await are wrapped in InvokeOnUiThread3; the ids
            // are listed once with ToList so the removal and the fetch use the same set.
            InvokeOnUiThread3(() => ResultBindingList.FilterRows(x => controlIds.Contains(x.Id)));
            List<int> ids = controlIds.ToList();
            // Removing these ids from the filter list stops the results grid from showing the
            // reloaded controls' results until they are selected again.
            selectedControlsId.RemoveAll(ids.Contains);
            List<QCControlResultDTO> reloadedControls = await GetControlsWithoutResultsAsync(ids);
            InvokeOnUiThread3(() =>
            {
                ResultBindingList.AddRange(reloadedControls);
                ClearControlSelection();
            });
            // Recomputes button visibility from the grids' new state through
            // UpdateSelectionCounts.
            RefreshSelectionState();
        }

        /// <summary>
        /// Runs the query on a thread-pool task and materializes it with ToList inside the using
        /// block, so enumeration finishes before the service is disposed.
        /// </summary>
        public Task<List<QCControlResultDTO>> GetControlsWithoutResultsAsync(IEnumerable<int> controlsId)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration
                    .Current
                    .Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.QC.QCControlService>())
                {
                    return service.GetControlWithOutResults(controlsId).ToList();
                }
            });
        }

        /// <summary>
        /// Follows the same pattern for result entities: the ids go to GetEntitiesByIds and the
        /// list is built before the service is disposed.
        /// </summary>
        public Task<List<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>> GetResultsByIdsAsync(IEnumerable<int> controlsId)
        {
            var task = Task.Run(() =>
            {
                using (var service = GlobalConfiguration
                    .Current
                    .Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.QC.QCResultService>())
                {
                    return service.GetEntitiesByIds(controlsId).ToList();
                }
            });
            return task;
        }

        /// <summary>
        /// Click handler of the show button set in the designer: controls are picked in
        /// QCControlSelectForm and merged into the upper grid.
        /// </summary>
        private async void RefreshGridResults(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (QCControlSelectForm selectForm = new QCControlSelectForm(null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(selectForm, this);
                List<int> selectedIds = selectForm.SelectedIds.ToList();
                // An empty pick ends here; the first splash is already closed, so nothing is left
                // open.
                if (!selectedIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                // Rows with the picked ids go through FilterRows before AddRange adds the freshly
                // loaded controls, the same sequence the other reload paths use.
                ResultBindingList.FilterRows(x => selectedIds.Contains(x.Id));
                List<QCControlResultDTO> controls = await GetControlsWithoutResultsAsync(selectedIds);
                ResultBindingList.AddRange(controls);
                ClearControlSelection();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Empties selectedControlsId so the results filter matches nothing, deselects every
        /// control row, then reloads and refreshes the results grid in that order.
        /// </summary>
        private void ClearControlSelection()
        {
            selectedControlsId.Clear();
            ResultGridView.UnSelectAllRow();
            SelectedRowsList.ReloadSelection();
            SelectedRowsList.ShowReportPreview();
        }

        private void ActivateControlButtons(bool flagSeveral, bool flagSelected)
        {
            // The remove item shows for any selection and the edit item only for exactly one row;
            // with 2 selected rows, remove shows and edit hides.
            ResultBindingList.SetColumnsVisibility(flagSelected, new[] { ResourceStrings.GetString2(262393) });
            ResultBindingList.SetColumnsVisibility(flagSeveral, new[] { ResourceStrings.GetString2(262444) });
        }

        private void RefreshSelectionState()
        {
            // Marshals UpdateSelectionCounts onto the UI thread through InvokeOnUiThread3.
            InvokeOnUiThread3(UpdateSelectionCounts);
        }

        /// <summary>
        /// Called from ShowEditControlPopup; the splash is closed before the modal editor opens and
        /// reopened while ReloadControls re-fetches the edited control.
        /// </summary>
        private async void EditControl(int controlId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400201), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (QCControlEditor editor = new QCControlEditor())
            {
                SplashHelper.CloseSplash(true);
                editor.SetSelectedId(controlId);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                await ReloadControls(new[] { controlId });
                ClearControlSelection();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Feeds the current counts back into both selection handlers; the results side uses the
        /// visible row count, not the selected count, so with 4 visible rows and none selected
        /// flagSelected is true and the chart and report items show.
        /// </summary>
        private void UpdateSelectionCounts()
        {
            int controlCount = ResultBindingList.GetSelectedCount();
            IEnumerable<QCControlResultDTO> controls = ResultBindingList.GetRows();
            OnSelectionChanged(ResultBindingList.GetGridView(), new RowselectedEventArgs(null, controlCount, controls));
            int resultCount = _gridBrowser.GetVisibleRowCount();
            OnResultRowSelected(_gridBrowser.GetGridView(), new SelectedRowsEventArgs(resultCount));
        }
    }
}
