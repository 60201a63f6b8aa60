/*
 * An abstract base form that shows patient orders in one report grid and their editable results in
 * another. Its actions open documents for the selected orders, open an order-entry dialog for the
 * selected results' patient, and release results or orders that have pending changes. The
 * constructor sets up services, loaders, view settings and empty collections, but does none of
 * this at design time. Loaded results are handed to a helper and applied on the UI thread, and
 * grid selection drives which actions and export options are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System.Windows.Forms;
using LIS.Express.Forms.Results;
using LIS.Properties;
#nullable enable

namespace App.Billing
{
    internal abstract partial class ResultEntryForm3 : ScannerForm
    {
        protected const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        protected const string EditOrderGridButtonName = "barButtonEditOrderGrid";
        protected const string MinusResultGridButtonName = "barButtonMinusResultGrid";
        protected const string EditResultGridButtonName = "barButtoneditResultGrid";
        protected const string MoreOptionSubItemName = "barSubItemMoreOption";
        protected const string CasesButtonName = "barButtonCases";
        protected const string DocumentsButtonName = "barButtonDocuments";

        protected readonly LockManager changeSet;
        protected List<int> SelectedIds;
        protected List<int> FilteredIds;
        protected IProviderService ProviderService;
        protected CancellationTokenSource CancelSource;
        protected LoadDataManager<IEnumerable<OrderResultBase>> ResultLoader3;
        protected Dictionary<int, TestResultDTO> TestResults;
        protected ResultRulesSettings Preferences;
        protected OrderSearchFilter SearchFilter;
        private bool isDataLoaded;
        private ConcurrenceArea concurrenceArea;
        private IEnumerable<PatientOrder> orderDataSource;
        private IEnumerable<EditableResult> resultDataSource;
        private IContainer components;
        protected PanelControl HeaderPanel2;
        private PanelControl buttonPanel;
        protected PanelControl GridPanel;
        private PanelControl summaryPanel;
        protected PanelControl ActionPanel;
        protected SimpleButton PrintButton;
        protected BillingReportControl OrderData;
        private LabelControl orderLabel;
        private LabelControl resultLabel;
        protected BillingReportControl ResultData;
        protected SimpleButton MinusOrderButton;
        protected CheckEdit IncludeOrdersCheck;
        protected CheckEdit IncludeResultsCheck;
        protected SimpleButton EditOrderButton;
        private LabelControl statusLabel;

        public ResultEntryForm3()
        {
            this.InitializeComponent();
            // The designer builds the form too, and returning here skips the service lookup and
            // loader setup, so in the designer every field below stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            this.ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            this.CancelSource = new CancellationTokenSource();
            // These four calls run before SelectedIds, FilteredIds and TestResults are assigned,
            // so any list they store in those fields is replaced by the empty ones created next.
            this.ResetSelection();
            this.ConfigureLoaders();
            this.OnShown2();
            this.ConfigureResultView();
            this.SelectedIds = new List<int>();
            this.FilteredIds = new List<int>();
            this.TestResults = new Dictionary<int, TestResultDTO>();
            this.Preferences = SettingsStore.GetResultSetting();
            // The readonly changeSet can only be assigned in a constructor, so this is its one
            // assignment.
            this.changeSet = new LockManager();
            this.InitializeResultsLoader();
            this.FormHelpSection = new ErrorCode?(ErrorCode.Code12);
            // The chained assignment sets EditOrderButton to false, then MinusOrderButton to the
            // same value, so both order buttons start disabled.
            this.MinusOrderButton.Enabled = this.EditOrderButton.Enabled = false;
        }

        /// <summary>
        /// These three virtual properties only wrap private fields, so a subclass can override
        /// where the current concurrence area and grid sources come from.
        /// </summary>
        protected virtual ConcurrenceArea ConcurrenceArea
        {
            get => this.concurrenceArea;
            set => this.concurrenceArea = value;
        }

        protected virtual IEnumerable<PatientOrder> OrderDataSource
        {
            get => this.orderDataSource;
            set => this.orderDataSource = value;
        }

        protected virtual IEnumerable<EditableResult> ResultDataSource
        {
            get => this.resultDataSource;
            set => this.resultDataSource = value;
        }

        protected void OpenDocuments(object? sender, ItemClickEventArgs e)
        {
            // The ids come from the order grid's loaded selection, and with none selected no
            // document dialog opens.
            List<int> orderIds = this.OrderData.LoadedSelectedIds.ToList<int>();
            if (!orderIds.Any<int>())
                return;
            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
        }

        protected virtual void OpenCases(
          object? sender,
          ItemClickEventArgs e)
        {
            ResultOrderMatcher matcher = new ResultOrderMatcher();
            List<EditableResult> selectedEntries = this.ResultData.GetSelectedRowObjects<EditableResult>().ToList<EditableResult>();
            if (!selectedEntries.Any<EditableResult>())
                return;
            // Only the first selected result is used to find the order, and through it the
            // patient. SingleOrDefault throws if more than one order matches, and gives null if
            // none does.
            matcher.Result = selectedEntries.First<EditableResult>();
            PatientOrder order = this.OrderDataSource.SingleOrDefault<PatientOrder>(new Func<PatientOrder, bool>(matcher.MatchesOrder));
            int? patientId = order?.PatientId;
            // The method stops quietly when no order matched, because the null order makes
            // patientId null.
            if (!patientId.HasValue)
                return;
            // The selector delegate is created once into the static cache and reused on later
            // calls. The ids of every selected result, not only the first, go to the dialog.
            List<int> allpatientOrders = selectedEntries.Select<EditableResult, int>(ResultEntryForm3.DelegateCache.IdSelector ?? (ResultEntryForm3.DelegateCache.IdSelector = new Func<EditableResult, int>(ResultEntryForm3.DelegateCache.Instance.ItemTestIdFrom))).ToList<int>();
            // The splash covers the time spent building the dialog and closes before it is shown.
            // The using block disposes the dialog after it closes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Unlocked);
            using (OrderEntryForm entryForm = new OrderEntryForm(patientId.Value, allpatientOrders, new TimeSpan(30, 0, 0, 0)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(entryForm, this);
            }
        }

        protected virtual void ConfirmAndSaveResults(object? sender, EventArgs e)
        {
            List<EditableResult> selectedResults = this.ResultData.GetSelectedRowObjects<EditableResult>().ToList<EditableResult>();
            // The first branch runs only if a selected result has pending changes and the user
            // answers Yes. If so, every selected result is released, including any without
            // changes.
            if (selectedResults.Any<EditableResult>(ResultEntryForm3.DelegateCache.ItemLockedPredicate ?? (ResultEntryForm3.DelegateCache.ItemLockedPredicate = new System.Func<EditableResult, bool>(ResultEntryForm3.DelegateCache.Instance.ItemHasPendingChanges))) && NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.Yes)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(213360), false, false, ParentFormState.Unlocked);
                List<EditableResult> resultsToRelease = selectedResults;
                this.ReleaseResultItems(resultsToRelease);
                SplashHelper.CloseSplash(true);
            }
            else
            {
                // The order check is reached when no selected result has changes and also when the
                // user declines the first prompt, so a second prompt can follow. With no orders
                // selected, all loaded orders are checked.
                List<PatientOrder> selectedOrders = this.OrderData.GetSelectedRowObjects<PatientOrder>().ToList<PatientOrder>();
                List<PatientOrder> orders = selectedOrders.Any<PatientOrder>() ? selectedOrders : this.OrderDataSource.ToList<PatientOrder>();
                if (orders.Any<PatientOrder>(ResultEntryForm3.DelegateCache.OrderHasChangesPredicate ?? (ResultEntryForm3.DelegateCache.OrderHasChangesPredicate = new System.Func<PatientOrder, bool>(ResultEntryForm3.DelegateCache.Instance.ResultHasChanges))) && NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.Yes)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(213360), false, false, ParentFormState.Unlocked);
                    List<PatientOrder> ordersToRelease = orders;
                    this.ReleaseOrderItems(ordersToRelease);
                    SplashHelper.CloseSplash(true);
                }
            }
            // The result grid engine is reset on every path, including when nothing was released.
            this.ResultData.ResetEngine();
        }

        /// <summary>
        /// Cancel and Apply behave the same here: both reload the orders.
        /// </summary>
        private void OnCancelClick(object? sender, EventArgs e) => this.RefreshOrders();

        private void OnApplyClick(object? sender, EventArgs e) => this.RefreshOrders();

        protected virtual void OnResultsSelectionChanged(object? sender, SelectedRowsEventArgs e)
        {
            List<EditableResult> selectedItems = this.ResultData.GetSelectedRowObjects<EditableResult>().ToList<EditableResult>();
            this.UpdateActionStates(selectedItems);
        }

        protected virtual void OnResultsLoaded(
          object? sender,
          IEnumerable<OrderResultBase> orders)
        {
            // The applier holds the loaded orders and this form, so ApplyResults can run later
            // through InvokeOnUiThread3 without capturing locals.
            ResultEntryForm3.OrderResultApplier applier = new ResultEntryForm3.OrderResultApplier();
            applier.Orders = orders;
            applier.Synchronizer = this;
            this.InvokeOnUiThread3(new Action(applier.ApplyResults));
        }

        /// <summary>
        /// This is an empty hook that subclasses can override.
        /// </summary>
        protected virtual void OnRefreshCompleted(object? sender, EventArgs e)
        {
        }

        protected virtual void UpdateSelectionState(
          IReadOnlyCollection<PatientOrder> selectedOrders)
        {
            // The first three export options are enabled for one or more selected orders, and the
            // fourth only for exactly one. For example, with two orders selected the first call
            // enables the first three and the second call disables the fourth.
            int selectedOrderCount = selectedOrders.Count<PatientOrder>();
            this.OrderData.SetExportOptions(selectedOrderCount > 0, new string[] { ResourceStrings.GetString2(210307), ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210373) });
            this.OrderData.SetExportOptions(selectedOrderCount == 1, new string[] { ResourceStrings.GetString2(212676) });
        }

        /// <summary>
        /// For a null or empty comment this returns an empty string. Otherwise it returns the fixed
        /// resource text, not the comment itself, so "abc" yields
        /// Resources.ResultEntryOrderComment.
        /// </summary>
        protected string GetOrderCommentText(string comment) => string.IsNullOrEmpty(comment) ? string.Empty : Resources.ResultEntryOrderComment;

        /// <summary>
        /// This works the same way for results, returning Resources.ResultEntryResultComment for
        /// any non-empty comment.
        /// </summary>
        protected string GetResultCommentText(string comment) => string.IsNullOrEmpty(comment) ? string.Empty : Resources.ResultEntryResultComment;
    }
}
