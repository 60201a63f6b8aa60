/*
 * Sets up the two grids of the invoice batch form, one listing invoices and one listing their
 * charges, through a fluent grid wrapper. Each builder binds an empty typed list, applies column
 * setup, and adds toolbar items that wire resource captions and images to the form's click
 * handlers, nesting some items as child menus. It then sets row styling and an initial sort. Each
 * call is applied to the result of the previous one, so the steps run in the order written and bar
 * items are added in that sequence.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// Configures the invoice grid that the caller passes in; the method returns nothing, so
        /// every setting lands on the wrapper chain started from baseWrapper.
        /// </summary>
        private void BuildInvoiceGrid(IGridView<InvoiceClientPatientDTO> baseWrapper)
        {
            #region "Entity"

            // Binds a new empty list of invoice rows with the List source type, so the grid starts
            // with no rows and its element type fixes the columns the later lambdas can refer to.
            var lISGridBaseWrapper = baseWrapper
                .SetDataSourceWithType
                (
                    GridDataSourceType.List,
                    new List<InvoiceClientPatientDTO>()
                );

            #endregion

            #region "Without selection"

            // Column setup comes from the shared DelegateCache instance rather than from a method
            // of this form, unlike the charge grid. Data changes are routed to ScheduleRefresh;
            // only this grid registers such a callback. The group panel is shown and the auto
            // filter is turned off, whereas the charge grid leaves the auto filter at the
            // wrapper's default.
            var withoutSelection = lISGridBaseWrapper
                .ConfigureGrid(DelegateCache.Instance.AddColumnFilters)
                .OnDataChanged(ScheduleRefresh)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "Remove",
                        Caption = ResourceStrings.GetString2(159609),
                        Image = LIS.Properties.Resources.Minus,
                        ClickEvent = RemoveInvoiceCharges,
                    }
                );

            // The lambda drops sender and event arguments because EditOrder takes no parameters;
            // the other lambdas in this file adapt parameterless methods to the ClickEvent
            // delegate in the same way.
            var withSelection = withoutSelection
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "Edit",
                        Caption = ResourceStrings.GetString2(161678),
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = (sender, e) => EditOrder(),
                    }
                );

            // Handlers given as method groups, such as OnVoidItemClick here, must match the
            // ClickEvent delegate's signature directly. If that signature changes, each of these
            // assignments must change with it.
            var billing = withSelection
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "clientPatientInvoiceClientPatient",
                        Caption = ResourceStrings.GetString2(215595),
                        Image = LIS.Properties.Resources.Patient_img16,
                        ClickEvent = OnVoidItemClick,
                    }
                );

            // This group item has no image and no click handler of its own; it only holds the
            // Children list, which nests the items below it one level under the toolbar. It uses
            // the same caption resource as the group in the charge grid, so the two toolbars show
            // the same group caption.
            var billingMenu = billing
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "billingButtonGroup",
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new System.Collections.Generic.List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // The handlers of the child items are wired one per item; a
                                // handler such as OnAuditItemClick is also wired into the charge
                                // grid, so a change to it affects both toolbars.
                                Name = "patientAdditionalInformation",
                                Caption = ResourceStrings.GetString2(15981),
                                Image = LIS.Properties.Resources.Cases,
                                ClickEvent = OnAddItemClick,
                            },
                           new LISBarItem
                           {
                               Name = "patientBillingTypes",
                               Caption = ResourceStrings.GetString2(16329),
                               Image = LIS.Properties.Resources.Attachment,
                               ClickEvent = OnRemoveItemClick,
                           },
                           new LISBarItem
                           {
                               Name = "patientInsurances",
                               Caption = ResourceStrings.GetString2(339946),
                               Image = LIS.Properties.Resources.Physician_icon_16,
                               ClickEvent = (sender, e) => AssignPhysicians(),
                           },
                           new LISBarItem
                           {
                               Name = "patientLocations",
                               Caption = ResourceStrings.GetString2(149997),
                               Image = LIS.Properties.Resources.Locations_16,
                               ClickEvent = OnCommentItemClick,
                           },
                           new LISBarItem
                           {
                               Name = "patientInvoiceAppliedCharges",
                               Caption = ResourceStrings.GetString2(327474),
                               Image = LIS.Properties.Resources.no_charge,
                               ClickEvent = OnAuditItemClick,
                           },
                           new LISBarItem
                           {
                               Name = "patientInvoiceAppliedChargesAddIt",
                               Caption = ResourceStrings.GetString2(19044),
                               Image = LIS.Properties.Resources.AdditionalFee,
                               ClickEvent = (sender, e) => AddAdditionalFees(),
                           },
                           new LISBarItem
                           {
                               Name = "patientInvoiceCalculateBasedInProceduresByTest",
                               Caption = ResourceStrings.GetString2(121997),
                               Image = LIS.Properties.Resources.CalculatorBilling,
                               ClickEvent = OnChargeInvoicesItemClick,
                           },
                           new LISBarItem
                           {
                               Name = "UpdateChangesInvoicesBuildMenu",
                               Caption = ResourceStrings.GetString2(340022),
                               Children = new System.Collections.Generic.List<LISBarItem>
                               {
                                   new LISBarItem
                                   {
                                       // These five items belong to the Children of the
                                       // UpdateChangesInvoicesBuildMenu item, so they sit two
                                       // levels below the toolbar. Moving one out of this list
                                       // moves it up a level in the menu.
                                       Name = "billingRefreshAllCpt",
                                       Caption = ResourceStrings.GetString2(18281),
                                       Image = LIS.Properties.Resources.Test_img16,
                                       ClickEvent = OnConfirmChargesItemClick,
                                   },
                                   new LISBarItem
                                   {
                                       Name = "billingRefreshAllInvoiceAppliedCharges",
                                       Caption = ResourceStrings.GetString2(19044),
                                       Image = LIS.Properties.Resources.AdditionalFee,
                                       ClickEvent = OnCloseItemClick,
                                   },
                                   new LISBarItem
                                   {
                                       Name = "billingRefreshAllPo",
                                       Caption = ResourceStrings.GetString2(17398),
                                       Image = LIS.Properties.Resources.Procedure_img16,
                                       ClickEvent = OnCheckChargesItemClick,
                                   },
                                   new LISBarItem
                                   {
                                       Name = "billingRefreshAll",
                                       Caption = ResourceStrings.GetString2(17379),
                                       Image = LIS.Properties.Resources.ResultEntry_img128,
                                       ClickEvent = OnExportItemClick,
                                   },
                                   new LISBarItem
                                   {
                                       Name = "billingRefreshAllAntibiotics",
                                       Caption = ResourceStrings.GetString2(62490),
                                       Image = LIS.Properties.Resources.Antibiotic_img16,
                                       ClickEvent = OnImportItemClick,
                                   },
                               }
                           },
                           new LISBarItem
                           {
                               Name = "billingInvoiceLink",
                               Caption = ResourceStrings.GetString2(272641),
                               Image = LIS.Properties.Resources.Update_billing_info_by_order_16,
                               ClickEvent = (sender, e) => RefreshCharges(),
                           },
                           new LISBarItem
                           {
                               Name = "billingInvoiceTestCodes",
                               Caption = ResourceStrings.GetString2(340082),
                               Image = LIS.Properties.Resources.Diagnosis_Codes_16,
                               ClickEvent = OnDiagnosisItemClick,
                           },
                           new LISBarItem
                           {
                               Name = "billingInvoiceICD",
                               Caption = ResourceStrings.GetString2(340082),
                               Image = LIS.Properties.Resources.Diagnosis_Codes_16,
                               ClickEvent = (sender, e) => OnDiagnosisItemClick(sender, (System.EventArgs)e),
                           },
                           new LISBarItem
                           {
                               Name = "billingInvoiceSales",
                               Caption = ResourceStrings.GetString2(17804),
                               ClickEvent = OnBillingStatusItemClick,
                           },
                        }
                    }
                );

            #endregion

            // Row styling and the row indicator drawing are set after all bar items.
            // ColorEmptyRequiredCells decides each row's appearance and OnRowIndicatorCustomDraw
            // paints the indicator column, so both run during painting, not once here.
            var styledGrid = billingMenu
                .SetRowStyle(ColorEmptyRequiredCells)
                .SetRowIndicatorDraw(OnRowIndicatorCustomDraw);

            // The initial sort is by Id in descending order, so an invoice with Id 42 is listed
            // above one with Id 17. It is the last step of the chain, so the previous settings are
            // already in place on the wrapper.
            styledGrid.SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configures the charge grid in the same pattern as the invoice grid, but with its own
        /// column builder, a shorter toolbar and a different sort.
        /// </summary>
        private void BuildChargeGrid(IGridView<ChargeClientPatientDTO> baseWrapper)
        {
            #region "Entity"

            // Binds a new empty list of charge rows with the List source type, so the grid starts
            // with no rows and the typed lambdas further down are checked against the charge row
            // type.
            var lISGridBaseWrapper = baseWrapper
                .SetDataSourceWithType
                (
                    GridDataSourceType.List,
                    new List<ChargeClientPatientDTO>()
                );

            #endregion

            #region "Without selection"

            // Columns are built by this form's BuildChargeColumns. No data-changed callback and no
            // auto filter setting are applied here, unlike the invoice grid, so those keep
            // whatever the wrapper does by default.
            var menuCharge = lISGridBaseWrapper
                .ConfigureGrid(BuildChargeColumns)
                .SetShowGroupPanel(true)
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "Remove",
                        Caption = ResourceStrings.GetString2(159609),
                        Image = LIS.Properties.Resources.Minus,
                        ClickEvent = RemoveUnselectedCharges,
                    }
                );

            // ApplyChargeAction is passed as a method group, so it must accept the sender and
            // event arguments of the ClickEvent delegate.
            var withSelection = menuCharge
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "Edit",
                        Caption = ResourceStrings.GetString2(161678),
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = ApplyChargeAction,
                    }
                );

            // The three child items are each written on one line but nest exactly like the invoice
            // grid's children. OnAuditItemClick is shared with the invoice grid's group, so both
            // toolbars trigger the same handler.
            var paymentMenu = withSelection
                .AddBarItem
                (
                    new LISBarItem
                    {
                        Name = "UpateManageChargesButtonGroup",
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new System.Collections.Generic.List<LISBarItem>
                        {
                                new LISBarItem { Name = "paymentMethodRemove", Caption = ResourceStrings.GetString2(327474), Image = LIS.Properties.Resources.no_charge, ClickEvent = OnAuditItemClick, },
                                new LISBarItem { Name = "chargPriceInfo", Caption = ResourceStrings.GetString2(323712), Image = LIS.Properties.Resources.PriceLists, ClickEvent = ApplyBillingTypeToCharge, },
                                new LISBarItem { Name = "billingCharge", Caption = ResourceStrings.GetString2(340173), Image = LIS.Properties.Resources.Billing_Rules_16, ClickEvent = EditSelectedCharge, },
                        }
                    }
                );

            #endregion

            // HighlightUnpricedCharges decides each charge row's appearance; this grid sets no
            // custom row indicator drawing.
            var styledGrid = paymentMenu
                .SetRowStyle(HighlightUnpricedCharges);

            // Charges are sorted by position in ascending order, so a charge at position 1 is
            // listed before one at position 2, the reverse direction of the invoice grid's Id
            // sort.
            styledGrid.SortBy(x => x.position, ColumnSortOrder.Ascending);
        }
    }
}
