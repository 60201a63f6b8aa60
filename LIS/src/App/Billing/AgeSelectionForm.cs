/*
 * Provides a billing form for editing permitted-diagnosis rules and their payer, client, bill type
 * and CPT code filters. Each runtime constructor builds the designer layout and then, outside
 * design mode, runs InitializeCustomComponent, which creates the CPT service, wires toolbar,
 * comment and grid events, and fills the filter controls. When an entity is copied,
 * DuplicateEntity maps it to a rule DTO and asks CheckIfRowRulesAreValid to check it against
 * existing rules through a short-lived service. For some conflicts the user can open a nested
 * AgeSelectionForm whose expression filter limits it to the conflicting rule ids.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraSplashScreen;

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
    using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.LIS.Environment;

    using LIS.Automapper;
    using LIS.Express.Controls;
    using LIS.Express.Controls.Button;
    using LIS.Express.Controls.ButtonComments;
    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Rules;

    [Area(typeof(LocaleEntry58))]
    internal partial class AgeSelectionForm : EntityEditForm
    {

        /// <summary>
        /// nameof yields the identifier itself, so each constant's value equals its own name.
        /// </summary>
        private const string barSubItemMoreOptions = nameof(barSubItemMoreOptions);
        private const string barSubItemCopyFrom = nameof(barSubItemCopyFrom);
        /// <summary>
        /// Assigned only in InitializeCustomComponent, so it stays null when the form is built by
        /// the designer.
        /// </summary>
        private ICptCodeService cptCodeService;

        /// <summary>
        /// The current expression filter.
        /// </summary>
        private readonly Expression<Func<BillingPermittedDiagnosisDTO, bool>> currentExpressionFilter;

        /// <summary>
        /// The columns manager.
        /// </summary>
        private readonly AsyncDiagnosisRelation columnsManager;

        /// <summary>
        /// The selected ids.
        /// </summary>
        private List<int> selectedCodeIds;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ExpressQuantityButton quantityButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgeSelectionForm"/> class.
        /// </summary>
        public AgeSelectionForm()
        {
            // Created before InitializeComponent and before the design-mode check, so the field is
            // set in every mode.
            this.columnsManager = new AsyncDiagnosisRelation();
            this.InitializeComponent();

            // For support WYSIWYG
            if ((LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                // Leaving here skips InitializeCustomComponent, so the designer never creates
                // services or loads data.
                return;
            }

            this.InitializeCustomComponent();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AgeSelectionForm"/> class.
        /// </summary>
        /// <param name="currentExpressionFilter">
        /// The current expression filter.
        /// </param>
        public AgeSelectionForm(Expression<Func<BillingPermittedDiagnosisDTO, bool>> currentExpressionFilter = null)
        {
            this.columnsManager = new AsyncDiagnosisRelation();
            this.InitializeComponent();

            // For support WYSIWYG
            if ((LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                return;
            }
            // Stored only outside design mode, and before InitializeCustomComponent runs the
            // entity loading; when omitted it stays null.
            this.currentExpressionFilter = currentExpressionFilter;

            this.InitializeCustomComponent();
        }

        /// <summary> Initializes a new instance of the <see cref="AgeSelectionForm"/> class.</summary>
        /// <param name="id"> The id. </param>
        public AgeSelectionForm(int? id) : this()
        {
            // A null id leaves the lookup's selection untouched; otherwise the CPT lookup row is
            // preselected after the parameterless constructor has finished all loading.
            if (id != null)
            {
                this.cptCodeLookup.SelectedRowId = id;
            }
        }

        /// <summary>
        /// The initialize custom component.
        /// </summary>
        private void InitializeCustomComponent()
        {
            // The service instance comes from the global provider and is kept for the form's
            // lifetime.
            cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();
            // Must exist before any handler runs, because CheckIfRowRulesAreValid clears this
            // list.
            this.selectedCodeIds = new List<int>();
            this.quantityButton.Enabled = false;
            this.payerFilter.Enabled = false;
            this.payerFilter.ExcludeInactive = true;
            clientFilter.ShowLoadingForm = false;
            billTypeFilter.ShowSelectColumn = false;
            payerFilter.ShowSelectColumn = false;
            // Both StateChanged handlers fire on each state change in the order they are attached,
            // so OnEditEnd runs before OnModeChanged.
            this.toolbar.StateChanged += (sender, e) => this.OnEditEnd(sender, EventArgs.Empty);
            this.toolbar.Saved += this.OnEditBegin;
            this.toolbar.StateChanged += this.OnModeChanged;
            // Attached before PopulateStatus, so any change event raised when the default item is
            // selected already reaches this handler during setup.
            this.genderComboBox.SelectedIndexChanged += this.OnGenderComboBoxLeave;

            // Entity loading and grid wiring happen before the filters are filled; the filter
            // flags below are set after the fill calls.
            this.ButtonMore();
            this.PopulateStatus();
            this.LoadCptCodes();
            this.LoadBillType();
            this.FillPayers();
            this.FillClients();
            this.clientFilter.WarningVisible = true;
            this.billTypeFilter.ShowRequiredMark = true;
            this.payerFilter.ShowRequiredMark = false;
            this.SetupToolTips();
        }

        /// <summary>
        /// Button_More.
        /// </summary>
        private void ButtonMore()
        {
            // Loads rules typed as entity, details and grid DTOs, with BindFilters passed as the
            // first argument.
            this.LoadEntities<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO>(
                this.BindFilters,
                null,
                false,
                true);

            this.commentButtons.WithTypeComment(TypeComment.Comment);

            // The comment buttons reload comments before a save and call AddAsync after it; the
            // results of both async calls are not awaited here.
            this.commentButtons.BeforeSave += (sender, e) => this.LoadCommentsAsync();
            this.commentButtons.AfterSave += (sender, e) => this.AddAsync();
            this.grid.SelectionChanged += this.OnSelectedRowsChanged;
        }

        /// <summary>
        /// Gets the rows selected in the grid.
        /// </summary>
        private IEnumerable<BillingPermittedDiagnosisGridDTO> GetSelectedEntities()
        {
            // Selected row handles are turned into row objects, rows that are not yet loaded are
            // dropped, and the rest are unwrapped. ToList materializes the result so later
            // enumeration does not query the grid again.
            var gridView = this.grid.GridView;
            return gridView.GetSelectedRows()
                .Select(rowHandle => gridView.GetRow(rowHandle))
                .Where(IsRowLoaded)
                .Select(GetLoadedRow)
                .ToList();
        }

        /// <summary>
        /// The ShowFilterForm.
        /// </summary>
        /// <param name="isChecked">The isChecked.</param>
        private void ShowFilterForm(bool isChecked)
        {
            this.RefreshPayers();
        }

        /// <summary>
        /// The fill payers.
        /// </summary>
        private void FillPayers()
        {
            // The payer relation starts with an empty id list.
            var payerRelation = new PayerRelation { ListIds = new List<int>() };
            var payerPanel = this.payerFilter.SetSource<PayerDTO, PayerEditorBinder>(
                payerRelation,
                ResourceStrings.GetString2(18067),
                SortPayers);
            // Sorting is configured on the panel returned by SetSource, then the layout is
            // refreshed to show it.
            payerPanel.Configure<PayerDTO>(BuildPayerCodeNameSort);
            this.payerFilter.RefreshLayout();
        }

        /// <summary>
        /// The fill clients.
        /// </summary>
        private void FillClients()
        {
            var selector = this.clientFilter;
            var IdExclude = new List<int>();
            var title = ResourceStrings.GetString2(17756);
            // The loader is bound with an empty list as its first argument and a code-and-name
            // sort; InitializeData then sets up the client data.
            selector.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(IdExclude, title, SortClientsByCodeAndName)
                .InitializeData<ClientDTO, ClientGlassDTO>(BuildClientCodeNameSort);
            this.clientFilter.ToggleCustomization();
        }

        /// <summary>
        /// The populate status. method to Populate status.
        /// </summary>
        private void PopulateStatus()
        {
            // Four entries are added; the third one also serves as the default selection below.
            var items = new List<string>
            {
                ResourceStrings.GetString2(282612),
                ResourceStrings.GetString2(282621),
                ResourceStrings.GetString2(145833),
                ResourceStrings.GetString2(282634),
            };

            this.genderComboBox.Properties.Items.AddRange(items);
            // Set after AddRange so the value matches an item that is already in the list.
            this.genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
        }

        /// <summary>
        /// Cancels the request when the copied rule conflicts with existing rules.
        /// </summary>
        private void DuplicateEntity(EntityCancelRequestData<BillingPermittedDiagnosisDetailsDTO> eventsArgs)
        {
            // The details DTO is mapped to the rule DTO shape that the conflict check takes.
            var billingPermittedDiagnosisDTO = LISMapper.Instance.Mapper.Map<BillingPermittedDiagnosisDetailsDTO,
                BillingPermittedDiagnosisDTO>(eventsArgs.Entity);
            if (!this.CheckIfRowRulesAreValid(billingPermittedDiagnosisDTO))
            {
                // Cancelling the request stops the copy whenever the check returns false.
                eventsArgs.Cancel = true;
            }
        }

        /// <summary>
        /// The CheckIfRowRulesAreValid.
        /// </summary>
        /// <param name="rowCopy">The rowCopy.</param>
        private bool CheckIfRowRulesAreValid(BillingPermittedDiagnosisDTO rowCopy)
        {
            // The using block disposes the service after every return path, including the dialog
            // branches.
            using (IBillingPermittedDiagnosisServices billingPermittedDiagnosisServices =
              GlobalConfiguration
                  .Current.Services.Get<IProviderService>().Create<BillingPermittedDiagnosisServices>())
            {
                // Item1 holds ids of conflicting rules and Item2 holds conflicting rows. With both
                // empty there is no conflict and the copy proceeds.
                var existingRule = billingPermittedDiagnosisServices.GetConflictedPermittedDiagnosis(rowCopy);

                var existingRuleRowId = existingRule.Item1;
                var existingRuleRow = existingRule.Item2;


                if (!existingRuleRowId.Any() && !existingRuleRow.Any())
                {
                    return true;
                }

                // Any Item2 entry blocks the copy with a single OK message, whatever Item1 holds.
                if (existingRuleRow.Any())
                {
                    MessageDialogs.ShowMessage(ResourceStrings.GetString2(354074), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    return false;
                }

                // Reached only when Item1 has ids and Item2 is empty; the three-button dialog
                // decides the outcome.
                var result = MessageDialogs.ShowMessage(
                    ResourceStrings.GetString2(348384),
                    ResourceStrings.GetString2(308173),
                    ResourceStrings.GetString2(137237),
                    ResourceStrings.GetString2(106295),
                    ReviewStage.Approved,
                    MessageBoxButtons.AbortRetryIgnore,
                    "",
                    this,
                    SwitchState.Off);

                switch (result)
                {
                    // Abort opens the conflicting rules for editing but still rejects the copy.
                    // For example, ids {5, 9} give a nested form showing only rules 5 and 9.
                    case DialogResult.Abort:
                        this.ShowEditForMoreRowOption(existingRuleRowId);
                        return false;
                    // Retry accepts the copy in spite of the conflict.
                    case DialogResult.Retry:
                        return true;
                    // Ignore, or any other result, rejects the copy and clears the selected code
                    // ids.
                    default:
                        this.selectedCodeIds.Clear();
                        return false;
                }
            }
        }

        /// <summary>
        /// Shows the edit for more row option.
        /// </summary>
        /// <param name="candidateIds">The candidate ids.</param>
        private void ShowEditForMoreRowOption(IEnumerable<int> candidateIds)
        {
            // A splash is shown while the nested form is built, because its constructor loads
            // data.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Locked);
            // The lambda captures candidateIds and tests each rule's Id against it.
            var editFor = new AgeSelectionForm(dto => candidateIds.Contains(dto.Id));
            // Closed before ShowDialog so the splash does not cover the modal form.
            SplashHelper.CloseSplash(true);
            editFor.ShowDialog(this);
        }

        private void SetupToolTips()
        {
            // Tooltips are taken from the project resources.
            this.clearButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
            this.noEditedFieldAlertButton.ToolTip = LIS.Properties.Resources.PermittedDxRuleCloneBtnToolTip;
        }
    }
}
