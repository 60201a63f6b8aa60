/*
 * Hosts a scanner-driven DevExpress form that shows requisition summaries in a report grid, next
 * to an additional-fee lookup panel and a travel-fee lookup. The constructor builds the designer
 * controls first. Outside design time it then sets the icon, the backing list, the lock manager,
 * the help section and the barcode subscription, sets up each grid in a fixed order, and hooks the
 * Closing event. Travel fees are read once from a service during setup. Clicking the calculator
 * button or changing the selection opens a TravelFeeForm2 dialog, whose result is copied into a
 * TravelFeeVM. Configuration delegates are created on first use and stored in shared DelegateCache
 * fields, so later forms reuse the same instances.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;

namespace App.Billing
{
    [Area(typeof(ResourceEntry47))]
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        /// <summary>
        /// Bar item names are fixed strings, so any code that finds these items by name depends on
        /// the exact values.
        /// </summary>
        protected const string MinusButtonName = "barButtonMinusGrid";

        protected const string EditButtonName = "barButtonEditGrid";

        protected const string LoadRequisitionButtonName = "barButtonLoadRequisitionGrid";

        protected const string EditPatientButtonName = "barButtonEditPatientGrid";

        protected const string MoreOptionSubItemName = "barSubItemMoreOption";

        protected const string CasesButtonName = "barButtonCases";

        protected const string DocumentsButtonName = "barButtonDocuments";

        private OrderRequisitionForm2 dataComponent;

        /// <summary>
        /// Holds the grid's requisition rows; it is created only outside design time, so it stays
        /// null in the designer.
        /// </summary>
        private readonly System.ComponentModel.BindingList<RequisitionSummary> items;

        private bool closeLocked;

        private LockManager feeService;

        /// <summary>
        /// Engine returned by the fee grid's CreateEngine call; it is assigned in
        /// InitializeFeeGrid, which the constructor runs.
        /// </summary>
        private IGridController<RequisitionSummary> feeSubscription;

        private IContainer components;

        private ToolStripSeparator toolStripSeparator;

        private Bar mainBar;

        private PanelControl gridPanel;

        private PanelControl buttonPanel;

        private BillingReportControl feeGrid;

        private PanelControl footerPanel;

        private PanelControl headerPanel;

        private LookupPanel billingGrid;

        private MultiSelectLookUp calculatorGrid;

        private LabelControl totalLabel;

        private SimpleButton closeButton;

        private DateTimeSelector fromDate;

        private DateTimeSelector endDateEdit;

        private LabelControl dateLabel;

        private Bar actionBar;

        private CommentButton busyIndicator;

        private SimpleButton saveButton;

        private PanelControl bottomPanel;

        public RequisitionScanForm()
        {
            InitializeComponent();
            // The designer also runs this constructor; returning here skips the resource loading,
            // the service call in InitializeCalculatorGrid and all event wiring.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            {
                return;
            }

            Icon = System.Drawing.Icon.FromHandle(LIS.Properties.Resources.loadRequisition_img18x17.GetHicon());
            items = new System.ComponentModel.BindingList<RequisitionSummary>();
            feeService = new LockManager();
            FormHelpSection = new System.Nullable<ErrorCode>(ErrorCode.Code4);
            SubscriptionScannerEvents = MIVITIX.LIS.Zebra.Scanners.Enums.SubscriptionEvent.Barcode;
            feeGrid.FilterPanelVisible = true;
            // Runs after the design-time check, so grid setup and the travel-fee service query
            // happen only at run time.
            InitializeControls();
            Closing += new System.ComponentModel.CancelEventHandler(OnFormClosing);
        }

        private void InitializeControls()
        {
            // The fee grid is set up first and the dates are cleared last, after every lookup is
            // bound, so both date selectors start empty.
            InitializeFeeGrid();
            InitializeBillingGrid();
            InitializeCalculatorGrid();
            InitializeActions();
            ClearDates();
        }

        private void InitializeFeeGrid()
        {
            // The callback lets the grid configure its bar items and columns when the engine is
            // built; the engine is kept for later use.
            feeSubscription = feeGrid.CreateEngine<RequisitionSummary>(new System.Action<GridEditor2<RequisitionSummary>>(ConfigureBarItemsAndColumns));
            feeGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.RequisitionScan;
            feeGrid.ShowRowIndicator = true;
            feeGrid.TertiaryButtonVisible = true;
            feeGrid.SecondaryButtonVisible = true;
            // Export requests from the report control are routed to UpdateButtonStates.
            feeGrid.ExportRequested += new BillingReportControl.ExportRequestedHandler(UpdateButtonStates);
        }

        /// <summary>
        /// Returns the alert text only when fieldName equals the property name resolved from the
        /// OrderEntryAlert lambda, which keeps the match in step with renames; any other field
        /// gives an empty string.
        /// </summary>
        private string GetFeeCode(string fieldName, RequisitionSummary item)
        {
            if (ExpressionHelper.GetPropertyName<RequisitionSummary>(x => x.OrderEntryAlert).Equals(fieldName))
            {
                return item.OrderEntryAlertText;
            }

            return string.Empty;
        }

        private void InitializeBillingGrid()
        {
            AdditionalFeeRelation relation = new AdditionalFeeRelation();
            // An empty list of ids is supplied rather than leaving ListIds null.
            relation.ListIds = new System.Collections.Generic.List<int>();
            // The sorter delegate is created once, stored in DelegateCache and reused by every
            // later call.
            LookupPanel panel = billingGrid.SetSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(151240), DelegateCache.FeeGroupSorter ?? (DelegateCache.FeeGroupSorter = new System.Action<IDtoQuery2<AditionalFeeDTO>>(DelegateCache.Instance.ConfigureFeeGroupSorting)));
            System.Action<GridConfigurator<AditionalFeeDTO>> ordering = DelegateCache.FeeGroupFilter;
            // The same create-once caching, written out in full for the ordering delegate.
            if (ordering == null)
            {
                ordering = new System.Action<GridConfigurator<AditionalFeeDTO>>(DelegateCache.Instance.ApplyAdditionalFeeOrdering);
                DelegateCache.FeeGroupFilter = ordering;
            }

            LookupPanel configuredPanel = panel.Configure<AditionalFeeDTO>(ordering);
            // The layout is refreshed after Configure so the applied ordering takes effect before
            // the panel options are changed.
            billingGrid.RefreshLayout();
            billingGrid.ShowRequiredMark = false;
            billingGrid.ShowCheckPanel = false;
        }

        private void InitializeCalculatorGrid()
        {
            TravelFeeQuery lookUp = new TravelFeeQuery();
            // The service is disposed at the end of this block, so its data must be fully read
            // inside it.
            using (MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
            {
                // ToList pulls every travel fee into memory before the service is disposed;
                // AsQueryable then wraps that list.
                lookUp.travelFees = System.Linq.Queryable.AsQueryable<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>(System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>(service.GetAll()));
                // Adds a calculator action button that calls OnCalculatorClick and uses
                // TravelFeeForm as its editor.
                MultiSelectLookUp lookUpEdit = calculatorGrid.AddActionButton(ResourceStrings.GetString2(278025), LIS.Properties.Resources.CalculatorBilling, new System.EventHandler(OnCalculatorClick), "").WithEditorType(typeof(TravelFeeForm));
                System.Action<GridLookUpBuilder<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>> configure = new System.Action<GridLookUpBuilder<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>>(lookUp.BuildLookUp);
                System.Func<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO, LIS.Express.Forms.Orders.ViewModels.TravelFeeVM> mapper = DelegateCache.TravelFeeToViewModel;
                if (mapper == null)
                {
                    mapper = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO, LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(DelegateCache.Instance.MapToTravelFeeVm);
                    DelegateCache.TravelFeeToViewModel = mapper;
                }

                // Binds the lookup using the builder and the DTO-to-view-model mapper, then
                // applies the cached selection filter delegate.
                lookUpEdit.BindLookUp<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>(configure, mapper).BindSelection<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(DelegateCache.TravelFeeSorter ?? (DelegateCache.TravelFeeSorter = new System.Action<GridBuilder<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>>(DelegateCache.Instance.BuildTravelFeeViewFilter)));
                // Reload runs after binding so the grid loads through the new lookup.
                calculatorGrid.Reload();
                // The selection handlers and the grid outlive the using block; only the service is
                // released.
                calculatorGrid.Selecting += new System.EventHandler<SelectionEventArgs2>(OnFeeSelecting);
                calculatorGrid.PopupMultiSelect = false;
                calculatorGrid.RequiredVisible = false;
            }
        }

        private void InitializeActions()
        {
            CommentButton commentButton = busyIndicator.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
            CommentButton textButton = busyIndicator.WithText(ResourceStrings.GetString2(212348));
            // Starts disabled; the Activated and Deactivate handlers wired next show and hide it
            // as the form gains and loses focus.
            busyIndicator.Enabled = false;
            Activated += new System.EventHandler(ShowBusyIndicator);
            Deactivate += new System.EventHandler(HideBusyIndicator);
        }

        private void ClearDates()
        {
            // default of a nullable DateTime is null, so both selectors are cleared.
            endDateEdit.SetValue(default(System.Nullable<System.DateTime>));
            fromDate.SetValue(default(System.Nullable<System.DateTime>));
        }

        private void OnCalculatorClick(object sender, System.EventArgs e)
        {
            // Acts only when exactly one item is available. For example, zero or two items return
            // at once without opening a dialog.
            System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.LISDTO> selected = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.LISDTO>(calculatorGrid.AvailableItems);
            if (selected.Count != 1)
            {
                return;
            }

            // The as cast yields null when the item is not a TravelFeeVM. The dialog then opens as
            // Fixed with no fee id.
            LIS.Express.Forms.Orders.ViewModels.TravelFeeVM fee = System.Linq.Enumerable.FirstOrDefault<MIVITIX.Core.DataTransferObjects.LISDTO>(selected) as LIS.Express.Forms.Orders.ViewModels.TravelFeeVM;
            // The type is Variable only when a fee exists and its type is not Fixed; otherwise it
            // is Fixed.
            MIVITIX.Core.Shared.Enums.TravelFeeType feeType = fee == null || fee.Type == MIVITIX.Core.Shared.Enums.MasterFiles.BillingTravelFeeType.Fixed ? MIVITIX.Core.Shared.Enums.TravelFeeType.Fixed : MIVITIX.Core.Shared.Enums.TravelFeeType.Variable;
            System.Nullable<int> travelFeeId = fee == null ? default(System.Nullable<int>) : new System.Nullable<int>(fee.TravelFeeId);
            using (TravelFeeForm2 dialog = new TravelFeeForm2(feeType, travelFeeId))
            {
                // If the dialog is cancelled, the fee and the grid are left unchanged.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // Identity fields are copied only when the dialog picked a different fee. For
                // example, fee id 5 with a dialog result of 7 overwrites code, name and type from
                // SelectedFee and marks the fee active. Billing units are updated in every case.
                if (fee == null || fee.TravelFeeId != dialog.TravelFeeId)
                {
                    fee = fee ?? new LIS.Express.Forms.Orders.ViewModels.TravelFeeVM();
                    fee.TravelFeeId = dialog.SelectedFee.Id;
                    fee.Code = dialog.SelectedFee.Code;
                    fee.Name = dialog.SelectedFee.Name;
                    fee.Type = dialog.SelectedFee.Type;
                    fee.Active = true;
                }

                fee.BillingUnits = dialog.BillingUnits;
                // Refreshes the grid so the edited fee values are shown.
                calculatorGrid.RefreshData2();
            }
        }

        /// <summary>
        /// Handles a selection change by editing the first selected fee that passes the cached
        /// validity predicate, then decides whether the change is cancelled.
        /// </summary>
        private void OnFeeSelecting(object sender, SelectionEventArgs2 e)
        {
            TravelFeeFilter filter = new TravelFeeFilter();
            System.Collections.Generic.IEnumerable<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM> selected = System.Linq.Enumerable.Cast<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(e.Selected);
            System.Func<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, bool> isSet = DelegateCache.TravelFeeIsValid;
            if (isSet == null)
            {
                isSet = new System.Func<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, bool>(DelegateCache.Instance.IsTravelFeeSet);
                DelegateCache.TravelFeeIsValid = isSet;
            }

            filter.SelectedFee = System.Linq.Enumerable.FirstOrDefault<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(selected, isSet);
            MIVITIX.Core.Shared.Enums.TravelFeeType feeType = filter.SelectedFee == null || filter.SelectedFee.Type == MIVITIX.Core.Shared.Enums.MasterFiles.BillingTravelFeeType.Fixed ? MIVITIX.Core.Shared.Enums.TravelFeeType.Fixed : MIVITIX.Core.Shared.Enums.TravelFeeType.Variable;
            // The id stays null when no selected fee qualifies, which opens the dialog without a
            // preset fee.
            filter.TravelFeeId = filter.SelectedFee?.TravelFeeId;
            using (TravelFeeForm2 dialog = new TravelFeeForm2(feeType, filter.TravelFeeId))
            {
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != System.Windows.Forms.DialogResult.OK)
                {
                    // On cancel, the selection change is cancelled exactly when some grid item
                    // satisfies MatchesTravelFeeId.
                    e.Cancel = System.Linq.Enumerable.Any<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(System.Linq.Enumerable.Cast<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(calculatorGrid.Items), new System.Func<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, bool>(filter.MatchesTravelFeeId));
                    return;
                }

                // Same rule as in OnCalculatorClick: identity is copied only when the chosen fee
                // differs or none was selected.
                if (filter.SelectedFee == null || filter.SelectedFee.TravelFeeId != dialog.TravelFeeId)
                {
                    filter.SelectedFee = filter.SelectedFee ?? new LIS.Express.Forms.Orders.ViewModels.TravelFeeVM();
                    filter.SelectedFee.TravelFeeId = dialog.SelectedFee.Id;
                    filter.SelectedFee.Code = dialog.SelectedFee.Code;
                    filter.SelectedFee.Name = dialog.SelectedFee.Name;
                    filter.SelectedFee.Type = dialog.SelectedFee.Type;
                    filter.SelectedFee.Active = true;
                }

                filter.SelectedFee.BillingUnits = dialog.BillingUnits;
                // Replaces the whole selection with the single edited fee, so one fee remains even
                // when several were picked.
                e.Selected = new System.Collections.Generic.List<object>() { filter.SelectedFee };
                // Cancels the change when a grid item already satisfies MatchesSelectedFee for the
                // edited fee.
                e.Cancel = System.Linq.Enumerable.Any<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(System.Linq.Enumerable.Cast<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM>(calculatorGrid.Items), new System.Func<LIS.Express.Forms.Orders.ViewModels.TravelFeeVM, bool>(filter.MatchesSelectedFee));
            }
        }
    }
}
