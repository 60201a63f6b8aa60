/*
 * Drives a microbiology results screen made of an order grid, a test grid, a details panel and a
 * shared comment editor. The constructor builds both grid presenters, initializes the details
 * panel and then subscribes handlers, so the presenters exist before any selection event reads
 * them. Selecting order rows rebuilds the test grid from the final-status tests of the order
 * presenter's rows, and that row count decides whether the details panel shows a single test.
 * Order selection, details tab changes and details selection changes all end in one routine that
 * enables or disables the comment editor and sets its badge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    [Area(typeof(ResourceEntry51))]
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditGridOrderButtonName = "barButtonEditGridOrder";
        private const string FlagGridTestButtonName = "barButtonFlagGridTest";
        private const string DocumentsGridTestButtonName = "barButtonDocumentsGridTest";
        
        private const string ProcedureWorkflowCommentsTitle = "Procedure Workflow Comments";
        private const string PreliminaryReportCommentsTitle = "Preliminary Report Comments";
        private const string FinalReportCommentsTitle = "Final Report Comments";
        private const string FinalReportCommentsTabName = "tabFinalReportComments";
        private const string OrganismCommentsTitle = "Organism Comments";
        private const string OrganismCommentsTabName = "tabOrganismComments";
        private const string AntibioticCommentsTitle = "Antibiotic Comments";
        private const string AntibioticCommentsTabName = "tabAntibioticComments";

        /// <summary>
        /// Assigned by LoadOrderResults and LoadTestResults during construction; every handler
        /// below reads these presenters, so they must be created before events are hooked.
        /// </summary>
        private IGridPresenter<OrderMicrobiologyResultDTO> orderResults;
        private IGridPresenter<MicrobiologyResultTestDTO> testResults;
        private const OrderStatus CommentableStatus = OrderStatus.Final;

        private IContainer components;
        private PanelControl panelOrderGrid;
        private PanelControl gridPanel;
        private PanelControl panelDetails;
        private PanelControl detailGridPanel;
        private PanelControl panelComments;
        private SimpleButton CommentButton;
        private ExpressGridEditEntity orderGrid;
        private ExpressGridEditEntity detailsGrid;
        private PanelControl detailsPanel;
        private MicrobiologyInterfaceResultDetails interfaceDetails;
        private SimpleButton ClearButton;
        private CommentButton commentEditor;

        public MicrobiologyResultsForm2()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it uses the designer-created grids,
            // buttons, details control and comment editor.
            WireUpHandlers();
        }
        private void WireUpHandlers()
        {
            // Presenters are built before SubscribeToEvents so that no selection handler can fire
            // against a missing presenter.
            LoadOrderResults();
            LoadTestResults();
            InitResultDetails();
            SubscribeToEvents();
        }
        private void InitResultDetails()
        {
            interfaceDetails.Init();
        }
        private void SubscribeToEvents()
        {
            CommentButton.Click += (sender, e) => ViewAnyLiveResults();
            ClearButton.Click += (sender, e) => TaskStartDownloadMicrobiology();
            orderGrid.RowSelected += OnOrderRowSelected;
            detailsGrid.RowSelected += OnRowSelected;
            interfaceDetails.DetailsGridSelectionChanged += OnDetailsGridSelectionChanged;
            interfaceDetails.DetailsTabPageChanged += OnDetailsTabPageChanged;

            // The editor starts with no comments, a refreshed badge and input disabled; only
            // UpdateCommentEditor turns it back on, and only when exactly one commentable item is
            // selected.
            DisableCommentEditor();
            commentEditor.UseAsyncLoad = true;
            commentEditor.BeforeSaveAsync += (sender, e) => AddCommentsAsync();
            commentEditor.AfterSave += (sender, e) => SaveComments();
        }
        private void DisableCommentEditor()
        {
            // Comments are cleared and the badge refreshed before disabling, so no badge from an
            // earlier selection stays visible on a disabled editor.
            commentEditor.ClearComments();
            commentEditor.RefreshBadge();
            commentEditor.Enabled = false;
        }
        private void LoadOrderResults()
        {
            orderResults = orderGrid.CreateGridBuilder<OrderMicrobiologyResultDTO>(new Action<IGridView<OrderMicrobiologyResultDTO>>(ConfigureOrderGrid));
        }
        private void LoadTestResults()
        {
            testResults = detailsGrid.CreateGridBuilder<MicrobiologyResultTestDTO>(new Action<IGridView<MicrobiologyResultTestDTO>>(ConfigureTestGrid));
        }
        /// <summary>
        /// For each incoming order whose Id matches no visible row, the order is passed to
        /// RemoveRow; orders already visible are left alone. The visible rows are copied into a
        /// list first, so every Id check compares against the rows as they were before any removal.
        /// </summary>
        private void AddUniqueOrderResults(IEnumerable<OrderMicrobiologyResultDTO> orders)
        {
            var visibleOrders = orderResults.GetVisibleRows().ToList();

            foreach (var order in orders)
            {
                if (visibleOrders.All(o => o.Id != order.Id))
                {
                    orderResults.RemoveRow(order);
                }
            }
        }
        /// <summary>
        /// Toggles two order-grid columns by selection count: the first shows when at least one row
        /// is selected, the second only when exactly one is. Example: rowCount 2 shows the first
        /// and hides the second, and rowCount 0 hides both.
        /// </summary>
        private void ApplyOrderRowCount(int rowCount)
        {
            var severalSelectedRowCount = rowCount > 0;
            var selectedRowIsOnlySelectedRrow = rowCount == 1;

            orderResults.SetColumnsVisibility(severalSelectedRowCount, new[] { ResourceStrings.GetString2(210373) });
            orderResults.SetColumnsVisibility(selectedRowIsOnlySelectedRrow, new[] { ResourceStrings.GetString2(253094) });
        }
        /// <summary>
        /// Applies the same at-least-one and exactly-one rule to two columns of the test grid.
        /// </summary>
        private void ApplyTestRowCount(int rowCount)
        {
            var severalSelectedRowCount = rowCount > 0;
            var selectedRowIsOnlySelectedRrow = rowCount == 1;

            testResults.SetColumnsVisibility(severalSelectedRowCount, new[] { ResourceStrings.GetString2(253139) });
            testResults.SetColumnsVisibility(selectedRowIsOnlySelectedRrow, new[] { ResourceStrings.GetString2(253192) });
        }
        /// <summary>
        /// Clears the test grid, gathers every Final test from all rows of the order presenter,
        /// adds them in one batch and then refreshes the details panel. Example: two orders holding
        /// three and one final tests give four rows, so the details panel is cleared.
        /// </summary>
        private void RefreshTestResults()
        {
            detailsGrid.Clear();
            var orders = orderResults.GetRows();
            testResults.AddRange(orders.SelectMany(o => o.Tests.Where(r => r.Status == TestStatus.Final)).ToList());
            UpdateDetailsView();
        }
        private void ClearGridSelection()
        {
            orderGrid.UnSelectAllRow();
            detailsGrid.Clear();
        }
        /// <summary>
        /// Details appear only when the test presenter holds exactly one row; an empty grid or
        /// several rows clear the panel.
        /// </summary>
        private void UpdateDetailsView()
        {
            var selectedItem = testResults.GetRows().ToList();
            if (!selectedItem.Any() || selectedItem.Count > 1)
            {
                interfaceDetails.ClearDetails();
                return;
            }
            var model = selectedItem.First(); 
            interfaceDetails.SetDetails(model);
        }
        /// <summary>
        /// Merges fileIds into each test's DocumentIds, creating the list when it is null. Example:
        /// existing ids [1, 2] with fileIds [2, 3] become [1, 2, 3]. fileIds is turned into a list
        /// once, so the sequence is enumerated only one time for all tests.
        /// </summary>
        private void AssignDocumentIds(IEnumerable<MicrobiologyResultTestDTO> tests, IEnumerable<int> fileIds)
        {
            List<int> ids = fileIds.ToList();
            foreach (var test in tests)
            {
                test.DocumentIds = test.DocumentIds ?? new List<int>();
                test.DocumentIds = test.DocumentIds.Union(ids).Distinct().ToList();
            }
        }
        private void OnDetailsTabPageChanged()
        {
            UpdateCommentEditor();
        }
        private void OnDetailsGridSelectionChanged()
        {
           UpdateCommentEditor();
        }
        /// <summary>
        /// Chooses the editor state from the current details tab. The workflow and preliminary tabs
        /// need exactly one selected procedure or preliminary result, and the badge then follows
        /// its HasComment. The collection site tab, any other tab and a null tab disable the
        /// editor.
        /// </summary>
        private void UpdateCommentEditor()
        {
            var currentTabPage = interfaceDetails.GetCurrentDetailsTabPage();
            if (currentTabPage != null)
            {
                switch (currentTabPage)
                {
                    case DetailsTabSelectedPage.MicrobiologyWorkflow:
                        var workflowSelectedProcedures = interfaceDetails.GetSelectedProcedures().ToList();
                        if (workflowSelectedProcedures.Count != 1)
                        {
                            DisableCommentEditor();
                            return;
                        }
                        commentEditor.Enabled = true;
                        commentEditor.SetBadgeVisible(workflowSelectedProcedures.First().HasComment);
                        break;
                    case DetailsTabSelectedPage.CollectionSite:
                        DisableCommentEditor();
                        break;
                    case DetailsTabSelectedPage.PreliminaryResult:
                        var preliminarySelectedItem = interfaceDetails.GetSelectedPreliminaryResults().ToList();
                        if (preliminarySelectedItem.Count != 1)
                        {
                            DisableCommentEditor();
                            return;
                        }
                        commentEditor.Enabled = true;
                        commentEditor.SetBadgeVisible(preliminarySelectedItem.First().HasComment);
                        break;
                    // The final tab needs exactly one row in the test grid but accepts zero or one
                    // organism and zero or one antibiotic; two or more of either disables the
                    // editor.
                    case DetailsTabSelectedPage.FinalResult:
                        var finalResultSelectedTests = testResults.GetRows().ToList();
                        var finalResultSelectedOrganisms = interfaceDetails.GetSelectedOrganism().ToList();
                        var finalResultSelectedAntibiotics = interfaceDetails.GetSelectedAntibiotics().ToList();

                        if (finalResultSelectedTests.Count != 1 ||
                            finalResultSelectedOrganisms.Count > 1 ||
                            finalResultSelectedAntibiotics.Count > 1)
                        {
                            DisableCommentEditor();
                            return;
                        }
                        commentEditor.Enabled = true;
                        var test = finalResultSelectedTests.First();
                        var organism = finalResultSelectedOrganisms.FirstOrDefault();
                        var antibiotic = finalResultSelectedAntibiotics.FirstOrDefault();
                        // The badge shows when the test, the selected organism or the selected
                        // antibiotic has a comment. Example: a test with no final comment, no
                        // organism and an antibiotic with a comment makes the badge visible.
                        var needCheckedFlag = test.HasFinalResultComment ||
                                                (organism != null && organism.HasComment) ||
                                                (antibiotic != null && antibiotic.HasComment);
                        commentEditor.SetBadgeVisible(needCheckedFlag);
                        break;
                    default:
                        DisableCommentEditor();
                        break;
                }
            }
            else
            {
                DisableCommentEditor();
            }
        }
        /// <summary>
        /// Order matters here: column visibility follows the new count, the test grid is rebuilt,
        /// and only then is the editor re-evaluated, because its final-result check counts the
        /// rebuilt test rows.
        /// </summary>
        private void OnOrderRowSelected(object sender, RowselectedEventArgs e)
        {
            ApplyOrderRowCount(e.RowCount);
            RefreshTestResults();
            UpdateCommentEditor();
        }
    }
}
