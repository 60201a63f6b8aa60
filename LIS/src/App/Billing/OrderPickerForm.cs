/*
 * Shows orders in a grid and turns the form's action items on or off to match the orders returned
 * by the grid presenter. The constructor builds the controls, then WireEvents creates the
 * presenter, subscribes to row selection and computes the first visibility state. Each row
 * selection recomputes visibility from predicates run over those orders. Each action handler locks
 * the form behind a splash and reads rows or ids from the presenter. It then prints, filters rows
 * or opens a modal dialog, closing the splash first. OK and Cancel set DialogResult and close the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        /// <summary>
        /// Grid presenter created in WireEvents; UpdateButtonStates and every action handler read
        /// rows or ids through it, so it must exist before any of them runs.
        /// </summary>
        private IGridPresenter<OrderPickerDTO> orderPickerBindings;
        private const string MinusButtonName = "BarButtonMinus";
        private const string SearchButtonName = "BarButtonSearch";
        private const string EditButtonName = "BarButtonEdit";
        private const string PrintLabelButtonName = "BarButtonPrintLabel";
        private const string MoreOptionsButtonName = "BarButtonMoreOptions";
        private const string TransactionsButtonName = "BarButtonTransactions";
        private const string TravelFeeButtonName = "BarButtonTravelFee";
        private const string AdditionalFeeButtonName = "BarButtonAdditionalFee";
        private const string CreateInvoiceButtonName = "BarButtonCreateInvoice";
        private const string AccountButtonName = "BarButtonAccount";
        private const string EditPatientsButtonName = "BarButtonEditPatients";
        private const string BlockPatientsButtonName = "BarButtonBlockPatients";
        private const string ResultInquiryButtonName = "BarButtonResultInquiry";
        private const string StandingOrdersButtonName = "BarButtonStandingOrders";
        private const string SendPracticeFusionButtonName = "BarButtonSendPracticeFusion";
        private const string DocumentsButtonName = "BarButtonDocuments";
        private const string AuditButtonName = "BarButtonAudit";
        private const string CollectedByButtonName = "BarButtonCollectedBy";
        private const string TagButtonName = "BarButtonTag";
        private const string ResultEntryMenuName = "barSubItemResultEntry";
        private const string ReviewAndReleaseMenuName = "barSubItemReviewAndRelease";
        private const string StandardReviewAndReleaseItemName = "barItemStandardReviewAndRelease";
        private const string AlphaReviewAndReleaseItemName = "barItemAlphaReviewAndRelease";
        private const string PathologyReviewAndReleaseItemName = "barItemPathologyResultReviewAndRelease";
        private const string MicrobiologyReviewAndReleaseItemName = "barItemMicrobiologyReviewAndRelease";
        private const string ToxicologyReviewAndReleaseItemName = "barItemToxicologyReviewAndRelease";
        private const string StandardResultItemName = "barItemStandardResult";
        private const string MicrobiologyResultItemName = "barItemMicrobiologyResult";
        private const string AlphaResultItemName = "barItemAlphaResult";
        private const string ToxicologyResultItemName = "barItemToxicologyResult";
        private const string PathologyResultItemName = "barItemPathologyResultResult";
        private const string ChargeItemName = "barItemCharge";
        private const string UpdateBillingInfoItemName = "barItemUpdateBillingInfo";
        private const string CommentsItemName = "barItemComments";
        private const string CheckEligibilityItemName = "barItemCheckEligibility";
        private IContainer components;
        /// <summary>
        /// Grid control whose CreateGridBuilder produces the presenter and whose RowSelected event
        /// drives UpdateButtonStates.
        /// </summary>
        private ExpressGridEditEntity orderGrid;
        private PanelControl actionPanel;
        private SimpleButton cancelButton;
        private SimpleButton cancelButton2;

        public OrderPickerForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because WireEvents uses orderGrid, which is one of
            // the form's controls.
            this.WireEvents();
        }

        private void WireEvents()
        {
            // The presenter is assigned before UpdateButtonStates is called below, since that
            // method dereferences it immediately; InitializeBarItems is handed in as the view
            // setup callback.
            this.orderPickerBindings = this.orderGrid.CreateGridBuilder<OrderPickerDTO>(new Action<IGridView<OrderPickerDTO>>(this.InitializeBarItems));
            this.orderGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnGridRowSelected);
            // Sets the initial visibility so the items reflect the starting rows before any
            // selection event fires.
            this.UpdateButtonStates();
        }

        private void OnGridRowSelected(object sender, RowselectedEventArgs e)
        {
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Derives flags from the presenter's rows and shows or hides named groups of items; each
        /// SetColumnsVisibility call passes one flag together with the names that flag controls.
        /// </summary>
        private void UpdateButtonStates()
        {
            BillingTypeFilterContext filter = new BillingTypeFilterContext();
            List<OrderPickerDTO> selected = this.orderPickerBindings.GetRows().ToList<OrderPickerDTO>();
            // At least one row; most groups below are gated on this, because All returns true on
            // an empty list.
            bool anySelected = selected.Count >= 1;
            bool singleSelected = selected.Count == 1;
            // Null when there are no rows, so the billing filter below gets a null BillTo; on an
            // empty list All never calls the predicate, so the null is never compared.
            OrderPickerDTO first = selected.FirstOrDefault<OrderPickerDTO>();
            filter.BillingTypeFilter = first?.BillTo;
            // True only when every row matches the first row's BillTo, for example two rows with
            // the same BillTo give true and one differing row gives false.
            bool sameBillingType = selected.All<OrderPickerDTO>(filter.MatchesBillingType);
            bool billingSettled = selected.All<OrderPickerDTO>(DelegateCache.Instance.IsBillingSettled);
            bool awaitingCollection = selected.All<OrderPickerDTO>(DelegateCache.Instance.IsAwaitingCollection);
            bool notCancelledOrReturned = selected.All<OrderPickerDTO>(DelegateCache.Instance.IsNotCancelledOrReturned);
            // Groups gated on singleSelected need no anySelected check, since Count == 1 already
            // implies a row.
            this.orderPickerBindings.SetColumnsVisibility(singleSelected, new string[] { ResourceStrings.GetString2(270955), ResourceStrings.GetString2(270982) });
            this.orderPickerBindings.SetColumnsVisibility(anySelected && notCancelledOrReturned, new string[] { ResourceStrings.GetString2(271029), ResourceStrings.GetString2(271072), ResourceStrings.GetString2(271115), ResourceStrings.GetString2(271166), ResourceStrings.GetString2(271203), ResourceStrings.GetString2(271250) });
            this.orderPickerBindings.SetColumnsVisibility(anySelected && awaitingCollection, new string[] { ResourceStrings.GetString2(271307), ResourceStrings.GetString2(271360), ResourceStrings.GetString2(271423), ResourceStrings.GetString2(271480), ResourceStrings.GetString2(271557), ResourceStrings.GetString2(271628) });
            this.orderPickerBindings.SetColumnsVisibility(singleSelected, new string[] { ResourceStrings.GetString2(268374), ResourceStrings.GetString2(271695), ResourceStrings.GetString2(271738), ResourceStrings.GetString2(271771) });
            this.orderPickerBindings.SetColumnsVisibility(anySelected, new string[] { ResourceStrings.GetString2(268401), ResourceStrings.GetString2(271818), ResourceStrings.GetString2(271857), ResourceStrings.GetString2(271894), ResourceStrings.GetString2(271939), ResourceStrings.GetString2(271982), ResourceStrings.GetString2(272027), ResourceStrings.GetString2(272072), ResourceStrings.GetString2(272127), ResourceStrings.GetString2(272164), ResourceStrings.GetString2(272193), ResourceStrings.GetString2(272234), ResourceStrings.GetString2(257985), ResourceStrings.GetString2(258073) });
            // Needs all three flags, for example two rows sharing a BillTo, both settled, turn
            // this item on; if either row is unsettled it is hidden.
            this.orderPickerBindings.SetColumnsVisibility(anySelected && sameBillingType && billingSettled, new string[] { ResourceStrings.GetString2(272259) });
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // The caller reads DialogResult after the form closes to tell cancel from confirm.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The splash locks the form while rows are filtered by IsSelectedOrder.
        /// </summary>
        private void OnRemoveClicked(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            this.orderPickerBindings.FilterRows(new Predicate<OrderPickerDTO>(this.IsSelectedOrder));
            SplashHelper.CloseSplash(true);
        }

        private void OnPrintLabelClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                // Passes every id the presenter returns, not just one, with the default label
                // preference scope.
                LabelPrintJob labelPrintJob = new LabelPrintJob(this.orderPickerBindings.GetRowIds().ToList<int>(), default(LabelPrintPreferenceScope));
                labelPrintJob.PrintOrderLabels();
            }
            finally
            {
                // The finally block closes the splash even if printing throws, so the form is not
                // left locked.
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnTransactionsClick(object sender, ItemClickEventArgs e)
        {
            // Shown over the parent form, which also owns the transactions dialog below.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (TransactionService transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // Single throws unless the presenter returns exactly one id, so this action needs
                // exactly one order.
                var transactionIds = transactionService.GetTransactionsByOrder(this.orderPickerBindings.GetRowIds().Single<int>());
                bool initialize = true;
                // The predicate limits the form to the transaction ids fetched for that order.
                using (BillingTransactionsForm transactionsForm = new BillingTransactionsForm(initialize, x => transactionIds.Contains(x.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    transactionsForm.SetDefaultMode();
                    // The splash is closed before the modal dialog opens so it does not stay over
                    // the dialog.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this.ParentForm);
                }
            }
        }

        private void OnTravelFeeClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Opened with the default fee type and no id.
            using (TravelFeeForm2 travelFee = new TravelFeeForm2(default(TravelFeeType), new int?()))
            {
                // Subscribed before the dialog is shown so a fee calculated inside the dialog
                // reaches ProcessAsync.
                travelFee.FeeCalculated += new TravelFeeForm2.FeeCalculatedEventHandler(this.ProcessAsync);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(travelFee, this.ParentForm);
            }
        }

        private void OnAccountClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Only the first row's patient is used, even when several rows are returned.
            OrderPickerDTO orderPickerDto = this.orderPickerBindings.GetRows().FirstOrDefault<OrderPickerDTO>();
            if (orderPickerDto == null)
            {
                // The splash is closed on this early return too; otherwise the form would stay
                // locked with no dialog to follow.
                SplashHelper.CloseSplash(true);
                return;
            }
            using (AccountManagementPatientForm accountForm = new AccountManagementPatientForm(orderPickerDto.PatientId))
            {
                // As in the other handlers, the splash is closed before the modal account dialog
                // is shown.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(accountForm, this.ParentForm);
            }
        }
    }
}
