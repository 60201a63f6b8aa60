/*
 * Sets up the payment client grid on the payment entry form, and gives private access to the base
 * load and barcode handlers. BuildPaymentMenu binds the grid to an empty list and applies the
 * column builder. It then adds toolbar buttons and a Stickers submenu wired to form handlers, and
 * re-runs Initialize whenever the grid reports changed data. Finally it sets a default descending
 * sort on Id.
 */
namespace App.Billing {
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using MIVITIX.Core.Shared;
    using MIVITIX.Core.BusinessLogic;
    using MIVITIX.Core.Domain.Data;
    
    
    internal partial class PaymentEntryForm : ScannerForm {
        /// <summary>
        /// Lets code in this partial class reach the base OnLoad directly; DebuggerHidden keeps the
        /// debugger from stopping in this one-line forwarder.
        /// </summary>
        [System.Diagnostics.DebuggerHidden()]
        private void OnLoadBase(System.EventArgs args) {
            base.OnLoad(args);
        }
        
        /// <summary>
        /// Hands a scanned barcode to the base ScannerForm handling with no local processing.
        /// </summary>
        [System.Diagnostics.DebuggerHidden()]
        private void ForwardBarCode(MIVITIX.LIS.Zebra.Scanners.BarCode barcode) {
            base.OnBarcodeScanned(barcode);
        }
        
        /// <summary>
        /// The grid is bound to a new empty list, so it shows no rows until data is loaded into it.
        /// Initialize is started from a synchronous Action, so the grid does not wait for it to
        /// finish and does not receive any exception it throws.
        /// </summary>
        private void BuildPaymentMenu(IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO> grid) {
            IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO> handler = grid.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO>()).ConfigureGrid(new System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO>>(this.BuildPaymentColumns)).SetShowGroupPanel(true).OnDataChanged(new System.Action(async () => await this.Initialize())).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
              Name = "RemovePayment", 
              Caption = "Remove", 
              Image = global::LIS.Properties.Resources.Minus, 
              ClickEvent = this.RemoveUnpaidButton_Click}).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
              Name = "EditPayment", 
              Caption = "Edit", 
              Image = global::LIS.Properties.Resources.edit_oclimg16, 
              ClickEvent = this.InvoiceButton_Click}).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
              Name = "Grand_Total_By_Code", 
              Caption = "Grand total by Code", 
              ClickEvent = this.WriteOffBalances}).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
              Name = "Print_Receipt", 
              Caption = "Print Receipt", 
              ClickEvent = this.ApplyAvailableCredit}).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
              Name = "Stickers", 
              Caption = "Stickers", 
              Children = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>() {
                new LIS.Express.Core.BarItems.LISBarItem() {
                  // These items appear under Stickers, whose own entry has no click handler. The
                  // Transactions child uses an anonymous delegate that ignores the event arguments
                  // and calls FilterTransactions.
                  Name = "ClientSticker", 
                  Caption = "Client", 
                  Image = global::LIS.Properties.Resources.Account, 
                  ClickEvent = this.OnPrintItemClick}, 
                new LIS.Express.Core.BarItems.LISBarItem() {
                  Name = "CaseSticker", 
                  Caption = "Case", 
                  Image = global::LIS.Properties.Resources.Cases, 
                  ClickEvent = this.OnSaveItemClickAsync}, 
                new LIS.Express.Core.BarItems.LISBarItem() {
                  Name = "Attachment", 
                  Caption = "Attachment", 
                  Image = global::LIS.Properties.Resources.Attachment, 
                  ClickEvent = this.DocumentsButton_Click}, 
                new LIS.Express.Core.BarItems.LISBarItem() {
                  Name = "Transactions", 
                  Caption = "Transactions", 
                  Image = global::LIS.Properties.Resources.TransactionsImg, 
                  ClickEvent = delegate { this.FilterTransactions(); }}}}).SetAutoFilter(true);
            // The sort key is built as an expression tree equal to item => item.Id. It reads Id
            // through the getter declared on LISDTO, which must be a base of PaymentClientDTO for
            // the property expression to build.
            System.Linq.Expressions.ParameterExpression param = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO), "item");
            // With a descending sort the highest Id comes first, so rows with Id 7, 3 and 12 show
            // as 12, 7, 3.
            handler.SortBy<int>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentClientDTO, int>>(System.Linq.Expressions.Expression.Property(param, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id")), param), DevExpress.Data.ColumnSortOrder.Descending);
        }
    }
}
