/*
 * Builds the toolbar and menu for a grid of toxicology orders, and defines small classes that
 * carry captured values into filter, lookup and export code. BuildOrderBarItems binds the grid to
 * the closure's Query and turns on the group panel. It then applies a shared filter setup, adds
 * bar items whose click handlers all call into the owning ToxicologyOrderFilters form, and sorts
 * rows by Id descending. The other nested classes hold values such as a billing type, a status
 * mask, a deferred id query or a service, and some add one predicate, lookup or factory method
 * over them. ExportLogFactory and IdFilter share an export type, which IdFilter reads through its
 * logFactory field.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.HL7ExportLogs;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Owner must be non-null when this runs. Handlers given as method groups, such as
            /// Owner.EditOrder_Click, are bound to the Owner instance current at this call. The
            /// lambda handlers read Owner again each time they are clicked.
            /// </summary>
            internal void BuildOrderBarItems(IGridView<ToxicologyOrderDTO> grid)
            {
                // Query becomes the grid's data source. Item Name and Caption texts come from
                // ResourceStrings lookups. The final SortBy orders rows by Id descending, so
                // orders with ids 5, 12 and 9 are listed 12, 9, 5. The last two top-level items,
                // which call OnCancelClicked and OnOkClicked, set DefaultEnabled to true; no other
                // item built here sets it.
                grid.SetDataSourceObject(Query)
                    .SetShowGroupPanel(true)
                    .ConfigureGrid(DelegateCache.Instance.BuildFilters)
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(216760),
                        Caption = ResourceStrings.GetString2(183021),
                        Image = Resources.Barcode_img16,
                        ClickEvent = Owner.OnPrintLabelsClicked
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162639),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = Owner.EditOrder_Click
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // Items in a Children list appear as a submenu under their parent
                                // item. The lambda form adapts a parameterless Owner method to the
                                // click handler's sender-and-args signature, ignoring both
                                // arguments.
                                Name = ResourceStrings.GetString2(275505),
                                Caption = ResourceStrings.GetString2(147732),
                                Image = Resources.TransactionsImg,
                                ClickEvent = (s, e) => Owner.ShowSelectedOrderTransactions()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257899),
                                Caption = ResourceStrings.GetString2(19044),
                                Image = Resources.AdditionalFee,
                                ClickEvent = (s, e) => Owner.ChargeAditionalFee()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257860),
                                Caption = ResourceStrings.GetString2(121997),
                                Image = Resources.CalculatorBilling,
                                Children = new List<LISBarItem>
                                {
                                    new LISBarItem
                                    {
                                        // These two items sit one level deeper, inside the
                                        // Children list of an item that sets no ClickEvent of its
                                        // own. That parent only opens this submenu with the
                                        // validate and cancel actions.
                                        Name = ResourceStrings.GetString2(257946),
                                        Caption = ResourceStrings.GetString2(398859),
                                        Image = Resources.Add,
                                        ClickEvent = Owner.RunValidateActionAsync
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(257708),
                                        Caption = ResourceStrings.GetString2(398888),
                                        Image = Resources.edit_oclimg16,
                                        ClickEvent = Owner.RunCancelActionAsync
                                    }
                                }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275904),
                                Caption = ResourceStrings.GetString2(118930),
                                Image = Resources.CreateInvoice,
                                ClickEvent = Owner.InvoiceSelectedOrders_Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275585),
                                Caption = ResourceStrings.GetString2(378937),
                                Image = Resources.Account,
                                ClickEvent = Owner.ShowPatientOrder
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275544),
                                Caption = ResourceStrings.GetString2(379003),
                                Image = Resources.Account,
                                ClickEvent = Owner.ShowClientOrder
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(270955),
                                Caption = ResourceStrings.GetString2(272680),
                                Image = Resources.Price_search_16,
                                ClickEvent = Owner.RunCloseActionAsync
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(276090),
                                Caption = ResourceStrings.GetString2(327474),
                                Image = Resources.no_charge,
                                ClickEvent = Owner.RunReviewActionAsync
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(276047),
                                Caption = ResourceStrings.GetString2(327493),
                                Image = Resources.Cancel_No_charge,
                                ClickEvent = Owner.OnBillingExportClick
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257985),
                                Caption = ResourceStrings.GetString2(272641),
                                Image = Resources.Update_billing_info_by_order_16,
                                ClickEvent = (s, e) => Owner.ShowEditedBillingOrders()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258073),
                                Caption = ResourceStrings.GetString2(17804),
                                Image = Resources.Comments_img16,
                                ClickEvent = Owner.RunPrintActionAsync
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258104),
                                Caption = ResourceStrings.GetString2(359481),
                                Image = Resources.excel_16,
                                ClickEvent = Owner.ExportExcel_Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275863),
                                Caption = ResourceStrings.GetString2(401659),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.ApplyPatientStatus
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275628),
                                Caption = ResourceStrings.GetString2(401722),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.ApplyBatchStatus
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275673),
                                Caption = ResourceStrings.GetString2(401791),
                                Image = Resources.cancel_oclimg16,
                                ClickEvent = Owner.RunPatientActionAsync
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275726),
                                Caption = ResourceStrings.GetString2(401838),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.OnExportHl7Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(162602),
                                Caption = ResourceStrings.GetString2(215595),
                                Image = Resources.Patient_img16,
                                ClickEvent = Owner.ShowPatientsForOrders
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258141),
                                Caption = ResourceStrings.GetString2(398919),
                                Image = Resources.Block,
                                ClickEvent = (s, e) => Owner.RecoverPatientComment()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(162561),
                                Caption = ResourceStrings.GetString2(113851),
                                Image = Resources.Result_inqyuiry_16,
                                ClickEvent = Owner.ShowOrderDialog
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257749),
                                Caption = ResourceStrings.GetString2(16556),
                                Image = Resources.standing_orders,
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160034),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = Resources.Attachment,
                                ClickEvent = Owner.OpenOrderDocuments
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160009),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = Resources.Cases,
                                ClickEvent = Owner.SendOrdersAsync
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258180),
                                Caption = ResourceStrings.GetString2(17576),
                                Image = Resources.Tags_16,
                                ClickEvent = (s, e) => Owner.EditSelectedOrderTags()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258203),
                                Caption = ResourceStrings.GetString2(16023),
                                Image = Resources.Audit,
                                ClickEvent = Owner.PrintToxicologyOrders
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275812),
                                Caption = ResourceStrings.GetString2(401885),
                                Image = Resources.Physician_icon_16,
                                ClickEvent = Owner.processPhysicianOrderToolStripMenuItem_Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275765),
                                Caption = ResourceStrings.GetString2(401838),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.OnExportHl7Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275945),
                                Caption = ResourceStrings.GetString2(401659),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.ApplyPatientStatus
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(275994),
                                Caption = ResourceStrings.GetString2(401722),
                                Image = Resources.export_icon,
                                ClickEvent = Owner.ApplyBatchStatus
                            }
                        }
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162485),
                        Caption = ResourceStrings.GetString2(393500),
                        ClickEvent = Owner.OnCancelClicked,
                        DefaultEnabled = true
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162462),
                        Caption = ResourceStrings.GetString2(382085),
                        ClickEvent = Owner.OnOkClicked,
                        DefaultEnabled = true
                    })
                    .SortBy(x => x.Id, ColumnSortOrder.Descending);
            }
        }

        /// <summary>
        /// Holds the billing type chosen for filtering, so that an order predicate can compare each
        /// order against it.
        /// </summary>
        private sealed class BillingTypeFilter
        {
            /// <summary>
            /// Null is a valid value. The comparison in MatchesBillingType is then a lifted
            /// nullable equality.
            /// </summary>
            public BillingType? billType;

            internal bool MatchesBillingType(ToxicologyOrderDTO order)
            {
                // When billType is null, any order whose BillTo has a value is rejected. When
                // billType is set, only orders with exactly that BillTo pass.
                return order.BillTo == billType;
            }
        }

        /// <summary>
        /// Carries a query of ids into a later filter expression. Because it is an IQueryable, it
        /// does not run until something enumerates it or composes it into a query that runs.
        /// </summary>
        private sealed class PhysicianIdScope
        {
            public IQueryable<int> matchingIds;
        }

        /// <summary>
        /// Holds a deferred query of order ids so that a later filter expression can reference it.
        /// </summary>
        private sealed class EmployeeFilterClosure
        {
            public IQueryable<int> orderIds;
        }

        /// <summary>
        /// Holds a deferred order-id query that a later filter expression uses, like the other
        /// id-scope classes here.
        /// </summary>
        private sealed class FlagFilterScope
        {
            public IQueryable<int> orderIds;
        }

        /// <summary>
        /// Pairs the owning form with a set of physician ids, so that physician lookups can reach
        /// the form's search services.
        /// </summary>
        private sealed class OrderIdFilterScope
        {
            /// <summary>
            /// Must be set before FilterOrderPhysicians is called, because that method reaches
            /// searchServices through it.
            /// </summary>
            public ToxicologyOrderFilters owner;
            public IEnumerable<int> filteredPhysicianIds;

            /// <summary>
            /// Passes the given ids straight to the owner's search service and returns that result
            /// unchanged. It does not read filteredPhysicianIds.
            /// </summary>
            internal IEnumerable<int> FilterOrderPhysicians(IEnumerable<int> physicianIds)
            {
                return owner.searchServices.GetOrderPhysiciansToFilter(physicianIds);
            }
        }

        /// <summary>
        /// Holds a deferred order-id query used by a hold-result filter expression.
        /// </summary>
        private sealed class HoldResultFilterScope
        {
            public IQueryable<int> orderIds;
        }

        /// <summary>
        /// Holds a deferred order-id query used by a hold-billing filter expression.
        /// </summary>
        private sealed class HoldBillingFilterScope
        {
            public IQueryable<int> orderIds;
        }

        /// <summary>
        /// Keeps a combined OrderStatus flags value and tests single statuses against it.
        /// </summary>
        private sealed class OrderStatusFilter
        {
            /// <summary>
            /// May hold several flags at once. Each call to HasOrderStatusFlag checks one status
            /// against this mask.
            /// </summary>
            public OrderStatus statusMask;

            internal bool HasOrderStatusFlag(OrderStatus status)
            {
                // All and None are never reported as present, whatever the mask holds, so only
                // specific statuses can match.
                if (status != OrderStatus.All && status != OrderStatus.None)
                {
                    // HasFlag returns true when every bit of status is also set in statusMask. For
                    // example, if statusMask combines flags A and B, asking for A gives true and
                    // asking for a third flag C gives false.
                    return statusMask.HasFlag(status);
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same pattern as OrderStatusFilter, but over BillingStatus values.
        /// </summary>
        private sealed class BillingStatusFilter
        {
            public BillingStatus statusMask;

            internal bool HasBillingStatusFlag(BillingStatus status)
            {
                // Only All is excluded here, unlike the order status check, which also excludes
                // None. Every other value is tested against the mask.
                if (status != BillingStatus.All)
                {
                    // This gives true only when all bits of status are set in statusMask. A status
                    // that shares just some bits with the mask gives false.
                    return statusMask.HasFlag(status);
                }
                return false;
            }
        }

        /// <summary>
        /// Holds the instrument service used to load the list of active instruments.
        /// </summary>
        private sealed class InstrumentLoadScope
        {
            public IInstrumentServices instrumentServices;

            internal List<InstrumentDTO> GetActiveInstruments()
            {
                // ToList enumerates the service's result once and returns a new list. Callers can
                // then iterate or change that list without calling the service again.
                return instrumentServices.GetActives().ToList();
            }
        }

        /// <summary>
        /// Builds export log records for orders, each stamped with the same captured export type.
        /// </summary>
        private sealed class ExportLogFactory
        {
            /// <summary>
            /// IdFilter also reads this through its logFactory field, so log creation and the
            /// missing-info check use the same export type.
            /// </summary>
            public HL7ExportType exportType;

            /// <summary>
            /// Creates a new record on every call, so calling it twice for the same order gives two
            /// separate records.
            /// </summary>
            internal HL7ExportLogDTO CreateExportLog(ToxicologyOrderDTO order)
            {
                // Each log starts Active and carries only the order's Id and the export type. All
                // other HL7ExportLogDTO members keep their default values.
                return new HL7ExportLogDTO
                {
                    Active = true,
                    ExportType = exportType,
                    OrderId = order.Id
                };
            }
        }

        private sealed partial class IdFilter
        {
            public IHL7ExportLogService hl7ExportLogService;
            public IBillingOrderService billingOrderService;
            /// <summary>
            /// These are the order ids passed to the missing-info check in GetMissingExportInfo.
            /// </summary>
            public List<int> orderIds;
            /// <summary>
            /// Passed unchanged to the missing-info check, together with the export type taken from
            /// logFactory.
            /// </summary>
            public HL7BillingTestExportMode exportMode;
            public List<int> ToxicologyIds;
            /// <summary>
            /// Must be set before GetMissingExportInfo runs, because the check reads its export
            /// type from here.
            /// </summary>
            public ExportLogFactory logFactory;

            internal List<RequiredResultDTO> GetMissingExportInfo()
            {
                // Asks the billing order service which required results are missing for a DFT
                // export of orderIds, and copies the answer into a new list. An empty list means
                // the service returned no missing items for these orders, mode and export type.
                return billingOrderService.CheckDftExportMissingInfo(orderIds, exportMode, logFactory.exportType).ToList();
            }
        }
    }
}
