/*
 * Sets up the two grids of the billing charge form, one listing InvoiceClientPatientDTO rows and
 * one listing ChargeClientPatientDTO rows. Each builder takes a grid view and configures it in a
 * single fluent chain. The chain binds an empty list as the data source, hands a callback for
 * column setup, turns on the group panel and attaches bar items. Some bar items carry Children and
 * so open a submenu. The chain ends with a row drawing or styling callback and a default sort. The
 * two builders share no state, so they can run in either order.
 */
using DevExpress.Data;
using LIS;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// Configures the invoice grid. The menu holds three top-level items plus one group,
        /// ClientGroup_LISBarItem, whose children include the nested group LISBarItem_59, so the
        /// menu is three levels deep at most. Handlers that already take (sender, e) are passed as
        /// method groups. Parameterless methods are wrapped in lambdas that ignore sender and e.
        /// </summary>
        private void BuildInvoiceGridMenu(IGridView<InvoiceClientPatientDTO> entity)
        {
            // The grid starts on an empty list, so it shows no rows until data is loaded into it.
            // OnDataChanged registers ReloadGridAsync, so a change to the grid's data calls that
            // method; the charge grid registers no such callback. Auto filter is switched off here
            // only. The Order History item reads invoiceSource.GetRowIds() at click time and
            // passes the first id, together with this form, to
            // OrderSelectionHelper.ShowOrderTransactions. Sorting by Id descending puts the
            // highest ids first: rows with ids 3, 10 and 7 appear as 10, 7, 3.
            entity.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
                .ConfigureGrid(DelegateCache.Instance.BuildColumns)
                .OnDataChanged(ReloadGridAsync)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem() { Name = "Remove_LISBarItem", Caption = CommonConstants.RemoveSelectedEntityMessage, Image = Resources.Minus, ClickEvent = OnRemoveInvoicesClicked })
                .AddBarItem(new LISBarItem() { Name = "ModifyClient_LISBarItem", Caption = CommonConstants.EditSelectedEntityMessage, Image = Resources.edit_oclimg16, ClickEvent = CustomizeFeesIndividuallyButton_ItemClick })
                .AddBarItem(new LISBarItem()
                {
                    Name = "LISBarItem_55", //Account Holder - Clients: Client Area
                    Caption = CommonConstants.ClientsPageGroupName,
                    Image = Resources.Patient_img16,
                    ClickEvent = (sender, e) => CollectClientPatients()
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = "ClientGroup_LISBarItem",
                    Caption = CommonConstants.ClientPageGroup_Name,
                    Children = new List<LISBarItem>() {
                          new LISBarItem(){ Name="LISBarItem_50",  Caption = CommonConstants.CasesPageGroupName, Image = Resources.Cases, ClickEvent = (sender, e) => ApplyInvoiceSelection()}, //CasesList
                          new LISBarItem(){ Name="LISBarItem_52",  Caption = CommonConstants.DocumentsPageGroupName, Image = Resources.Attachment, ClickEvent = (sender, e) => SelectOrderDocuments()}, //DocumentsPageGroup
                          new LISBarItem(){ Name="LISBarItem_55.5",Caption = CommonConstants.PhysiciansPageGroupName, Image = Resources.Physician_icon_16, ClickEvent = AssignPhysicianButton_ItemClick}, //Physicians 
                          new LISBarItem(){ Name="LISBarItem_55.6",Caption = CommonConstants.LocationPageGroupName, Image = Resources.Locations_16, ClickEvent = OnSendClicked },//Locations
                          new LISBarItem(){ Name="LISBarItem_56", Caption = CommonConstants.PerdiemPageGroupName, Image = Resources.no_charge, ClickEvent = (sender, e) => ChargeInvoices()},
                          new LISBarItem(){ Name="LISBarItem_57", Caption = CommonConstants.MiscChargePageGroupName, Image = Resources.AdditionalFee,ClickEvent = CustomizeFeesButton_ItemClick},
                          new LISBarItem(){ Name="LISBarItem_58", Caption = CommonConstants.ManualChargesPageGroupName ,Image = Resources.CalculatorBilling,ClickEvent = OnBarItemClick6},
                          new LISBarItem()
                          {
                              Name = "LISBarItem_59",
                              Caption = CommonConstants.OrderProfilePageGroup_Name,
                              Children = new List<LISBarItem>()
                              {
                               new LISBarItem(){  Name ="LISBarItem_38", Caption = CommonConstants.TestsGroupName, Image = Resources.Test_img16,ClickEvent = (sender, e) => OnBarItemClick7() }, //Order Tests
                               new LISBarItem(){  Name ="LISBarItem_39", Caption = CommonConstants.MiscChargeGroupName, Image = Resources.AdditionalFee, ClickEvent = (sender, e) => OnBarItemClick8() },//Order Misc Charge
                               new LISBarItem(){  Name ="LISBarItem_40", Caption = CommonConstants.ProceduresGroupName, Image = Resources.Procedure_img16, ClickEvent = (sender, e) => PrintInvoice() }, //Order Procedures
                               new LISBarItem(){  Name ="LISBarItem_41", Caption = CommonConstants.ResultsGroupName, Image = Resources.ResultEntry_img128 ,ClickEvent = (sender, e) => RefreshClick()},  //Order Results
                               new LISBarItem(){  Name ="LISBarItem_42", Caption = CommonConstants.AntibioticsGroupName, Image = Resources.Antibiotic_img16,ClickEvent = (sender, e) => PrintClick() }, //Order Antibiotics
                              }
                          },
                          new LISBarItem(){ Name="LISBarItem_60", Caption = CommonConstants.UpdateOrdersBillingInfoPageGroup_Name, Image = Resources.Update_billing_info_by_order_16, ClickEvent = OnApproveClicked},
                          new LISBarItem(){ Name="LISBarItem_64", Caption = CommonConstants.OrderDiagnosesCodesPageGroupName, Image = Resources.Diagnosis_Codes_16, ClickEvent = (sender, e) => AssignDiagnosis()},
                          new LISBarItem(){ Name="LISBarItem_65", Caption = CommonConstants.TestDiagnosesCodesPageGroupName, Image = Resources.Diagnosis_Codes_16, ClickEvent = OnPostClicked }, //Diagnoses Codes
                          new LISBarItem(){ Name="LISBarItem_66", Caption = CommonConstants.OrderHistoryPageGroupName, ClickEvent = (sender, e) => OrderSelectionHelper.ShowOrderTransactions(this, invoiceSource.GetRowIds().First()) }//Order History
                      }
                })
                .SetRowIndicatorDraw(DrawRowIndicator)
                .SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configures the charge grid in the same fluent style as the invoice grid, with fewer
        /// entries. It has two top-level items and one group, LISBarItem_55., whose four children
        /// sit in a single submenu level with no further nesting. Item names such as LISBarItem_56
        /// also occur in the invoice menu; each name belongs to its own grid.
        /// </summary>
        private void BuildChargeGridMenu(IGridView<ChargeClientPatientDTO> entity)
        {
            // Column setup comes from ConfigureColumns here, not from the shared DelegateCache
            // callback that the invoice grid uses. No data change callback or auto filter setting
            // is applied, so this grid keeps whatever defaults the grid view has for them.
            // StyleUnpricedRow is passed as the row style callback, where the invoice grid uses a
            // row indicator drawer instead. Rows sort by position ascending: positions 2, 0 and 1
            // display as 0, 1, 2.
            entity.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
                .ConfigureGrid(ConfigureColumns)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem()
                {
                    Name = "Remove_LISBarItem",
                    Caption = CommonConstants.RemoveSelectedEntityMessage,
                    Image = Resources.Minus,
                    ClickEvent = RemoveSelectedCharges
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = "ModifyClient_LISBarItem",
                    Caption = CommonConstants.EditSelectedEntityMessage,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnChargeActionClicked
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = "LISBarItem_55.",
                    Caption = CommonConstants.ClientPageGroup_Name,
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem(){ Name="LISBarItem_56", Caption = CommonConstants.NoCharge_Pagegroup_Name, Image = Resources.no_charge, ClickEvent = (sender, e) => DeleteCharges()},
                        new LISBarItem(){ Name="LISBarItem_80", Caption = CommonConstants.PriceListsPage_Name,Image = Resources.PriceLists, ClickEvent = OnEditChargeClicked },
                        new LISBarItem(){ Name="LISBarItem_81", Caption = CommonConstants.BillingRulesPage_Name, Image = Resources.Billing_Rules_16,ClickEvent = OnViewChargeClicked  },
                        new LISBarItem(){ Name="LISBarItem_78", Caption = CommonConstants.PerdiemPageGroupName, Image = Resources.InvoicePerdiem,ClickEvent = (sender, e) => ChargePatients() },
                    }
                })
                .SetRowStyle(StyleUnpricedRow)
                .SortBy(x => x.position, ColumnSortOrder.Ascending);
        }
    }
}
