/*
 * Builds the test rows for one blank requisition page. Settings tests are read in Order and each
 * becomes either a plain row or a panel header followed by its children's names wrapped into
 * lines. Rows go into one shared list until adding one would pass 75. The rows are then numbered
 * so that three columns of 25 read top to bottom. Lines returns them on a clone of the view model
 * built from the first setting.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aoe {
	internal class BlankRequisitionBuilder : IDisposable {
		private BlankRequisitionLinesViewModel blankRequisitionLinesViewModel;
		private List<BlankRequisitionTest> blankRequisitionTests;

		/// <summary>
		/// 75 is three columns of 25 rows, and the numbering in ReorderTestsFromColumnToRowsOrder
		/// depends on no column holding more than 25.
		/// </summary>
		private const int MaxFirstTestsCount = 75;
		private const string ChildIndicator = "Yes";
		private const string SigmaShortName = "Level 1";

		private int orderCode;

		private BlankRequisitionBuilder() {
			this.blankRequisitionTests = new List<BlankRequisitionTest>();
		}

		public BlankRequisitionBuilder(IEnumerable<M2MBlankRequisitionSettingTest> allTests, int orderCode)
			: this() {
			this.orderCode = orderCode;
			this.SetupBlankReqLinesVM(allTests);
		}

		public static BlankRequisitionBuilder CreateInstance(IEnumerable<M2MBlankRequisitionSettingTest> allTests, int orderCode) {
			// orderCode is set before setup because every row built there copies it into Code.
			var vmHelper = new BlankRequisitionBuilder() { orderCode = orderCode };
			vmHelper.SetupBlankReqLinesVM(allTests);
			return vmHelper;
		}

		public IEnumerable<BlankRequisitionLinesViewModel> Lines {
			get {
				List<BlankRequisitionLinesViewModel> listRequisitions = new List<BlankRequisitionLinesViewModel>();
				// Each call clones the view model but assigns the builder's own list, so the
				// result shares its rows with the builder and Dispose clears them.
				var resultVM = blankRequisitionLinesViewModel.Clone();
				resultVM.Tests = blankRequisitionTests;
				listRequisitions.Add(resultVM);
				return listRequisitions;
			}
		}

		private void SetupBlankReqLinesVM(IEnumerable<M2MBlankRequisitionSettingTest> m2MTests) {
			// First throws on an empty sequence, and the view model comes from the first element
			// as given, not the one with the lowest Order.
			M2MBlankRequisitionSettingTest blankReqSettingTest = m2MTests.First();

			this.blankRequisitionLinesViewModel = new BlankRequisitionLinesViewModel(blankReqSettingTest);

			this.SetupTestBlock(m2MTests);

			this.ReorderTestsFromColumnToRowsOrder();
		}

		private void ReorderTestsFromColumnToRowsOrder() {
			int count = this.blankRequisitionTests.Count >= MaxFirstTestsCount ? MaxFirstTestsCount : this.blankRequisitionTests.Count;

			// Calculate rows
			int rows = (count / 3) + (count % 3 != 0 ? 1 : 0);

			for (int i = 0; i < count; i++) {
				// Calculate cells dynamically
				int columnIndex = i / rows;
				// Rows are split across three columns and each column starts at a multiple of 25.
				// For example, 10 rows give 4 per column: indexes 0–3 get 1–4, 4–7 get 26–29 and
				// 8–9 get 51–52. With no rows the loop never runs, so a zero rows value is never
				// divided by.
				int order = (columnIndex * 25) + (i - columnIndex * rows + 1);
				this.blankRequisitionTests[i].Order = order;
			}

			// Remove the tests larger than 75 (3 columns )
			this.RemoveExtraTestsFromModel();
		}

		private void SetupTestBlock(IEnumerable<M2MBlankRequisitionSettingTest> tests) {
			foreach(M2MBlankRequisitionSettingTest reqTest in
				tests.OrderBy(t => t.Order)) {
				// A true result means a row did not fit, so every later test is skipped, even a
				// shorter one that would have fitted.
				if(this.SetupTestBlock(reqTest)) {
					break;
				}
			}
		}

		/// <summary>
		/// If the method returns true, the tests in the current column should stop
		/// </summary>
		private bool SetupTestBlock(M2MBlankRequisitionSettingTest reqTest) {
			// A setting with no test ends the whole build, not just this entry.
			if(reqTest.Test == null) {
				return true;
			}

			if(reqTest.Test.Type == TestType.MASTER
				|| reqTest.Test.Type == TestType.PROFILE) {
				if(reqTest.ShowChildren == ChildIndicator) {
					bool isLevelOneOrEmpty = false;

					Func<M2MTestTest, bool> predicate = p => true;

					// For a profile at Level 1 or with no level, only children with no ParentId
					// are listed, and master children are not upper-cased with a colon.
					if(reqTest.Test.Type == TestType.PROFILE
						&& (string.IsNullOrEmpty(reqTest.Level)
						|| reqTest.Level == SigmaShortName)) {
						isLevelOneOrEmpty = true;

						predicate = t => !t.ParentId.HasValue;
					}

					var result = reqTest.Test.Children
						.Where(predicate)
						.OrderBy(s => s.OrdinalNumber)
						.Aggregate(string.Empty, (stringResult, next) => stringResult + (!isLevelOneOrEmpty && next.Child.Type == TestType.MASTER
							? (string.IsNullOrEmpty(next.Child.AbbreviatedName) ? next.Child.ShortName : next.Child.AbbreviatedName).ToUpper() + ": "
							: (string.IsNullOrEmpty(next.Child.AbbreviatedName) ? next.Child.ShortName : next.Child.AbbreviatedName) + ", "));

					// Every appended name ends in a two-character separator, so this drops the
					// last one. For example, child A and master child B outside level one give "A,
					// B: ", which is trimmed to "A, B".
					if(result.Length > 1) {
						result = result.Substring(0, result.Length - 2);
					}

					BlankRequisitionTest brTest = new BlankRequisitionTest() {
						Test = reqTest.Test.ShortName,
						TestCode = reqTest.Test.Code,
						Code = orderCode,
						isTest = true
					};

					if(string.IsNullOrEmpty(result)) {
						int currentMainTest = this.blankRequisitionTests.Count + 1;
						if(currentMainTest <= MaxFirstTestsCount) {
							this.blankRequisitionTests.Add(brTest);
						}

						return currentMainTest > MaxFirstTestsCount;
					} else {
						// split into lines
						var childList = StringHelpers.SplitLineToMultiline(StringLookup.c1beb605988bdf374c10e177a7f260637(2690) + result + StringLookup.c1beb605988bdf374c10e177a7f260637(2695), 40).Where(c => !string.IsNullOrEmpty(c));

						List<BlankRequisitionTest> childsTests = childList.Select(s => new BlankRequisitionTest() {
							TestChild = s,
							Code = orderCode
						}).ToList();

						// The panel header row is counted, so a panel plus its wrapped lines
						// never goes past 75.
						int currentChildTests = this.blankRequisitionTests.Count + 1 + childList.Count();
						// The panel header and its lines are added together or not at all.
						if(currentChildTests <= MaxFirstTestsCount) {
							this.blankRequisitionTests.Add(brTest);
							this.blankRequisitionTests.AddRange(childsTests);
						}

						return currentChildTests > MaxFirstTestsCount;
					}
				}
			}

			// Masters and profiles whose ShowChildren is not the indicator also end up here and
			// get a single row.
			BlankRequisitionTest test = new BlankRequisitionTest() {
				Test = reqTest.Test.ShortName,
				TestCode = reqTest.Test.Code,
				isTest = true,
				Code = orderCode
			};

			int tests = this.blankRequisitionTests.Count + 1;
			// At 74 rows this adds the 75th and returns false; at 75 rows it adds nothing and
			// returns true.
			if(tests <= MaxFirstTestsCount) {
				this.blankRequisitionTests.Add(test);
			}

			return tests > MaxFirstTestsCount;
		}

		private void RemoveExtraTestsFromModel() {
			if(this.blankRequisitionTests.Count > MaxFirstTestsCount) {
				this.blankRequisitionTests.RemoveRange(MaxFirstTestsCount, this.blankRequisitionTests.Count - MaxFirstTestsCount);
			}
		}

		public void Dispose() {
			this.blankRequisitionLinesViewModel = null;

			// Lines cannot be used after this, since both fields are null.
			this.blankRequisitionTests.Clear();
			this.blankRequisitionTests = null;
		}
	}
}
