/*
 * Abstract partial base form that displays orders and their results and gathers result ids for
 * release or worklist actions. The constructor wires the provider service, a cancellation source,
 * a lock manager, the release settings and a results loader, but stops after InitializeComponent
 * in the designer. Derived views supply order and result collections through the virtual
 * properties, and the helpers read those collections to enable export options by selection count,
 * to confirm results marked for re-run, and to preview either the selected results or all of them.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Forms.Results;
using LIS.Express.ViewModels.Results;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal abstract partial class CaseConcurrencyView : ScannerForm
    {
        #region Constants

        /// <summary>
        /// Names of the bar items, exposed as protected constants so derived views can use the same
        /// identifiers.
        /// </summary>
        protected const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        protected const string EditOrderGridButtonName = "barButtonEditOrderGrid";
        protected const string PendingResultsButtonName = "barButtonPendingResults";
        protected const string ReleaseSelectedButtonName = "barButtonReleaseSelected";
        protected const string ReleaseAllButtonName = "barButtonReleaseAll";
        protected const string EditResultsButtonName = "barButtonEditResults";
        protected const string MinusResultGridButtonName = "barButtonMinusResultGrid";
        protected const string EditResultGridButtonName = "barButtoneditResultGrid";
        protected const string MoreOptionSubItemName = "barSubItemMoreOption";
        protected const string CasesButtonName = "barButtonCases";
        protected const string DocumentsButtonName = "barButtonDocuments";

        #endregion

        #region Fields

        protected readonly LockManager DataSource;
        protected IProviderService ProviderService;
        protected CancellationTokenSource CancelSource;
        protected LoadDataManager<IEnumerable<PatientOrderDto>> ResultsLoader;
        protected Dictionary<int, MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO> TestResults;
        protected ResultRulesSettings releaseSession;
        private ConcurrenceArea concurrenceArea;
        private IEnumerable<OrderResultViewModel> orderDataSource;
        private IEnumerable<ResultReleaseModel> resultDataSource;
        private IContainer components;
        protected PanelControl HeaderPanel;
        private PanelControl filterPanel;
        private PanelControl ContentPanel;
        private PanelControl MessagePanel;
        protected PanelControl BottomPanel;
        protected SimpleButton SearchButton;
        protected BillingReportControl OrderList;
        private LabelControl HeaderLabel;
        private LabelControl FooterLabel;
        protected BillingReportControl ErrorProvider;
        protected CheckEdit AutoRefreshCheck;
        private LabelControl MessageLabel;
        protected RadioGroup ViewRadioGroup;

        /// <summary>
        /// Field initializers run before the constructor body, so these texts are resolved once per
        /// instance, even in the designer.
        /// </summary>
        protected readonly string NoResultsMessage = ResourceStrings.GetString2(213274);
        protected readonly string InvalidStatusMessage = ResourceStrings.GetString2(213315);
        protected readonly string DuplicateMessage = ResourceStrings.GetString2(211537);
        protected readonly string ReleasedMessage = ResourceStrings.GetString2(211592);
        protected readonly string CancelledMessage = ResourceStrings.GetString2(211659);

        #endregion

        #region Constructor

        public CaseConcurrencyView()
        {
            InitializeComponent();

            // In the designer the form stops here, so ProviderService, CancelSource, DataSource
            // and the other runtime members stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            CancelSource = new CancellationTokenSource();
            // ValidateSelection, InitializeDataSource, OnDataReady and ConfigureReviewList run
            // before TestResults, DataSource and releaseSession are assigned below, so those steps
            // still see them unset.
            ValidateSelection();
            InitializeDataSource();
            OnDataReady();
            ConfigureReviewList();
            TestResults = new Dictionary<int, MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO>();
            // DataSource is readonly, so the constructor is the only place it can be set.
            DataSource = new LockManager();
            releaseSession = SettingsStore.GetResultSetting();
            InitializeResultsLoader();
            FormHelpSection = ErrorCode.Code14;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Virtual so a derived view can supply its own backing, and helpers here read the property
        /// rather than the field.
        /// </summary>
        protected virtual ConcurrenceArea ConcurrenceArea
        {
            get { return concurrenceArea; }
            set { concurrenceArea = value; }
        }

        protected virtual IEnumerable<OrderResultViewModel> OrderDataSource
        {
            get { return orderDataSource; }
            set { orderDataSource = value; }
        }

        protected virtual IEnumerable<ResultReleaseModel> ResultDataSource
        {
            get { return resultDataSource; }
            set { resultDataSource = value; }
        }

        #endregion

        #region Methods        

        /// <summary>
        /// Null or empty input returns an empty string. Any other input returns the same fixed
        /// resource text, and the markup is not embedded: "&lt;b&gt;x&lt;/b&gt;" gives
        /// ResultEntryOrderComment.
        /// </summary>
        protected string FormatOrderComment(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            return LIS.Properties.Resources.ResultEntryOrderComment;
        }

        /// <summary>
        /// Same rule as FormatOrderComment, but returns the result comment resource.
        /// </summary>
        protected string FormatResultComment(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            return LIS.Properties.Resources.ResultEntryResultComment;
        }

        /// <summary>
        /// Enables export options in three groups: the first six need at least one selected order,
        /// the next needs exactly one, and the last needs any order in OrderDataSource. With two
        /// orders selected, the first group is enabled and the single-order option is disabled.
        /// </summary>
        private void ValidateOrderSelection(IReadOnlyCollection<OrderResultViewModel> selectedOrders)
        {
            var selectedCounter = selectedOrders.Count();
            OrderList.SetExportOptions(selectedCounter > 0, new[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(210420),
                ResourceStrings.GetString2(210158),
                ResourceStrings.GetString2(210469)
            });
            OrderList.SetExportOptions(selectedCounter == 1, new[] { ResourceStrings.GetString2(212676) });

            OrderList.SetExportOptions(OrderDataSource.Any(), new[] { ResourceStrings.GetString2(210561) });
        }

        protected virtual IResultServices CreateResultServices()
        {
            return ProviderService.Create<ResultServices>();
        }

        /// <summary>
        /// Flattens the results of every order, keeps those whose id is in resultIds, and asks for
        /// confirmation only when some are marked for re-run. isWorklist only changes the action
        /// wording in the prompt.
        /// </summary>
        private IEnumerable<int> GetConfirmedResultIds(IEnumerable<int> resultIds, bool isWorklist = false)
        {
            var selectedResults = OrderDataSource
                .SelectMany(DelegateCache.Instance.GetResults)
                .Where(result => resultIds.Contains(DelegateCache.Instance.GetItemId(result)))
                .ToList();
            var reRunResults = selectedResults.Where(IsResultMarkedForReRun).ToList();
            // With nothing marked for re-run, the input sequence is returned unchanged, including
            // any ids that matched no result.
            if (!reRunResults.Any())
                return resultIds;

            var testNames = reRunResults.Select(GetResultTestNameValue).Aggregate(JoinResultNames);
            // The plural suffix is added only when more than one result is marked for re-run, and
            // the test names are joined pairwise by JoinResultNames.
            var plural = reRunResults.Count() > 1 ? ResourceStrings.GetString2(8867) : "";
            var action = isWorklist ? ResourceStrings.GetString2(209888) : ResourceStrings.GetString2(209869);

            switch (MessageDialogs.ShowMessage(
                ResourceStrings.GetString2(209907) + plural + ResourceStrings.GetString2(209944) + testNames +
                ResourceStrings.GetString2(209953) + action + ResourceStrings.GetString2(210054),
                ResourceStrings.GetString2(137237),
                ResourceStrings.GetString2(210071),
                ResourceStrings.GetString2(210102),
                ReviewStage.Draft,
                MessageBoxButtons.AbortRetryIgnore,
                ResourceStrings.GetString2(128173) + plural + ResourceStrings.GetString2(210123),
                ParentForm,
                SwitchState.Off))
            {
                // Example with ids {1,2,3} where 2 is marked for re-run: Abort keeps {1,2,3},
                // Retry gives {1,3}, and any other answer gives nothing.
                case DialogResult.Abort:
                    return resultIds;
                case DialogResult.Retry:
                    // Only ids of matched results survive this branch, so ids that matched no
                    // result are dropped here but kept under Abort.
                    return selectedResults.Except(reRunResults).Select(DelegateCache.Instance.GetItemId);
                case DialogResult.Cancel:
                    return Enumerable.Empty<int>();
                default:
                    return Enumerable.Empty<int>();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Previews the selected result rows when the grid has a selection, otherwise every row in
        /// ResultDataSource.
        /// </summary>
        private void RefreshResultList(Dictionary<string, object> data)
        {
            var results = ErrorProvider.HasSelection
                ? ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().ToList()
                : ResultDataSource.ToList();
            // Returns early so ShowPreview is never called with an empty list.
            if (!results.Any()) return;
            ShowPreview(results);
        }

        #endregion
    }
}
