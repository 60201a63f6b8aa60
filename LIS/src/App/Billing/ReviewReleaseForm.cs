/*
 * Screen for reviewing and releasing lab orders. It keeps a set of order ids, and a virtual data
 * source filtered to those ids fills the binding list behind the main order grid. The constructor
 * resolves the inquiry and mass review-release services, then builds the data source, a background
 * load manager and the grids in a fixed order, because each step uses objects made by an earlier
 * one. Callers get a form from one of the two Create factories: one seeds it with order ids capped
 * at a maximum count, the other filters by an order's history over a time span. Other members
 * print a PDF report for the selected rows, ask for a yes/no confirmation listing given orders,
 * and remove orders from both the list and the id set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Forms.Results;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
    [Area(typeof(ResourceEntry29))]
    internal partial class ReviewReleaseForm : ScannerForm
    {
        #region Constants

        private const string StandardTestLabel = "Standard";
        private const string ToxicologyLabel = "Toxicology";
        private const string ToxicologyAlphaLabel = "Toxicology Alpha";
        private const string MicrobiologyLabel = "Microbiology";
        private const string MicrobiologyAlphaLabel = "Microbiology Alpha";
        private const string PathologyLabel = "Pathology";

        #region Toolbar Related

        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderGridButtonName = "barButtoneditOrderGrid";

        private const string MoreOptionMenuName = "barSubItemMoreOption";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string PendingResultsButtonName = "barButtonPendingResults";
        private const string ReleaseSelectedButtonName = "barButtonReleaseSelected";
        private const string ReleaseAllButtonName = "barButtonReleaseAll";

        private const string EditResultsButtonName = "barButtonEditResults";

        #endregion

        #endregion

        /// <summary>
        /// Display text for the two Rx verification outcomes, taken from the enum values through
        /// EnumHelper.
        /// </summary>
        private static readonly string RxVerificationLabelOne = global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.Consistent, true);
        private static readonly string RxVerificationLabelTwo = global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.Inconsistent, true);

        #region Variables

        private string selectedSection;
        private string selectedCategory;

        #region Grid Data Managers

        private IGridPresenter<ReviewReleaseOrderDTO> reviewGrid;
        private IGridPresenter<OrderResultDTO> orderResultsPrimary;
        private IGridPresenter<OrderResultDTO> casesLoader;
        private IGridPresenter<OrderResultDTO> documentsLoader;
        private IGridPresenter<OrderResultDTO> editResultsLoader;
        private IGridPresenter<OrderMicrobiologyResultDTO> microbiologyGrid;
        private IGridPresenter<OrderResultDTO> orderResultsQuinary;

        #endregion Grid Data Managers

        #region BLs

        private readonly IProviderService providerService;
        private readonly InquiryService inquiryService;
        private readonly MassReviewReleaseServices massReviewReleaseService;

        #endregion BLs

        private readonly Dictionary<string, Func<object[]>> filterValueProviders;
        /// <summary>
        /// Ids of the orders this form shows. The data source filter reads this same instance, so
        /// ids added later take effect on the next refresh. AddOrderIdsWithinLimit caps its size.
        /// </summary>
        private readonly HashSet<int> releasedOrderIds;

        #region Panning

        private VirtualGridDataSource<ReviewReleaseOrderDTO> releaseOrders;
        /// <summary>
        /// Rows loaded by releaseOrders. ExecuteOnUiThread reads orders from it and
        /// RemoveReviewOrder deletes from it.
        /// </summary>
        private BindingList<ReviewReleaseOrderDTO> reviewOrders;

        #endregion Panning

        private LoadDataManager<IEnumerable<ReviewReleaseOrderDTO>> loadManager;
        private CancellationTokenSource cancellation;

        private bool disposed;
        /// <summary>
        /// Set elsewhere and consumed by ReloadIfPending, which clears it after queuing a refresh.
        /// </summary>
        private bool isRefreshPending;

        private IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl middlePanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl sidePanel;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity orderEditEntity;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.LabelControl statusLabel;

        private DevExpress.XtraTab.XtraTabControl resultsTabControl;
        private DevExpress.XtraTab.XtraTabPage casesTabPage;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity casesGrid;
        private DevExpress.XtraTab.XtraTabPage documentsTabPage;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity documentsGrid;
        private DevExpress.XtraTab.XtraTabPage pageE;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity editorE;
        private DevExpress.XtraTab.XtraTabPage editResultsTabPage;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity editResultsGrid;
        private DevExpress.XtraTab.XtraTabPage microbiologyTabPage;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity editorC;
        private DevExpress.XtraTab.XtraTabPage pageF;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity editorF;

        private readonly string firstBarItemName = ResourceStrings.GetString2(211537);
        private readonly string secondBarItemName = ResourceStrings.GetString2(211592);
        private readonly string thirdBarItemName = ResourceStrings.GetString2(211659);

        #endregion Variables

        #region Init

        public ReviewReleaseForm()
        {
            InitializeComponent();

            // The id set, the services and the filter dictionary must exist before
            // InitializeReviewOrderSource and RegisterOrderStatusFilter. The data source takes the
            // service and a filter over the set, and the filter registration writes into the
            // dictionary.
            releasedOrderIds = new HashSet<int>();

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            inquiryService = providerService.Create<InquiryService>();

            massReviewReleaseService = providerService.Create<MassReviewReleaseServices>();

            filterValueProviders = new Dictionary<string, Func<object[]>>();

            // Created before InitializeLoaders, which passes its token to the load manager.
            cancellation = new CancellationTokenSource();

            InitializeReviewOrderSource();

            InitializeLoaders();

            RegisterOrderStatusFilter();

            InitializeGrid();

            BindPrimaryGrid();
            BindQuaternaryGrid();
            BindSecondaryGrid();
            BindTertiaryGrid();
            BindMicrobiologyGrid();
            BindReportGrid();
            LoadToxicologyStatus();
        }

        public static ReviewReleaseForm Create(IList<int> ids)
        {
            ReviewReleaseForm form = new ReviewReleaseForm();
            // New ids go through the count limit rather than straight into the set.
            form.AddOrderIdsWithinLimit(ids);
            return form;
        }

        public static ReviewReleaseForm Create(int orderId,
                                               TimeSpan period)
        {
            ReviewReleaseForm form = new ReviewReleaseForm();
            // The form starts from the service's history filter for this order and span, not from
            // a list of ids.
            form.ApplyOrderHistoryFilter(orderId, period);
            return form;
        }

        private void AddOrderIdsWithinLimit(IList<int> ids)
        {
            // Except returns each id at most once and skips ids already held, so duplicates in the
            // input count once against the limit.
            List<int> newIds = ids.Except(releasedOrderIds).ToList();

            if (!ids.Any())
                return;

            // Example: max 50 with 45 held and 8 new gives remaining 5. The warning is shown, and
            // the first 5 new ids are still added. When remaining is zero or negative, Take yields
            // nothing and no id is added.
            int maxCount = GetMaxSelectionCount();
            int remaining = maxCount - releasedOrderIds.Count;
            if (remaining < newIds.Count)
            {
                MessageDialogs.ShowMessage(
                    string.Format(Resources.ResultEntryAlertLoadOrderRestrictionFormat, maxCount), ReviewStage.Draft, MessageBoxButtons.OK, owner: this);
            }

            foreach (int id in newIds.Take(remaining))
            {
                releasedOrderIds.Add(id);
            }

            // Refreshes even when every new id was over the limit.
            RefreshGrid();
        }

        private void ApplyOrderHistoryFilter(int orderId, TimeSpan period)
        {
            Expression<Func<ReviewReleaseOrderDTO, bool>> filter =
                massReviewReleaseService.GetOrderHistoryFilter(orderId, period);
            // Hands the service-built expression to the data source, then reloads so the grid
            // shows the matching orders.
            releaseOrders.SetFilter(filter);
            RefreshGrid();
        }

        private void RegisterOrderStatusFilter()
        {
            // Maps the Status property name to a provider that returns OrderStatus.Resulted as the
            // value for that filter field.
            filterValueProviders.Add(TypeUtils.GetPropertyName<ReviewReleaseOrderDTO, OrderStatus>(order => order.Status),
                                     () => new object[] { OrderStatus.Resulted });
        }

        #region Panning

        private void OnFilterFieldRequested(object sender, FilterFieldEventArgs e)
        {
            // A field with no registered provider leaves e.Values unchanged.
            if (filterValueProviders.ContainsKey(e.FieldName))
            {
                e.Values = filterValueProviders[e.FieldName].Invoke();
            }
        }

        private void InitializeReviewOrderSource()
        {
            reviewOrders = new BindingList<ReviewReleaseOrderDTO>();
            releaseOrders = new VirtualGridDataSource<ReviewReleaseOrderDTO>(massReviewReleaseService,
                                                                             reviewOrders);
            releaseOrders.FilterFieldRequested +=
                OnFilterFieldRequested;
            releaseOrders.RowsLoaded += this.LoadSelectedOrderIds;
            // The filter keeps only rows whose Id is in releasedOrderIds. While the set is empty,
            // no rows match.
            releaseOrders.SetFilter( it => releasedOrderIds.Contains(it.Id));
        }

        #endregion Panning

        private void InitializeLoaders()
        {
            // Each load goes through LoadReviewReleaseOrders and stops when the form's
            // cancellation token is cancelled.
            loadManager = new LoadDataManager<IEnumerable<ReviewReleaseOrderDTO>>( ids => LoadReviewReleaseOrders(ids), 10, cancellation.Token);
            loadManager.OnProcess += OnReviewOrdersProcessed;
        }

        private void ReloadIfPending()
        {
            if (isRefreshPending)
            {
                // Queues the refresh first, then clears the flag, so one pending request leads to
                // exactly one queued reload.
                QueueRefreshOrders();
                isRefreshPending = false;
            }
        }

        #endregion Init

        #region Button Handlers

        #region Grid

        private void InitializeGrid()
        {
            // The presenter builds the grid's context menu through BuildReleaseOrderMenu. The
            // events wired next tie row selection, reload and print to this form's handlers.
            reviewGrid = orderEditEntity.CreateGridBuilder<ReviewReleaseOrderDTO>(BuildReleaseOrderMenu);
            orderEditEntity.RowSelected += gridEntity_rowSelected;
            orderEditEntity.Reload += OnRefreshRequested;
            orderEditEntity.OnPrintClick(PrintPendingOrderPreviews);
            // Starts with no row selected.
            reviewGrid.ClearSelection6();
        }

        private void OnPrintReportClick(object sender, ItemClickEventArgs e)
        {
            List<int> ids = orderEditEntity.SelectedEntityIds.ToList();
            // With no selected rows, no splash is shown and no report is built.
            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209789),
                false,
                false,
                ParentFormState.Unlocked);

            using (ReportPreviewForm preview = new ReportPreviewForm())
            {
                // Builds a ConfirmedLIS report for the selected ids as a PDF. The splash is closed
                // only after the report is built and before the modal preview opens.
                preview.ShowReport<int>(ids, ReportTypeEnum.ConfirmedLIS, ReportFormat.Pdf, null, null, null);
                SplashHelper.CloseSplash(true);
                // The using block disposes the preview once its tracked dialog closes.
                WinFormsHelpers.ShowDialogTracked(preview, this);
            }
        }

        private bool ExecuteOnUiThread(List<int> ids)
        {
            // Written inside the UI-thread delegate and read after it, so the method returns true
            // only when the user answered Yes.
            bool confirmed = false;

            InvokeOnUiThread3(() =>
            {
                // The message lists each loaded order whose Id is in ids, one per line, using its
                // ToString text, between two resource strings. Ids not present in reviewOrders are
                // left out of the list.
                if (MessageDialogs.ShowMessage(
                        ResourceStrings.GetString2(82054) +
                        string.Join(Environment.NewLine,
                                    reviewOrders.Where(
                                            it => ids.Contains(it.Id)) .Select(it => it.ToString())) +
                        ResourceStrings.GetString2(66912),
                        ReviewStage.Rejected, MessageBoxButtons.YesNo, owner: this) == DialogResult.Yes)
                {
                    confirmed = true;
                }
            });

            return confirmed;
        }

        private bool RemoveReviewOrder(ReviewReleaseOrderDTO order)
        {
            // The && short-circuits: if the order is not in the binding list, its id stays in
            // releasedOrderIds and the result is false. The result is true only when both removals
            // succeed.
            return reviewOrders.Remove(order) && releasedOrderIds.Remove(order.Id);
        }

        #endregion

        #endregion
    }
}
