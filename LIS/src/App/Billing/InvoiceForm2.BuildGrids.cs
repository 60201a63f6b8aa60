/*
 * Sets up the invoice and charge grids of the invoice form, plus the helpers that filter them and
 * react to loading. Each grid starts on an empty typed list and gets its columns, toolbar items
 * and sorting in one chained expression; rows are filled later. The invoice grid's data-changed
 * hook calls ReloadCharges, so changes in the invoice list drive the charge grid, which has no
 * such hook of its own. The filter helpers pass invoiceFilter or chargeFilter to the grids, save
 * the edit entities' layouts and re-run the selection handlers. The load callbacks pass status
 * events on to OnGridRefreshAsync and send finished load tasks to the completion handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LIS.Express.Core.BarItems;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing {
	/// <summary>
	/// Shows invoices and their charges.
	/// </summary>
	internal partial class InvoiceForm2 : ScannerForm {

		#region Methods

		/// <summary>
		/// Sets up the invoice grid.
		/// </summary>
		/// <param name="grid">The grid.</param>
		private void BuildInvoiceGrid(IGridView<InvoiceClientPatientDTO> grid) {
			// The empty list gives the grid a typed source before any invoice exists.
			// OnDataChanged ties every change of invoice data to ReloadCharges. There are three
			// top-level buttons and one parent item whose Children form a submenu, and that
			// submenu nests another. Names and captions are looked up by numeric resource id.
			// SortBy puts the highest Id first: Ids 7, 12 and 9 are shown as 12, 9, 7.
			grid.SetDataSourceWithType(
					LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List,
					new List<InvoiceClientPatientDTO>()
				).ConfigureGrid(DelegateCache.Instance.BuildColumns
				).OnDataChanged(ReloadCharges
				).SetShowGroupPanel(true
				).SetAutoFilter(false
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(210373),
						Caption = ResourceStrings.GetString2(159609),
						Image = LIS.Properties.Resources.Minus,
						ClickEvent = OnSplitClickAsync,
					}
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(215330),
						Caption = ResourceStrings.GetString2(161678),
						Image = LIS.Properties.Resources.edit_oclimg16,
						ClickEvent = OnMergeClickAsync,
					}
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(215375),
						Caption = ResourceStrings.GetString2(215595),
						Image = LIS.Properties.Resources.Patient_img16,
						ClickEvent = OnVoidClickAsync,
					}
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(339891),
						Caption = ResourceStrings.GetString2(186313),
						Children = new List<LISBarItem>() {
							new LISBarItem() {
								// Most children take method groups that already match the
								// ClickEvent signature. The lambdas further down wrap
								// parameterless methods such as AddPatientDiagnosis and ignore
								// sender and e.
								Name = ResourceStrings.GetString2(210307),
								Caption = ResourceStrings.GetString2(15981),
								Image = LIS.Properties.Resources.Cases,
								ClickEvent = OnSaveClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(210336),
								Caption = ResourceStrings.GetString2(16329),
								Image = LIS.Properties.Resources.Attachment,
								ClickEvent = OnPrintClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338386),
								Caption = ResourceStrings.GetString2(339946),
								Image = LIS.Properties.Resources.Physician_icon_16,
								ClickEvent = OnPostClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(337860),
								Caption = ResourceStrings.GetString2(149997),
								Image = LIS.Properties.Resources.Locations_16,
								ClickEvent = OnHistoryClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338437),
								Caption = ResourceStrings.GetString2(327474),
								Image = LIS.Properties.Resources.no_charge,
								ClickEvent = OnRefundClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338513),
								Caption = ResourceStrings.GetString2(19044),
								Image = LIS.Properties.Resources.AdditionalFee,
								ClickEvent = AddAdditionalFeeItemClick,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338474),
								Caption = ResourceStrings.GetString2(121997),
								Image = LIS.Properties.Resources.CalculatorBilling,
								ClickEvent = OnCloseClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(339979),
								Caption = ResourceStrings.GetString2(340022),
								Children = new List<LISBarItem>() {
									new LISBarItem() {
										// These items sit two levels below the toolbar. They hang
										// under the Children of this nested item, not directly in
										// the first submenu.
										Name = ResourceStrings.GetString2(338115),
										Caption = ResourceStrings.GetString2(18281),
										Image = LIS.Properties.Resources.Test_img16,
										ClickEvent = OnApproveClickAsync,
									},
									new LISBarItem() {
										Name = ResourceStrings.GetString2(338160),
										Caption = ResourceStrings.GetString2(19044),
										Image = LIS.Properties.Resources.AdditionalFee,
										ClickEvent = OnReopenClickAsync,
									},
									new LISBarItem() {
										Name = ResourceStrings.GetString2(338223),
										Caption = ResourceStrings.GetString2(17398),
										Image = LIS.Properties.Resources.Procedure_img16,
										ClickEvent = OnExportClickAsync,
									},
									new LISBarItem() {
										Name = ResourceStrings.GetString2(347704),
										Caption = ResourceStrings.GetString2(17379),
										Image = LIS.Properties.Resources.ResultEntry_img128,
										ClickEvent = OnEmailClickAsync,
									},
									new LISBarItem() {
										Name = ResourceStrings.GetString2(338329),
										Caption = ResourceStrings.GetString2(62490),
										Image = LIS.Properties.Resources.Antibiotic_img16,
										ClickEvent = OnDiscountClickAsync,
									},
								}
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(337919),
								Caption = ResourceStrings.GetString2(272641),
								Image = LIS.Properties.Resources.Update_billing_info_by_order_16,
								ClickEvent = refreshInvoicesButton_Click,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(337974),
								Caption = ResourceStrings.GetString2(340047),
								Image = LIS.Properties.Resources.Diagnosis_Codes_16,
								ClickEvent = OnAuditClickAsync,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338025),
								Caption = ResourceStrings.GetString2(340082),
								Image = LIS.Properties.Resources.Diagnosis_Codes_16,
								ClickEvent = (sender, e) => AddPatientDiagnosis(),
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338072),
								Caption = ResourceStrings.GetString2(310034),
								Image = LIS.Properties.Resources.Comments_16,
								ClickEvent = OnCommentsClicked,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338691),
								Caption = ResourceStrings.GetString2(340113),
								Image = LIS.Properties.Resources.Reports_16,
								ClickEvent = (sender, e) => PrintRejection(),
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338560),
								Caption = ResourceStrings.GetString2(340428),
								Image = LIS.Properties.Resources.General_Settings,
								ClickEvent = showChargeMenuButton_Click,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338599),
								Caption = ResourceStrings.GetString2(340451),
								Image = LIS.Properties.Resources.Auto_validation_16,
								ClickEvent = (sender, e) => MultipleCreatedInvoice(),
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338634),
								Caption = ResourceStrings.GetString2(340470),
								Image = LIS.Properties.Resources.Service_manager,
								ClickEvent = OnRefreshItemClick,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(258180),
								Caption = ResourceStrings.GetString2(17576),
								Image = LIS.Properties.Resources.Tags_16,
								ClickEvent = OnSettleClickAsync,
							},
						}
					}
				)
				.SetRowIndicatorDraw(OnRowIndicatorCustomDraw)
				.SortBy(x => x.Id, DevExpress.Data.ColumnSortOrder.Descending)
			;
		}

		/// <summary>
		/// Sets up the charge grid.
		/// </summary>
		/// <param name="grid">The grid.</param>
		private void BuildChargeGrid(IGridView<ChargeClientPatientDTO> grid) {
			// Unlike the invoice grid, this grid has no OnDataChanged hook, because its rows come
			// through the invoice grid's ReloadCharges. OnChargeRowCellStyle styles the rows.
			// SortBy orders by position in ascending order, so positions 3, 1, 2 are shown as 1,
			// 2, 3.
			grid.SetDataSourceWithType(
					LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List,
					new List<ChargeClientPatientDTO>()
				).ConfigureGrid(DelegateCache.Instance.ConfigureChargeColumns
				).SetShowGroupPanel(true
				).SetRowStyle(OnChargeRowCellStyle
				).SetAutoFilter(false
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(338896),
						Caption = ResourceStrings.GetString2(159609),
						Image = LIS.Properties.Resources.Minus,
						ClickEvent = OnAttachClickAsync,
					}
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(162639),
						Caption = ResourceStrings.GetString2(161678),
						Image = LIS.Properties.Resources.edit_oclimg16,
						ClickEvent = OnCopyClickAsync,
					}
				).AddBarItem(
					new LISBarItem() {
						Name = ResourceStrings.GetString2(313924),
						Caption = ResourceStrings.GetString2(186313),
						Children = new List<LISBarItem>() {
							new LISBarItem() {
								// The per-diem item uses an async lambda, so the click awaits
								// CreatePerDiemInvoicesAsync instead of ignoring the task it
								// returns.
								Name = ResourceStrings.GetString2(338847),
								Caption = ResourceStrings.GetString2(340146),
								Image = LIS.Properties.Resources.no_charge,
								ClickEvent = setWaivedStatusButton_Click,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(340273),
								Caption = ResourceStrings.GetString2(340493),
								Image = LIS.Properties.Resources.Cancel_No_charge,
								ClickEvent = (sender, e) => fSetChargeStatus(),
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(323361),
								Caption = ResourceStrings.GetString2(323712),
								Image = LIS.Properties.Resources.PriceLists,
								ClickEvent = ShowSelectedCharge,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(338933),
								Caption = ResourceStrings.GetString2(340173),
								Image = LIS.Properties.Resources.Billing_Rules_16,
								ClickEvent = OnEditChargeClick,
							},
							new LISBarItem() {
								Name = ResourceStrings.GetString2(347757),
								Caption = ResourceStrings.GetString2(347860),
								Image = LIS.Properties.Resources.InvoicePerdiem,
								ClickEvent = async (sender, e) => await CreatePerDiemInvoicesAsync(),
							},
						}
					}
				)
				.SortBy(x => x.position, DevExpress.Data.ColumnSortOrder.Ascending)
			;
		}

		/// <summary>
		/// Despite its name, the only call here saves the invoice grid's layout; no data is
		/// fetched.
		/// </summary>
		private void ReloadInvoiceList() {
			invoices.SaveLayout();
		}

		/// <summary>
		/// Applies the charge filter.
		/// </summary>
		private void ApplyChargeFilter() {
			// AddFilters takes an array of predicates, and here it holds a single one,
			// chargeFilter.
			charges.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
			// Saving the charge edit entity's layout comes after the filter, so the layout is
			// saved with the filter in place.
			chargeEditEntity.SaveLayout(false);
			// Selection handling runs last, so it works on the charge rows as they stand after
			// filtering.
			HandleChargeSelection();
		}

		/// <summary>
		/// Applies the invoice filter and clears the charges.
		/// </summary>
		private void ResetInvoiceFilter() {
			// This is the same first step as FilterInvoices, but it goes on to rework the
			// selection and the charges.
			invoices.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
			invoiceEditEntity.SaveLayout(false);
			// Invoice selection handling runs only after the filter and layout save, so it sees
			// the filtered invoice list.
			HandleInvoiceSelection();
			// Clear comes after HandleInvoiceSelection, so the charge edit entity ends empty
			// whatever that handling loaded into it.
			chargeEditEntity.Clear();
			// Charge selection handling then runs against the cleared charges.
			HandleChargeSelection();
		}

		/// <summary>
		/// Applies the invoice filter.
		/// </summary>
		private void FilterInvoices() {
			// This is ResetInvoiceFilter without its last three steps: the selection handlers and
			// the charge entity are left untouched.
			invoices.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
			invoiceEditEntity.SaveLayout(false);
		}

		/// <summary>
		/// The sender is dropped; only the StatusEventArgs reach OnGridRefreshAsync.
		/// </summary>
		private void OnDataLoaded(object sender, StatusEventArgs e) {
			OnGridRefreshAsync(e);
		}

		private void OnLoadTaskCompleted2(Task task) {
			// Task.IsCompleted is true for faulted, canceled and successful tasks alike. A faulted
			// task therefore runs ContinueAfterLoad and then also OnLoadTaskCompleted. A canceled
			// task runs only OnLoadTaskCompleted.
			if (task.IsFaulted) {
				ContinueAfterLoad(task);
			}
			if (task.IsCompleted) {
				// For a task that ran to completion, IsFaulted is false and IsCompleted is true,
				// so only this call runs.
				OnLoadTaskCompleted(task);
			}
		}

		/// <summary>
		/// Hides the loading indicator.
		/// </summary>
		private void HideLoadingIndicator() {
			// The label and the progress bar are hidden together, so neither stays on screen
			// alone.
			loadingLabel.Visible = false;
			progressBar.Visible = false;
			// After the indicator is hidden, the invoice grid's layout is saved, as in
			// ReloadInvoiceList.
			invoices.SaveLayout();
		}

		#endregion
	}
}
