/*
 * Sets up a billing form where requisitions listed in a grid are billed to the payer and bill type
 * chosen in a bill-to control. The constructor builds the grid presenter and sets up the comment
 * button. Each row selection then updates the shared hasSelection flag, the visible grid columns
 * and which buttons are enabled. BuildBillingRequest combines the grid's rows with the bill-to
 * choices. The Task-returning helpers run their lookups and loads on the thread pool so the caller
 * can await them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.BilltoControl;

namespace App.Billing
{
    using LIS.Express.Controls.ButtonComments;

    [Area(typeof(LocaleEntry40))]
    internal partial class OrderBillingForm : ScannerForm
    {
        #region "Variables"
        /// <summary>
        /// Readonly but reassigned in the constructor, so Default only remains in design mode,
        /// where the constructor returns before the assignment.
        /// </summary>
        readonly MIVITIX.Core.Shared.Enums.BillingStatus billingStatus = BillingStatus.Default;
        private const string deleteOrderButtonName = "btnDeleteOrder";
        private const string editOrderButtonName = "btnEditOrder";
        private const string editPatientButtonName = "btnEditPatient";
        private const string moreOptionsItemName = "itemMoreOptions";
        private const string noChargeButtonName = "btnNoCharge";
        private const string cancelNoChargeButtonName = "btnCancelNoCharge";
        private const string transactionsButtonName = "btnTransactions";
        private const string createInvoiceButtonName = "btnCreateInvoice";
        private const string casesButtonName = "btnCases";
        private const string documentsButtonName = "btnDocuments";
        /// <summary>
        /// Holds the constructor's isEditable argument; the cancel no-charge button is enabled only
        /// while this is false.
        /// </summary>
        private readonly bool isReadOnly = false;
        /// <summary>
        /// Null until LoadRequisitions runs, so every method that reads rows depends on the
        /// constructor having passed the design-mode check.
        /// </summary>
        private IGridPresenter<RequisitionViewExtendedDTO> requisitions;
        /// <summary>
        /// Written only by OnRequisitionSelected and read by UpdateCreateInvoiceState, so the
        /// invoice button stays disabled until a row selection event reports at least one row.
        /// </summary>
        private bool hasSelection;
        #endregion

        #region "Components"

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl middlePanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private ExpressBillToControl billToControl;
        private DevExpress.XtraEditors.SimpleButton createInvoiceButton;
        private DevExpress.XtraEditors.PanelControl actionPanel;
        private DevExpress.XtraEditors.SimpleButton cancelNoChargeButton;
        private CommentButton commentButton;
        private ExpressGridEditEntity requisitionGrid;

        #endregion
        #region "CTOR"

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderBillingForm"/> class.
        /// </summary>
        /// <param name="status">Default is vall billing status.</param>
        /// <param name="isEditable">BillTo panel is editable.</param>
        public OrderBillingForm(MIVITIX.Core.Shared.Enums.BillingStatus status = BillingStatus.Default, bool isEditable = true)
        {
            // The designer controls must exist before any of the following lines touch the grid or
            // the buttons; in design mode the method stops here, so no data is loaded and no
            // handlers are attached.
            InitializeComponent();
            if (WinFormsHelpers.IsInDesignMode(this))
                return;

            this.isReadOnly = isEditable;
            this.billingStatus = status;
            this.cancelNoChargeButton.Enabled = !isReadOnly;
            LoadRequisitions();
            ConfigureCommentButton();
            // This subscription is added once per construction; calling ReattachCommentHandler
            // later adds another one.
            this.commentButton.AfterSave += (sender, e) => AddInternalComment();
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Calling this more than once subscribes AddInternalComment to AfterSave again and adds
        /// further Activated and Deactivate handlers, so one save can run the handler several
        /// times.
        /// </summary>
        private void ReattachCommentHandler()
        {
            ConfigureCommentButton();
            this.commentButton.AfterSave += (sender, e) => AddInternalComment();
        }

        private void ConfigureCommentButton()
        {
            commentButton.WithTypeComment(TypeComment.Comment);

            CommentButton button = commentButton.WithText(ResourceStrings.GetString2(212348));

            // The button stays disabled until OnRequisitionSelected enables it for a non-empty
            // selection.
            this.commentButton.Enabled = false;
            // The handler pair toggles the comment adorner so that it is shown only while this
            // form is the active window.
            this.Activated += OnFormActivated;
            this.Deactivate += OnFormDeactivated;
        }
        private void LoadRequisitions()
        {
            // AddRequisitionBarItems is handed to the builder as a callback, and the returned
            // presenter becomes the form's single handle for row access and column visibility.
            requisitions = requisitionGrid.CreateGridBuilder<RequisitionViewExtendedDTO>(AddRequisitionBarItems);

            requisitionGrid.RowSelected += OnRequisitionSelected;
        }

        /// <summary>
        /// Gets the patient billing information of the specified requisition.
        /// </summary>
        private string GetPatientBillingInfo(RequisitionViewExtendedDTO requisition) => requisition.PatientBillingInfo;

        private void RemoveSelectedRequisitions()
        {
            RequisitionIdFilter filter = new RequisitionIdFilter();
            // Every row id currently in the presenter is copied into the filter before its
            // IsSelectedRequisition method is passed to FilterRows as the row predicate.
            filter.SelectedIds = requisitions.GetRowIds().ToArray();
            requisitions.FilterRows(filter.IsSelectedRequisition);
        }

        private Task<bool> ValidateRequisitionAsync(int targetId)
        {
            // The lookup object carries the target id, and its method group runs on the thread
            // pool; the caller gets a task rather than a blocking result.
            Task<bool> task = Task.Run<bool>(new BillTypeLookup { TargetId = targetId }.HasActiveBillType);
            return task;
        }

        private Task<bool> ValidateRequisition(int targetId)
        {
            return Task.Run<bool>(new PayerLookup { TargetId = targetId }.HasActivePayer);
        }

        private BillingRequest BuildBillingRequest()
        {
            // The ids come from GetRows at call time, so the request reflects whatever the grid
            // presenter returns when the request is built.
            int[] requisitionIds = requisitions.GetRows().Select(d => d.Id).ToArray();

            // RemoveOrders is always true, and the bill-to fields are read straight from the
            // control without checking them again here.
            return new BillingRequest
            {
                RequisitionIds = requisitionIds,
                BillTo = this.billToControl.BillTypeSelected,
                BillTypeId = this.billToControl.BillTypeId,
                PayerId = this.billToControl.PayerId,
                RemoveOrders = true
            };
        }

        private void ReloadGridIfNeeded(bool reload)
        {
            if (reload)
            {
                requisitionGrid.ReloadData();
            }
        }

        /// <summary>
        /// Enables the create invoice button when the bill-to inputs are valid and a requisition is selected.
        /// </summary>
        private void UpdateCreateInvoiceState()
        {
            // ValidateControls runs on every call, even when nothing is selected, because it is
            // evaluated before the && with hasSelection.
            bool containerIsValid = billToControl.ValidateControls();
            createInvoiceButton.Enabled = containerIsValid && this.hasSelection;
        }

        private Task<IList<RequisitionViewExtendedDTO>> GetRequisitionsAsync(IEnumerable<int> requisitionIds)
        {
            // The synchronous loader is wrapped in Task.Run so the load runs off the calling
            // thread; the two helpers below follow the same pattern.
            Task<IList<RequisitionViewExtendedDTO>> task = Task.Run<IList<RequisitionViewExtendedDTO>>(() => LoadRequisitions(requisitionIds));
            return task;
        }

        private Task<IList<BillTypePayerInfoDTO>> GetBillTypePayerInfoAsync(IEnumerable<int> requisitionIds)
        {
            Task<IList<BillTypePayerInfoDTO>> task = Task.Run<IList<BillTypePayerInfoDTO>>(() => LoadBasicBillingInfo(requisitionIds));
            return task;
        }

        private Task<IList<BillTypePayerInfoDTO>> LoadBillTypePayerInfoAsync(IEnumerable<int> requisitionIds)
        {
            Task<IList<BillTypePayerInfoDTO>> task = Task.Run<IList<BillTypePayerInfoDTO>>(() => LoadInsuranceInfo(requisitionIds));
            return task;
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(true);
        }

        private void OnFormDeactivated(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(false);
        }

        private void OnRequisitionSelected(object sender, RowselectedEventArgs e)
        {
            IEnumerable<RequisitionViewExtendedDTO> rows = requisitions.GetRows();
            int rowCount = e.RowCount;
            // Rows are grouped by their bill-to triple, so sameBillTo is true only when exactly
            // one group exists. For example, three rows whose bill-to values split two and one
            // form two groups, giving false; an empty row set forms zero groups and also gives
            // false.
            bool sameBillTo = rows.GroupBy<RequisitionViewExtendedDTO, BillToTriple<BillingType, string, string>>(DelegateCache.Default.BuildBillToTuple).Count() == 1;

            // For a selection of zero rows, this flag hides the three column sets below and
            // disables both the comment button and the invoice button.
            hasSelection = rowCount > 0;
            requisitions.SetColumnsVisibility(hasSelection, new[] { ResourceStrings.GetString2(324740) });
            requisitions.SetColumnsVisibility(hasSelection, new[] { ResourceStrings.GetString2(147641), ResourceStrings.GetString2(163886) });
            requisitions.SetColumnsVisibility(hasSelection, new[] { ResourceStrings.GetString2(324769), ResourceStrings.GetString2(324792) });
            commentButton.Enabled = hasSelection;
            UpdateCreateInvoiceState();

            // A single-row selection shows that row's detail columns and returns early, so the
            // multi-row visibility below never overrides it.
            if (e.RowCount == 1)
            {
                requisitions.SetColumnsVisibility(true, new[] { ResourceStrings.GetString2(324827), ResourceStrings.GetString2(324852) });
                requisitions.SetColumnsVisibility(true, new[] { ResourceStrings.GetString2(147757) });
                requisitions.SetColumnsVisibility(sameBillTo, new[] { ResourceStrings.GetString2(324881) });
                return;
            }

            // When zero rows are selected, this is false, so the column shown only for multi-row
            // selections is hidden as well; when two or more are selected, it is shown while the
            // single-row detail columns are hidden.
            bool multipleSelected = e.RowCount > 1;
            requisitions.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(324827), ResourceStrings.GetString2(147757) });
            requisitions.SetColumnsVisibility(multipleSelected, new[] { ResourceStrings.GetString2(324852) });
            requisitions.SetColumnsVisibility(sameBillTo, new[] { ResourceStrings.GetString2(324881) });
        }
        #endregion
    }
}
