/*
 * Shows a filterable, read-only grid of test audit entries and lets the user open the affected
 * tests or the change history behind the selected entries. The constructor stores an optional
 * source filter and calls InitializePage, which loads the entity editor through ConfigureEditor;
 * ConfigureEditor ties the filter controls to entry fields and hooks ConfigureGrid to run when the
 * grid loads. ConfigureGrid applies the source filter, defines the columns and adds the bar items,
 * whose handlers (OnEditClick, OnViewChangesClick and inherited ones) read the current grid
 * selection. Both dialog handlers call ShowReportPreview on the grid after the dialog reports
 * Updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.Tests;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel;

namespace App.Billing
{
	/// <summary>
	/// Audit trail page for test entries, built on the shared AuditTrailForm layout and its grid,
	/// filter controls and case selector.
	/// </summary>
	internal class AuditEntryPage : AuditTrailForm
	{
		/// <summary>
		/// Optional predicate that limits which audit entries are loaded; it is null when the page
		/// is created without one and is handed as is to WithSourceFilter in ConfigureGrid.
		/// </summary>
		private readonly Expression<Func<TestAuditEntryDTO, bool>> sourceFilter;

		/// <summary>
		/// Designer component container, disposed in Dispose when the page is disposed.
		/// </summary>
		private IContainer components;

		public AuditEntryPage(Expression<Func<TestAuditEntryDTO, bool>> sourceFilter = null)
		{
			// Assigned before InitializePage runs so that any grid configuration reading
			// sourceFilter sees the caller's value.
			this.sourceFilter = sourceFilter;
			this.InitializePage();
		}

		public override string Text
		{
			get
			{
				return ResourceStrings.GetString2(301288);
			}
		}

		/// <summary>
		/// Builds the text for an entry from resource-supplied separators, the entry time converted
		/// from UTC to local time, the user name and the test code, concatenated in that order.
		/// </summary>
		private string GetEntryGroupText(TestAuditEntryGrid entry)
		{
			return string.Concat(new string[]
			{
				ResourceStrings.GetString2(186168),
				entry.DateTime.ToLocalTime().ToString(ResourceStrings.GetString2(13978)),
				ResourceStrings.GetString2(186189),
				entry.UserName,
				ResourceStrings.GetString2(186214),
				entry.Code
			});
		}

		/// <summary>
		/// Loads the editor, subscribes to selection changes and sets the visibility of the remove
		/// bar item; ConfigureEditor runs as part of LoadEntities.
		/// </summary>
		private void InitializePage()
		{
			this.LoadEntities<TestAuditEntryDTO, TestAuditEntryDetails, TestAuditEntryGrid>(new Action<EntityEditor2<TestAuditEntryDTO, TestAuditEntryDetails, TestAuditEntryGrid>>(this.ConfigureEditor), null, false, true);
			this.grid.SelectionChanged += this.OnGridSelectionChanged;
			GridExportPanel panel = this.grid;
			BarItemVisibility visibility;
			// Visibility is chosen from UserAuthenticator.IsAnonymousUser and applied only to the
			// bar item named like the remove item added in ConfigureGrid.
			if (!UserAuthenticator.IsAnonymousUser)
			{
				visibility = BarItemVisibility.Never;
			}
			else
			{
				visibility = BarItemVisibility.Always;
			}
			panel.ApplyBarItemVisibility(visibility, new string[]
			{
				ResourceStrings.GetString2(159656)
			});
		}

		/// <summary>
		/// Collects the test ids behind the selection and opens TestDetailsForm restricted to those
		/// tests.
		/// </summary>
		protected override void OnEditClick(object sender, ItemClickEventArgs e)
		{
			List<int> selectedIds = new List<int>();
			// Group rows carry no entity of their own, so their child data rows are gathered
			// through CollectGroupDataRows.
			foreach (int rowHandle in this.grid.SelectedRowHandles.ToList<int>())
			{
				if (this.grid.GridView.IsGroupRow(rowHandle))
				{
					ArrayList rows = new ArrayList();
					this.grid.CollectGroupDataRows(this.grid.GridView, rowHandle, rows);
					foreach (object row in rows)
					{
						// In async grid mode rows arrive wrapped in a thread-safe proxy, so the
						// real TestAuditEntryGrid is read from OriginalRow; rows of any other
						// shape are skipped.
						ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy = row as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
						if (proxy != null)
						{
							TestAuditEntryGrid testAuditEntryGrid = proxy.OriginalRow as TestAuditEntryGrid;
							if (testAuditEntryGrid != null)
							{
								selectedIds.Add(testAuditEntryGrid.TestId);
							}
						}
					}
				}
			}
			// Data rows selected directly are added next, which can repeat ids already taken from
			// their group.
			selectedIds.AddRange((from entry in this.grid.GetSelectedEntities<TestAuditEntryGrid>()
				select entry.TestId).ToList<int>());
			// Nothing is opened when neither group rows nor data rows yield an id.
			if (!selectedIds.Any<int>())
			{
				return;
			}
			// Several audit entries can refer to the same test, so ids are de-duplicated; for
			// example 5, 5, 7 becomes 5, 7.
			selectedIds = selectedIds.Distinct<int>().ToList<int>();
			// The splash stays up while TestDetailsForm is constructed and is closed just before
			// the dialog is shown.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(301327), false, false, ParentFormState.Locked);
			// The form receives a predicate that keeps only tests whose Id is in the collected
			// list.
			using (TestDetailsForm testDetailsForm = new TestDetailsForm((TestWithoutRelationsDTO test) => selectedIds.Contains(test.Id)))
			{
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(testDetailsForm, this);
				if (testDetailsForm.Updated)
				{
					this.grid.ShowReportPreview();
				}
			}
		}

		/// <summary>
		/// Refreshes bar item state from the current selection whenever the page asks for it.
		/// </summary>
		protected override void UpdateButtonStates()
		{
			// Before the grid view exists there is no selection to read, so the update is skipped,
			// including the base update.
			if (!this.grid.HasGridView)
			{
				return;
			}
			// The flag is true only when there are selected row handles and
			// HasSelectedRows2(false) also reports a selection; it is applied to the item named
			// like the edit item.
			this.grid.ApplyColumnFilter(this.grid.SelectedRowHandles.Any<int>() && this.grid.HasSelectedRows2(false), new string[]
			{
				ResourceStrings.GetString2(160530)
			});
			base.UpdateButtonStates();
		}

		protected override void InitializeData()
		{
			// Binds the case selector to tests with no preselected ids, sorting by code, name and
			// status descending, then the same three columns again descending.
			this.caseSelector.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), delegate(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
			{
				query.OrderBy(delegate(GridColumnConfigurator<TestSummary> configurator)
				{
					configurator.AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false).AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false).AddEditableColumn<string>(test => test.StatusFormatted, delegate(GridColumnBuilder2<TestSummary, string> column)
					{
						column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
					}, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				}, ColumnSortOrder.Descending).ThenOrderBy(delegate(GridColumnConfigurator<TestSummary> configurator)
				{
					configurator.AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false).AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false).AddEditableColumn<string>(test => test.StatusFormatted, delegate(GridColumnBuilder2<TestSummary, string> column)
					{
						column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
					}, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				}, ColumnSortOrder.Descending);
			}).InitializeData<TestWithoutRelationsDTO, TestSummary>(delegate(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
			{
				// The selector's list shows only the code and name columns.
				binder.AddColumn<string>(test => test.Code, null, null, null, null).AddColumn<string>(test => test.Name, null, null, null, null);
			});
			// After binding, the selector is switched to its check mode with warning and check
			// panel hidden so it serves purely as a filter.
			this.caseSelector.ToggleCustomization();
			this.caseSelector.CheckText = ResourceStrings.GetString2(18281);
			caseSelector.Enabled = true;
			this.caseSelector.WarningVisible = false;
			this.caseSelector.CheckPanelVisible = false;
		}

		/// <summary>
		/// Opens the change history for the selected audit entries in ChangeEntryEditor; being
		/// async void, any exception is rethrown on the UI context.
		/// </summary>
		protected override async void OnViewChangesClick(object sender, ItemClickEventArgs e)
		{
			// Without a selected row the user gets a message instead of an empty editor.
			if (!this.grid.HasSelectedRows2(false))
			{
				MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
				return;
			}
			List<int> source = this.GetSelectedAuditIds();
			if (!source.Any<int>())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
			// Repeated audit ids are removed before loading, so each entry is requested once.
			var loadTask = ChangeEntryEditor<TestChangeEntryDTO>.LoadEntriesAsync(source.Distinct<int>());
			try
			{
				// The first await only surfaces a load failure so the splash can be closed before
				// the exception propagates; otherwise it would stay over a locked parent form.
				await loadTask;
			}
			catch
			{
				SplashHelper.CloseSplash(true);
				throw;
			}
			// Awaiting the already completed task again just yields its result, so the entries are
			// not loaded twice; the using block disposes the editor after the dialog closes.
			using (ChangeEntryEditor<TestChangeEntryDTO> changeEntryEditor = await loadTask)
			{
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(changeEntryEditor, this);
				if (changeEntryEditor.Updated)
				{
					this.grid.ShowReportPreview();
				}
			}
		}

		/// <summary>
		/// Releases the designer components and the employee service only on explicit disposal,
		/// then lets the base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.components?.Dispose();
				((IDisposable)this.EmployeeService)?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Connects each filter control to a field of the audit entry details so the editor can
		/// build the query from the control values.
		/// </summary>
		private void ConfigureEditor(EntityEditor2<TestAuditEntryDTO, TestAuditEntryDetails, TestAuditEntryGrid> editor)
		{
			// Checked combo values are cast to ActionType, giving one accepted value per checked
			// item.
			editor.BindEach<ActionType, CheckedComboBoxEdit>((TestAuditEntryDetails details) => details.Type, this.actionTypeCombo, (CheckedComboBoxEdit combo) => combo.Properties.Items.GetCheckedValues().ConvertAll<ActionType>((object value) => (ActionType)value)).BindRange<DateTime, DateTimeSelector>((TestAuditEntryDetails details) => details.DateTime, this.dateRangeFilter.StartEditor, this.dateRangeFilter.EndEditor, delegate(DateTimeSelector selector)
			{
				DateTime? value = selector.Value;
				// An empty date editor maps to DateTimeSqlRange.MinValue rather than null, leaving
				// that side of the range open.
				if (value == null)
				{
					return DateTimeSqlRange.MinValue;
				}
				// Entry times are stored in UTC, as the local conversion in ConfigureGrid shows,
				// so the picked local time is converted before comparing.
				return value.GetValueOrDefault().ToUniversalTime();
			}, "", "").BindControl<string, SearchLookUpControl>((TestAuditEntryDetails details) => details.UserName, this.employeeLookup, delegate(SearchLookUpControl lookup)
			{
				EmployeeDto employeeDto = lookup.CurrentDataObject as EmployeeDto;
				// When no employee is chosen the filter value is an empty string.
				if (employeeDto == null)
				{
					return string.Empty;
				}
				return employeeDto.Username;
			}, (Func<SearchLookUpControl, bool>)null).BindEach<int, RelationSelector>((TestAuditEntryDetails details) => details.TestId, this.caseSelector, (RelationSelector selector) => selector.CheckedIds).AddGridLoaded(new Action<EntityGridController<TestAuditEntryDTO, TestAuditEntryGrid>>(this.ConfigureGrid));
		}

		/// <summary>
		/// Applies the source filter, then defines the grid columns and bar items once the grid has
		/// loaded.
		/// </summary>
		private void ConfigureGrid(EntityGridController<TestAuditEntryDTO, TestAuditEntryGrid> controller)
		{
			// The Entry column is sorted descending, uses GetEntryGroupText as its row-to-text
			// function and is registered with SetGridStatus at index 0.
			controller.WithSourceFilter(this.sourceFilter).AddColumn<string>((TestAuditEntryGrid entry) => entry.Entry, delegate(GridColumnBuilder2<TestAuditEntryGrid, string> column)
			{
				column.WithSortOrder(ColumnSortOrder.Descending);
			}, null, null, new Func<TestAuditEntryGrid, string>(this.GetEntryGroupText), false, Priority2.None, null, false).SetGridStatus(ExpressionHelper.GetExpressionPath<TestAuditEntryGrid, string>((TestAuditEntryGrid entry) => entry.Entry), 0).AddColumn<DateTime>((TestAuditEntryGrid entry) => entry.DateTime, delegate(GridColumnBuilder2<TestAuditEntryGrid, DateTime> column)
			{
				// Stored UTC times are shown in local time using a resource-supplied format.
				column.WithCaption(ResourceStrings.GetString2(395433));
			}, null, (DateTime date) => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)), null, false, Priority2.None, null, false).AddColumn<string>((TestAuditEntryGrid entry) => entry.UserName, delegate(GridColumnBuilder2<TestAuditEntryGrid, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(160123));
			}, null, null, null, false, Priority2.None, null, false).AddColumn<ActionType>((TestAuditEntryGrid entry) => entry.Type, delegate(GridColumnBuilder2<TestAuditEntryGrid, ActionType> column)
			{
				column.WithCaption(ResourceStrings.GetString2(173193));
			}, null, null, null, false, Priority2.None, null, false).AddColumn<string>((TestAuditEntryGrid entry) => entry.Code, delegate(GridColumnBuilder2<TestAuditEntryGrid, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(160893));
			}, null, null, null, false, Priority2.None, null, false).AddColumn<string>((TestAuditEntryGrid entry) => entry.Name, delegate(GridColumnBuilder2<TestAuditEntryGrid, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(107993));
			}, null, null, null, false, Priority2.None, null, false).AddBarItem(new LISBarItem
			{
				Name = ResourceStrings.GetString2(160530),
				Caption = ResourceStrings.GetString2(161678),
				Image = LIS.Properties.Resources.edit_oclimg16,
				ClickEvent = this.OnEditClick
			}).AddBarItem(new LISBarItem
			{
				Name = ResourceStrings.GetString2(159720),
				Caption = ResourceStrings.GetString2(159895),
				Image = LIS.Properties.Resources.info_icon_16,
				ClickEvent = this.OnViewChangesClick
			}).AddBarItem(new LISBarItem
			{
				Name = ResourceStrings.GetString2(162518),
				Caption = ResourceStrings.GetString2(186313),
				Children = new List<LISBarItem>
				{
					new LISBarItem
					{
						// The documents and cases actions sit together as children of one parent
						// bar item, and the first child begins a new group.
						Name = ResourceStrings.GetString2(160034),
						Caption = ResourceStrings.GetString2(16329),
						ClickEvent = new ItemClickEventHandler(this.OnManageDocumentsClick),
						BeginGroup = true
					},
					new LISBarItem
					{
						Name = ResourceStrings.GetString2(160009),
						Caption = ResourceStrings.GetString2(15981),
						Image = LIS.Properties.Resources.Cases,
						ClickEvent = new ItemClickEventHandler(this.OnManageCasesClick)
					}
				}
			}).AddBarItem(new LISBarItem
			{
				Name = ResourceStrings.GetString2(159656),
				Caption = ResourceStrings.GetString2(186428),
				Image = LIS.Properties.Resources.@remove,
				ClickEvent = new ItemClickEventHandler(this.OnRemoveClick)
			});
		}
	}
}
