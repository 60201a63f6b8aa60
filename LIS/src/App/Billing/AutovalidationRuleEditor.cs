/*
 * Edits autovalidation rules in a grid form. The constructor resolves the provider service, fills
 * the result-type combo and sets up the test, client, patient and physician pickers. Subclasses
 * supply the rule query, projection, test filter and result types through virtual hooks, which are
 * null or empty here. InitializeRule builds a binder from those hooks and loads the grid with it.
 * LoadRule copies a DTO into the controls and SaveRule copies code, name and result type back into
 * an entity, while a veto handler cancels when the duplicate-code lookup finds any id.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors;
    using LIS.Express.Controls;
    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Physicians;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
    using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Extensions;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using LIS.Properties;

    [Area(typeof(LocaleEntry26))]
    internal partial class AutovalidationRuleEditor : GridForm
    {
        /// <summary>
        /// Resolved once in the constructor from the global service registry; it stays null when
        /// the designer creates the form, because the constructor returns before the lookup.
        /// </summary>
        protected readonly IProviderService ProviderService;

        private System.ComponentModel.IContainer components;
        private LabeledStatusBox ruleValidating;
        private LabeledStatusBox ruleValidated;
        private LabeledStatusBox ruleSaving;
        private GroupControl criteriaGroup;
        protected TextEdit codeEdit;
        protected TextEdit nameEdit;
        protected RelationSelector physiciansPicker;
        protected RelationSelector patientsPicker;
        protected RelationSelector clientsPicker;
        protected LookupPanel testsPicker;
        protected CommentButton commentsCollector;
        protected ComboBoxEdit resultTypeCombo;
        protected CheckEdit actionFlag8Check;
        protected CheckEdit actionFlag4Check;
        protected CheckEdit actionFlag2Check;
        protected GroupControl testsGroup;
        private GroupControl actionsGroup;

        public AutovalidationRuleEditor()
        {
            InitializeComponent();

            // The designer builds the form without a running environment, so the service lookup
            // and all control setup below are skipped there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            // Result types must be in the combo before any LoadRule call, since LoadRule picks its
            // selection from these entries.
            SetupResultTypes();
            SetupControls();

            var temp = commentsCollector.WithTypeComment(ButtonComments.TypeComment.Comment);
        }

        /// <summary>
        /// The binder's query and projection come from the subclass hooks, and the grid receives
        /// the binder's Bind as its data callback. With the base hooks, both query and projection
        /// are null.
        /// </summary>
        protected virtual void InitializeRule<TEntity, TDto>() where TEntity : AutovalidationRule where TDto : AutovalidationRuleDTO
        {
            var binder = new AutovalidationRuleBinder<TEntity, TDto>();
            binder.Owner = this;
            binder.Query = GetRuleQuery<TEntity>();
            binder.Projection = GetRuleProjection<TEntity, TDto>();

            LoadGrid<TEntity, TDto>(DelegateCache<TEntity, TDto>.Instance.PassThroughQuery, binder.Bind, null, false, true);

            reportGrid.PrintRequested += OnDataError;
        }

        /// <summary>
        /// Cancel takes the duplicate check's result, so the veto holds only when the lookup
        /// returned at least one id for this code.
        /// </summary>
        protected virtual void OnRuleValidating<TEntity>(EntityVetoEventArgs<TEntity> args) where TEntity : AutovalidationRule
        {
            args.Cancel = IsCodeDuplicate(args.Entity.Code);
        }

        private bool IsCodeDuplicate(string code)
        {
            // Waiting on the task blocks the calling thread until the background lookup ends,
            // which keeps the check synchronous inside the veto handler. The alert, with the
            // form's caption formatted into the resource text, appears only on the duplicate path.
            if (FindRuleCodeIds(code).GetAwaiter().GetResult().Any())
            {
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.DuplicateCodeAlert, this.Text), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return true;
            }

            return false;
        }

        private Task<List<int>> FindRuleCodeIds(string code)
        {
            // Each call creates a new finder carrying only the code and runs its lookup on a
            // thread-pool thread.
            return Task.Run<List<int>>(new DuplicateCodeFinder { Code = code }.GetDuplicateCodes2);
        }

        /// <summary>
        /// Each defined action flag present in the value goes on its own line, so a combined value
        /// such as 2 plus 8 yields two lines. If the enum defines a zero member, HasFlag reports it
        /// as set for every input.
        /// </summary>
        private string DescribeActions(AutovalidationAction action) => string.Join(Environment.NewLine, Enum.GetValues(typeof(AutovalidationAction)).Cast<AutovalidationAction>().Where(p => action.HasFlag(p)));

        private void SetupControls()
        {
            SetupTestsPicker();
            SetupClientsPicker();
            SetupPatientsPicker();
            SetupPhysiciansPicker();
        }

        private void SetupTestsPicker()
        {
            // The picker starts with an empty id list and the subclass test filter; the base
            // filter is null.
            var query = new ActiveOrderEntryQuery { ListIds = new List<int>(), ActiveFilter = GetTestFilter() };

            testsPicker.SetSource<TestItem, TestDetailsForm>(query, Resources.DontApplyToTests, FilterDelegates.Instance.SortByCode)
                .Configure<TestItem>(FilterDelegates.Instance.BuildCodeNameSort);

            testsPicker.RefreshLayout();
            testsPicker.Enabled = true;
            testsPicker.ShowRequiredMark = false;
            testsPicker.ShowCheckPanel = false;
            testsPicker.SelectionChanged += OnRuleSaved;
        }

        /// <summary>
        /// The base constructor calls this through SetupTestsPicker, so an override runs before the
        /// subclass constructor body and cannot rely on fields that body sets.
        /// </summary>
        protected virtual Expression<Func<TestDTO, bool>> GetTestFilter()
        {
            return null;
        }

        /// <summary>
        /// The rules of the editor's kind (standard, toxicology, microbiology): each editor reads
        /// them through its own service; InitializeRule hands them to the grid.
        /// </summary>
        protected virtual IQueryable<TEntity> GetRuleQuery<TEntity>() where TEntity : AutovalidationRule
        {
            return null;
        }

        /// <summary>
        /// Turns the rule query into grid rows; the binder receives whatever this returns, null in
        /// the base class.
        /// </summary>
        protected virtual Func<IQueryable<TEntity>, IQueryable<TDto>> GetRuleProjection<TEntity, TDto>() where TEntity : AutovalidationRule where TDto : AutovalidationRuleDTO
        {
            return null;
        }

        private void SetupClientsPicker()
        {
            // The picker starts with no preselected ids; LoadRule fills the selection later from a
            // loaded rule.
            clientsPicker.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), Resources.DontApplyToClients, FilterDelegates.Instance.SortClientDtos)
                .InitializeData<ClientDTO, ClientGlassDTO>(FilterDelegates.Instance.SortClientDtoCodeName);

            clientsPicker.ToggleCustomization();
            clientsPicker.Enabled = true;
            clientsPicker.CheckPanelVisible = false;
            clientsPicker.WarningVisible = false;
        }

        private void SetupPatientsPicker()
        {
            patientsPicker.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), Resources.DontApplyToPatients, FilterDelegates.Instance.SortPatientDtos)
                .InitializeData<PatientDTO, PatientModel2>(FilterDelegates.Instance.AddPatientOrdering);

            patientsPicker.ToggleCustomization();
            patientsPicker.Enabled = true;
            patientsPicker.CheckPanelVisible = false;
            patientsPicker.WarningVisible = false;
        }

        private void SetupPhysiciansPicker()
        {
            physiciansPicker.BindLoader<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(Enumerable.Empty<int>(), Resources.DontApplyToPhysicians, FilterDelegates.Instance.SortPhysiciansByNpi)
                .InitializeData<PhysicianDTO, PhysicianGlassDTO>(FilterDelegates.Instance.SortPhysicianDtos);

            physiciansPicker.ToggleCustomization();
            physiciansPicker.Enabled = true;
            physiciansPicker.WarningVisible = false;
            physiciansPicker.CheckPanelVisible = false;
        }

        private void SetupResultTypes()
        {
            // Typed text is upper-cased as it is entered.
            resultTypeCombo.Properties.CharacterCasing = CharacterCasing.Upper;

            resultTypeCombo.Properties.Items.AddRange(ResultTypes.Select(FilterDelegates.Instance.WrapResultType).ToList());
        }

        protected virtual TestType TestType => (TestType)511;

        /// <summary>
        /// SetupResultTypes reads this from the base constructor, so an override runs before the
        /// subclass constructor body. The base returns no types, which leaves the combo empty.
        /// </summary>
        protected virtual IEnumerable<ResultType> ResultTypes => Enumerable.Empty<ResultType>();

        protected virtual void LoadRule(AutovalidationRuleDTO autovalidationRule)
        {
            codeEdit.Text = autovalidationRule.Code;
            nameEdit.Text = autovalidationRule.Name;
            // Single needs exactly one combo entry whose value equals the rule's result type. With
            // no match, as with an empty combo, or with several matches, it throws
            // InvalidOperationException.
            resultTypeCombo.SelectedItem = resultTypeCombo.Properties.Items.Cast<ResultTypeWrapper2>().Single(p => p.Value == autovalidationRule.ResultType);
            // Each checkbox mirrors one bit of the action value: a value of 10 (8 plus 2) checks
            // this box and the next one, and leaves the third unchecked.
            actionFlag8Check.Checked = autovalidationRule.AutovalidationAction.HasFlag((AutovalidationAction)8);
            actionFlag2Check.Checked = autovalidationRule.AutovalidationAction.HasFlag((AutovalidationAction)2);
            actionFlag4Check.Checked = autovalidationRule.AutovalidationAction.HasFlag((AutovalidationAction)4);
            commentsCollector.AddComment(autovalidationRule.Comments);

            // Empty lists skip the picker calls, so each picker keeps whatever selection it
            // already held.
            if (autovalidationRule.Tests.Any())
                testsPicker.SetSelectedIds(autovalidationRule.Tests);

            if (autovalidationRule.Clients.Any())
                clientsPicker.SyncSelection(autovalidationRule.Clients);

            if (autovalidationRule.Patients.Any())
                patientsPicker.SyncSelection(autovalidationRule.Patients);

            if (autovalidationRule.Physicians.Any())
                physiciansPicker.SyncSelection(autovalidationRule.Physicians);
        }

        /// <summary>
        /// Only code, name and result type are written here, with code and name trimmed of
        /// surrounding whitespace; overrides write the remaining fields.
        /// </summary>
        protected virtual void SaveRule(AutovalidationRule autovalidationRule, bool confirmed)
        {
            autovalidationRule.Code = codeEdit.Text.Trim();
            autovalidationRule.Name = nameEdit.Text.Trim();
            // With no selection, the cast yields null and reading Value throws
            // NullReferenceException.
            autovalidationRule.ResultType = ((ResultTypeWrapper2)resultTypeCombo.SelectedItem).Value;
        }
    }
}
