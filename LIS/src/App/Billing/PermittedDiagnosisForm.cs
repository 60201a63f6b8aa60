/*
 * Shows permitted-diagnosis billing records in a grid, with editors for CPT code, gender, dates,
 * ages, payers, bill types and clients. Each constructor chooses the grid's row source (all
 * records, a caller's predicate, a list of ids, or the keys of a summary dictionary) and then runs
 * one of the two SetUpForm overloads. SetUpForm wires the command-bar and combo-box events, binds
 * the grid through _BindDataGrid, and fills the lookup lists. The services come from the global
 * provider service.
 */
namespace App.Billing
{
   #region [Using]

   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Linq;
   using System.Linq.Expressions;

   using DevExpress.XtraEditors;
   using DevExpress.XtraEditors.Repository;

   using MIVITIX.Core.BusinessLogic.Interfaces;
   using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
   using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis;
   using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
   using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
   using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
   using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
   using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
   using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
   using MIVITIX.LIS.Environment;

   using LIS.Express.Controls;
   using LIS.Express.Controls.Button;
   using LIS.Express.Controls.ButtonComments;
   using LIS.Express.Forms.Billing.Enums;

   #endregion
   [Area(typeof(LocaleEntry58))]
   internal partial class PermittedDiagnosisForm : GridForm
   {
      #region [ Private Variables ]
      private int selectedCount;
      private readonly AsyncDiagnosisRelation queryState;
      /// <summary>
      /// Optional row filter used by _BindDataGrid(); when null, every permitted diagnosis is
      /// shown. Only the predicate constructor sets it.
      /// </summary>
      private readonly System.Linq.Expressions.Expression<Func<BillingPermittedDiagnosis, bool>> diagnosisFilter;
      /// <summary>
      /// When not null, limits the grid to these ids. The ids constructor stores a new list made
      /// from the caller's sequence, so later changes to that sequence do not reach the grid.
      /// </summary>
      private readonly IEnumerable<int> selectedIds;
      private IContainer components;
      private LabeledStatusBox amountEdit;
      private LabeledStatusBox unitsEdit;
      private LabeledStatusBox chargeEdit;
      private ComboBoxEdit diagnosisComboBox;
      private SearchLookUpEditor cptCodeLookup;
      private MaskedTextEditor nameEdit;
      private RepositoryItemComboBox diagnosisRepositoryComboBox;
      private GroupControl diagnosisGroup;
      private LabeledStatusBox fromDateEdit;
      private LabeledStatusBox toDateEdit;
      private ExpressSelectAge ageSelectFrom;
      private ExpressSelectAge ageSelectTo;
      private ExpressSelectAge ageSelectThird;
      private ExpressSelectAge ageSelectFourth;
      private ExpressQuantityButton quantityButton;
      private LookupPanel payerList;
      private LookupPanel billTypeList;
      private LookupPanel clientList;
      private CommentButton commentsEdit;
      private SimpleButton alertButton;
      /// <summary>
      /// These initializers run before every constructor body, so each form gets its own three
      /// service instances.
      /// </summary>
      private readonly IPermittedDiagnosisService permittedDiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();
      private readonly ICptCodeService cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();
      private readonly IModifierRuleService modifierRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>();
      private List<int> diagnosisIds = new List<int>();
      #endregion
      #region [Constructor]
      public PermittedDiagnosisForm()
      {
         queryState = new AsyncDiagnosisRelation();
         InitializeComponent();
         SetUpForm();
      }

      public PermittedDiagnosisForm(Dictionary<int, SummaryResult> summaryDic)
      {
         // The field initializers have already created these services; these lines replace them
         // with new instances before the controls are built.
         permittedDiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();
         cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();
         modifierRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>();
         diagnosisIds = new List<int>();
         InitializeComponent();
         // Keeps only the rows whose Id is a key of summaryDic. For example, keys 3 and 7 give a
         // grid with just those two records.
         var predicate = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>().GetAllEntities().Where(p => summaryDic.Keys.Contains(p.Id));
         SetUpForm(predicate);
         // Runs after SetUpForm has loaded the grid, so the summary column is added to a bound
         // grid.
         Grid.AddSummaryColumn(summaryDic);
      }

      public PermittedDiagnosisForm(int? id) : this()
      {
         // this() has already loaded the CPT code lookup, so the id can preselect a row there. A
         // null id leaves the lookup unselected.
         if (id != null) cptCodeLookup.SelectedRowId = id;
      }

      internal PermittedDiagnosisForm(Expression<Func<BillingPermittedDiagnosis, bool>> predicate)
      {
         InitializeComponent();
         diagnosisFilter = predicate;
         queryState = new AsyncDiagnosisRelation();
         SetUpForm();

      }
      /// <summary>
      /// Calling with no argument or with null leaves selectedIds null, so no id filter is applied.
      /// </summary>
      public PermittedDiagnosisForm(IEnumerable<int> ids = null)
      {
         InitializeComponent();
         selectedIds = ids?.ToList();
         queryState = new AsyncDiagnosisRelation();
         SetUpForm();
      }
#endregion
#region Custom Method

