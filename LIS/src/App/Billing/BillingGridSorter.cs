/*
 * Edits payment posting rules. The constructor stores an optional filter, binds the rule grid
 * through LoadEntities with ConfigureBindings, then sets up the lookup panels, code selectors,
 * amount button and comment bar. LoadRuleIntoForm copies a rule's details into the controls,
 * ApplyFormToRule copies them back into a details DTO, and ValidateRequiredFields marks empty
 * inputs on a shared validation state. Loading a rule also starts a background case count whose
 * result is applied back on the UI thread to the amount button.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry60))]
    internal partial class BillingGridSorter : EntityEditForm
    {
        /// <summary>
        /// Optional rule predicate passed to the constructor; it is null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<PaymentPostingRuleDTO, bool>> paymentFilter;
        private IContainer components;
        private LabeledStatusBox adjustmentCodeSelectionA;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameEdit;
        private RelationSelector adjustmentCodeGrid;
        private RelationSelector remarkCodeGrid;
        private LookupPanel payerList;
        private LookupPanel billTypeList;
        private LabelControl effectiveDateLabel;
        private DateEdit effectiveDateEdit;
        private SearchLookUpControl summaryPanel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit descriptionTextEdit;
        private ExpressCommentPanel commentPanel;
        private LabeledStatusBox remarkSelection;
        private CommentButton actionBar;
        private ExpressQuantityButton amountButton;
        private LabeledStatusBox billingSelection;
        private RelationSelector adjustmentGroupCodeGrid;
        private RadioGroup transactionHoldOption;
        private LabeledStatusBox holdSelection;

        /// <summary>
        /// Chains to the filtering constructor with no filter.
        /// </summary>
        public BillingGridSorter() : this(null)
        {
        }

        public BillingGridSorter(System.Linq.Expressions.Expression<Func<PaymentPostingRuleDTO, bool>> filterExpression = null)
        {
            InitializeComponent();

            // When hosted in the designer, the constructor stops here, so no filter is stored, no
            // grid is bound and no field is configured.
            if (DesignMode) return;

            paymentFilter = filterExpression;

            BindRuleGrid();

            InitializeFieldStates();
        }

        private void BindRuleGrid()
        {
            // Binds the grid with the rule, rule-details and grid-row DTO types; ConfigureBindings
            // is passed as the callback for that binding.
            this.LoadEntities<PaymentPostingRuleDTO, BillingPaymentPostingRuleDetailsDTO, BillingPaymentPostingRuleGridDTO>(ConfigureBindings, null, false, true);
        }

        private void InitializeFieldStates()
        {
            // Bill type and payer panels hide their required mark and select column.
            billTypeList.ShowRequiredMark = false;
            billTypeList.ShowSelectColumn = false;
            payerList.ShowRequiredMark = false;
            payerList.ShowSelectColumn = false;
            // The three code selectors show their warning area, which ValidateRequiredFields marks
            // through warningLabel when no code is checked.
            adjustmentCodeGrid.WarningVisible = true;
            adjustmentCodeGrid.ShowLoadingForm = false;
            adjustmentCodeGrid.CheckPanelVisible = false;
            remarkCodeGrid.WarningVisible = true;
            remarkCodeGrid.ShowLoadingForm = false;
            remarkCodeGrid.CheckPanelVisible = false;
            adjustmentGroupCodeGrid.WarningVisible = true;
            adjustmentGroupCodeGrid.ShowLoadingForm = false;
            adjustmentGroupCodeGrid.CheckPanelVisible = false;
            amountButton.ButtonImage = LIS.Properties.Resources.Cases;
            // Clicking the amount button runs PostPayment.
            amountButton._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent((sender, e) => PostPayment());

            // initialize grids
            LoadCaseIds();
            // Sets up the payer source here; LoadRuleIntoForm later calls LoadPayers after
            // applying a rule's payers.
            LoadPayers2();
            LoadAdjustmentCodes();
            LoadRemarkCodes();
            LoadAdjustmentGroupCodes();

            actionBar.WithTypeComment(TypeComment.Comment);
            // The comment bar starts disabled, OnCommentChanged runs after each save, and form
            // activation and deactivation are wired to the comment handlers.
            actionBar.Enabled = false;
            actionBar.AfterSave += OnCommentChanged;

            Activated += OnCommentEnabled;
            Deactivate += OnCommentDisabled;
        }

        /// <summary>
        /// Runs as a continuation of CountCasesAsync on the UI context. Reading Result rethrows as
        /// AggregateException if the count faulted. For example, a count of 0 hides the quantity
        /// manager, while a count of 3 shows 3 on the button and brings the manager back.
        /// </summary>
        private void OnCaseCountLoaded(Task<int> countTask)
        {
            int amountSelected = countTask.Result;

            amountButton.SelectedAmount = amountSelected;

            if (amountSelected <= 0)
            {
                amountButton.ShowUIManager(false);
                return;
            }

            // we run this as we need to show the UI manager again as it disappears when we click on another control
            InvokeOnUiThread3(ShowQuantityManager);
        }

        private Task<int> CountCasesAsync(int caseId)
        {
            // The count runs on a thread-pool thread, and the closure carries the case id into
            // GetCaseCount.
            return Task.Run<int>(new CaseCountClosure { CaseId = caseId }.GetCaseCount);
        }

        private IEnumerable<BillingPaymentPostingRuleGridDTO> GetSelectedGridRows()
        {
            // Selected row handles are mapped to rows, rows that are not loaded are dropped, and
            // the rest are cast to grid DTOs. ToList takes a snapshot, so later selection changes
            // do not affect the result.
            var rowLookup = new GridRowLookup { GridView = grid.GridView };

            return rowLookup.GridView.GetSelectedRows()
                .Select(rowLookup.GetGridRow)
                .Where(Callbacks.Instance.IsLoadedRow)
                .Select(Callbacks.Instance.AsGridRow)
                .ToList();
        }

        /// <summary>
        /// Each failed check marks its control and sets HasErrors to true. Nothing resets it to
        /// false, so errors already recorded on the state are kept.
        /// </summary>
        private void ValidateRequiredFields(ValidationState validationState)
        {
            if (string.IsNullOrEmpty(nameEdit.Text))
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // The payer check applies only while the panel is enabled and not in select-all mode,
            // so a rule loaded with no payers, which leaves the panel disabled, passes it.
            if (payerList.Enabled && !payerList.SelectAll && !payerList.SelectedIdsView.Any())
            {
                SetFieldError(payerList.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);

                validationState.HasErrors = true;
            }

            if (effectiveDateEdit.EditValue == null)
            {
                SetFieldError(effectiveDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // At least one adjustment, remark or adjustment group code must be checked. If none
            // are, all three warning labels are marked together.
            if (!adjustmentCodeGrid.CheckedIds.Any() && !remarkCodeGrid.CheckedIds.Any() && !adjustmentGroupCodeGrid.CheckedIds.Any())
            {
                SetFieldError(adjustmentCodeGrid.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                SetFieldError(remarkCodeGrid.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                SetFieldError(adjustmentGroupCodeGrid.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
        }

        /// <summary>
        /// Select-all is stored as an empty id list plus a true All flag. For example, choosing all
        /// payers gives Payers = [] and AllPayers = true, while choosing payers 4 and 9 gives [4,
        /// 9] and false.
        /// </summary>
        private void ApplyFormToRule(BillingPaymentPostingRuleDetailsDTO reportTypeDetailsDto, bool isNew)
        {
            reportTypeDetailsDto.Name = nameEdit.Text;
            reportTypeDetailsDto.EffectiveDate = (DateTime?)effectiveDateEdit.EditValue;
            reportTypeDetailsDto.BillTypes = billTypeList.SelectAll ? new List<int>() : billTypeList.SelectedIdsView.ToList();
            reportTypeDetailsDto.Payers = payerList.SelectAll ? new List<int>() : payerList.SelectedIdsView.ToList();
            reportTypeDetailsDto.AllBillTypes = billTypeList.SelectAll;
            reportTypeDetailsDto.AllPayers = payerList.SelectAll;
            // The modification time is stamped in UTC each time the form is applied.
            reportTypeDetailsDto.LastModifiedDate = DateTime.UtcNow;
            reportTypeDetailsDto.AdjustmentCodes = adjustmentCodeGrid.CheckedIds.ToList();
            reportTypeDetailsDto.RemarkCodes = remarkCodeGrid.CheckedIds.ToList();
            reportTypeDetailsDto.AdjustmentGroupCodes = adjustmentGroupCodeGrid.CheckedIds.ToList();
            // Radio index 0 means the transaction is held; LoadRuleIntoForm uses the same mapping
            // in reverse.
            reportTypeDetailsDto.ActionTransactionOnHold = transactionHoldOption.SelectedIndex == 0;
        }

        private void LoadRuleIntoForm(BillingPaymentPostingRuleDetailsDTO data)
        {
            nameEdit.Text = data.Name;
            effectiveDateEdit.EditValue = data.EffectiveDate;

            actionBar.AddComment(data.Comments);

            // Each panel's selection is refreshed before the rule's own values are applied below.
            billTypeList.ReloadSelection();
            payerList.ReloadSelection();
            adjustmentCodeGrid.CommitSelection();
            remarkCodeGrid.CommitSelection();
            adjustmentGroupCodeGrid.CommitSelection();

            billTypeList.SelectAll = data.AllBillTypes;
            if (!data.AllBillTypes)
            {
                var selectedBillsType = data.BillTypes.Select((o) => o);
                billTypeList.SetSelectedIds(selectedBillsType);
            }
            payerList.SelectAll = data.AllPayers;
            // The payer panel is enabled only if the rule covers all payers or lists at least one.
            // For example, AllPayers false with an empty Payers list leaves it disabled.
            payerList.Enabled = data.AllPayers || data.Payers.Any();
            if (!data.AllPayers)
            {
                if (data.Payers.Any())
                {
                    var selectedPayers = data.Payers.Select(o => o);
                    payerList.SetSelectedIds(selectedPayers);
                }
            }

            LoadPayers();

            // FromCurrentSynchronizationContext needs a current context, so this must run on the
            // UI thread. There, OnCaseCountLoaded can update the button directly.
            CountCasesAsync(data.Id).ContinueWith(OnCaseCountLoaded, TaskScheduler.FromCurrentSynchronizationContext());

            var selectedAdjusmentcode = data.AdjustmentCodes.Select((o) => o);
            // Each code selector is synced to the rule's stored ids. Because the loaders start
            // with empty id lists, nothing is preselected before this point.
            adjustmentCodeGrid.SyncSelection(selectedAdjusmentcode);


            var selectedRemarkcode = data.RemarkCodes.Select((o) => o);
            remarkCodeGrid.SyncSelection(selectedRemarkcode);

            var selectedAdjusmentGroupCodes = data.AdjustmentGroupCodes.Select((o) => o);
            adjustmentGroupCodeGrid.SyncSelection(selectedAdjusmentGroupCodes);

            transactionHoldOption.SelectedIndex = data.ActionTransactionOnHold ? 0 : 1;
        }

        private void LoadPayers2()
        {
            // The payer relation starts with no ids. The panel is titled from a resource string,
            // ordered by OrderPayers and filtered through ApplyPayerFilter.
            PayerRelation payerRelation = new PayerRelation
            {
                ListIds = new List<int>(),
            };

            payerList.SetSource<PayerDTO, PayerEditorBinder>(payerRelation, ResourceStrings.GetString2(18067), Callbacks.Instance.OrderPayers)
                .Configure<PayerDTO>(Callbacks.Instance.ApplyPayerFilter);
            payerList.RefreshLayout();
        }

        private void LoadAdjustmentCodes()
        {
            // An empty initial selection is passed to the loader, and the rule's codes are applied
            // later by SyncSelection.
            List<int> selectedIds = new List<int>();

            adjustmentCodeGrid.BindLoader<AdjusmentCodeDTO, AdjustmentCodeGlassDTO, AdjustmentCodeForm>(selectedIds, ResourceStrings.GetString2(350900), Callbacks.Instance.SortAdjustmentCodes)
                .InitializeData<AdjusmentCodeDTO, AdjustmentCodeGlassDTO>(Callbacks.Instance.BuildAdjustmentCodeLookup);
            adjustmentCodeGrid.ToggleCustomization();
        }
    }
}
