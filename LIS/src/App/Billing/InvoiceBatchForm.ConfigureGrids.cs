/*
 * Sets up the two grids of the invoice batch form, one for charges and one for invoices, through a
 * fluent chain on IGridView<T>. Each chain binds the grid to a new empty list, applies column
 * setup, grouping, filtering and row styling, adds toolbar items, and sorts the rows by a single
 * integer key. The toolbar handlers it wires up live elsewhere in the partial class. The invoice
 * grid calls ReloadCharges when its data changes, so the charge grid follows what the invoice grid
 * holds.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using LIS.Properties;
using LIS.Express.Core.GridEntity2.Enum;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using LIS.Express.Core.BarItems;
using System.Linq.Expressions;
using DevExpress.Data;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// Configures the charge grid. Columns come from ConfigureColumns, and rows are styled by
        /// ColorUnpaidRows. Unlike the invoice grid, auto filter is on. The toolbar has two
        /// top-level buttons and one parent item whose Children list holds three more actions. Rows
        /// are ordered by position, ascending.
        /// </summary>
        private void ConfigureChargeGrid(IGridView<ChargeClientPatientDTO> bar)
        {
            // The grid starts bound to an empty list. The list is only a local here and is not
            // stored in a field by this method.
            List<ChargeClientPatientDTO> Charges = new List<ChargeClientPatientDTO>();

            // SetDataSourceWithType comes first in the chain and SortBy comes last, after all
            // columns, styles and bar items are set. Each Name and Caption is looked up through
            // ResourceStrings.GetString2 by a numeric key. The first two top-level buttons share
            // their Caption keys and images with the first two buttons of the invoice grid, but
            // they call different handlers. The ascending sort on position puts rows with
            // positions 2, 0, 1 in the order 0, 1, 2.
            bar.SetDataSourceWithType(GridDataSourceType.List, Charges)
               .ConfigureGrid(ConfigureColumns)
               .SetShowGroupPanel(true)
               .SetRowStyle(ColorUnpaidRows)
               .SetAutoFilter(true)
               .AddBarItem(
               new LISBarItem()
               {
                   Name = ResourceStrings.GetString2(338896),
                   Caption = ResourceStrings.GetString2(159609),
                   Image = Resources.Minus,
                   ClickEvent = RemoveChargesButton_Click
               }
               )
               .AddBarItem(
               new LISBarItem() { Name = ResourceStrings.GetString2(162639), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16,
                   ClickEvent = RunChargeAction
               }
               )
               .AddBarItem(
               new LISBarItem() { Name = ResourceStrings.GetString2(313924), Caption = ResourceStrings.GetString2(186313), Children = new List<LISBarItem>()
               {
                   new LISBarItem() { Name = ResourceStrings.GetString2(338847), Caption = ResourceStrings.GetString2(340146), Image = Resources.no_charge,
                       ClickEvent = ProcessChargesButton_Click
                   },

                   new LISBarItem() { Name = ResourceStrings.GetString2(323361), Caption = ResourceStrings.GetString2(323712), Image = Resources.PriceLists,
                       ClickEvent = OnBillChargeItemClick
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338933), Caption = ResourceStrings.GetString2(340173), Image = Resources.Billing_Rules_16,
                       ClickEvent = OnEditChargeItemClick
                   }
               }
               }
               )
               .SortBy<int>(r => r.position, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Configures the invoice grid. Column setup is delegated to
        /// DelegateCache.Instance.BuildGridQuery instead of a method on this form.
        /// OnDataChanged(ReloadCharges) links this grid to the charge grid, so any change to the
        /// invoice data reloads the charges. Auto filter is off here, while the charge grid turns
        /// it on. The toolbar has three top-level buttons and one parent menu item, and that menu
        /// contains a nested submenu of five order-edit actions.
        /// </summary>
        private void ConfigureInvoiceGrid(IGridView<InvoiceClientPatientDTO> bar)
        {
            // Same pattern as the charge grid: the grid starts with an empty, locally created
            // list.
            List<InvoiceClientPatientDTO> Invoices = new List<InvoiceClientPatientDTO>();

            // Several ClickEvent values are lambdas that drop sender and e and call a method with
            // no parameters, such as ShowPatientAddressDialog, WaiveCheckedCharges and
            // ReorderCharges. The reload menu item calls ReloadCharges directly, the same method
            // the OnDataChanged hook runs. The invoice-creation item uses an async lambda that
            // awaits CreateInvoicesAsync. SetRowStyle uses HighlightEmptyCells and
            // SetRowIndicatorDraw uses DrawRowIndicator for the row header cell. The sort is
            // descending on Id, so invoices with Ids 3, 7, 5 show as 7, 5, 3, with the highest Id
            // first.
            bar.SetDataSourceWithType(GridDataSourceType.List, Invoices)
               .ConfigureGrid(DelegateCache.Instance.BuildGridQuery)
               .OnDataChanged(ReloadCharges)
               .SetShowGroupPanel(true)
               .SetAutoFilter(false)
               .AddBarItem(
               new LISBarItem()
               {
                   Name = ResourceStrings.GetString2(210373),
                   Caption = ResourceStrings.GetString2(159609),
                   Image = Resources.Minus,
                   ClickEvent = PaymentButton_Click
               }
               )
                .AddBarItem(
               new LISBarItem() { Name = ResourceStrings.GetString2(215330), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16,
                   ClickEvent = EditChargesButton_Click
               }
               )
                .AddBarItem(
               new LISBarItem() { Name = ResourceStrings.GetString2(215375), Caption = ResourceStrings.GetString2(215595), Image = Resources.Patient_img16,
                   ClickEvent = (sender, e) => ShowPatientAddressDialog()
               }
               )
               .AddBarItem(
               new LISBarItem() { Name = ResourceStrings.GetString2(339891), Caption = ResourceStrings.GetString2(186313), Children = new List<LISBarItem>() {
                   new LISBarItem() { Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases,
                       ClickEvent = ExportClick
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = Resources.Attachment,
                       ClickEvent = SelectDocumentsClick
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338386), Caption = ResourceStrings.GetString2(339946), Image = Resources.Physician_icon_16,
                       ClickEvent = (sender, e) => ShowPhysicianSelectionDialog()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(337860), Caption = ResourceStrings.GetString2(149997), Image = Resources.Locations_16,
                       ClickEvent = RefreshClick
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338437), Caption = ResourceStrings.GetString2(327474), Image = Resources.no_charge,
                       ClickEvent = (sender, e) => WaiveCheckedCharges()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338513), Caption = ResourceStrings.GetString2(19044), Image = Resources.AdditionalFee,
                       ClickEvent = (sender, e) => ShowAdditionalFeeDialog()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338474), Caption = ResourceStrings.GetString2(121997), Image = Resources.CalculatorBilling,
                       ClickEvent = (sender, e) => ReloadCharges()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(339979), Caption = ResourceStrings.GetString2(340022), Children = new List<LISBarItem>()
                       {
                           new LISBarItem() { Name = ResourceStrings.GetString2(338115), Caption = ResourceStrings.GetString2(18281), Image = Resources.Test_img16,
                               ClickEvent = EditOrderTestsButton_Click
                           },
                           new LISBarItem() { Name = ResourceStrings.GetString2(338160), Caption = ResourceStrings.GetString2(19044), Image = Resources.AdditionalFee,
                               ClickEvent = SendClick
                           },
                           new LISBarItem() { Name = ResourceStrings.GetString2(338223), Caption = ResourceStrings.GetString2(17398), Image = Resources.Procedure_img16,
                           ClickEvent = EditProceduresButton_Click
                           },
                           new LISBarItem() { Name = ResourceStrings.GetString2(338278), Caption = ResourceStrings.GetString2(17379), Image = Resources.ResultEntry_img128,
                               ClickEvent = EditOrganismsButton_Click
                           },
                           new LISBarItem() { Name = ResourceStrings.GetString2(338329), Caption = ResourceStrings.GetString2(62490), Image = Resources.Antibiotic_img16,
                               ClickEvent = EditSensitivitiesButton_Click
                           }
                       }
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(337919), Caption = ResourceStrings.GetString2(272641), Image = Resources.Update_billing_info_by_order_16,
                       ClickEvent = CalculateFees_Click
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(340865), ClickEvent = AssignDiagnoses_Click,
                       Caption = ResourceStrings.GetString2(341123), Image = Resources.Diagnosis_Codes_16
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338025), Caption = ResourceStrings.GetString2(340082), Image = Resources.Diagnosis_Codes_16,
                       ClickEvent = AssignDiagnoses_Click
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338072), Caption = ResourceStrings.GetString2(17804),
                       ClickEvent = (sender, e) => ReorderCharges()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(338691), Caption = ResourceStrings.GetString2(340113), Image = Resources.Reports_16,
                        ClickEvent = (sender, e) => ShowRejectionReport()
                       },
                       new LISBarItem() { Name = ResourceStrings.GetString2(338560), ClickEvent = ChangeBillingStatus_Click,
                       Caption = ResourceStrings.GetString2(340428), Image = Resources.General_Settings
                   },

                   new LISBarItem() { Name = ResourceStrings.GetString2(338599), Caption = ResourceStrings.GetString2(340451), Image = Resources.Auto_validation_16,
                       ClickEvent = async (sender, e) => await CreateInvoicesAsync()
                   },
                   new LISBarItem() { Name = ResourceStrings.GetString2(340916), ClickEvent = AddDiagnoses_Click, Caption = ResourceStrings.GetString2(341158)}
               }
               }
               )
               .SetRowStyle(HighlightEmptyCells)
               .SetRowIndicatorDraw(DrawRowIndicator)
               .SortBy<int>(r => r.Id, ColumnSortOrder.Descending);
        }
    }
}