      /// <summary>
      /// Same steps as the parameterless overload, except that the grid is bound to the query built
      /// by the summary constructor.
      /// </summary>
      private void SetUpForm(IQueryable<BillingPermittedDiagnosis> queryable)
      {
         quantityButton.Enabled = false;
         payerList.Enabled = false;
         payerList.ExcludeInactive = true;
         clientList.ShowSelectColumn = false;
         billTypeList.ShowSelectColumn = false;
         payerList.ShowSelectColumn = false;
         // Each constructor runs SetUpForm once, so each of these handlers is attached a single
         // time.
         commandBar.AdvancedClicked += OnBillTypeUnchecked;
         commandBar.PartialStarted += OnBillTypeChecked;
         commandBar.ModeChanged += OnEditorModeChanged;
         diagnosisComboBox.SelectedIndexChanged += OnGenderLeave;
         // The grid is bound before the total and the lookup lists are loaded.
         _BindDataGrid(queryable);
         UpdateTotalAmount();
         PopulateGenders();
         LoadCptCodes();
         LoadBillTypes();
         LoadPayers2();
         LoadClients();
         clientList.ShowRequiredMark = true;
         billTypeList.ShowRequiredMark = true;
         // Clients and bill types show a required mark, but payers do not.
         payerList.ShowRequiredMark = false;
         alertButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
      }

      private void SetUpForm()
      {
         quantityButton.Enabled = false;
         payerList.Enabled = false;
         payerList.ExcludeInactive = true;
         clientList.ShowSelectColumn = false;
         billTypeList.ShowSelectColumn = false;
         payerList.ShowSelectColumn = false;
         commandBar.AdvancedClicked += OnBillTypeUnchecked;
         commandBar.PartialStarted += OnBillTypeChecked;
         commandBar.ModeChanged += OnEditorModeChanged;
         diagnosisComboBox.SelectedIndexChanged += OnGenderLeave;
         _BindDataGrid();
         UpdateTotalAmount();
         PopulateGenders();
         LoadCptCodes();
         LoadBillTypes();
         LoadPayers2();
         LoadClients();
         clientList.ShowRequiredMark = true;
         billTypeList.ShowRequiredMark = true;
         payerList.ShowRequiredMark = false;
         alertButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
      }
      #endregion

      #region [ Private Methods ]

      private void UpdateTotalAmount()
      {
         // Counts every permitted diagnosis the service returns, not only the filtered grid rows.
         // A grid limited to 2 ids out of 50 records still shows 50.
         quantityButton.TotalAmount = permittedDiagnosisService.GetAll().Count();
      }

      private void _BindDataGrid(IQueryable<BillingPermittedDiagnosis> queryable)
      {
         // Uses the PassThroughDiagnoses delegate, whereas the other overload uses
         // PassThroughDiagnosisQuery. The editor callback binds filters through a query state that
         // holds this form and the prepared query.
         LoadGrid<BillingPermittedDiagnosis, PermittedDiagnosisDTO>(DelegateCache.Instance.PassThroughDiagnoses, editor => new DiagnosisQueryState { Owner = this, PermittedDiagnoses = queryable }.BindFilters(editor), null, false, true);
         commentsEdit.WithTypeComment(TypeComment.Comment);
         // Comments are loaded before a save and written after it.
         commentsEdit.BeforeSave += (sender, args) => LoadComments();
         commentsEdit.AfterSave += (sender, args) => SaveComments();
      }

      private void _BindDataGrid()
      {
         // The filters combine: diagnosisFilter is applied first, and selectedIds narrows the
         // result further, so a row must pass both.
         var queryable = diagnosisFilter == null
            ? permittedDiagnosisService.GetAllEntities()
            : permittedDiagnosisService.GetAllEntities().Where(diagnosisFilter);
         if (selectedIds != null)
            queryable = queryable.Where(p => selectedIds.Contains(p.Id));
         LoadGrid<BillingPermittedDiagnosis, PermittedDiagnosisDTO>(DelegateCache.Instance.PassThroughDiagnosisQuery, editor => new DiagnosisQueryState { Owner = this, PermittedDiagnoses = queryable }.BindFilters(editor), null, false, true);
         commentsEdit.WithTypeComment(TypeComment.Comment);
         commentsEdit.BeforeSave += (sender, args) => LoadComments();
         commentsEdit.AfterSave += (sender, args) => SaveComments();
      }

      private void SetDiagnosisGroupEnabled(bool enabled)
      {
         diagnosisGroup.Enabled = enabled;
         // Enabling or disabling the group also reloads payers through LoadPayers, not
         // LoadPayers2.
         LoadPayers();
      }

      private void LoadCptCodes()
      {
         // CptCodeEditForm is the entity type for the lookup, and ApplyCodeFilter filters its
         // list.
         cptCodeLookup.SetEntityType(typeof(CptCodeEditForm)).BindList<CptCodeDTO>(ApplyCodeFilter);
         cptCodeLookup.ReloadData();
         // The task is discarded, so setup continues before the asynchronous load finishes.
         _ = cptCodeLookup.LoadDataAsync();
      }

      #endregion [ Private Method ]
   }
}
