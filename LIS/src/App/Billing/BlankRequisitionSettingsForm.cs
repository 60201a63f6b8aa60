/*
 * Lets a user build and maintain the list of tests on one client's blank requisition, then saves
 * the order and the carbon-copy count. The constructor loads or creates the client's setting, and
 * LoadAsync fills the grid from a background query. Every handler works on the same
 * List<BlankRequisitionSettingsTestDTO> that is the grid's DataSource: it changes that list, then
 * calls RefreshGridWithList. Adding and removing tests writes to the service at once. Row order
 * and carbon copies are written only by the OK handler, which numbers Order from each row's
 * position in the list.
 */
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class BlankRequisitionSettingsForm : ScannerForm
	{
		/// <summary>
		/// Identifies the client whose setting is loaded and saved; it is also passed to the test
		/// query in GetData.
		/// </summary>
		private readonly int _clientId;
		/// <summary>
		/// Setting returned by GetOrCreateBlankRequisitionSetting. Its Id links every added,
		/// removed or saved test row to this setting.
		/// </summary>
		private readonly MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions.BlankRequisitionSettingsDTO _blankRequisitionSettingsDTO;
		/// <summary>
		/// Looks up test details by id or by the typed text. It is used to fill or refresh the
		/// code, names and type shown on a row.
		/// </summary>
		private CptCodeServiceHandle _renlaviaTestHelper;
		/// <summary>
		/// Extra report values set through ReportParameters and passed unchanged to the report
		/// factory when printing. The value stays null if the property is never set.
		/// </summary>
		private Dictionary<string, object> reportParams;
		/// <summary>
		/// One-shot flag set after the "not available" message. The next key-up in the test text
		/// box is then ignored instead of being handled as a new entry.
		/// </summary>
		private bool _shouldSkipRenlaviaTestTextBoxValidation;

		/// <summary>
		/// Remembers the direction SortGridTestOrder applied last. Starting at Descending makes the
		/// first toggle sort ascending by Order.
		/// </summary>
		private DevExpress.Data.ColumnSortOrder _blankRequisitionTestOrder = DevExpress.Data.ColumnSortOrder.Descending;
		/// <summary>
		/// Report type used by the print handler; it can be replaced through the ReportType setter
		/// before printing.
		/// </summary>
		private ReportTypeEnum _reportType = ReportTypeEnum.Form_BlankRequisitions;

		public BlankRequisitionSettingsForm(int clientId)
		{
			// InitializeComponent must run first, because FormatRenlaviaControl reads the
			// drag-drop behavior that the designer code attaches to OrderRepository.
			InitializeComponent();
			FormatRenlaviaControl();

			// Edit starts disabled and is enabled only by the SelectionChanged handler once at
			// least one row is selected.
			_wEditlbutton.Enabled = false;

			BlankRequisitionSettingsService renlaviaBlankRequisitionSettingsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsService>();
			_renlaviaTestHelper = new CptCodeServiceHandle();
			_clientId = clientId;
			// Gets the client's stored setting, or a new one. Its CarbonCopies value fills the
			// text box, and its Id is used by every later service call.
			_blankRequisitionSettingsDTO = renlaviaBlankRequisitionSettingsService.GetOrCreateBlankRequisitionSetting(clientId);
			_wCarbonCopiesText.Text = _blankRequisitionSettingsDTO.CarbonCopies.ToString();

			// The call is not awaited, so the constructor continues while the data loads. The grid
			// is filled later, when LoadAsync resumes.
			LoadAsync();
			FormatToolTips();

			OrderRepository.ClearSelection();
		}

		/// <summary>
		/// Write-only; the value is read only when building the printed report.
		/// </summary>
		public Dictionary<string, object> ReportParameters
		{
			set { reportParams = value; }
		}

		public ReportTypeEnum ReportType
		{
			set { _reportType = value; }
		}

		private void FormatRenlaviaControl()
		{
			// Row multi-select lets the print, edit and delete handlers act on several rows read
			// through GetSelectedRows.
			OrderRepository.OptionsSelection.MultiSelect = true;
			OrderRepository.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
			OrderRepository.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			// Binds the navigator's record buttons to the grid so they move through its rows.
			_wControlNavigator.NavigatableControl = gridControl;

			OrderRepository.ShowingEditor += RenlaviaBlankRequisitionTestdGrid_ShowingEditor;

			OrderRepository.SelectionChanged += RenlaviaBlankRequisitionTestdGrid_SelectionChanged;

			// Gets the DragDropBehavior registered on OrderRepository in InitializeComponent. Its
			// events are routed to the reorder handlers below.
			DragDropBehavior behavior = _behaviorManager.GetBehavior<DragDropBehavior>(OrderRepository);
			behavior.DragDrop += Events_DragDrop;
			behavior.DragOver += Events_DragOver;
		}

		private void RenlaviaBlankRequisitionTestdGrid_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Edit is enabled for one or more selected rows and disabled when the selection
			// becomes empty.
			bool isEnabled = (sender as GridView).SelectedRowsCount >= 1 ? true : false;
			_wEditlbutton.Enabled = isEnabled;
		}

		private void FormatToolTips()
		{
			_toolTipController.SetToolTip(_wInfoButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_13);
			_toolTipController.SetToolTip(_wNavigatorResetAllButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_11);
			_toolTipController.SetToolTip(_wNavigatorRefreshButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_15);
			_toolTipController.SetToolTip(_wNavigatorResetButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_10);
			_toolTipController.SetToolTip(_wPrintButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_19);
			_toolTipController.SetToolTip(_wDeletelbutton, LIS.Properties.Resources.Renlavia_Navigation_Messages_18);
			_toolTipController.SetToolTip(_wEditlbutton, LIS.Properties.Resources.Renlavia_Navigation_Messages_17);
			_toolTipController.SetToolTip(_wRefreshButton, LIS.Properties.Resources.Renlavia_Navigation_Messages_12);
		}

		/// <summary>
		/// Decides per cell whether the in-grid editor may open. Test Code, Show Children, Test
		/// Name and Level are always read-only. For the other columns, the focused row's Level text
		/// decides: on a "main-level" row only ShowActiveDisplay is blocked, so IsReportable stays
		/// editable. A "sub-level" row allows both YES/NO columns. Any other Level blocks both.
		/// Columns not named here keep the grid's default.
		/// </summary>
		private void RenlaviaBlankRequisitionTestdGrid_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			GridView view = sender as GridView;
			if (view.FocusedColumn.FieldName == "TestCode" || view.FocusedColumn.FieldName == "ShowChildren" || view.FocusedColumn.FieldName == "TestName" || view.FocusedColumn.FieldName == "Level")
			{
				e.Cancel = true;
			}
			else
			{
				GridColumn levelColumn = view.Columns["Level"];
				string levelValue = Convert.ToString(view.GetRowCellValue(view.FocusedRowHandle, levelColumn));

				if (levelValue == "main-level")
				{
					if (view.FocusedColumn.FieldName == "ShowActiveDisplay")
					{
						e.Cancel = true;
						return;
					}
				}
				else if (levelValue == "sub-level")
				{
					if (view.FocusedColumn.FieldName == "ShowActiveDisplay" || view.FocusedColumn.FieldName == "IsReportable")
					{
						e.Cancel = false;
					}
				}
				else
				{
					if (view.FocusedColumn.FieldName == "ShowActiveDisplay" || view.FocusedColumn.FieldName == "IsReportable")
					{
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Shows a splash while tests are fetched off the UI thread. The rows are then loaded into
		/// the grid sorted ascending by Order.
		/// </summary>
		private async void LoadAsync()
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, LIS.Properties.Resources.Loading1, false, false, ParentFormState.Locked);

			IList<BlankRequisitionSettingsTestDTO> listOfBlankRequisitionDTO = await GetDataAsync();

			InvokeOnUiThread3(() =>
			{
				// Reuses the list already bound to the grid, when there is one, by clearing and
				// refilling it. Any other code holding that list sees the fresh rows.
				if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
				{
					list = new List<BlankRequisitionSettingsTestDTO>();
				}
				list.Clear();
				list.AddRange(listOfBlankRequisitionDTO.OrderBy(x => x.Order).ToList());
				RefreshGridWithList(list);
			});

			SplashHelper.CloseSplash(true);
		}

		/// <summary>
		/// Runs the service query on a thread-pool thread so the form is not blocked while it
		/// waits.
		/// </summary>
		private Task<IList<BlankRequisitionSettingsTestDTO>> GetDataAsync()
		{
			return Task.Run(() => GetData());
		}

		private IList<BlankRequisitionSettingsTestDTO> GetData()
		{
			return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsTestService>().GetBlankRequisitionSettingTest(_clientId);
		}

		/// <summary>
		/// Moves a single row only. With more than one row selected, the handler returns without
		/// setting Handled, and the grid's own drag-over arguments are not copied to the event.
		/// </summary>
		void Events_DragOver( object sender, DragOverEventArgs e )
		{
			DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);

			if ( OrderRepository.SelectedRowsCount > 1 )
			{
				args.Handled = false;
				return;
			}

			e.InsertType = args.InsertType;
			e.InsertIndicatorLocation = args.InsertIndicatorLocation;
			e.Action = args.Action;

			Cursor.Current = args.Cursor;
			args.Handled = true;
		}

		/// <summary>
		/// Moves the dragged row inside the bound list itself, not only in the view, so that list
		/// positions become the Order values on save. Drops that have no action, that come from
		/// another view or that happen while several rows are selected are ignored.
		/// </summary>
		void Events_DragDrop( object sender, DragDropEventArgs e )
		{
			GridView destination = e.Target as GridView;
			GridView source = e.Source as GridView;

			if ( e.Action == DragDropActions.None )
				return;

			if ( destination != source ) return;

			if ( OrderRepository.SelectedRowsCount > 1 )
			{
				e.Handled = false;
				return;
			}

			List<BlankRequisitionSettingsTestDTO> list = OrderRepository.DataSource as List<BlankRequisitionSettingsTestDTO>;
			if ( list == null )
				return;

			// The hover row is found by hit-testing the current cursor position, converted to
			// grid-client coordinates. It is then mapped to its index in the data source.
			var mouseLoc = destination.GridControl.PointToClient(Cursor.Position);
			var hit = destination.CalcHitInfo(mouseLoc);

			int[] draggedRows = e.GetData<int[]>();
			int hoverRow = hit.RowHandle;
			int dataSourceRowIndex = destination.GetDataSourceRowIndex(hoverRow);
			
			var testOrders = new List<BlankRequisitionSettingsTestDTO>();
			// Dragged row handles are mapped to data-source indexes, so the right DTOs are picked
			// even when the view is sorted.
			foreach (int sourceRow in draggedRows)
			{
				int sourceRowHandle = source.GetDataSourceRowIndex(sourceRow);
				BlankRequisitionSettingsTestDTO transaction = list[sourceRowHandle];
				testOrders.Add(transaction);
			}
			
			int newRowIndex;

			switch (e.InsertType)
			{
				case InsertType.After:
					// Removing the dragged item first shifts later items down one place. Example
					// with [A,B,C,D]: dragging D (index 3) after B (index 1) gives 1 < 3, so the
					// insert is at 2, giving [A,B,D,C]. Dragging A (index 0) after C (index 2)
					// inserts at 2 after removal, giving [B,C,A,D].
					newRowIndex = dataSourceRowIndex < source.GetDataSourceRowIndex(draggedRows[0]) ? dataSourceRowIndex + 1 : dataSourceRowIndex;
					for (int i = 0; i < testOrders.Count; i++)
					{
						bool removed = list.Remove(testOrders[i]);
						list.Insert(newRowIndex, testOrders[i]);
					}
					break;
				case InsertType.Before:
					// This is the mirror of the After case. Dragging A (index 0) before D (index
					// 3) gives 3 > 0, so the insert is at 2: removing A leaves [B,C,D], and
					// inserting at 2 gives [B,C,A,D]. Items are inserted in reverse so a group
					// would keep its order.
					newRowIndex = dataSourceRowIndex > source.GetDataSourceRowIndex(draggedRows[draggedRows.Length - 1]) ? dataSourceRowIndex - 1 : dataSourceRowIndex;
					for (int i = testOrders.Count - 1; i >= 0; i--)
					{
						var transaction1 = testOrders[i];
						list.Remove(transaction1);
						list.Insert(newRowIndex, transaction1);
					}
					break;
				default:
					newRowIndex = -1;

					break;

			}
			OrderRepository.ClearSelection();

			// Selects the moved row at its new index, so it stays highlighted after the refresh.
			int row_handle = destination.GetRowHandle(newRowIndex);
			destination.FocusedRowHandle = row_handle;
			destination.SelectRow(destination.FocusedRowHandle);

			RefreshGridWithList(list);

			e.Handled = true;
		}

		/// <summary>
		/// Toggles the view between descending and ascending Order. Each call binds a new sorted
		/// copy of the list. Dragging does not change Order values; they are renumbered only on
		/// save. So toggling can put rows back in their stored Order.
		/// </summary>
		private void SortGridTestOrder()
		{
			if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
				return;
			if (_blankRequisitionTestOrder == DevExpress.Data.ColumnSortOrder.Ascending)
			{
				RefreshGridWithList(list.OrderByDescending(x => x.Order).ToList());
				_blankRequisitionTestOrder = DevExpress.Data.ColumnSortOrder.Descending;
			}
			else
			{
				RefreshGridWithList(list.OrderBy(x => x.Order).ToList());
				_blankRequisitionTestOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			}
		} 

		/// <summary>
		/// All handlers rebind through this method. Because sorting assigns a new list, later
		/// handlers always read the current DataSource rather than an older reference.
		/// </summary>
		private void RefreshGridWithList(List<BlankRequisitionSettingsTestDTO> list)
		{
			gridControl.DataSource = list;
			gridControl.RefreshDataSource();
		}

		/// <summary>
		/// Clears the view's filters, errors, grouping, selection and column sorting. Setting
		/// Descending before the toggle makes the reset always end in ascending Order.
		/// </summary>
		private void _wNavigatorResetButton_Click(object sender, EventArgs e)
		{
			OrderRepository.ClearColumnsFilter();
			OrderRepository.ClearColumnErrors();
			OrderRepository.ClearGrouping();
			OrderRepository.ClearSelection();
			OrderRepository.ClearSorting();
			_blankRequisitionTestOrder = DevExpress.Data.ColumnSortOrder.Descending;

			SortGridTestOrder();
		}
		
		/// <summary>
		/// Wired to the reset-all navigator button; each click flips the Order sort direction.
		/// </summary>
		private void _wNavigatorRefreshButton_Click(object sender, EventArgs e)
		{
			SortGridTestOrder();
		}

		/// <summary>
		/// Handler for the print button. It prints the selected rows, or every row when none is
		/// selected. If the service finds no matching entities, nothing is shown.
		/// </summary>
		private void _bndResGrpRefreshButton_Click(object sender, EventArgs e)
		{
			if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
				return;

			int[] rowindexs = OrderRepository.GetSelectedRows();

			List<BlankRequisitionSettingsTestDTO> _selectedDataTransferObject = new List<BlankRequisitionSettingsTestDTO>();

			if (rowindexs.Count() == 0)
			{
				_selectedDataTransferObject = list;
			}
			else 
			{
				foreach (var index in rowindexs)
				{
					var TestDTO = OrderRepository.GetRow(index) as BlankRequisitionSettingsTestDTO;
					_selectedDataTransferObject.Add(TestDTO);
				}
			}
			
			BlankRequisitionSettingsTestService blankRequisitionSettingTestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsTestService>();

			var _renlavia_test_ids = _selectedDataTransferObject.Select(d => d.Id);
			var blankRequsitionSettingTests = blankRequisitionSettingTestService.GetBlankRequisitionSettingTestEntities(_renlavia_test_ids);

			if (!blankRequsitionSettingTests.Any())
			{
				return;
			}
			// Copies the in-memory ShowChildren and Level values onto the loaded entities, so the
			// report shows grid values that may not be saved yet.
			foreach (M2MBlankRequisitionSettingTest blankRequsitionSettingTest in blankRequsitionSettingTests)
			{
				var _currentDataTransferObject = list.Find(cu => cu.Id == blankRequsitionSettingTest.Id);
				blankRequsitionSettingTest.ShowChildren = _currentDataTransferObject.ShowChildren;
				blankRequsitionSettingTest.Level = _currentDataTransferObject.Level;
			}

			SplashHelper.ShowSplashForm(this.ParentForm, true, true, LIS.Properties.Resources.Common_Processing, null, false, false, ParentFormState.Locked);
			// Builds a PDF preview form for the chosen report type and parameters, then shows it
			// modally with the parent form as owner.
			ScannerForm reportPreviewForm1 = ReportFactory.Instance.CreateReport<M2MBlankRequisitionSettingTest>(blankRequsitionSettingTests, _reportType, ReportFormat.PDF, null, null, reportParams);
			SplashHelper.CloseSplash(true);

			DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(reportPreviewForm1, this.ParentForm);
		}

		/// <summary>
		/// Opens the test details form for the selected rows' tests, and afterwards copies the
		/// current test code, names and type back into those rows.
		/// </summary>
		private void _wEditlbutton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, null, false, false, ParentFormState.Locked);

			if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
			{
				return;
			}

			int[] rowindexs = OrderRepository.GetSelectedRows();

			List<BlankRequisitionSettingsTestDTO> _selected_RenlaviaTestDTO = new List<BlankRequisitionSettingsTestDTO>();
			foreach (var index in rowindexs)
			{
				var TestDTO = OrderRepository.GetRow(index) as BlankRequisitionSettingsTestDTO;
				// Takes the matching instance from the bound list by Id, so the updates after the
				// dialog change the rows the grid shows.
				_selected_RenlaviaTestDTO.Add(list.FirstOrDefault(x => x.Id == TestDTO.Id));
			}

			IEnumerable<int> testIds = _selected_RenlaviaTestDTO.Select(x => x.TestId);

			using (TestDetailsForm form = new TestDetailsForm(x => testIds.Contains(x.Id)))
			{
				SplashHelper.CloseSplash(true);

				// With exactly one selected row, the details form is limited to that test.
				if (_selected_RenlaviaTestDTO.Count == 1)
				{
					form.SetRowLimit(_selected_RenlaviaTestDTO.ElementAt(0).TestId);
				}
				form.CloseOnModalUpdate = true;
				WinFormsHelpers.ShowDialogTracked(form, this);

				foreach (BlankRequisitionSettingsTestDTO selectedTest in _selected_RenlaviaTestDTO)
				{
					// Test data is re-read after the dialog closes, so changes made in the details
					// form show up in the grid.
					TestItem renlaviaTest = _renlaviaTestHelper.GetTestById(selectedTest.TestId);
					selectedTest.TestCode = renlaviaTest.Code;
					selectedTest.TestName = renlaviaTest.Name;
					selectedTest.TestShortName = renlaviaTest.ShortName;
					selectedTest.TestType = renlaviaTest.Type.ValueToString(true);
				}

				RefreshGridWithList(list);
			}
		}

		/// <summary>
		/// Opens a browser over all tests, seeded with the TestIds already on the list. On OK, the
		/// browser's final set replaces the list. Tests no longer in the set are deleted from
		/// storage and from the list. Tests not yet in the list are stored at once and appended.
		/// </summary>
		private void _wAddButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, LIS.Properties.Resources.Loading1, false, false, ParentFormState.Locked);

			if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
			{
				list = new List<BlankRequisitionSettingsTestDTO>();
			}

			RelationDialog dialog = new RelationDialog();
			SplashHelper.CloseSplash(true);

			ActiveOrderEntryQuery query = new ActiveOrderEntryQuery();
			query.ListIds = list.Select(x => x.TestId).ToList();

			IRelationEngine relationEngine = dialog.ShowBrowserForSource<TestItem, TestDetailsForm>(query, "Tests", browser => browser
				.SortBy(columns => columns
					.AddEditableColumn(x => x.Code)
					.AddEditableColumn(x => x.ShortName)
					.AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Name")), DevExpress.Data.ColumnSortOrder.Descending)
				.ThenSortBy(columns => columns
					.AddEditableColumn(x => x.Code)
					.AddEditableColumn(x => x.ShortName)
					.AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Name")), DevExpress.Data.ColumnSortOrder.None), false);

			if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
			{
				SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, null, false, false, ParentFormState.Locked);

				BlankRequisitionSettingsTestService blankRequisitionSettingTestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsTestService>();

				var _updatedRenlaviaTest = relationEngine.GetAll().Cast<TestItem>().ToList();
				// The storage delete runs before the in-memory RemoveAll, because both use the
				// same "TestId not in the chosen set" test on the list as it was.
				blankRequisitionSettingTestService.RemoveBlankRequisitionSettingTest(_blankRequisitionSettingsDTO.Id, list.Where(y => !_updatedRenlaviaTest.Any(x => x.Id == y.TestId)).Select(y => y.Id));
				list.RemoveAll(y => !_updatedRenlaviaTest.Any(x => x.Id == y.TestId));

				foreach (TestItem renlaviaTest in _updatedRenlaviaTest)
				{
					if (list.FirstOrDefault(x => x.TestId == renlaviaTest.Id) == null)
					{
						// New rows start active, not showing children, at "main-level". Order
						// continues after the current count: with three rows left after removal,
						// the next new rows get 4, 5, and so on.
						var viewModel = new MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions.BlankRequisitionSettingsTestDTO()
						{
							Active = true,
							TestCode = renlaviaTest.Code,
							BlankRequisitionSettingId = _blankRequisitionSettingsDTO.Id,
							TestId = renlaviaTest.Id,
							TestName = renlaviaTest.Name,
							TestShortName = renlaviaTest.ShortName,
							TestType = renlaviaTest.Type.ValueToString(true),
							ShowChildren = "NO",
							Level = "main-level",
							Order = list.Count + 1
						};

						// The row is stored right away; the returned id becomes the row's Id,
						// which later delete and print lookups match on.
						int m2MBlankRequisitionsTestId = blankRequisitionSettingTestService.AddBlankRequisitionSettingTestDTO(viewModel);
						viewModel.Id = m2MBlankRequisitionsTestId;
						list.Add(viewModel);
					}
				}

				RefreshGridWithList(list);

				SplashHelper.CloseSplash(true);
			}
		}

		/// <summary>
		/// After a Yes answer, removes the selected rows from the bound list and deletes them from
		/// storage straight away, without waiting for OK.
		/// </summary>
		private void _wDeletelbutton_Click(object sender, EventArgs e)
		{
			if (MessageDialogs.ShowMessage(LIS.Properties.Resources.Renlavia_Navigation_Question_2, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) == DialogResult.Yes)
			{
				SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, null, false, false, ParentFormState.Locked);

				BlankRequisitionSettingsTestService blankRequisitionSettingTestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsTestService>();

				if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
					return;

				int[] rowindexs = OrderRepository.GetSelectedRows();
				List<BlankRequisitionSettingsTestDTO> _selected_RenlaviaTestDTO = new List<BlankRequisitionSettingsTestDTO>();
				foreach (var index in rowindexs)
				{
					var TestDTO = OrderRepository.GetRow(index) as BlankRequisitionSettingsTestDTO;
					_selected_RenlaviaTestDTO.Add(TestDTO);
				}

				// Rows are matched by Id, not by reference, so every list entry sharing a selected
				// Id is removed.
				var i = list.RemoveAll(x => _selected_RenlaviaTestDTO.Any(y => y.Id == x.Id));
				blankRequisitionSettingTestService.RemoveBlankRequisitionSettingTest(_blankRequisitionSettingsDTO.Id, _selected_RenlaviaTestDTO.Select(x => x.Id));
				RefreshGridWithList(list);
				OrderRepository.ClearSelection();

				SplashHelper.CloseSplash(true);
			}
		}

		/// <summary>
		/// Numbers Order 1..n from the current list position, so a drag-drop reorder becomes the
		/// stored order. Then it saves the setting with these rows and the carbon-copy count, and
		/// closes.
		/// </summary>
		private void _addBankRequisitionSaveButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, LIS.Properties.Resources.Saving, false, false, ParentFormState.Locked);

			if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> viewModelList))
			{
				viewModelList = new List<BlankRequisitionSettingsTestDTO>();
			}
			for (int newRowIndex = 0; newRowIndex < viewModelList.Count; ++newRowIndex)
			{
				viewModelList[newRowIndex].Order = newRowIndex + 1;
			}

			// If the carbon-copy text does not parse as an integer, the save stops and focus
			// returns to that box. The renumbered Order values stay only in memory.
			if (!int.TryParse(_wCarbonCopiesText.Text.Trim(), out int carbonCopies))
			{
				SplashHelper.CloseSplash(true);
				_wCarbonCopiesText.Focus();
				return;
			}

			var blankRequsitionSettingsViewModel = new BlankRequisitionSettingsDTO()
            {
				Id = _blankRequisitionSettingsDTO.Id,
				Active = true,
				BlankRequisitionSettingTestsDTOS = viewModelList,
				CarbonCopies = carbonCopies,
				ClientId = _clientId
			};

			BlankRequisitionSettingsService BlankRequisitionSettingsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsService>();
			
			BlankRequisitionSettingsService.SaveBlankRequisitionSetting(blankRequsitionSettingsViewModel);

			SplashHelper.CloseSplash(true);

			Close();
		}

		/// <summary>
		/// Closes without calling the save service. Tests added or deleted earlier were already
		/// written by their own handlers.
		/// </summary>
		private void _addBankRequisitionCancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The Add button routes to the same handler as the search-icon button.
		/// </summary>
		private void _wNavigatorRefreshButton_Click_1(object sender, EventArgs e)
		{
			_wAddButton_Click(sender, e);
		}

		/// <summary>
		/// Reloads the tests from the service, replacing any unsaved edits, flags or order changes
		/// in the grid.
		/// </summary>
		private void _wNavigatorReloadButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Common_Processing, null, false, false, ParentFormState.Locked);
			LoadAsync();
			SplashHelper.CloseSplash(true);
		}

		private void _wSelectAllButton_Click(object sender, EventArgs e)
		{
			OrderRepository.SelectAll();
		}

		private void _wUnselectAllButton_Click(object sender, EventArgs e)
		{
			OrderRepository.ClearSelection();
		}

		/// <summary>
		/// Handles key-up in the "Add Test" text box. Enter with non-empty text adds that test,
		/// stores it and appends it to the grid. The text is trimmed and upper-cased.
		/// </summary>
		private void _gridControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Consumes the flag set after the "not available" message, so the key-up that follows
			// the message is not read as a new Enter.
			if (this._shouldSkipRenlaviaTestTextBoxValidation)
			{
				this._shouldSkipRenlaviaTestTextBoxValidation = false;
				return;
			}
			if (e.KeyCode == Keys.Enter)
			{
				string _renlavia_test_code = this._wAranoTestText.Text.Trim().ToUpper();
				
				if (string.IsNullOrEmpty(_renlavia_test_code))
				{
					return;
				}
				if (!(OrderRepository.DataSource is List<BlankRequisitionSettingsTestDTO> list))
				{
					list = new List<BlankRequisitionSettingsTestDTO>();
				}
				// If a row already has this exact TestCode, only the text is cleared, so a test is
				// not added twice this way. The match is case-sensitive against the upper-cased
				// entry.
				if (list.Any(x => x.TestCode == _renlavia_test_code))
				{
					_wAranoTestText.ClearText();
				}
				else
				{
					// The lookup uses the typed text through GetTestByName. A null result shows
					// the message and adds nothing.
					TestItem renlaviaTest = _renlaviaTestHelper.GetTestByName(_renlavia_test_code);
					if (renlaviaTest == null)
					{
						_shouldSkipRenlaviaTestTextBoxValidation = true;
						DialogResult dialogResult = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.EntityNotAvailable, ReviewStage.Draft, MessageBoxButtons.OK, "", this.ParentForm, new object[]
						{
							"Test"
						});
						return;
					}
					var viewModel = new MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions.BlankRequisitionSettingsTestDTO()
					{
						Active = true,
						BlankRequisitionSettingId = _blankRequisitionSettingsDTO.Id,
						TestCode = renlaviaTest.Code,
						TestId = renlaviaTest.Id,
						TestName = renlaviaTest.Name,
						TestShortName = renlaviaTest.ShortName,
						TestType = renlaviaTest.Type.ValueToString(true),
						ShowChildren = "NO",
						Level = "main-level",
						Order = list.Count + 1
					};
					// As in the Add dialog, the new row is stored immediately. Its returned id is
					// kept so it can later be deleted or printed.
					int m2MBlankRequisitionsTestId = (GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsTestService>()).AddBlankRequisitionSettingTestDTO(viewModel);
					viewModel.Id = m2MBlankRequisitionsTestId;

					list.Add(viewModel);

					_wAranoTestText.ClearText();

					RefreshGridWithList(list);
				}
			}
		}
	}
}
