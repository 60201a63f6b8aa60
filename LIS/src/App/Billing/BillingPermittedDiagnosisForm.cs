/*
 * Hosts an editor for billing permitted-diagnosis rules. Construction builds the designer controls
 * and keeps an optional row predicate. It then wires the toolbar, grid and comment-button events
 * and fills the gender, CPT code, bill type, payer, client and diagnosis lookups. Before an edit
 * or save is accepted, the details DTO is mapped to the rule DTO and checked by the conflict
 * service. A gender incongruity always blocks the save, while overlapping rules let the user open
 * a second instance of this form limited to the conflicting ids, accept the save, or cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing;

[Area(typeof(LocaleEntry58))]
internal partial class BillingPermittedDiagnosisForm : EntityEditForm
{
	private const string MoreOptionsBarItemName = "barSubItemMoreOptions";

	private const string CopyFromBarItemName = "barSubItemCopyFrom";

	/// <summary>
	/// Set only from the constructor and null for an unfiltered editor; ShowConflictEditor passes a
	/// predicate that matches only conflicting rule ids.
	/// </summary>
	private readonly Expression<Func<BillingPermittedDiagnosisDTO, bool>> filterExpression;

	private IContainer components;

	private LabeledStatusBox _pnlGrids;

	private LabeledStatusBox _pnlDetails;

	private LabeledStatusBox _pnlDefines;

	private ComboBoxEdit diagnosisComboBox;

	private SearchLookUpEditor cptCodeEditor;

	private MaskedTextEditor diagnosisFilter;

	private RepositoryItemComboBox _riGender;

	private ExpressSelectAge _cmbDFrom;

	private ExpressSelectAge _cmbDTo;

	private LookupPanel allPayersFilter;

	private LookupPanel allBillTypesFilter;

	private RelationSelector allClientsFilter;

	private CommentButton codeLookup;

	private SimpleButton _btnCancel;

	private RelationSelector codeList;

	/// <summary>
	/// Field initializers run before the constructor body, so this service already exists when
	/// SetupControls calls LoadCptCodes.
	/// </summary>
	private readonly ICptCodeService cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();

	public BillingPermittedDiagnosisForm(Expression<Func<BillingPermittedDiagnosisDTO, bool>> criteria = null)
	{
		InitializeComponent();
		// Assigned before SetupControls, so the grid loading started there already sees the
		// criteria.
		filterExpression = criteria;
		SetupControls();
	}

	private void FillDetails(BillingPermittedDiagnosisGridDTO entity, IList<int> listIds)
	{
		diagnosisComboBox.SelectedItem = EnumHelper.ValueToString<Gender>(entity.Gender, true);
		cptCodeEditor.SelectedRowId = entity.CptCodeId;
		codeList.SyncSelection(listIds);
	}

	private void SetupControls()
	{
		allPayersFilter.Enabled = false;
		allPayersFilter.ExcludeInactive = true;
		allClientsFilter.ShowLoadingForm = false;
		allBillTypesFilter.ShowSelectColumn = false;
		allPayersFilter.ShowSelectColumn = false;
		// Two handlers are attached to StateChanged and both run on every state change in
		// subscription order: first this lambda, which forwards empty arguments to OnRecordClosed,
		// then OnModeChanged.
		toolbar.StateChanged += (sender, e) => OnRecordClosed(sender, EventArgs.Empty);
		toolbar.Saved += OnRecordOpened;
		toolbar.StateChanged += OnModeChanged;
		diagnosisComboBox.SelectedIndexChanged += EnsureDefaultSelection;
		ConfigureGrid();
		PopulateGenderItems();
		LoadCptCodes();
		LoadBillTypes();
		LoadPayerList();
		LoadClientGlasses();
		LoadDiagnosisControls();
		allClientsFilter.WarningVisible = true;
		allBillTypesFilter.ShowRequiredMark = true;
		allPayersFilter.ShowRequiredMark = false;
		_btnCancel.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
	}

	private void ConfigureGrid()
	{
		// The type arguments are the rule DTO, its details DTO and the grid row DTO, in that
		// order; ConfigureFilters is passed as the callback that configures the editor.
		LoadEntities<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO>(new Action<EntityEditor2<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO>>(ConfigureFilters), null, false, true);
		codeLookup.WithTypeComment(ButtonComments.TypeComment.Comment);
		// Comments are loaded before the button's own save runs, and the permitted diagnosis is
		// saved only after it completes.
		codeLookup.BeforeSave += (sender, e) => LoadComments();
		codeLookup.AfterSave += (sender, e) => SavePermittedDiagnosis();
		grid.SelectionChanged += HandleModeChanged;
	}

	private IEnumerable<BillingPermittedDiagnosisGridDTO> GetSelectedGridRows()
	{
		var gridView = grid.GridView;
		// Maps each selected row handle to its row object and skips anything that is not a grid
		// DTO. ToList takes a snapshot, so later selection changes do not alter the returned rows.
		return gridView.GetSelectedRows().Select((int selectedRow) => gridView.GetRow(selectedRow)).Where((object entity) => entity is BillingPermittedDiagnosisGridDTO).Select((object entity) => (BillingPermittedDiagnosisGridDTO)entity).ToList();
	}

	private void OnDataLoaded(bool isEditing)
	{
		LoadPayersForBillTypes();
	}

	private void LoadPayerList()
	{
		PayerRelation relation = new PayerRelation
		{
			ListIds = new List<int>()
		};
		allPayersFilter.SetSource<PayerDTO, PayerEditorBinder>(relation, ResourceStrings.GetString2(18067), DelegateCache.Instance.SortPayersByCode).Configure<PayerDTO>(DelegateCache.Instance.SortPayersByCodeName);
		allPayersFilter.RefreshLayout();
	}

	private void LoadClientGlasses()
	{
		allClientsFilter.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(new List<int>(), "Clientes", DelegateCache.Instance.SortClientGlasses).InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.BuildClientMap);
		allClientsFilter.ToggleCustomization();
	}

	private void LoadDiagnosisControls()
	{
		codeList.BindLoader<DiagnosisControlDTO, DiagnosisGlassDTO, BillingDiagnosisForm>(new List<int>(), "Diagnósticos", DelegateCache.Instance.BuildDiagnosisGrid).InitializeData<DiagnosisControlDTO, DiagnosisGlassDTO>(DelegateCache.Instance.BuildDiagnosisMap);
		codeList.ToggleCustomization();
	}

	private void PopulateGenderItems()
	{
		// Entries are ordered not specified, female, any, male, and a new record starts on the
		// "any" entry.
		List<string> items = new List<string>
		{
			LIS.Properties.Resources.Gender_NotSpecified,
			LIS.Properties.Resources.Gender_Female,
			LIS.Properties.Resources.Gender_Any,
			LIS.Properties.Resources.Gender_Male
		};
		diagnosisComboBox.Properties.Items.AddRange(items);
		diagnosisComboBox.SelectedItem = LIS.Properties.Resources.Gender_Any;
	}

	/// <summary>
	/// Edit and save validation share CanSavePermittedDiagnosis because the conflict service takes
	/// the rule DTO rather than the details DTO; a failed check sets Cancel to stop the operation.
	/// </summary>
	private void ValidateEntityOnEdit(EntityCancelEventData<BillingPermittedDiagnosisDetailsDTO> eventArgs)
	{
		BillingPermittedDiagnosisDTO args = LISMapper.Instance.Mapper.Map<BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisDTO>(eventArgs.Entity);
		if (!CanSavePermittedDiagnosis(args))
		{
			eventArgs.Cancel = true;
		}
	}

	private void ValidateEntityOnSave(EntityCancelRequestData<BillingPermittedDiagnosisDetailsDTO> eventArgs)
	{
		BillingPermittedDiagnosisDTO args = LISMapper.Instance.Mapper.Map<BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisDTO>(eventArgs.Entity);
		if (!CanSavePermittedDiagnosis(args))
		{
			eventArgs.Cancel = true;
		}
	}

	private bool CanSavePermittedDiagnosis(BillingPermittedDiagnosisDTO rule)
	{
		// A fresh service is created for each check and disposed by the using block when the check
		// returns.
		using (IBillingPermittedDiagnosisServices billingPermittedDiagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingPermittedDiagnosisServices>())
		{
			(IList<int> conflictedIds, IList<int> incongruentIds) = billingPermittedDiagnosisServices.GetConflictedPermittedDiagnosis(rule);
			// With no conflicts and no incongruities, the save goes ahead without any prompt.
			if (!conflictedIds.Any() && !incongruentIds.Any())
			{
				return true;
			}
			// Incongruities are checked before conflicts, so when both lists are non-empty only
			// the gender message is shown and the save is refused.
			if (incongruentIds.Any())
			{
				MessageDialogs.ShowMessage(LIS.Properties.Resources.There_is_an_incongruity_between_the_gender_of_client_and_the_selected_diag, ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
				return false;
			}
			// The dialog has three outcomes. Abort opens the conflicting rules and refuses this
			// save, Retry accepts the save despite the overlap, and Ignore or closing the dialog
			// refuses it. For example, conflicted {4, 9} with no incongruities reaches this
			// prompt, and choosing Retry returns true.
			switch (MessageDialogs.ShowMessage(ResourceStrings.GetString2(348384), ResourceStrings.GetString2(308173), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.Off))
			{
			case DialogResult.Abort:
				ShowConflictEditor(conflictedIds);
				return false;
			case DialogResult.Retry:
				return true;
			default:
				return false;
			}
		}
	}

	private void ShowConflictEditor(IEnumerable<int> iparams)
	{
		// The splash covers construction of the nested form, whose SetupControls loads every
		// lookup. It is closed before ShowDialog, which blocks until the nested form closes.
		SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Information_message, LIS.Properties.Resources.There_is_an_incongruity_between_the_gender_of_client_and_the_selected_diag, false, false, ParentFormState.Locked);
		// The predicate captures iparams and tests membership for each row, so the nested grid
		// shows only the rules whose ids were reported as conflicting.
		BillingPermittedDiagnosisForm billingPermittedDiagnosisForm = new BillingPermittedDiagnosisForm(dto => iparams.Contains(dto.Id));
		SplashHelper.CloseSplash(true);
		billingPermittedDiagnosisForm.ShowDialog(this);
	}
}
