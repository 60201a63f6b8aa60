/*
 * Builds the toolbar and data wiring of the order billing form's requisition grid in a single
 * fluent chain, with each call run on the result of the one before. Every toolbar button hands its
 * click to a handler method on the same form. The Cancel Order item runs RefreshRequisitions, View
 * Patient File runs PrintSelected, and the Results menu holds View Case and View Attachment.
 * OnDataChanged comes last, so any change to the grid's data re-runs UpdateCreateInvoiceState.
 */
namespace App.Billing {
    partial class OrderBillingForm : ScannerForm {
        /// <summary>
        /// Sets up the requisition grid with an empty typed list, shows the group panel, turns auto
        /// filter off, adds the toolbar items and updates the create-invoice button when the data
        /// changes.
        /// </summary>
        private void AddRequisitionBarItems(IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionViewExtendedDTO> gridView)
        {
                // The grid starts bound to a new, empty list, so it shows no rows until other code
                // supplies requisitions. AddRequisitionColumns is passed as a method group, so the
                // column layout is defined there and not here. The Substitute Product item uses a
                // lambda that drops the sender and event arguments and calls
                // OpenSelectedRequisition with no arguments.
                gridView.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionViewExtendedDTO>()).ConfigureGrid(AddRequisitionColumns).SetShowGroupPanel(true).SetAutoFilter(false).
                AddBarItem(new 
                    LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = 
                        ("CancelMediSpanOrderProductID"), 
                    Caption = 
                        ("Cancel Order"), 
                    Image = 
                        LIS.Properties.Resources.Minus, 
                    ClickEvent = new 
                        DevExpress.XtraBars.ItemClickEventHandler(RefreshRequisitions)
                }).
                AddBarItem(new 
                    LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = 
                        ("SubstituteMediSpanOrderProductID"), 
                    Caption = 
                        ("Substitute Product"), 
                    Image = 
                        LIS.Properties.Resources.edit_oclimg16, 
                    ClickEvent = new 
                        DevExpress.XtraBars.ItemClickEventHandler((sender, e) => OpenSelectedRequisition())
                }).
                AddBarItem(new 
                    LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = 
                        ("ViewPatientFile"), 
                    Caption = 
                        ("View Patient File"), 
                    Image = 
                        LIS.Properties.Resources.Patient_img16, 
                    ClickEvent = new 
                        DevExpress.XtraBars.ItemClickEventHandler(PrintSelected)
                }).
                AddBarItem(new 
                    LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = 
                        ("ResultBarItem"), 
                    Caption = 
                        ("Results"), 
                    Children = 
                        new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>() {new 
                            LIS.Express.Core.BarItems.LISBarItem()
                    {
                        // The Results parent item sets no image or click handler and only holds
                        // these two children. View Case runs ProcessRequisitionIds and View
                        // Attachment runs ShowOrderDocuments, each receiving the bar's sender and
                        // event arguments directly.
                        Name = 
                            ("ViewRequisitionReportForQuestBarItem"), 
                        Caption = 
                            ("View Case"), 
                        Image = 
                            LIS.Properties.Resources.Cases, 
                        ClickEvent = new 
                            DevExpress.XtraBars.ItemClickEventHandler(ProcessRequisitionIds)
                    }, new 
                        LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = 
                            ("ViewRequisitionAttachmentReportBarItem"), 
                        Caption = 
                            ("View Attachment"), 
                        Image = 
                            LIS.Properties.Resources.Attachment, 
                        ClickEvent = new 
                            DevExpress.XtraBars.ItemClickEventHandler(ShowOrderDocuments)
                    }}
                }).
                OnDataChanged(UpdateCreateInvoiceState);
        }
    }
}
