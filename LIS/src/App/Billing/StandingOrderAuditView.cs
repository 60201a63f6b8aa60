/*
 * Builds an audit trail window for standing orders: a filter editor, a grid of audit entries and a
 * toolbar of actions on the selected rows. InitializeComponents hands ConfigureEditor to
 * LoadEntities, and ConfigureEditor registers ConfigureGrid to run once the grid is loaded, so
 * column and toolbar setup happen only after that point. The filter controls (action types, date
 * range, employee, patients) are bound to details fields, while an optional externalFilter further
 * limits the grid's source rows. Toolbar handlers read the selected grid rows and open change
 * logs, the patient's orders, or the cases and documents of the standing orders behind those rows.
 * Button enabling is recomputed from the selection in UpdateButtonStates, using the item names
 * declared here.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Audit.StandingOrders;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
	internal class StandingOrderAuditView : AuditTrailForm
	{
		/// <summary>
		/// Optional source restriction, null unless a constructor received one; ConfigureGrid
		/// passes it unchanged to WithSourceFilter.
		/// </summary>
		private readonly Expression<Func<StandingOrderAuditEntryDTO, bool>> externalFilter;

		/// <summary>
		/// Names of the case submenu's last two items; UpdateButtonStates enables both of them
		/// together whenever at least one row is selected.
		/// </summary>
		protected const string DocumentsItemName = "barItemEntityDocuments";
		protected const string CasesItemName = "barItemEntityCases";

		/// <summary>
		/// Names of this view's toolbar items, so the items can be found again by name to show,
		/// hide or enable them.
		/// </summary>
		private static class KnownBarButtonNames
		{
			public const string View = "barItemView";
			public const string View_Documents = "barItemViewDocuments";
			public const string View_All_Sent = "barItemViewAllSent";
			public const string Delete = "barItemDelete";
		}

		/// <summary>
		/// Names of toolbar items that UpdateButtonStates does not switch itself: the change log
		/// button and the case submenu parent.
		/// </summary>
		private static class BarButtonNames
		{
			public const string LIS_View_Log = "barItemViewLog";
			public const string LIS_Button_CASE = "barItemCase";
		}
		private IContainer components;

		public StandingOrderAuditView(Expression<Func<StandingOrderAuditEntryDTO, bool>> externalFilter = null)
		{
			// Stored before InitializeComponents runs, because the grid setup reached from there
			// reads this field.
			this.externalFilter = externalFilter;

			InitializeComponents();
		}

		/// <summary>
		/// Shows only the audit entries of the given standing orders.
		/// </summary>
		public StandingOrderAuditView(List<int> standingOrderIds) : this(entry => standingOrderIds.Contains(entry.StandingOrderId))
		{
		}

		/// <summary>
		/// Window title, taken from resources.
		/// </summary>
		public override string Text => Resources.StandingOrderAuditMenuCaption;

		/// <summary>
		/// Caption for a row's entry, built from its date (converted to local time,
		/// year-month-day), user name, test name and the patient's last and first name;
		/// ConfigureGrid uses it for the Entry column.
		/// </summary>
		private string BarItemChildrenCaption(StandingOrderAuditEntryGrid entity)
		{
			return $"{Resources.LIS_Audit_StandingOrderAuditEntry} [{entity.DateTime.ToLocalTime():yyyy-MM-dd}] / [{entity.UserName}] / [{entity.TestName}] - {entity.LastName} {entity.FirstName}";
		}

		private void InitializeComponents()
		{
			// Loads the three entity shapes (DTO, filter details, grid row) and has
			// ConfigureEditor set up the filter editor; the grid's own setup follows later through
			// AddGridLoaded.
			LoadEntities<StandingOrderAuditEntryDTO, StandingOrderAuditEntryDetails, StandingOrderAuditEntryGrid>(ConfigureEditor, null, false, true);

			// Each selection change goes through OnGridSelectionChanged, so button states follow
			// the selected rows.
			grid.SelectionChanged += OnGridSelectionChanged;
			// The Delete item is visible only when UserAuthenticator reports an anonymous user; in
			// every other case it is hidden.
			grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
										new string[] { KnownBarButtonNames.Delete });
		}

		private void ConfigureEditor(EntityEditor2<StandingOrderAuditEntryDTO, StandingOrderAuditEntryDetails, StandingOrderAuditEntryGrid> editor)
		{
			// Each filter control feeds one details field. Checked combo values are cast to
			// ActionType. Date editors are converted to UTC, and an empty editor becomes
			// DateTimeSqlRange.MinValue. The employee lookup gives the employee's Username, or an
			// empty string when no EmployeeDto is current. The case selector's checked ids filter
			// PatientId.
			editor
				.BindEach(details => details.Type, actionTypeCombo,
					combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
				.BindRange(details => details.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor,
					selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
				.BindControl(details => details.UserName, employeeLookup,
					lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty, null)
				.BindEach(details => details.PatientId, caseSelector, selector => selector.CheckedIds)
				.AddGridLoaded(ConfigureGrid);
		}

		private void ConfigureGrid(EntityGridController<StandingOrderAuditEntryDTO, StandingOrderAuditEntryGrid> controller)
		{
			// Sorts the Entry column descending and shows dates in local time. It also adds the
			// toolbar: View, Log, a case submenu of four items, and Delete. The names given to the
			// items here must match the names UpdateButtonStates and InitializeComponents look up.
			controller
				.WithSourceFilter(externalFilter)
				.AddColumn(row => row.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, BarItemChildrenCaption, false, Priority2.None, null, false)
				.SetGridStatus(ExpressionHelper.GetExpressionPath<StandingOrderAuditEntryGrid, string>(row => row.Entry), 0)
				.AddColumn(row => row.DateTime, column => column.WithCaption(ResourceStrings.GetString2(395433)), null,
					date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false)
				.AddColumn(row => row.UserName, column => column.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.Type, column => column.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.TestCode, column => column.WithCaption(ResourceStrings.GetString2(172419)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.TestName, column => column.WithCaption(ResourceStrings.GetString2(6776)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
				.AddColumn(row => row.BirthDate, column => column.WithDisplayFormat("yyyy-MM-dd"), null, null, null, false, Priority2.None, null, false)
				.AddBarItem(new LISBarItem()
				{
					Name = KnownBarButtonNames.View,
					Caption = Resources.Grid_ButtonCaption_View,
					Image = Resources.edit_oclimg16,
					ClickEvent = OnEditClick
				})
				.AddBarItem(new LISBarItem
				{
					Name = BarButtonNames.LIS_View_Log,
					Caption = Resources.Grid_ButtonCaption_Log,
					Image = Resources.info_icon_16,
					ClickEvent = OnViewChangesClick
				})
				.AddBarItem(new LISBarItem()
				{
					Name = BarButtonNames.LIS_Button_CASE,
					Caption = ResourceStrings.GetString2(186313),
					Children = new List<LISBarItem>()
					{
						new LISBarItem
						{
							// The first item of the case submenu; BeginGroup draws a separator
							// above it, and the third item starts a second group the same way.
							Name = KnownBarButtonNames.View_Documents,
							Caption = Resources.PatientResult_Button_SummarizeDocuments,
							ClickEvent = OnManageDocumentsClick,
							BeginGroup = true
						},
						new LISBarItem
						{
							Name = KnownBarButtonNames.View_All_Sent,
							Caption = ResourceStrings.GetString2(15981),
							Image = Resources.Cases,
							ClickEvent = OnManageCasesClick
						},
						new LISBarItem
						{
							Name = DocumentsItemName,
							Caption = Resources.LIS_Grid_Documents_of_CaseEntry,
							ClickEvent = OpenStandingOrderDocumentsAsync,
							BeginGroup = true
						},
						new LISBarItem
						{
							Name = CasesItemName,
							Caption = Resources.LIS_Grid_Case_of_StandingOrderAudit,
							ClickEvent = OpenStandingOrderCasesAsync
						}
					}
				})
				.AddBarItem(new LISBarItem()
				{
					Name = KnownBarButtonNames.Delete,
					Caption = Resources.Grid_ButtonCaption_Delete,
					Image = Resources.remove,
					ClickEvent = OnRemoveClick
				});
		}

		// State of buttons shall depend on number of selected rows in grid - 'view' may be pressed
		// only if exactly one row is selected, the entity items may be pressed if at least one row
		// is selected.
		protected override void UpdateButtonStates()
		{
			// Without a grid view there are no selected rows to count, so the states are left as
			// they are.
			if (!grid.HasGridView)
				return;

			// View needs exactly one selected row, so opening the patient's orders works with a
			// single patient.
			grid.ApplyColumnFilter(grid.SelectedRowHandles.Count() == 1 && grid.HasSelectedRows2(false),
									new string[] { KnownBarButtonNames.View });
			grid.ApplyColumnFilter(grid.SelectedRowHandles.Any() && grid.HasSelectedRows2(false),
									new string[] { DocumentsItemName, CasesItemName });

			base.UpdateButtonStates();
		}

		/// <summary>
		/// Sets up the patient selector used as the case filter. It starts with no preselected ids,
		/// shows patient code and name columns, and hides its check panel and warning.
		/// </summary>
		protected override void InitializeData()
		{
			caseSelector
				.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050),
					query => query
						.OrderBy(AddPatientColumns, ColumnSortOrder.Descending)
						.ThenOrderBy(AddPatientColumns, ColumnSortOrder.Descending))
				.InitializeData<PatientDTO, PatientModel2>(binder => binder
					.AddColumn(patient => patient.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null)
					.AddColumn(patient => patient.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null));

			caseSelector.ToggleCustomization();
			caseSelector.CheckPanelVisible = false;
			caseSelector.WarningVisible = false;
		}

		/// <summary>
		/// Adds the patient columns (code, last name, first name, birth date in year-month-day,
		/// status) that the selector's query is ordered by.
		/// </summary>
		private static void AddPatientColumns(GridColumnConfigurator<PatientModel2> configurator)
		{
			configurator
				.AddEditableColumn(patient => patient.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
				.AddEditableColumn(patient => patient.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
				.AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
				.AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat("yyyy-MM-dd"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
				.AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
		}

		// Items of Audit - view the changes of the selected entries
		protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
		{
			// Without a selected row the user is told so, and nothing is loaded.
			if (!grid.HasSelectedRows2(false))
			{
				MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
				return;
			}

			var auditIds = GetSelectedAuditIds();

			if (!auditIds.Any())
				return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);

			// Loads change entries once per audit id, since Distinct drops duplicate ids from the
			// selection.
			var loadTask = ChangeEntryEditor<StandingOrderChangeEntryDTO>.LoadEntriesAsync(auditIds.Distinct());
			try
			{
				// Awaited inside try so the splash is closed before any load error is rethrown;
				// the later await of the same finished task just returns its result.
				await loadTask;
			}
			catch
			{
				SplashHelper.CloseSplash(true);
				throw;
			}
			// The editor is disposed when the method ends, after its dialog has closed.
			using var editor = await loadTask;

			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowDialogTracked(editor, this);

			// When the dialog reports changes, the grid is shown again to reflect them.
			if (editor.Updated) grid.ShowReportPreview();
		}

		protected override async void OnEditClick(object sender, ItemClickEventArgs e)
		{
			// Takes the first selected handle, which may be a group row when the grid is grouped.
			var rowHandle = grid.SelectedRowHandles.FirstOrDefault();
			int patientId;

			if (grid.GridView.IsGroupRow(rowHandle))
			{
				var rows = new ArrayList();
				// A group row carries no entity, so its data rows are collected, and the patient
				// comes from the first one when it is a proxy wrapping a
				// StandingOrderAuditEntryGrid; otherwise patientId stays 0.
				grid.CollectGroupDataRows(grid.GridView, rowHandle, rows);

				patientId = rows.Count > 0
					&& rows[0] is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy
					&& proxy.OriginalRow is StandingOrderAuditEntryGrid entry
						? entry.PatientId
						: 0;
			}
			else
			{
				// For ordinary rows the first distinct patient id is used; for selected rows with
				// patient ids 7, 7 and 9 this gives 7, and with nothing selected it gives 0.
				patientId = grid.GetSelectedEntities<StandingOrderAuditEntryGrid>().Select(entry => entry.PatientId).Distinct().FirstOrDefault();
			}

			// A patient id of 0 means no patient could be found, so no form is opened.
			if (patientId == 0)
				return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395274), false, false, ParentFormState.Locked);

			SelectPatientForm createdForm;
			try
			{
				// Only creating the form is wrapped, so the splash is closed before a creation
				// error is rethrown.
				createdForm = await SelectPatientForm.CreateAsync();
			}
			catch
			{
				SplashHelper.CloseSplash(true);
				throw;
			}
			using var form = createdForm;

			SplashHelper.CloseSplash(true);

			// Loads the patient's orders into the form before it is shown as a dialog.
			await form.InitializeOrdersAsync(patientId);

			WinFormsHelpers.ShowDialogTracked(form, this);

			if (form.Updated) grid.ShowReportPreview();
		}

		// View all relevant cases
		protected async void OpenStandingOrderCasesAsync(object sender, ItemClickEventArgs e)
		{
			if (!grid.HasSelectedRows2(false))
			{
				MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
				return;
			}

			// Selected audit entries, read as grid rows so their standing order ids can be taken.
			var entries = GetAuditEntries().Cast<StandingOrderAuditEntryGrid>().ToList();

			if (!entries.Any())
				return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			try
			{
				// Each standing order id is sent once, however many selected entries share it.
				await CaseHelper.SelectStandingOrderCases(this, entries.Select(entry => entry.StandingOrderId).Distinct().ToArray());
			}
			finally
			{
				// Runs on success and on failure, so the splash never stays open after the case
				// selection ends.
				SplashHelper.CloseSplash(true);
			}
		}

		// View all documents of the selected standing orders
		protected async void OpenStandingOrderDocumentsAsync(object sender, ItemClickEventArgs e)
		{
			if (!grid.HasSelectedRows2(false))
			{
				MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
				return;
			}

			var entries = GetAuditEntries().Cast<StandingOrderAuditEntryGrid>().ToList();

			if (!entries.Any())
				return;

			// Distinct ids, so documents of a standing order are requested once even when several
			// selected entries belong to it.
			var standingOrderIds = entries.Select(entry => entry.StandingOrderId).Distinct().ToList();

			if (!standingOrderIds.Any())
				return;

			// Unlike the cases action, this one shows no splash while the documents are selected.
			await ExpressDocumentHelper.SelectStandingOrderDocuments(standingOrderIds, this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Owned resources are released only on an explicit dispose: the component
				// container if present, then the employee service, and then the base form.
				components?.Dispose();
				((IDisposable)EmployeeService)?.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
