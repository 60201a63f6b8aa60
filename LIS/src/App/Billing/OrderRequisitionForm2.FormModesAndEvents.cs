/*
 * Switches the order requisition form between editing and viewing and handles its shown, key and
 * closing events. It also keeps the test tree, ordering physician, patient history and billing
 * status in step with the order model. Edit and view modes differ in which of the add-order and
 * alternate buttons is shown. Most handlers check the shared isDirty flag to decide whether to
 * load, reset, save or prompt. Some delegates used in LINQ queries are created on first use and
 * cached in static DelegateCache fields.
 */
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost
	{
		/// <summary>
		/// Stores the chosen patient for later calls such as ShowPatientHistory, hides the finder
		/// and switches to edit mode with the add-order button enabled.
		/// </summary>
		private void ApplyPatientSelection(int patientId)
		{
			this.SetCaptionDefault(ResourceStrings.GetString2(277378));
			this.patientId = patientId;
			this.patientFinder.Visible = false;
			this.requisitionHeader.SetPatientId(patientId);
			this.SetPagesEnabled(true);
			this.ShowEditMode(true);
			this.orderPanel.Select();
		}

		/// <summary>
		/// Runs the closure's GetPatientStatus on a thread-pool thread so the UI thread stays free;
		/// the caller awaits the resulting Stage.
		/// </summary>
		private Task<Stage> RunPatientQueryAsync(int patientId)
		{
			return Task.Run<Stage>(new Func<Stage>(new PatientQueryClosure
			{
				patientId = patientId
			}.GetPatientStatus));
		}

		/// <summary>
		/// Edit and view modes mirror each other: each shows one of the add-order and alternate
		/// buttons, hides the other and brings the shown one to the front of the z-order. Only edit
		/// mode shows the preview button.
		/// </summary>
		private void ShowEditMode(bool enabled = true)
		{
			this.addOrderButton.Visible = true;
			this.addOrderButton.Enabled = enabled;
			this.addOrderButton.BringToFront();
			this.alternateButton.Visible = false;
			this.previewButton.Visible = true;
		}

		private void ShowViewMode()
		{
			this.addOrderButton.Visible = false;
			this.alternateButton.Visible = true;
			this.previewButton.Visible = false;
			this.alternateButton.BringToFront();
		}

		private void OnRequisitionShown(object sender, EventArgs e)
		{
			// Test initialization starts here but is not awaited; the task is kept in loadTask.
			// Loading orders and tests is skipped when the form has unsaved changes.
			this.loadTask = this.InitializeTestsAsync();
			bool isClean = !this.isDirty;
			if (isClean)
			{
				this.StartLoadingOrders();
				this.StartLoadingTests();
			}
			this.requisitionHeader.ShowAllAlerts();
			// The isInitialized check comes first, so the model's tests are scanned only once the
			// form is initialized. The message is built only when at least one test is inactive,
			// which BuildInactiveTestAlertMessage relies on.
			bool showInactiveAlert = this.isInitialized && this.orderModel.GetTests().Any(DelegateCache.Instance.IsTreeTestInactive);
			if (showInactiveAlert)
			{
				MessageDialogs.ShowMessage(this.BuildInactiveTestAlertMessage(), ReviewStage.Approved, MessageBoxButtons.OK, ResourceStrings.GetString2(259986), this, Array.Empty<object>());
			}
			bool focused = this.orderPanel.Focus();
		}

		private string BuildInactiveTestAlertMessage()
		{
			string alertPrefix = LIS.Properties.Resources.RequisitionInactiveTestAlert + ResourceStrings.GetString2(145930);
			IEnumerable<string> inactiveTestLabels = this.orderModel.GetTests().Where(DelegateCache.Instance.IsTreeTestInactive).Select(DelegateCache.Instance.FormatTreeTestLabel);
			Func<string, string, string> combineLabels = DelegateCache.CombineStrings;
			if (combineLabels == null)
			{
				// The join delegate is created once and cached in a static field for later calls.
				combineLabels = (DelegateCache.CombineStrings = new Func<string, string, string>(DelegateCache.Instance.JoinWithSeparator));
			}
			// Aggregate without a seed throws on an empty sequence, so this must run only when an
			// inactive test exists. For labels A, B and C it yields
			// JoinWithSeparator(JoinWithSeparator(A, B), C), which is appended to the prefix.
			return alertPrefix + inactiveTestLabels.Aggregate(combineLabels);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Keys is a flags enum, so the HasFlag tests below test bits, not an exact chord: any key
			// whose code contains these bits also matches. The chain order decides which shortcut
			// wins when several bit sets match.
			bool shortcutPressed = e.KeyCode == Keys.Enter && e.Control;
			if (shortcutPressed)
			{
				// The key press is suppressed even when neither branch below acts.
				e.SuppressKeyPress = true;
				// With unsaved changes and the alternate button enabled, the shortcut goes through
				// the alternate button's handler; otherwise it acts as the add-order button, but only
				// when nothing is dirty.
				bool useButton = this.alternateButton.Enabled && this.isDirty;
				if (useButton)
				{
					this.SaveSubmitAndRefresh();
				}
				else
				{
					useButton = (this.addOrderButton.Enabled && !this.isDirty);
					if (useButton)
					{
						this.SaveSubmitAndConfirm();
					}
				}
			}
			else
			{
				// Reached only when the key is not Ctrl+Enter; stamps both the collection date and
				// the first timestamp with the current time.
				shortcutPressed = e.KeyData.HasFlag(Keys.T | Keys.Control);
				if (shortcutPressed)
				{
					e.SuppressKeyPress = true;
					this.collectionDateValue.Value = new DateTime?(DateTime.Now);
					this.firstTimestamp.Value = new DateTime?(DateTime.Now);
				}
				else
				{
					// Tested only after the Ctrl+T check fails; resets the form, but only when
					// there are no unsaved changes.
					shortcutPressed = e.KeyData.HasFlag(Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control);
					if (shortcutPressed)
					{
						e.SuppressKeyPress = true;
						bool isClean = !this.isDirty;
						if (isClean)
						{
							this.ResetForm();
						}
					}
				}
			}
		}

		private void ConfirmFormClosing(object sender, FormClosingEventArgs e)
		{
			bool cancelClose = false;
			// A DialogResult of OK closes without any prompt. Unsaved changes take precedence over
			// header info, so at most one notification is shown, and any answer other than Yes
			// cancels the close.
			bool promptUnsaved = this.isDirty && base.DialogResult != DialogResult.OK;
			if (promptUnsaved)
			{
				cancelClose = !(NotificationDialogs.ShowNotification(ItemStyle.Movable, DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.Yes);
			}
			else
			{
				bool promptHeaderInfo = this.requisitionHeader.HasInfo() && base.DialogResult != DialogResult.OK;
				if (promptHeaderInfo)
				{
					cancelClose = !(NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.Yes);
				}
			}
			bool allowClose = !cancelClose;
			if (!allowClose)
			{
				e.Cancel = true;
			}
		}

		private void RefreshTestTree(IEnumerable<int> testIds)
		{
			AutoSelectionMatcher matcher = new AutoSelectionMatcher();
			matcher.selectedIds = testIds;
			// ToList collects the matching tests before RemoveTests changes the model, and the
			// same list is then passed to ShowSelectedTest.
			List<TreeTestInfo> autoSelectedTests = this.orderModel.GetTests().Where(matcher.HasAutomaticSelection).ToList<TreeTestInfo>();
			this.orderModel.RemoveTests(autoSelectedTests);
			this.ShowSelectedTest(autoSelectedTests);
		}

		private void RefreshTestTreeWithSelection(IEnumerable<int> testIds, int selectedTestId)
		{
			OrderTestConverter converter = new OrderTestConverter();
			converter.selectedIds = testIds;
			converter.confirmatoryMedicationOwnerId = selectedTestId;
			// Only tests from requisitionTests that IsSelected accepts are converted.
			// AddMissingTests receives them, and the tree view is updated with the same list.
			List<TreeTestInfo> selectedTests = this.requisitionTests.Where(converter.IsSelected).Select(converter.ToTreeTestInfo).ToList<TreeTestInfo>();
			this.orderModel.AddMissingTests(selectedTests);
			this.UpdateTreeView(selectedTests);
		}

		private void AutoSelectPhysician(ExpressOrderRequisitionHeader sender, int physicianId)
		{
			// A zero id means there is no physician to pick, and a dirty form is left as it is.
			bool skipSelection = physicianId == 0 || this.isDirty;
			if (!skipSelection)
			{
				// When the setting can't be loaded, autocompletion defaults to on.
				bool autocompletePhysician = SettingsStore.LoadSetting<GeneralSetting>()?.AutocompleteOrderingPhysicianNewOrder ?? true;
				bool skipPhysician = !autocompletePhysician;
				if (!skipPhysician)
				{
					skipPhysician = this.physicianSelection.SelectedRowHandles.Contains(physicianId);
					if (!skipPhysician)
					{
						// Replaces the selection with just this physician, then calls the change
						// handler directly with the id as added and nothing as removed.
						this.physicianSelection.SelectedHandles = new int[]
						{
							physicianId
						};
						this.ApplyPhysicianChanges(this.physicianSelection, new CollectionChangedEventArgs(new List<int>
						{
							physicianId
						}, new List<int>()));
					}
				}
			}
		}

		private void OnCancelClicked(object sender, EventArgs e)
		{
			this.ResetForm();
		}

		private void ShowPatientHistory()
		{
			// The history tab is created on first use and reused afterwards. The first call loads
			// the patient's history; later calls only filter it by patientId.
			bool noHistoryTab = this.patientHistoryTab == null;
			if (noHistoryTab)
			{
				this.patientHistoryTab = TabPanelFactory.AddPatientHistoryTab(this.tabControl, this.patientHistoryTabPage, this.patientHistoryTab);
			}
			bool historyNotLoaded = !this.patientHistoryTab.HasLoadedHistory();
			if (historyNotLoaded)
			{
				this.patientHistoryTab.LoadPatientHistory(this.patientId);
			}
			else
			{
				this.patientHistoryTab.FilterByPatient(this.patientId);
			}
		}

		private void UpdateBillingStatus(object sender, EventArgs e)
		{
			// Sets the header's billing status from the invoice preview's charges. If every charge
			// has a fixed charge status, the status becomes Billed; otherwise, if every charge is
			// payable, it becomes NoBillingRequired; otherwise it stays unchanged. With no
			// charges, All returns true and the status becomes Billed.
			List<ChargeViewModel> charges = this.invoicePreview.BuildPreviewInfo().Charges;
			Func<ChargeViewModel, bool> isChargeIncluded = DelegateCache.IsChargeIncluded;
			if (isChargeIncluded == null)
			{
				isChargeIncluded = (DelegateCache.IsChargeIncluded = new Func<ChargeViewModel, bool>(DelegateCache.Instance.HasFixedChargeStatus));
			}
			bool billingNotRequired = charges.All(isChargeIncluded);
			// The preview is built a second time for this check, and the payable delegate is
			// cached in the same way.
			bool allBillable = this.invoicePreview.BuildPreviewInfo().Charges.All(DelegateCache.IsChargeBillable ?? (DelegateCache.IsChargeBillable = new Func<ChargeViewModel, bool>(DelegateCache.Instance.IsChargePayable)));
			if (billingNotRequired)
			{
				this.requisitionHeader.SetBillingStatus(BillingStatus.Billed);
			}
			else
			{
				if (allBillable)
				{
					this.requisitionHeader.SetBillingStatus(BillingStatus.NoBillingRequired);
				}
			}
			// The invoice button follows the header's status only once the billing control exists
			// and reports that it is ready.
			if (this.billingControl != null && this.billingControl.IsReady())
			{
				this.billingControl.UpdateInvoiceButton(this.requisitionHeader.GetBillingStatus());
			}
		}
	}
}
