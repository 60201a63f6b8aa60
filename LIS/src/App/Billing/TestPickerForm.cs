/*
 * Shows a dialog where the user searches active tests, picks them, and sees each one expanded into
 * rows of a test tree before confirming with Add. Active tests are fetched from TestService into
 * _tests, which every lookup, warning and tree builder here reads. So the form should be obtained
 * through CreateAsync, which fills _tests before any picker event can fire. Picked tests become
 * parent/child tree rows pushed to TestsChecker. Tree or selection changes refetch the list and
 * reset the picker's data source, and the blank-requisition path feeds its newly checked tests
 * back through the same picked-tests handler.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace App.Billing
{
	internal partial class TestPickerForm : ScannerForm
	{
		/// <summary>
		/// Set by LoadRequisitionsAsync before it awaits the fetch, and awaited right there.
		/// </summary>
		private Task _loadTask;
		/// <summary>
		/// Replaced as a whole on every reload; it is null until the first fetch completes.
		/// </summary>
		private List<TestOrderRequisitionDTO> _tests;
		/// <summary>
		/// Starts at 0, so LoadClientTestsAsync(0) on a fresh form returns at once without calling
		/// the service.
		/// </summary>
		private int _clientTestId;

		public TestPickerForm()
		{
			InitializeComponent();
			BindEventHandlers();
		}
		private void BindEventHandlers()
		{
			TestsPicker.TestsSelected += OnTestsPicked;
			TestsPicker.BlankRequisitionRequested += OnBlankRequisitionRequested;
			TestsPicker.SelectionChanged += OnTestsRefreshing;
			TestsChecker.TestsAdded += OnTreeTestsChanged;
			// Overrides the designer's ButtonsHidden = false on the same control, because TestTree
			// returns TestsChecker.
			TestTree.ButtonsHidden = true;
		}

		/// <summary>
		/// The caller gets the form only after the test list is fetched and the picker is
		/// populated.
		/// </summary>
		public static Task<TestPickerForm> CreateAsync()
		{
			var form = new TestPickerForm();
			return form.LoadForm();
		}

		async Task<TestPickerForm> LoadForm()
		{
			await LoadViewModelAsync();
			return this;
		}

		private async Task LoadViewModelAsync()
		{
			await LoadRequisitionsAsync();
			// AsQueryable only wraps the in-memory projection of the cached list.
			var testDefinitions = _tests.Select(x => CreateTestDefinition(x)).AsQueryable();
			TestsPicker.SetTests(testDefinitions);
		}

		public TestPickerControl SearchPanel
		{
			get { return TestsPicker; }
		}

		public TestTreeControl TestTree
		{
			get { return TestsChecker; }
		}

		public async Task LoadClientTestsAsync(int clientTestId)
		{
			// The id is stored before the await, so a second call with the same id made during the
			// fetch also returns early.
			if (_clientTestId == clientTestId)
				return;

			_clientTestId = clientTestId;
			List<int> clientTestIds;
			using (TestService testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
			{
				// Task.Run keeps the blocking service call off the UI thread; the using block
				// disposes the service only after that call finishes.
				clientTestIds = (await Task.Run(() => testService.GetClientTestById(clientTestId))).ToList();
			}
			TestsPicker.SetSelectedIds(clientTestIds);
		}

		public void RefreshTestTree()
		{
			TestTree.ResetState();
		}

		public async Task LoadRequisitionsAsync()
		{
			_loadTask = FetchRequisitionsAsync();
			await _loadTask;
		}

		private async Task FetchRequisitionsAsync()
		{
			using (TestService testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
			{
				_tests = await Task.Run(() => { return testService.GetActive().ToList(); });
			}
		}

		private async Task ReloadRequisitionsAsync()
		{
			await LoadRequisitionsAsync();
		}

		private void FilterTests()
		{
			// Builds the same projection as CreateTestDefinition but hands it to SetDataSource
			// instead of SetTests.
			var TestNameMapping = _tests.Select(x => new TestDefinition()
			{
				Id = x.Id,
				Code = x.Code,
				Name = x.Name,
				Type = x.Type,
				ReferenceLab = x.ReferenceLab,
				AlternativeNames = x.AltNames,
				Active = x.Active,
			}).AsQueryable();

			TestsPicker.SetDataSource(TestNameMapping);
		}

		private void InitTestTreeView(IReadOnlyCollection<int> IdsOfAlreadyOrderedTests)
		{
			// Ids with no match in the cache are silently dropped from the tree.
			TestsChecker.ApplyOrderRequisitions(_tests.Where(x => IdsOfAlreadyOrderedTests.Contains(x.Id)).ToList());
		}

		private TestDefinition CreateTestDefinition(TestOrderRequisitionDTO testInfo)
		{
			return new TestDefinition
			{
				Id = testInfo.Id,
				Code = testInfo.Code,
				Name = testInfo.Name,
				Type = testInfo.Type,
				ReferenceLab = testInfo.ReferenceLab,
				AlternativeNames = testInfo.AltNames,
				Active = testInfo.Active,
			};
		}

		private BlankRequisitionTestPickedInfo CreateTestPickedInfo(TestOrderRequisitionDTO testInfo)
		{
			return new BlankRequisitionTestPickedInfo
			{
				Id = testInfo.Id,
				Code = testInfo.Code,
				Name = testInfo.Name,
			};
		}

		/// <summary>
		/// Only root rows carry ChildrenIds and BillingType; OnTestsPicked reads ChildrenIds from
		/// the root to find its children.
		/// </summary>
		private TreeTestInfo CreateRootTreeTestInfo(TestOrderRequisitionDTO test)
		{
			return new TreeTestInfo
			{
				Id = test.Id,
				Code = test.Code,
				TestName = test.Name,
				ReferenceLab = test.ReferenceLab,
				LimitedCoverage = test.LimitedCoverage,
				OrderEntryAlert = test.OrderEntryAlert,
				EnteredManually = true,
				TestType = test.Type,
				BillingType = test.BillingType,
				Level = 0,
				ChildrenIds = test.ChildrenIds,
				HasAOEs = test.HasAOEs,
				HasABN = test.HasABN,
			};
		}

		/// <summary>
		/// Child rows get no ChildrenIds; OnTestsPicked sets it afterwards for panels nested under
		/// a profile.
		/// </summary>
		private TreeTestInfo CreateChildTreeTestInfo(TestOrderRequisitionDTO test, int parentId, int level)
		{
			return new TreeTestInfo
			{
				Id = test.Id,
				ParentId = parentId,
				Code = test.Code,
				TestName = test.Name,
				TestType = test.Type,
				ReferenceLab = test.ReferenceLab,
				LimitedCoverage = test.LimitedCoverage,
				OrderEntryAlert = test.OrderEntryAlert,
				EnteredManually = true,
				Level = level,
				HasAOEs = test.HasAOEs,
				HasABN = test.HasABN,
			};
		}

		private void WarnAboutEmptyTests(IEnumerable<TestDefinition> pickedTests)
		{
			IEnumerable<int> pickedIds = pickedTests.Select(x => x.Id);
			// A test counts as empty when it is a Profile or Panel whose ChildrenIds list has no
			// entries.
			var emptyTests = _tests
				.Where(x => pickedIds.Contains(x.Id) && (x.Type == TestType.Profile || x.Type == TestType.Panel))
				.Where(x => !x.ChildrenIds.Any());

			if (emptyTests.Any())
			{
				// Each empty test is rendered as code, a separator string and name, and the
				// entries are joined with a newline plus another resource string.
				string testList = string.Join(Environment.NewLine + ResourceStrings.GetString2(6227), emptyTests.Select(x => x.Code + ResourceStrings.GetString2(112334) + x.Name));
				MessageDialogs.ShowMessage(ResourceStrings.GetString2(184983) + Environment.NewLine + testList, ReviewStage.Approved, MessageBoxButtons.OK, ResourceStrings.GetString2(185076), this);
			}
		}

		private void WarnAboutOrderEntryAlerts(IEnumerable<TestDefinition> pickedTests)
		{
			IEnumerable<int> pickedIds = pickedTests.Select(x => x.Id);
			// A single message is shown no matter how many picked tests carry an alert.
			if (_tests.Where(x => pickedIds.Contains(x.Id)).Any(x => !string.IsNullOrEmpty(x.OrderEntryAlert)))
			{
				MessageDialogs.ShowMessage(ResourceStrings.GetString2(185105), ReviewStage.Approved, MessageBoxButtons.OK, ResourceStrings.GetString2(185172), this);
			}
		}

		/// <summary>
		/// Both warnings appear before the splash. Each picked test then yields its own batch of
		/// rows, sent to the tree in a separate AddOrUpdateTests call.
		/// </summary>
		private void OnTestsPicked(object sender, TestPickedEventArgs e)
		{
			WarnAboutEmptyTests(e.TestPicked);
			WarnAboutOrderEntryAlerts(e.TestPicked);
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(185217), false, false, ParentFormState.Locked);

			foreach (TestDefinition picked in e.TestPicked)
			{
				List<TreeTestInfo> trees = new List<TreeTestInfo>();
				TestOrderRequisitionDTO test = _tests.FirstOrDefault(x => x.Id == picked.Id);

				// Example: profile P with children A (plain) and B (panel with C and D) yields P
				// level 0; A and B level 1 under P; C and D level 2 under B. A profile nested
				// inside a profile is not added.
				if (test.Type == TestType.Profile)
				{
					TreeTestInfo rootInfo = CreateRootTreeTestInfo(test);
					trees.Add(rootInfo);

					List<TestOrderRequisitionDTO> children = _tests.Where(x => rootInfo.ChildrenIds.Contains(x.Id)).ToList();
					trees.AddRange(children
						.Where(x => x.Type != TestType.Panel && x.Type != TestType.Profile)
						.Select(x => CreateChildTreeTestInfo(x, rootInfo.Id, 1))
						.ToList());

					foreach (TestOrderRequisitionDTO panel in children.Where(x => x.Type == TestType.Panel))
					{
						TreeTestInfo panelInfo = CreateChildTreeTestInfo(panel, rootInfo.Id, 1);
						panelInfo.ChildrenIds = panel.ChildrenIds;
						trees.Add(panelInfo);

						// Unlike the other child queries, panel members are not filtered by type
						// here.
						trees.AddRange(_tests
							.Where(x => panel.ChildrenIds.Contains(x.Id))
							.Select(x => CreateChildTreeTestInfo(x, panel.Id, 2))
							.ToList());
					}
				}
				else if (test.Type == TestType.Panel)
				{
					TreeTestInfo rootInfo = CreateRootTreeTestInfo(test);
					trees.Add(rootInfo);

					// Nested panels or profiles under a panel root are skipped, so only one level
					// is produced.
					trees.AddRange(_tests
						.Where(x => rootInfo.ChildrenIds.Contains(x.Id))
						.Where(x => x.Type != TestType.Panel && x.Type != TestType.Profile)
						.Select(x => CreateChildTreeTestInfo(x, rootInfo.Id, 1))
						.ToList());
				}
				else
				{
					// Plain tests become a single level-0 row without ChildrenIds.
					trees.Add(new TreeTestInfo
					{
						Id = test.Id,
						Code = test.Code,
						TestName = test.Name,
						ReferenceLab = test.ReferenceLab,
						LimitedCoverage = test.LimitedCoverage,
						OrderEntryAlert = test.OrderEntryAlert,
						EnteredManually = true,
						TestType = test.Type,
						BillingType = test.BillingType,
						HasAOEs = test.HasAOEs,
						HasABN = test.HasABN,
						Level = 0,
					});
				}

				TestsChecker.AddOrUpdateTests(trees);
			}

			SplashHelper.CloseSplash(true);
		}

		private async void OnTreeTestsChanged(object sender, List<TreeTestInfo> e)
		{
			// Refetches before FilterTests so the picker is rebuilt from the new list.
			await ReloadRequisitionsAsync();
			FilterTests();
		}

		private async void OnTestsRefreshing(object sender, EventArgs e)
		{
			await ReloadRequisitionsAsync();
			FilterTests();

			// A null result from GetTests is treated as empty, and then the tree is left
			// untouched.
			List<int> orderedTestIds = TestsChecker.GetTests()?.Select(x => x.Id).ToList() ?? new List<int>();
			if (orderedTestIds.Any())
			{
				InitTestTreeView(orderedTestIds);
			}
		}

		private TestOrderRequisitionDTO FindTest(int testId)
		{
			return _tests.SingleOrDefault(x => x.Id == testId);
		}

		private TestOrderRequisitionDTO FindPickedTest(int testId)
		{
			return _tests.SingleOrDefault(x => x.Id == testId);
		}

		private void OnAddClicked(object sender, EventArgs e)
		{
			// Only Add sets DialogResult; Cancel closes without touching it.
			DialogResult = DialogResult.OK;
			Close();
		}


		private void OnCancelClicked(object sender, EventArgs e)
		{
			Close();
		}

		#region[Test Picker Methodes]
		private async void OnBlankRequisitionRequested(object sender, EventArgs e)
		{
			// The splash is closed before the secondary dialog opens and shown again after it
			// returns.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			using (BlankRequisitionTestPickerForm testPicker = new BlankRequisitionTestPickerForm())
			{
				// Tests already in the tree are marked both selected and checked in the secondary
				// dialog.
				List<int> ids_test_checked = this.TestsChecker.GetTests().Select(r => r.Id).ToList();
				using (TestService ts = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
				{
					IEnumerable<int> testsIdsAlreadyInReq = await Task.Run(() => ts.GetClientBlankRequisitionTestById(_clientTestId));

					// Ids returned for the client that are missing from the cache are dropped.
					var testPickedInfo = testsIdsAlreadyInReq.ToList()
						.Select(id => FindTest(id))
						.Where(x => x != null)
						.Select(x => CreateTestPickedInfo(x))
						.ToList();

					foreach (var item in testPickedInfo)
					{
						item.IsSelected = ids_test_checked.Contains(item.Id);
						item.CheckState = ids_test_checked.Contains(item.Id);
					}

					testPicker.LoadPickedTests(testPickedInfo);
					SplashHelper.CloseSplash(true);

					DialogResult dr = WinFormsHelpers.ShowDialogTracked(testPicker, this);

					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

					if (testPicker.IsAddingTests)
					{
						// Only rows checked in the dialog but not already in the tree pass.
						// Example: the tree holds 5, the dialog shows 5 and 7 both checked, so
						// only 7 is added.
						List<TestDefinition> testsPicked = testPicker.PickedTests
							.Where(x => x.CheckState && !x.IsSelected)
							.Select(x => x.Id)
							.Select(id => FindPickedTest(id))
							.Where(x => x != null)
							.Select(x => CreateTestDefinition(x))
							.ToList();

						// Reuses the normal pick path, including its warnings and its own splash
						// show/close, before the final CloseSplash below.
						OnTestsPicked(this, new TestPickedEventArgs(testsPicked));
					}
				}
			}

			SplashHelper.CloseSplash(true);
		}
		#endregion
	}
}
