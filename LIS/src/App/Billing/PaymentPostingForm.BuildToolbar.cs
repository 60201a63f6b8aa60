/*
 * Sets up a scanner-enabled payment posting form. Its load and barcode events are forwarded to the
 * ScannerForm base. BuildToolbar binds the payment patient grid to an empty list, registers
 * ConfigurePaymentColumns and a LoadData data-changed callback, and turns on the group panel and
 * auto-filter. It then adds four top-level buttons and a dropdown whose click handlers live
 * elsewhere in the form, and sorts rows by Id in descending order.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Zebra.Scanners;
using System;

namespace App.Billing {
	internal partial class PaymentPostingForm : ScannerForm{
		/// <summary>
		/// Calls the base form's OnLoad with the same event args and adds nothing of its own.
		/// </summary>
		private void HandleBaseLoad(EventArgs e){
			base.OnLoad(e);
		}
		
		/// <summary>
		/// Passes the scanned barcode on to the base OnBarcodeScanned.
		/// </summary>
		private void HandleBarCodeScanned(BarCode barcode){
			base.OnBarcodeScanned(barcode);
		}

		/// <summary>
		/// Each chained call returns the grid view, so the settings apply in sequence and x ends up
		/// as the configured grid.
		/// </summary>
		private void BuildToolbar(IGridView<PaymentPatientDTO> grid){
			// The source starts as an empty List of PaymentPatientDTO, so the grid shows no rows
			// at first; LoadData is only registered here as the callback, not called.
			IGridView<PaymentPatientDTO> x = grid.SetDataSourceWithType(
				GridDataSourceType.List, new System.Collections.Generic.List<PaymentPatientDTO>()
			).ConfigureGrid(
				new System.Action<GridColumnBuilder5<PaymentPatientDTO>>(ConfigurePaymentColumns)
			).SetShowGroupPanel(
				true
			).OnDataChanged(
				new System.Action(LoadData)
			).SetAutoFilter(
				true
			).AddBarItem(
				new LISBarItem {
					Name = ResourceStrings.GetString2(336206), Caption = ResourceStrings.GetString2(159609), Image = LIS.Properties.Resources.Minus, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPostClickAsync)
				}
			).AddBarItem(
				new LISBarItem {
					Name = ResourceStrings.GetString2(336288), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnAdjustClickAsync)
				}
			).AddBarItem(
				new LISBarItem {
					Name = ResourceStrings.GetString2(336131), Caption = ResourceStrings.GetString2(337555), ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(WriteOffBalances)
				}
			).AddBarItem(
				new LISBarItem {
					Name = ResourceStrings.GetString2(336090), Caption = ResourceStrings.GetString2(337568), ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(ApplyCreditBalances)
				}
			).AddBarItem(
				new LISBarItem {
					Name = ResourceStrings.GetString2(211408), Caption = ResourceStrings.GetString2(186313), Children = new System.Collections.Generic.List<LISBarItem> {
						new LISBarItem {
							// Entries in Children form a submenu under the parent item, which has
							// no click handler of its own; each child carries its own handler.
							Name = ResourceStrings.GetString2(336337),   Caption = ResourceStrings.GetString2(119186), Image = LIS.Properties.Resources.Account, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OpenPatientDialog)
						}, 
						new LISBarItem {
							Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = LIS.Properties.Resources.Cases, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OpenPatientDialogAsync)
						}, 
						new LISBarItem {
							Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = LIS.Properties.Resources.Attachment, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(AttachCommentAsync)
						}, 
						new LISBarItem {
							Name = ResourceStrings.GetString2(336390), Caption = ResourceStrings.GetString2(17804), Image = LIS.Properties.Resources.Comments_img16, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(AttachCommentToOrders)
						}, 
						new LISBarItem {
							Name = ResourceStrings.GetString2(336237), Caption = ResourceStrings.GetString2(147732), Image = LIS.Properties.Resources.TransactionsImg, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPaymentItemClick)
						}
						
					}
				}
			);

			// Runs after the bar items are added, so Id 12 is listed before Id 7.
			x.SortBy<int>(p => p.Id, ColumnSortOrder.Descending);
		}
	}
}
