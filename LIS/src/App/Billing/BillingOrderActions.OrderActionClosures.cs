/*
 * Holds small state objects that carry order ids, services and settings into parameterless
 * methods, so the billing order form can pass those methods on as delegates for exports, charge
 * creation, waiving, restoring waived charges, eligibility checks, travel and additional fees, and
 * transaction lookups. Each object is filled by field assignment after its empty constructor, so
 * every field a method reads must be set before that method runs. Several methods get a service
 * from the GlobalConfiguration.Current provider, call it once with the whole id list and dispose
 * it afterwards. AdditionalFeeClosure reads its order ids from an UpdateChargesClosure, and
 * UpdateAdditionalFeesClosure reaches through an AdditionalFeeClosure for both its service and
 * those ids.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Eligibility;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Instance methods that project a label to its Category and a search row to its Id, so
            /// they can be handed out as delegates.
            /// </summary>
            internal string GetCategory(ZebraLabel<ZebraOrderDataFieldSet> label)
            {
                return label.Category;
            }

            internal int GetOrderId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }
        }

        private sealed class BillingExportState
        {
            public ExcelExportService ExportService;

            public List<int> OrderIds;

            public ExportSettingsDTO ExportSettings;

            public BillingExportState()
            {
            }

            /// <summary>
            /// ExportService, OrderIds and ExportSettings must all be assigned first; the result is
            /// whatever the export service yields for those ids and settings.
            /// </summary>
            internal IEnumerable<ExcelExportDataDTO> GetExportData()
            {
                return ExportService.GetOrderExportData(OrderIds, ExportSettings);
            }
        }

        private sealed class BillingOrdersSaveData
        {
            public BillingOrderServices OrderServices;

            public List<int> OrderIds;

            public BillingOrdersSaveData()
            {
            }

            /// <summary>
            /// Passes the whole id list to the service in one call rather than restoring orders one
            /// at a time.
            /// </summary>
            internal void RestoreCharges()
            {
                OrderServices.RestoreWaivedOrderCharges(OrderIds);
            }
        }

        private sealed class BatchContext
        {
            public List<int> OrderIds;

            public BatchContext()
            {
            }

            /// <summary>
            /// The charge service lives only for this call and is disposed by the using block even
            /// if charge creation throws.
            /// </summary>
            internal void CreateCharges()
            {
                using (var invoiceChargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>())
                {
                    invoiceChargeServices.CreateChargesBySp(OrderIds);
                }
            }

            /// <summary>
            /// The finally block disposes the service even when WaiveOrders throws, which matches
            /// what the using block in CreateCharges does.
            /// </summary>
            internal void WaiveOrders()
            {
                var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                try
                {
                    billingOrderService.WaiveOrders(OrderIds);
                }
                finally
                {
                    if (billingOrderService != null)
                    {
                        ((IDisposable)billingOrderService).Dispose();
                    }
                }
            }
        }

        private sealed class EligibilityClosure
        {
            public IEligibilityLogService EligibilityService;

            public List<int> OrderIds;

            /// <summary>
            /// Filled by CheckEligibility; FormatEntry takes entries of this same key and value
            /// shape and treats each key as an order id.
            /// </summary>
            public IDictionary<int, string> ChargeMessages;

            public List<BillingOrderSearchDTO> Orders;

            public EligibilityClosure()
            {
            }

            internal void CheckEligibility()
            {
                // ChargeMessages is an out argument, so the service replaces the dictionary;
                // callers must read the field after this call, not a reference taken before it.
                EligibilityService.CheckOrdersPatientEligibility(OrderIds, out ChargeMessages);
            }

            /// <summary>
            /// Finds the order whose Id equals the entry key and joins its projected value, a
            /// resource string and the entry's message. For entry (42, "text") and an order with Id
            /// 42, the result is the getter's value for that order, then the resource string, then
            /// "text". If no order in Orders matches, FirstOrDefault gives null, which concatenates
            /// as empty, so the result starts with the resource string.
            /// </summary>
            internal string FormatEntry(KeyValuePair<int, string> entry)
            {
                var closure = new KeyMatchClosure();
                closure.Entry = entry;
                var enumerable = Orders.Where(closure.MatchesKey);
                // The getter is cached in a static field and created from DelegateCache.Instance
                // only the first time it is found null; later calls reuse it.
                var func = DelegateCache.BillingOrderStringGetterA;
                if (func == null)
                {
                    func = (DelegateCache.BillingOrderStringGetterA = DelegateCache.Instance.GetOrderCode);
                }
                return enumerable.Select(func).FirstOrDefault() + ResourceStrings.GetString2(13297) + closure.Entry.Value;
            }
        }

        private sealed class KeyMatchClosure
        {
            public KeyValuePair<int, string> Entry;

            public KeyMatchClosure()
            {
            }

            /// <summary>
            /// Compares against the key captured in Entry, so a fresh KeyMatchClosure is made for
            /// each formatted entry.
            /// </summary>
            internal bool MatchesKey(BillingOrderSearchDTO order)
            {
                return order.Id == Entry.Key;
            }
        }

        private sealed class TravelFeeClosure
        {
            public List<int> OrderIds;

            public M2MBillingTravelFeeOrderDTO TravelFeeOrder;

            public TravelFeeClosure()
            {
            }

            /// <summary>
            /// Adds the fee to every listed order first, then updates charges and billing status
            /// for the same ids, all inside the outer using scopes.
            /// </summary>
            internal void AddTravelFee()
            {
                using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    using (GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                    {
                        // The single fee DTO is wrapped in a one-element list because the service
                        // takes a list of fees.
                        travelFeeService.AddTravelFeeMultipleOrders(OrderIds, new[] { TravelFeeOrder }.ToList());
                        IBillingOrderServices billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>();
                        try
                        {
                            // The finally block disposes the billing service even if the update
                            // throws.
                            billingOrderServices.UpdateChargesAndBillingSatus(OrderIds);
                        }
                        finally
                        {
                            if (billingOrderServices != null)
                            {
                                billingOrderServices.Dispose();
                            }
                        }
                    }
                }
            }
        }

        private sealed class UpdateChargesClosure
        {
            /// <summary>
            /// This array is also read by AdditionalFeeClosure and UpdateAdditionalFeesClosure, so
            /// reassigning it changes which orders they act on.
            /// </summary>
            public int[] OrderIds;

            public UpdateChargesClosure()
            {
            }

            internal void UpdateCharges()
            {
                using (IBillingOrderServices billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    billingOrderServices.UpdateChargesAndBillingSatus(OrderIds);
                }
            }
        }

        private sealed class AdditionalFeeClosure
        {
            public IAditionalFeeService FeeService;

            public BillingOrderActions.UpdateChargesClosure UpdateClosure;

            public AdditionalFeeClosure()
            {
            }

            internal List<int> GetAdditionalFeeIds()
            {
                // Distinct drops fee ids shared by several orders; for example, returned ids [5,
                // 5, 7] become [5, 7].
                return FeeService.GetAdditionalFeeIdsByOrderIds(UpdateClosure.OrderIds).Distinct().ToList();
            }
        }

        private sealed class UpdateAdditionalFeesClosure
        {
            public List<M2MBillingAdditionalFeeOrderDTO> FeeOrders;

            public BillingOrderActions.AdditionalFeeClosure Closure;

            public UpdateAdditionalFeesClosure()
            {
            }

            internal void UpdateAdditionalFees()
            {
                // Closure, Closure.FeeService and Closure.UpdateClosure must all be set before
                // this call, or the chained access throws a NullReferenceException.
                Closure.FeeService.UpdateAdditionalFeesMultipleOrders(Closure.UpdateClosure.OrderIds, FeeOrders);
            }
        }

        private sealed class ResultState
        {
            public TransactionService TransactionService;

            public BillingOrderSearchDTO Order;

            public IList<int> TransactionIds;

            public ResultState()
            {
            }

            internal IList<int> GetTransactionIds()
            {
                // Looks up transactions by Order.Id only, so Order must be assigned before the
                // call.
                return TransactionService.GetTransactionsByOrder(Order.Id);
            }
        }

        private sealed class GroupingClosure
        {
            /// <summary>
            /// Holds one label group, keyed by a string, so that later delegates can read it.
            /// </summary>
            public IGrouping<string, ZebraLabel<ZebraOrderDataFieldSet>> Grouping;

            public GroupingClosure()
            {
            }
        }

        private sealed class FlagClosure
        {
            /// <summary>
            /// A single boolean held in an object so that several delegates can read and set the
            /// same value.
            /// </summary>
            public bool Flag;

            public FlagClosure()
            {
            }
        }

        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Owner is the form that the filter and grid setup belongs to.
            /// </summary>
            public BillingOrderActions Owner;

            public Expression<Func<BillingOrderSearchDTO, bool>> BaseFilter;

            public VirtualGridDataSource<BillingOrderSearchDTO> Builder;

            /// <summary>
            /// The active and archived filters are given as functions, so each expression is built
            /// only when the provider is invoked rather than when this object is filled.
            /// </summary>
            public Func<Expression<Func<BillingOrderSearchDTO, bool>>> ActiveFilterProvider;

            public Func<Expression<Func<BillingOrderSearchDTO, bool>>> ArchivedFilterProvider;

            /// <summary>
            /// Callbacks that receive the column builder and the grid view to set up query columns
            /// and view options.
            /// </summary>
            public Action<GridColumnBuilder5<BillingOrderSearchDTO>> ConfigureQuery;

            public Action<IGridView<BillingOrderSearchDTO>> ConfigureOptions;

            public FilterBuilder()
            {
            }
        }
    }
}
