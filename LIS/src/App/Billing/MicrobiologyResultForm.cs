/*
 * Drives a form for reviewing and releasing microbiology results across a set of orders. Orders
 * are accepted into _orderDataSource up to a session limit, their results are projected into
 * MicrobiologyResultRelease rows for the review grid, and per-result details are fetched in the
 * background by _loadResultDataManager and copied onto those rows by LoadPatientData. Selecting
 * grid rows loads any still-unloaded details with priority and shows the first selected row in the
 * details control, whose tab and grid selection decide whether the comment button is enabled and
 * badged. Rows also become report preview configurations, using a culture-quantity list that is
 * cached on first use.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Enums;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Results;
using LIS.Express.Forms.Results.Microbiology;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using LIS.Express.ViewModels.Results.Microbiology;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing;

[AreaAttribute(typeof(ResourceEntry64))]
internal partial class MicrobiologyResultForm : CaseConcurrencyView
{
    /// <summary>
    /// Captions shown in the comment dialog; the tab-prefixed constants below are the keys that
    /// identify individual tabs when the dialog is in tab mode.
    /// </summary>
    private const string ProcedureWorkflowDescription = "Procedure Workflow Comments";
    private const string PreliminaryReportComments = "Preliminary Report Comments";
    private const string FinalReportComments = "Final Report Comments";
    private const string tabFinalReportComments = "tabFinalReportComments";
    private const string OrganismComments = "Organism Comments";
    private const string tabOrganismComments = "tabOrganismComments";
    private const string AntibioticComments = "Antibiotic Comments";
    private const string tabAntibioticComments = "tabAntibioticComments";
    /// <summary>
    /// Cell editors created on demand by MicrobiologyGridViewOnCustomRowCellEdit, keyed by editor
    /// type name, so each one is created and registered with a grid only once.
    /// </summary>
    private readonly Dictionary<string, RepositoryItem> _repositoryItems = new();
    /// <summary>
    /// Orders accepted by CanProcessOrder; ValidateSelection replaces it with a new empty list.
    /// </summary>
    private BindingList<OrderResultViewModel> _orderDataSource;
    /// <summary>
    /// Rows bound to the review grid; OnDataReady replaces it with a new empty list.
    /// </summary>
    private BindingList<MicrobiologyResultRelease> _resultDataSource;
    /// <summary>
    /// Fetches microbiology details by result id in the background and raises OnProcess, which is
    /// handled by LoadPatientData; it is created in InitializeResultsLoader.
    /// </summary>
    private LoadDataManager<IEnumerable<MicrobiologyTestDetails>> _loadResultDataManager;
    /// <summary>
    /// Null until the first call to SetMicrobiologyCultureQuantities, then kept for the lifetime of
    /// the form.
    /// </summary>
    private List<LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO> _mirobiologyCultureQuantities;
    private System.ComponentModel.IContainer components;
    private CommentButton btnOpenResultComment;
    private DevExpress.XtraEditors.PanelControl pcWorkflowComments;
    private MicrobiologyResultDetails ucMicrobiologyResultDetails;
    private DevExpress.XtraEditors.PanelControl pcCommentsContainer;

    public MicrobiologyResultForm()
    {
        // Returns before any event wiring in design mode, so the designer only builds the
        // controls.
        InitializeComponent();

        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            return;

        // Subscribes to both tab and grid-selection changes, because the comment button's state
        // depends on both.
        ucMicrobiologyResultDetails.Init(false);
        ucMicrobiologyResultDetails.DetailsTabPageChanged += UcMicrobiologyResultDetailsDetailsTabPageChanged;
        ucMicrobiologyResultDetails.DetailsGridSelectionChanged +=
            UcMicrobiologyResultDetailsDetailsGridSelectionChanged;

        // The form opens with the comment button disabled and cleared, because nothing is selected
        // yet.
        DisableComments();

        btnOpenResultComment.UseAsyncLoad = false;
        // The comment dialog content is built just in time, from the current selection, each time
        // BeforeSave fires.
        btnOpenResultComment.BeforeSave += BtnOpenResultCommentOnLoadModel;
    }

    /// <summary>
    /// Identifies the area this form uses in the base class's concurrency handling.
    /// </summary>
    protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.MICRO_RESULT;
    
    protected override IEnumerable<OrderResultViewModel> OrderDataSource => _orderDataSource;

    protected override IEnumerable<ResultReleaseModel> ResultDataSource => _resultDataSource;

    /// <summary>
    /// Builds the form and waits until the base loader has loaded the given orders, so callers
    /// receive a populated form.
    /// </summary>
    public static async Task<MicrobiologyResultForm> CreateFormAsync(IEnumerable<int> orderIds)
    {
        var microbiologyResultForm = new MicrobiologyResultForm();

        await microbiologyResultForm.LoadResultEntriesAsync(orderIds);

        return microbiologyResultForm;
    }

    /// <summary>
    /// Sets the comment button's enabled state and badge from the active details tab and the
    /// current selections. Every path that cannot name a single comment target goes through
    /// DisableComments.
    /// </summary>
    private void UpdateCommentsButtons()
    {
        var page = ucMicrobiologyResultDetails.GetCurrentDetailsTabPage();
        // No active tab means no comment context.
        if (!page.HasValue)
        {
            DisableComments();

            return;
        }

        switch (page.Value)
        {
            case DetailsTabSelectedPage.MicrobiologyWorkflow:
                // On the workflow tab the target is the selected procedure, so exactly one
                // procedure must be selected; the number of selected grid rows is not checked
                // here.
                var selectedOrders = ucMicrobiologyResultDetails.GetProcedures().ToList();

                if (selectedOrders.Count != 1)
                {
                    DisableComments();

                    return;
                }

                btnOpenResultComment.Enabled = true;
                btnOpenResultComment.SetBadgeVisible(selectedOrders.First().HasComments);
                break;

            case DetailsTabSelectedPage.CollectionSite:
                DisableComments();
                break;

            case DetailsTabSelectedPage.PreliminaryResult:
                
                // On the preliminary tab the comment belongs to the result row, so exactly one
                // grid row must be selected.
                var selectedConsolidatedRow = ErrorProvider.GetRows<MicrobiologyResultRelease>().ToList();
                
                if (selectedConsolidatedRow.Count != 1) 
                {
                    DisableComments();

                    return;
                }

                btnOpenResultComment.Enabled = true;
                btnOpenResultComment.SetBadgeVisible(selectedConsolidatedRow.First().HasPreliminaryResultComments);
                break;

            // On the final tab the row comment is always the base target, and at most one organism
            // and at most one antibiotic may be selected on top of it. For example, one row with
            // no organism selected is enabled, while one row with two organisms selected is
            // disabled.
            case DetailsTabSelectedPage.FinalResult:
                var selectedConsolidatedRows = ErrorProvider.GetRows<MicrobiologyResultRelease>().ToList();
                var selectedOrganisms = ucMicrobiologyResultDetails.GetOrganisms().ToList();
                var selectedAntibiotics = ucMicrobiologyResultDetails.GetAntibioticOrganisms().ToList();
                
                if (selectedConsolidatedRows.Count != 1 || selectedOrganisms.Count > 1 ||
                    selectedAntibiotics.Count > 1)
                {
                    DisableComments();

                    return;
                }

                btnOpenResultComment.Enabled = true;
                // The badge is shown if the row, the selected organism result, the organism
                // itself, the selected antibiotic result or the antibiotic itself has comments;
                // null-conditional access makes a missing selection count as "no comments".
                btnOpenResultComment.SetBadgeVisible(selectedConsolidatedRows.First().HasFinalResultComments ||
                                                            selectedOrganisms.FirstOrDefault()?.HasComments == true || 
                                                            selectedOrganisms.FirstOrDefault()?.Organism.HasComments == true ||
                                                            selectedAntibiotics.FirstOrDefault()?.HasComments == true ||
                                                            selectedAntibiotics.FirstOrDefault()?.Antibiotic.HasComments == true);
                break;

            default:
                DisableComments();
                break;
        }
    }

    /// <summary>
    /// Clears the comment content and its badge before disabling, so stale comments from an earlier
    /// selection are not shown later.
    /// </summary>
    private void DisableComments()
    {
        btnOpenResultComment.ClearComments();
        btnOpenResultComment.RefreshBadge();
        btnOpenResultComment.Enabled = false;
    }

    /// <summary>
    /// Tooltip provider for the hidden Comments column: returns the resource text when either
    /// report comment is non-empty, and an empty string when both are null or empty.
    /// </summary>
    private string GetStateCommentsTooltip(MicrobiologyResultRelease consolidatedRow)
    {
        if (string.IsNullOrEmpty(consolidatedRow.PreliminaryResultComment) &&
            string.IsNullOrEmpty(consolidatedRow.FinalResultComment))
        {
            return string.Empty;
        }

        return LIS.Properties.Resources.ResultEntryResultComment;
    }

    /// <summary>
    /// Loads culture quantities at most once and maps them to the view-model DTO;
    /// ConvertToPreviewConfig calls this before it looks up quantity names.
    /// </summary>
    private void SetMicrobiologyCultureQuantities()
    {
        if (_mirobiologyCultureQuantities != null)
            return;

        // The service is disposed at the end of the method, so the data is materialised with
        // ToList before that happens.
        using var cultureQuantityServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CultureQuantityServices>();

        _mirobiologyCultureQuantities = cultureQuantityServices.GetAll()
            .ToList()
            .Select(dto => new LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO
            {
                Id = dto.Id,
                Code = dto.Code,
                Name = dto.Name
            })
            .ToList();
    }

    /// <summary>
    /// Loader callback for _loadResultDataManager that maps service result details to
    /// MicrobiologyTestDetails.
    /// </summary>
    private IEnumerable<MicrobiologyTestDetails> GetMicrobiologyTestDetails(IEnumerable<int> resultIds)
    {
        using var resultServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MicrobiologyResultServices>();

        // ToList runs the projection before the service is disposed by the using declaration.
        return resultServices.GetResultDetailsById(resultIds).AsQueryable()
            .ProjectTo<MicrobiologyTestDetails>(LISMapper.Instance.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Grid selection inside the details control changes which organism, antibiotic or procedure a
    /// comment targets.
    /// </summary>
    private void UcMicrobiologyResultDetailsDetailsGridSelectionChanged()
    {
        UpdateCommentsButtons();
    }

    private void UcMicrobiologyResultDetailsDetailsTabPageChanged()
    {
        UpdateCommentsButtons();
    }

    /// <summary>
    /// Converts a status to its display text through EnumHelper for the Status column; every
    /// branch, including the default one, passes the value through the same call.
    /// </summary>
    private string ConvertToStatusString(TestStatus testStatus)
    {
        switch (testStatus)
        {
            case TestStatus.Registered:
                return EnumHelper.ValueToString(TestStatus.Registered, true);
            case TestStatus.Rejected:
                return EnumHelper.ValueToString(TestStatus.Rejected, true);
            case TestStatus.Cancelled:
                return EnumHelper.ValueToString(TestStatus.Cancelled, true);
            case TestStatus.ForcedCancellation:
                return EnumHelper.ValueToString(TestStatus.ForcedCancellation, true);
            default:
                return EnumHelper.ValueToString(testStatus, true);
        }
    }

    /// <summary>
    /// Opens the test history for the first selected row. It returns without doing anything when no
    /// row is selected or when the row's order is not found in OrderDataSource, or that order has
    /// no patient id.
    /// </summary>
    protected override void ShowTestDetails(object sender, ItemClickEventArgs eventArgs)
    {
        var testDetails = ErrorProvider.GetRows<ResultReleaseModel>().FirstOrDefault();
        if (testDetails is null)
            return;

        // SingleOrDefault expects at most one order with this id in the list.
        var orderInfo = OrderDataSource.SingleOrDefault(o => o.Id == testDetails.OrderId);
        int? patientId = orderInfo?.PatientId;

        if (!patientId.HasValue)
            return;

        // The splash covers the creation of the history dialog and is closed before the modal
        // dialog is shown.
        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.LabelLoading, "Opening test history...", false, false, ParentFormState.Locked);
        // A zero TimeSpan is passed; the dialog is disposed when the method exits, after the modal
        // dialog closes.
        using var dialog = OrderResultGridConfigurator.CreateForHistory(patientId.Value, testDetails.TestId, default(TimeSpan));
        dialog.Text = LIS.Properties.Resources.ButtonOrdersJump;
        dialog.ButtonEnabled = false;
        SplashHelper.CloseSplash(true);

        DialogResult result = WinFormsHelpers.ShowDialogTracked(dialog, this);
    }

    /// <summary>
    /// Fills the comment button from the first selected result row, according to the active details
    /// tab, before the button saves. With no selected row nothing is filled.
    /// </summary>
    private void BtnOpenResultCommentOnLoadModel(object sender, EventArgs _)
    {
        var resultInfo = ErrorProvider.GetRows<MicrobiologyResultRelease>().FirstOrDefault();
        if (resultInfo is null)
            return;

        // The finally block closes this splash on every path, including the early returns inside
        // the switch.
        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.LabelLoading, null, false, false, ParentFormState.Locked);
        try
        {
            switch (ucMicrobiologyResultDetails.GetCurrentDetailsTabPage())
            {
                case DetailsTabSelectedPage.MicrobiologyWorkflow:
                    // The selected procedure is matched by id against the row's own procedures, so
                    // the comment comes from the row's data and not from the details grid.
                    var selectedProcedure = ucMicrobiologyResultDetails.GetProcedures().FirstOrDefault();
                    var procedure = resultInfo.Procedures
                        .FirstOrDefault(p => p.Procedure.Id == selectedProcedure?.Procedure.Id);

                    if (procedure is null)
                        break;

                    btnOpenResultComment.WithCommentType(TypeComment.Comment);
                    btnOpenResultComment.WithText(ProcedureWorkflowDescription);
                    btnOpenResultComment.AddComment(procedure.Comments);
                    break;

                case DetailsTabSelectedPage.PreliminaryResult:
                    btnOpenResultComment.WithCommentType(TypeComment.Comment);
                    btnOpenResultComment.WithText(PreliminaryReportComments);
                    btnOpenResultComment.AddComment(resultInfo.PreliminaryResultComment);
                    break;

                // Tab mode: the final-report tab is always present; an organism tab and then an
                // antibiotic tab are added only when they are selected and found in the row.
                case DetailsTabSelectedPage.FinalResult:
                    btnOpenResultComment.WithCommentType(TypeComment.TabComment);
                    btnOpenResultComment.WithText(FinalReportComments);
                    btnOpenResultComment.WithFilter(tabFinalReportComments, FinalReportComments, FinalReportComments);
                    btnOpenResultComment.SetField(tabFinalReportComments, resultInfo.FinalResultComment);

                    var selectedOrganims = ucMicrobiologyResultDetails.GetOrganisms().ToList();
                    var selectedAntibiotics = ucMicrobiologyResultDetails.GetAntibioticOrganisms().ToList();

                    if (selectedOrganims.Any())
                    {
                        var selectedOrganism = selectedOrganims.FirstOrDefault();
                        var organismResult = resultInfo.Organisms.FirstOrDefault(o => o.Organism.Id == selectedOrganism?.Organism.Id);
                        // Returning here leaves the final-report tab set but adds no organism or
                        // antibiotic tab.
                        if (organismResult is null)
                            return;

                        btnOpenResultComment.WithSort(tabOrganismComments, OrganismComments, OrganismComments);
                        // Passes both the organism's own comments and this result's comments for
                        // the organism.
                        btnOpenResultComment.SaveComment(tabOrganismComments, organismResult.Organism.Comments, organismResult.Comments);

                        // An antibiotic is only considered when an organism is also selected, and
                        // it is looked up inside that organism's antibiotics.
                        if (selectedAntibiotics.Any())
                        {
                            var selectedAntibiotic = selectedAntibiotics.FirstOrDefault();
                            var antibioticResult = resultInfo.Organisms
                                .FirstOrDefault(o => o.Organism.Id == selectedOrganism?.Organism.Id)?
                                .Antibiotics.FirstOrDefault(a => a.Antibiotic.Id == selectedAntibiotic?.Antibiotic.Id);
                            if (antibioticResult is null)
                                return;

                            btnOpenResultComment.WithSort(tabAntibioticComments, AntibioticComments, AntibioticComments);
                            btnOpenResultComment.SaveComment(tabAntibioticComments, antibioticResult.Antibiotic.Comments, antibioticResult.Comments);
                        }
                    }

                    break;
            }
        }
        finally
        {
            SplashHelper.CloseSplash(true);
        }
    }

    /// <summary>
    /// Order selection changes which result rows are selected, so the comment button state is
    /// recomputed after the base handling.
    /// </summary>
    protected override void OnOrderSelectionChanged(object sender, SelectedRowsEventArgs e)
    {
        base.OnOrderSelectionChanged(sender, e);

        UpdateCommentsButtons();
    }

    /// <summary>
    /// Loads details for the selected rows that are not loaded yet, shows the first selected row in
    /// the details control, then refreshes the comment button and grid availability before the base
    /// refresh.
    /// </summary>
    protected override async void RefreshOrderList(object sender, SelectedRowsEventArgs e)
    {
        var selectedResults = ErrorProvider.GetRows<MicrobiologyResultRelease>().ToList();

        if (selectedResults.Any())
        {
            // Only rows not yet marked IsLoaded by LoadPatientData are requested; ids are ordered
            // highest first.
            var idsToLoad = selectedResults
                .Where(r => !r.IsLoaded)
                .Select(r => r.Id)
                .OrderByDescending(id => id)
                .ToList();

            if (idsToLoad.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.LabelLoading, "Loading results...", false, false, ParentFormState.Locked);
                // Waits for the prioritised load, so the details shown below already contain the
                // fetched data.
                await _loadResultDataManager.AddToLoadWithPriority(idsToLoad, CancelSource.Token);
                SplashHelper.CloseSplash(true);
            }

            // With several rows selected, only the first one is shown in the details control.
            var resultInfo = selectedResults.First();
            var selection = LISMapper.Instance.Mapper
                .Map<MicrobiologyResultRelease, MicrobiologyResultSelection>(resultInfo);

            ucMicrobiologyResultDetails.LoadDetails(selection);
        }
        else
        {
            // An empty selection clears the details control.
            ucMicrobiologyResultDetails.ClearDetails();
        }

        UpdateCommentsButtons();
        // The details grids are enabled only while at least one result row is selected.
        ucMicrobiologyResultDetails.EnableGrids(selectedResults.Any());

        base.RefreshOrderList(sender, e);
    }

    /// <summary>
    /// OnProcess handler that copies fetched details onto the matching grid rows on the UI thread.
    /// Details whose id matches no row in OrderDataSource are skipped.
    /// </summary>
    private void LoadPatientData(object sender, IEnumerable<MicrobiologyTestDetails> data)
    {
        InvokeOnUiThread3(() =>
        {
            var details = data.ToList();
            var ids = details.Select(org => org.Id).ToList();
            // Matching goes through the results of the orders in OrderDataSource, and the Cast
            // assumes each matching result is a MicrobiologyResultRelease.
            var consolidatedRows = OrderDataSource
                .SelectMany(o => o.Results)
                .Where(r => ids.Contains(r.Id))
                .Cast<MicrobiologyResultRelease>()
                .ToList();

            foreach (var organismDto in details)
            {
                var consolidatedRow = consolidatedRows.FirstOrDefault(r => r.Id == organismDto.Id);

                if (consolidatedRow is null)
                    continue;

                // The collections are cleared and refilled in place, so the row keeps its own
                // collection instances.
                consolidatedRow.Sources.Clear(); consolidatedRow.Sources.AddRange(organismDto.Sources);
                consolidatedRow.Procedures.Clear(); consolidatedRow.Procedures.AddRange(organismDto.Procedures);
                consolidatedRow.CollectionSites.Clear(); consolidatedRow.CollectionSites.AddRange(organismDto.CollectionSites);
                consolidatedRow.Findings.Clear(); consolidatedRow.Findings.AddRange(organismDto.Findings);
                consolidatedRow.Organisms.Clear(); consolidatedRow.Organisms.AddRange(organismDto.Organisms);
                consolidatedRow.SlowGrowth = organismDto.SlowGrowth;
                consolidatedRow.FinalResultComment = organismDto.FinalResultComment;
                consolidatedRow.PreliminaryResultComment = organismDto.PreliminaryResultComment;
                // Marks the row so RefreshOrderList does not request it again.
                consolidatedRow.IsLoaded = true;
            }
        });
    }

    /// <summary>
    /// Shows the comments hint while the container is hovered and the button is disabled, and hides
    /// the hint otherwise.
    /// </summary>
    private void onMouseHoverEditConsumInFeet(object sender, EventArgs e)
    {
        if (!btnOpenResultComment.Enabled)
        {
            ToolTips.ShowHint(LIS.Properties.Resources.MicrobiologyRRCommentsToolTip, btnOpenResultComment, ToolTipLocation.BottomLeft);
            return;
        }

        ToolTips.HideHint();
    }

    private void onMouseLeaveEditConsumInFeet(object sender, EventArgs e)
    {
        ToolTips.HideHint();
    }

    /// <summary>
    /// Swaps the cell editor of the Reviewed and Released columns for one shared read-only text
    /// editor with a transparent background and black text in both normal and disabled states;
    /// other columns and other view types keep their editor.
    /// </summary>
    private void MicrobiologyGridViewOnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        if (sender is not CustomGridView2 view)
        {
            return;
        }

        if (e.Column.FieldName != ExpressionHelper.GetExpressionPath<MicrobiologyResultRelease, bool>(row => row.Reviewed) &&
            e.Column.FieldName != ExpressionHelper.GetExpressionPath<MicrobiologyResultRelease, bool>(row => row.Released))
        {
            return;
        }

        const string cellEditType = nameof(RepositoryItemTextEdit);
        // The editor is created and registered with the grid control of the view that first asks
        // for it; later calls reuse the cached instance.
        if (!_repositoryItems.ContainsKey(cellEditType))
        {
            var textItem = new RepositoryItemTextEdit();
            textItem.Appearance.BackColor = Color.Transparent;
            textItem.Appearance.ForeColor = Color.Black;

            textItem.AppearanceDisabled.BackColor = Color.Transparent;
            textItem.AppearanceDisabled.ForeColor = Color.Black;
            textItem.ReadOnly = true;

            _ = view.GridControl.RepositoryItems.Add(textItem);
            _repositoryItems[cellEditType] = textItem;
        }
        else
        {
            _ = (RepositoryItemTextEdit)_repositoryItems[cellEditType];
        }

        e.RepositoryItem = _repositoryItems[cellEditType];
    }

    /// <summary>
    /// Accepts an order only when it is not already in the list and the list is below the session
    /// limit. For example, with a limit of 50 and 50 orders present, the result is false; an
    /// accepted order is added here.
    /// </summary>
    protected override bool CanProcessOrder(OrderResultViewModel order)
    {
        if (_orderDataSource.Contains(order) || _orderDataSource.Count >=
            releaseSession.MicrobiologyMaxAllowedOrdersReviewRelease)
        {
            return false;
        }

        _orderDataSource.Add(order);
        return true;
    }

    /// <summary>
    /// Removes the order and returns whether it was in the list.
    /// </summary>
    protected override bool IsOrderValid(OrderResultViewModel order)
    {
        return _orderDataSource.Remove(order);
    }

    protected override bool IsResultValid(ResultReleaseModel testMicrobiologyResult)
    {
        // A row of another type becomes null through the as-cast and is not found, so the result
        // is false.
        return _resultDataSource.Remove(testMicrobiologyResult as MicrobiologyResultRelease);
    }

    /// <summary>
    /// Starts a new, empty order list.
    /// </summary>
    protected override void ValidateSelection()
    {
        _orderDataSource = new BindingList<OrderResultViewModel>();
    }

    /// <summary>
    /// Runs the base handling first, then marks the loaded orders on the UI thread and queues every
    /// one of their result ids for the background detail load.
    /// </summary>
    protected override void OnResultsLoaded(object sender, IEnumerable<PatientOrderDto> orders)
    {
        // The sequence is materialised once, so the base call and the loops below all see the same
        // orders.
        var loadedOrders = orders.ToList();
        base.OnResultsLoaded(sender, loadedOrders);

        InvokeOnUiThread3(() =>
        {
            foreach (var loadedOrder in loadedOrders)
            {
                // Orders that are not in _orderDataSource are ignored.
                var order = _orderDataSource.SingleOrDefault(o => o.Id == loadedOrder.Id);
                if (order != null)
                {
                    order.IsLoaded = true;
                }
            }
        });

        var resultIds = loadedOrders
            .SelectMany(o => o.Results)
            .Select(r => r.Id)
            .ToList();

        // Added without priority, unlike the selection-driven load in RefreshOrderList.
        _loadResultDataManager.AddToLoad(resultIds);
    }

    /// <summary>
    /// Starts a new, empty result list.
    /// </summary>
    protected override void OnDataReady()
    {
        _resultDataSource = new BindingList<MicrobiologyResultRelease>();
    }

    /// <summary>
    /// Sets up the review grid with multi-select and editing enabled, styling rows by IsLocked,
    /// before the base configuration runs.
    /// </summary>
    protected override void ConfigureReviewList()
    {
        ErrorProvider.CreateEngine<MicrobiologyResultRelease>(ConfigureResultColumns)
            .WithMultiSelect(true)
            .WithEditable(true)
            .WithRowStyle(row => row.IsLocked, null);

        base.ConfigureReviewList();
    }

    /// <summary>
    /// Defines the review grid columns and toolbar items. The grid is bound to the list that
    /// _resultDataSource holds when this runs.
    /// </summary>
    private void ConfigureResultColumns(GridEditor2<MicrobiologyResultRelease> editor)
    {
        // The four trailing arguments of AddColumn carry, in the cases used here, a custom
        // cell-edit handler, a display converter, and two tooltip providers.
        editor.WithDataSource(_resultDataSource)
            .AddColumn(row => row.Id,
                column => column.WithCaption("Id").WithVisible(false).HideFromCustomization(),
                null, null, null, null)
            .AddColumn(row => row.TestCode,
                column => column.WithCaption("Test Code").WithAllowFocus(false),
                null, null, null, null)
            .AddColumn(row => row.TestName,
                column => column.WithCaption("Test Name").WithWidth(200).WithAllowFocus(false),
                null, null, null, null)
            .AddColumn(row => row.MicroFlag,
                column => column.WithAllowFocus(false),
                null, null, null, null)
            .AddColumn(row => row.Comments,
                column => column.WithCaption("Comments").WithVisible(false).WithAllowFocus(false),
                null, null, GetStateCommentsTooltip,
                row => !string.IsNullOrEmpty(row.PreliminaryResultComment) || !string.IsNullOrEmpty(row.FinalResultComment)
                    ? LIS.Properties.Resources.ResultRRTooltipCommentTooltip
                    : string.Empty)
            .AddColumn(row => row.Reviewed,
                column => column.WithCaption("Reviewed").WithAllowFocus(false).WithAutoFilter(false),
                MicrobiologyGridViewOnCustomRowCellEdit, MIVITIX.Core.BusinessLogic.Utils.Converters.BoolToYesNo, null, null)
            .AddColumn(row => row.Released,
                column => column.WithCaption("Released").WithAllowFocus(false).WithAutoFilter(false),
                MicrobiologyGridViewOnCustomRowCellEdit, MIVITIX.Core.BusinessLogic.Utils.Converters.BoolToYesNo, null, null)
            .AddColumn(row => row.Status,
                column => column.WithCaption("Status")
                    .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                    .WithVisible(true)
                    .WithAllowFocus(false),
                null, ConvertToStatusString, null, null)
            .AddColumn(row => row.OrderId,
                column => column.WithCaption("Order Id").WithVisible(false).WithAllowFocus(false),
                null, null, null, null)
            .AddColumn(row => row.OrderCode,
                column => column.WithCaption("Order Code").WithVisible(false).WithAllowFocus(false),
                null, null, null, null)
            .AddColumn(row => row.Sort,
                column => column.WithCaption("Sort")
                    .WithSortOrder(ColumnSortOrder.Ascending)
                    .WithAllowFocus(false)
                    .WithVisible(false)
                    .HideFromCustomization(),
                null, null, null, null)
            .AddBarItem(new LISBarItem
            {
                Name = "barRemove",
                Caption = "Remove",
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = HandleCancelItemClick
            })
            .AddBarItem(new LISBarItem { Name = NoResultsMessage, Caption = "Test History", ClickEvent = ShowTestDetails })
            .AddBarItem(new LISBarItem { Name = InvalidStatusMessage, Caption = "Search", ClickEvent = HandleSearchItemClick })
            .AddBarItem(new LISBarItem { Name = DuplicateMessage, Caption = "Reviewed", ClickEvent = HandleHelpItemClick })
            .AddBarItem(new LISBarItem { Name = ReleasedMessage, Caption = "Release", ClickEvent = OnToolbarItemClick })
            .AddBarItem(new LISBarItem { Name = CancelledMessage, Caption = "Unrelease", ClickEvent = HandleFilterItemClick });
    }

    /// <summary>
    /// Loads release rows for the orders and projects them to MicrobiologyResultRelease. Cast
    /// throws during enumeration if any returned item is not a ResultReleaseMicrobiologyDTO.
    /// </summary>
    protected override IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderIds)
    {
        using IResultServices resultServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MicrobiologyResultServices>();

        // ToList runs the projection before the using declaration disposes the service.
        return resultServices.GetResultReleaseByOrderId(orderIds, null)
            .Cast<ResultReleaseMicrobiologyDTO>().AsQueryable()
            .ProjectTo<MicrobiologyResultRelease>(LISMapper.Instance.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Projects the order results to PatientOrderDto and materialises them before the service is
    /// disposed.
    /// </summary>
    protected override List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderIds)
    {
        using IOrderServices orderServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>();

        return orderServices.GetOrderResults(orderIds)
            .ProjectTo<PatientOrderDto>(LISMapper.Instance.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Default search: InProcess and Completed orders, searchable by order code or patient name,
    /// for dates from 90 days before today up to 23:59 today.
    /// </summary>
    protected override OrderEntryForm2 CreateDefaultFilter()
    {
        // DateTime.Today is midnight, so adding 23 hours and 59 minutes gives the last minute of
        // today; the start is midnight 90 days earlier.
        var dateTimeArgs = new DateTimeArgs
        {
            OrderDateConfiguration = new DateRangeSelectorConfiguration
            {
                StartDate = DateTime.Today - TimeSpan.FromDays(90),
                EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
            }
        };

        return new OrderEntryForm2(
            new OrderStatusArgs
            {
                Visible = OrderStatus.InProcess | OrderStatus.Completed,
                Checked = OrderStatus.InProcess | OrderStatus.Completed
            },
            BillingStatus.All,
            BillingType.All,
            TestType.All,
            OrderSearchFilter.OrderCode | OrderSearchFilter.PatientName,
            false,
            dateTimeArgs,
            "MicrobiologyResultRelease",
            null,
            PermissionFlags2.FullAccess,
            null);
    }

    /// <summary>
    /// Builds the results grid for the given result ids with no selection options.
    /// </summary>
    protected override async Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> resultIds)
    {
        return await MicrobiologyResultsGrid.CreateAsync(resultIds, null, null, SelectionOptions.None);
    }

    /// <summary>
    /// Uses the same session limit that CanProcessOrder enforces.
    /// </summary>
    protected override int GetMaxRowCount()
    {
        return releaseSession.MicrobiologyMaxAllowedOrdersReviewRelease;
    }

    /// <summary>
    /// Builds a microbiology report preview from a grid row; any other row type gives null.
    /// </summary>
    protected override IPreviewResultConfig ConvertToPreviewConfig(ResultReleaseModel resultGenericRow, bool allTest = false)
    {
        if (!(resultGenericRow is MicrobiologyResultRelease consolidatedRow))
        {
            return null;
        }

        // Must run before the culture-quantity lookups below.
        SetMicrobiologyCultureQuantities();
        // ShowAllTest is the negation of allTest, so the default allTest = false gives ShowAllTest
        // = true.
        MicrobiologyPreviewResultConfig micro = new() { ShowAllTest = !allTest, Category = ReportCategory.Microbiology, OrderId = consolidatedRow.OrderId }; 
        micro.TestId = consolidatedRow.TestId;
        micro.MicroFlag = consolidatedRow.MicroFlag;
        micro.FinalResultComment = consolidatedRow.FinalResultComment;
        micro.PreliminaryComment = consolidatedRow.PreliminaryResultComment;

        // Findings text is built from the row's Sources names, joined with ", "; for example,
        // "Blood" and "Urine" give "Blood, Urine".
        micro.Findings = String.Join(", ", consolidatedRow.Sources.Select(static source => source.Name).ToArray());
        micro.CollectionSites = String.Join(", ", consolidatedRow.CollectionSites.Select(static site => site.Name).ToArray());

        foreach (var organism in consolidatedRow.Organisms)
        {
            // An unknown culture quantity id gives a null quantity name instead of an error.
            var organismBD = _mirobiologyCultureQuantities.FirstOrDefault(cq => cq.Id == organism.CultureQuantityId);

            var preview = micro.AddOrganim(organism.Id, organism.Organism.Name, organismBD?.Name, organism.Organism.Comments,
                organism.Comments);

            // Organisms with a null antibiotic list are added without antibiotics.
            if (organism.Antibiotics != null)
            {
                foreach (var antibiotic in organism.Antibiotics)
                {
                    // A missing interpretation is passed as an empty string instead of an enum
                    // name.
                    preview.AddAntibiotic(antibiotic.Antibiotic.Id, antibiotic.Antibiotic.Name, antibiotic.Mic,
                        antibiotic.InterpretationType.HasValue
                            ? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(antibiotic.InterpretationType.Value, true)
                            : string.Empty,
                        antibiotic.Comments);
                }
            }
        }

        // Findings are added as sources only when the row has no organisms at all.
        if (!consolidatedRow.Organisms.Any())
        {
            foreach (var finding in consolidatedRow.Findings)
            {
                var findingBD = _mirobiologyCultureQuantities.FirstOrDefault(cq => cq.Id == finding.CultureQuantityId);
                var source = micro.AddSource(finding.Finding.Id, finding.Finding.Name, findingBD?.Name);
            }
        }

        return micro;
    }

    /// <summary>
    /// Creates the detail loader after the base loader, using the form's cancellation token, and
    /// connects its results to LoadPatientData.
    /// </summary>
    protected override void InitializeResultsLoader()
    {
        base.InitializeResultsLoader();

        _loadResultDataManager = new LoadDataManager<IEnumerable<MicrobiologyTestDetails>>(ids => GetMicrobiologyTestDetails(ids), 25, CancelSource.Token);
        _loadResultDataManager.OnProcess += LoadPatientData;
    }

    /// <summary>
    /// The caller takes ownership of the returned service; nothing here disposes it.
    /// </summary>
    protected override IResultServices CreateResultServices()
    {
        return global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MicrobiologyResultServices>();
    }

    /// <summary>
    /// Returns true only when the license setting loads and has the microbiology result feature
    /// enabled. A missing setting counts as disabled, and in that case a message dialog is shown
    /// and false is returned.
    /// </summary>
    protected override bool CanCloseForm()
    {
        var licenseService = SettingsStore.LoadSetting<LicenseSetting>();
        bool microbiologyResultEnabled = licenseService is not null ? licenseService.IsFeatureEnabled(LicenseModule.MicrobiologyResult) : false;

        if (microbiologyResultEnabled)
        {
            return true;
        }

        var result = WinFormsHelpers.ShowDialogTracked(new MessageDialog(string.Format(LicenseMessages.UNSUPPORTED_FEATURE, LicenseModule.MicrobiologyResult.ToString()), "", false), this);

        return false;
    }

    /// <summary>
    /// Cancels the shared token before removing the handler and disposing the loader, so pending
    /// loads see the cancellation. Relies on InitializeResultsLoader having created the loader.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
            CancelSource.Cancel();
            _loadResultDataManager.OnProcess -= LoadPatientData;
            _loadResultDataManager.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the form's controls: the comment button inside a small container in the header panel,
    /// whose hover and leave events drive the hint, and the details control filling a panel docked
    /// to the bottom of the bottom panel. It also applies the sizes, captions and appearance of the
    /// inherited panels and the grid.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MicrobiologyResultForm));
        this.btnOpenResultComment = new CommentButton();
        this.pcWorkflowComments = new DevExpress.XtraEditors.PanelControl();
        this.ucMicrobiologyResultDetails = new MicrobiologyResultDetails();
        this.pcCommentsContainer = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
        this.HeaderPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
        this.BottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ViewRadioGroup.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(((ScannerForm)this).HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pcWorkflowComments)).BeginInit();
        this.pcWorkflowComments.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pcCommentsContainer)).BeginInit();
        this.pcCommentsContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // HeaderPanel
        // 
        this.HeaderPanel.Controls.Add(this.pcCommentsContainer);
        this.HeaderPanel.Controls.SetChildIndex(this.SearchButton, 0);
        this.HeaderPanel.Controls.SetChildIndex(this.pcCommentsContainer, 0);
        // 
        // BottomPanel
        // 
        this.BottomPanel.Controls.Add(this.pcWorkflowComments);
        this.BottomPanel.Location = new System.Drawing.Point(0, 561);
        this.BottomPanel.Size = new System.Drawing.Size(1278, 237);
        this.BottomPanel.Controls.SetChildIndex(this.AutoRefreshCheck, 0);
        this.BottomPanel.Controls.SetChildIndex(this.pcWorkflowComments, 0);
        // 
        // SearchButton
        // 
        this.SearchButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
        this.SearchButton.Appearance.Options.UseFont = true;
        this.SearchButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("caption.ImageOptions.Image")));
        // 
        // OrderList
        // 
        this.OrderList.AutoGrow = true;
        // 
        // ErrorProvider
        // 
        this.ErrorProvider.AutoGrow = true;
        this.ErrorProvider.Size = new System.Drawing.Size(1272, 249);
        // 
        // scrollPanel
        // 
        ((ScannerForm)this).HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
        ((ScannerForm)this).HeaderPanel.Appearance.Options.UseBackColor = true;
        // 
        // btnOpenResultComment
        // 
        this.btnOpenResultComment.ButtonText = "Comments";
        this.btnOpenResultComment.Location = new System.Drawing.Point(0, 0);
        this.btnOpenResultComment.Name = "btnCommentConsumptionInFeet";
        this.btnOpenResultComment.Size = new System.Drawing.Size(120, 23);
        this.btnOpenResultComment.TabIndex = 89;
        this.btnOpenResultComment.UseAsyncLoad = false;
        // 
        // pcWorkflowComments
        // 
        this.pcWorkflowComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pcWorkflowComments.Controls.Add(this.ucMicrobiologyResultDetails);
        this.pcWorkflowComments.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pcWorkflowComments.Location = new System.Drawing.Point(0, 30);
        this.pcWorkflowComments.Name = "pcWorkflowComments";
        this.pcWorkflowComments.Size = new System.Drawing.Size(1278, 207);
        this.pcWorkflowComments.TabIndex = 75;
        // 
        // ucMicrobiologyResultDetails
        // 
        this.ucMicrobiologyResultDetails.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ucMicrobiologyResultDetails.Location = new System.Drawing.Point(0, 0);
        this.ucMicrobiologyResultDetails.Name = "ucMicrobiologyResultDetails";
        this.ucMicrobiologyResultDetails.Size = new System.Drawing.Size(1278, 207);
        this.ucMicrobiologyResultDetails.TabIndex = 0;
        // 
        // pcCommentsContainer
        //
        this.pcCommentsContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pcCommentsContainer.Controls.Add(this.btnOpenResultComment);
        this.pcCommentsContainer.Location = new System.Drawing.Point(1011, 7);
        this.pcCommentsContainer.Name = "pcCommentsContainer";
        this.pcCommentsContainer.Size = new System.Drawing.Size(127, 24);
        this.pcCommentsContainer.TabIndex = 90;
        this.pcCommentsContainer.MouseLeave += new System.EventHandler(this.onMouseLeaveEditConsumInFeet);
        this.pcCommentsContainer.MouseHover += new System.EventHandler(this.onMouseHoverEditConsumInFeet);
        // 
        // MicrobiologyResultsFormLIS
        // 
        base.Appearance.BackColor = System.Drawing.Color.White;
        base.Appearance.ForeColor = System.Drawing.Color.Black;
        base.Appearance.Options.UseBackColor = true;
        base.Appearance.Options.UseFont = true;
        base.Appearance.Options.UseForeColor = true;
        base.Appearance.Options.UseTextOptions = true;
        base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(1278, 798);
        base.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MicrobiologyResultsFormLIS.IconOptions.Icon")));
        base.IconOptions.ShowIcon = false;
        this.Name = "MicrobiologyResultsFormLIS";
        this.Text = "Microbiology Result Release";
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
        this.HeaderPanel.ResumeLayout(false);
        this.HeaderPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
        this.BottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ViewRadioGroup.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(((ScannerForm)this).HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pcWorkflowComments)).EndInit();
        this.pcWorkflowComments.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pcCommentsContainer)).EndInit();
        this.pcCommentsContainer.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
