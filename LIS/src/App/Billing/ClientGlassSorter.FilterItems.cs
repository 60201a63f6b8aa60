/*
 * Drives the requisition grid's filter and selection behaviour. It shows or hides groups of action
 * columns according to what is selected in the grid. It clears every filter editor and fills the
 * priority, status, instrument and test-type check lists. Both the column toggling and
 * SelectedRequisitionIds read the selection through GetSelectedRequisitions, so they see the same
 * rows. On disposal it detaches its event handlers and releases the requisition service before the
 * base form disposes.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class ClientGlassSorter : GridForm
	{
		private void UpdateActionButtons()
		{
			// The selection is read once, so the counts and the pending check below all work on
			// the same rows.
			var selected = GetSelectedRequisitions().ToList();
			bool hasSelection = selected.Count > 0;
			bool singleSelection = selected.Count == 1;
			// True when at least one selected requisition passes the cached pending predicate. It
			// hides the groups guarded by !hasPending and shows the last group instead.
			bool hasPending = selected.Any(DelegateCache.Instance.IsPendingRequisition);

			reportGrid.CurrentDataSource.SetColumnsVisibility(hasSelection, new[]
			{
				ResourceStrings.GetString2(257443), ResourceStrings.GetString2(257492), ResourceStrings.GetString2(257551)
			});
			reportGrid.CurrentDataSource.SetColumnsVisibility(singleSelection, new[]
			{
				ResourceStrings.GetString2(162639)
			});
			// The && short-circuits, so FirstOrDefault runs only for a single row. One Open row
			// gives true, and two selected rows give false whatever their status.
			bool isSingleOpen = singleSelection && selected.FirstOrDefault()?.Status == RequisitionStatus.Open;
			reportGrid.CurrentDataSource.SetColumnsVisibility(isSingleOpen, new[]
			{
				ResourceStrings.GetString2(257608)
			});
			reportGrid.CurrentDataSource.SetColumnsVisibility(hasSelection, new[]
			{
				ResourceStrings.GetString2(216760)
			});
			// Needs exactly one selected row that is not pending. One pending row hides these
			// columns and shows the column at the end instead.
			reportGrid.CurrentDataSource.SetColumnsVisibility(singleSelection && !hasPending, new[]
			{
				ResourceStrings.GetString2(257659), ResourceStrings.GetString2(257708), ResourceStrings.GetString2(257749), ResourceStrings.GetString2(257792)
			});
			reportGrid.CurrentDataSource.SetColumnsVisibility(hasSelection && !hasPending, new[]
			{
				ResourceStrings.GetString2(257813), ResourceStrings.GetString2(257860), ResourceStrings.GetString2(257899), ResourceStrings.GetString2(257946),
				ResourceStrings.GetString2(257985), ResourceStrings.GetString2(258034), ResourceStrings.GetString2(258073), ResourceStrings.GetString2(258104),
				ResourceStrings.GetString2(162602), ResourceStrings.GetString2(258141), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009),
				ResourceStrings.GetString2(258180), ResourceStrings.GetString2(258203), ResourceStrings.GetString2(258228), ResourceStrings.GetString2(258265)
			});
			// This is the complement of the group above within a non-empty selection, so one of
			// the two groups is visible whenever rows are selected. With no selection, both are
			// hidden.
			reportGrid.CurrentDataSource.SetColumnsVisibility(hasSelection && hasPending, new[]
			{
				ResourceStrings.GetString2(258308)
			});
		}

		private void ResetFilters(object sender, EventArgs e)
		{
			// Clear the checklists.
			instrumentsComboBox.SetEditValue(null);
			priorityComboBox.SetEditValue(null);
			priorityEdit.SetEditValue(null);

			clientGrid.CommitSelection();
			checkEligibilityItem.CommitSelection();
			addAdditionalFeeItem.CommitSelection();
			lotFilter.CommitSelection();
			dateFilter.CommitSelection();
			// Only addTravelFeeItem is null-checked, so the reset skips it when that field is
			// null.
			addTravelFeeItem?.CommitSelection();
			editAdditionalFeeItem.CommitSelection();
			aoeItem.CommitSelection();

			dateRangeEnd.ResetDates();
			collectionDateEdit.ResetDates();

			// Clear the searchboxes.
			isClearingFilters = true;
			codeFromEdit.Clear();
			codeToEdit.Clear();
			isClearingFilters = false;

			myRequisitionsCheck.Checked = false;
			firstBillingCheck.Checked = false;
			overdueCheck.Checked = false;
		}

		public IEnumerable<RequisitionViewDTO> GetSelectedRequisitions()
		{
			var view = reportGrid.MainGridView;
			// Rows whose object is not a RequisitionViewDTO, including null rows, are dropped by
			// the type test.
			return view.GetSelectedRows()
				.Select(rowHandle => view.GetRow(rowHandle))
				.Where(row => row is RequisitionViewDTO)
				.Select(row => (RequisitionViewDTO)row)
				.ToList();
		}

		/// <summary>
		/// The ids of the requisitions selected in the grid, read by the screens that open this
		/// sorter as a picker once it closes.
		/// </summary>
		public IEnumerable<int> SelectedRequisitionIds
		{
			// The ids are copied into a new list, so later selection changes do not alter the
			// returned sequence.
			get { return GetSelectedRequisitions().Select(requisition => requisition.Id).ToList(); }
		}

		private void LoadPriorityItems()
		{
			// Upper casing matches the item texts, which are the OrderPriority names upper-cased.
			priorityEdit.Properties.CharacterCasing = CharacterCasing.Upper;
			foreach (var enumValue in Enum.GetValues(typeof(OrderPriority)))
			{
				priorityEdit.Properties.Items.Add(new CheckedListBoxItem(enumValue.ToString().ToUpper()));
			}
		}

		private void LoadStatusItems(RequisitionStatus status = RequisitionStatus.AllStatusType, RequisitionStatus toStatus = RequisitionStatus.AllStatusType)
		{
			// Note: the issue with this property is that we can search for multiple Statuses at any given time
			// So for any given filter the status should be represented by an int, each bit representing status type
			foreach (var value in Enum.GetValues(typeof(RequisitionStatus)).Cast<RequisitionStatus>().Where(s => status.HasFlag(s)))
			{
				// An explicit status checks every listed item. Left at AllStatusType, an item is
				// checked only when toStatus is narrowed and contains its bits.
				bool isChecked = status != RequisitionStatus.AllStatusType
					|| (toStatus != RequisitionStatus.AllStatusType && toStatus.HasFlag(value));
				priorityComboBox.Properties.Items.Add(new CheckedListBoxItem(value, EnumHelper.ValueToString<RequisitionStatus>(value, true),
					isChecked ? CheckState.Checked : CheckState.Unchecked));
			}
		}

		private void LoadInstruments()
		{
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentServices>())
			{
				// Task.Run reads the active instruments on a pool thread and this thread blocks
				// until it ends.
				var instrumentFilterDS = System.Threading.Tasks.Task.Run(() =>
					service.GetActives().ToList()).GetAwaiter().GetResult();

				// Instruments are sorted by name, and each name serves as both the item value and
				// its text. All items start unchecked.
				foreach (var instrument in instrumentFilterDS
						.OrderBy(instrument => instrument.Name))
				{
					instrumentsComboBox.Properties.Items.Add(new CheckedListBoxItem(instrument.Name, instrument.Name, false));
				}
			}
		}

		private void LoadTestTypeItems(TestType testTypes = TestType.AllTestType)
		{
			// This follows the same mask rule as the status list. The default lists every type
			// unchecked, and a narrower mask lists only the contained types, all checked.
			foreach (var testType in Enum.GetValues(typeof(TestType)).Cast<TestType>().Where(t => testTypes.HasFlag(t)))
			{
				reportTypeComboBox.Properties.Items.Add(new CheckedListBoxItem(testType, EnumHelper.ValueToString<TestType>(testType, true),
					testTypes == TestType.AllTestType ? CheckState.Unchecked : CheckState.Checked));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
				// Detaching these handlers stops the command bar and grid from calling back into
				// this form after disposal.
				commandBar.ResetClicked -= ResetFilters;
				reportGrid.PrintRequested -= OnRefreshRequested;
				reportGrid.MainGridView.CustomDrawRowIndicator -= DrawRowIndicator;
				commandBar.PartialStarted -= OnScreenLoad;
				requisitionService?.Dispose();
				// Nulling the filter-item fields drops the form's references to them.
				dateFilter = null;
				clientGrid = null;
				addTravelFeeItem = null;
				aoeItem = null;
				checkEligibilityItem = null;
				addAdditionalFeeItem = null;
				lotFilter = null;
				editAdditionalFeeItem = null;
			}

			// The base disposal runs on both the disposing and finalizer paths, after the form's
			// own cleanup.
			base.Dispose(disposing);
		}
	}
}
