/*
 * Works out and stores each lab order's billing status from its charges and invoices, and checks
 * and records orders for HL7 DFT billing export. Read and search methods pass straight to the
 * data-access object, while the waive, restore and cancel actions change charges through the
 * charge service and then recalculate status. Status can be computed per order, with one query set
 * per order, or in bulk from charges and invoices loaded once for all ids. For export,
 * CheckDftExportMissingInfo collects rejection messages before sending, and MarkAsDftExported
 * marks the chosen charges exported, refreshes status and inserts one FT1 billable-item row per
 * exported charge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry
{

    /// <summary>
    /// Owns one data-access object and three services, each built from the same connection string
    /// and configuration; all four are released together in Dispose.
    /// </summary>
    public class BillingOrderService : IBillingOrderService
    {
        /// <summary>
        /// Kept so MarkAsDftExported can open its own EF unit of work on the same database.
        /// </summary>
        private readonly string _connectionString;
        private IDAOBillingOrder _dao;
        private readonly IPatientBillingInformation _patientBillingInformationService;
        private readonly ChargeService _chargeService;
        private readonly InvoiceService _invoiceService;

        /// <summary>
        /// Every dependency is created here rather than injected, so each instance opens its own
        /// data-access and service objects.
        /// </summary>
        public BillingOrderService(string connectionString,SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOBillingOrder(connectionString, configuration);
            _chargeService = new ChargeService(connectionString, configuration);
            _patientBillingInformationService = new PatientBillingInformationService(connectionString, configuration);
            _invoiceService = new InvoiceService(connectionString, configuration);
        }


        /// <summary>
        /// Disposes the data-access object and then each service; the instance should not be used
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            _dao.Dispose();
            _patientBillingInformationService.Dispose();
            _chargeService.Dispose();
            _invoiceService.Dispose();
        }

        public IQueryable<OrderBillingRuleDTO> GetAll()
        {
            return _dao.GetAllOrderBillingRule();
        }

        public IQueryable<OrderBillingRuleDTO> GetActives()
        {
            return _dao.GetActivesOrderBillingRule();
        }

        public OrderBillingRuleDTO GetOrderBillingRuleDtoById(int orderId)
        {
            return _dao.GetOrderBillingRuleDtoById(orderId);
        }

        /// <summary>
        /// The DAO receives an expression tree, so the date and status filter can be run as part of
        /// its query.
        /// </summary>
        public IEnumerable<int> GetOrderWithPendingBillingIds(int limitDays)
        {
            return _dao.GetOrderIdsWithPendingBilling(OrderWithPendingBillingFilter(limitDays));
        }

        public IQueryable<vwBillingOrders> GetBillingOrderSearch()
        {
            return _dao.GetBillingOrderSearch();
        }

        public IQueryable<BillingOrderSearchDTO> GetBillingOrderSearchDTO()
        {
            return _dao.GetBillingOrderSearchDTO();
        }

        #region OrderSearch

        /// <summary>
        /// The filter methods below return queries of order ids that have not run yet, so a caller
        /// can combine them before they execute.
        /// </summary>
        public IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary)
        {
            return _dao.GetOrderTestToFilter(dictionary);
        }

        public IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            return _dao.GetOrderFlagsToFilter(flags);
        }

        public IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types)
        {
            return _dao.GetOrderTestTypeToFilter(types);
        }

        public IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            return _dao.GetOrderPhysiciansToFilter(physicianIds);
        }

        public IQueryable<int> GetOrderHoldResultToFilter()
        {
            return _dao.GetOrderHoldResultToFilter();
        }

        public IQueryable<int> GetOrderHoldBillingToFilter()
        {
            return _dao.GetOrderHoldBillingToFilter();
        }

        #endregion

        #region Actions

        /// <summary>
        /// Charges are changed first so that UpdateBillingStatus, which reads them back, computes
        /// the status from their new state.
        /// </summary>
        public void WaiveOrders(IEnumerable<int> orderIds)
        {
            _chargeService.WaiveOrderCharges(orderIds);
            UpdateBillingStatus(orderIds);
        }

        /// <summary>
        /// Same order as WaiveOrders: restore the charges, then recompute the status from them.
        /// </summary>
        public void RestoreWaivedOrders(IEnumerable<int> orderIds)
        {
            _chargeService.RestoreWaivedOrderCharges(orderIds);
            UpdateBillingStatus(orderIds);
        }

        /// <summary>
        /// Exported charges are cancelled before the status is recomputed, for the same reason as
        /// the other actions.
        /// </summary>
        public void CancelExportedOrders(List<int> orderIds)
        {
            _chargeService.CancelExportedCharges(orderIds);
            UpdateBillingStatus(orderIds);
        }

        #endregion


        #region BillingStatus

        /// <summary>
        /// Reads the stored status first because CalculateBillingStatus uses it to handle an order
        /// that has no charges, then writes a single rule for the order.
        /// </summary>
        public void UpdateBillingStatus(int orderId)
        {
            var currentOrderBillingStatus = _dao.GetBillingStatus(orderId);

            var billingRule = new OrderBillingRuleDTO
            {
                Id = orderId,
                BillingStatus = CalculateBillingStatus(orderId, currentOrderBillingStatus),
                DftBillingStatus = CalculateDftBillingStatus(orderId)
            };

            _dao.UpdateBillingStatus(billingRule);
        }

        /// <summary>
        /// Runs the same per-order calculation as the single-id overload, so each order costs its
        /// own status, charge and invoice queries, but all results go to the DAO in one update
        /// call.
        /// </summary>
        public void UpdateBillingStatus(IEnumerable<int> orderIds)
        {
            var orderBillingRule = new List<OrderBillingRuleDTO>();
            foreach (var orderId in orderIds)
            {
                var currentOrderBillingStatus = _dao.GetBillingStatus(orderId);
                orderBillingRule.Add(new OrderBillingRuleDTO
                {
                    Id = orderId,
                    BillingStatus =
                    CalculateBillingStatus(orderId, currentOrderBillingStatus),
                    DftBillingStatus = CalculateDftBillingStatus(orderId)
                });
            }

            _dao.UpdateBillingStatus(orderBillingRule);
        }

        /// <summary>
        /// Loads charges and invoices for all the ids in two queries and then groups them in
        /// memory, unlike UpdateBillingStatus, which queries per order. The stored status is not
        /// read, so an order with no charges always gets NoCharge here.
        /// </summary>
        public void BulkUpdateBillingStatus(IEnumerable<int> param)
        {
            var orderBillingRule = new List<OrderBillingRuleDTO>();
            
            // Materialised once so the two queries and the loop all see the same ids.
            var orderIds = param.ToList();

            // Bill-suppressed charges are left out of every status rule, as they are in
            // CalculateBillingStatus.
            var charges = _chargeService.GetChargesByOrderIds(orderIds).Where(x => x.Status != BillingChargeStatus.BillSuppressed).ToList();
            
            // Rejected and cancelled invoices do not count, so an order whose only invoice was
            // rejected is treated as not invoiced.
            var invoices = _invoiceService.GetInvoicesByOrderIds(orderIds).Where(x => x.Status!= BillingInvoiceStatus.Rejected 
                && x.Status != BillingInvoiceStatus.Canceled).ToList();

            foreach (var orderId in orderIds)
            {
                var currentCharges = charges.Where(x => x.OrderId == orderId).ToList();
                // An invoice can list several orders, so it is matched by membership and may count
                // toward more than one order.
                var currentInvoices = invoices.Where(x => x.Orders.Contains(orderId)).ToList();

                var currentOrderBillingStatus = CalculateBillingStatusInMemory(currentCharges, currentInvoices);

                orderBillingRule.Add(new OrderBillingRuleDTO
                {
                    Id = orderId,
                    BillingStatus =currentOrderBillingStatus,
                    DftBillingStatus = CalculateDftBillingStatus(orderId),
                });
            }
            _dao.BulkUpdateBillingStatus(orderBillingRule);
        }

        /// <summary>
        /// Same rule chain as CalculateBillingStatus, minus the no-charge check against the stored
        /// status. Order matters: the first rule that matches wins. Example: charges Billed and
        /// ToBeBilled with no invoices skip the first six checks and match the PartiallyBilled
        /// rule. An empty charge list makes every All() true and so returns NoCharge.
        /// </summary>
        private BillingStatus CalculateBillingStatusInMemory(IList<ChargeDTO> charges, IList<InvoiceDTO> invoices)
        {
            bool allWaived = charges.All(x => x.Status == BillingChargeStatus.Waived);

            bool toBeBilledOrWaived = charges.All(x => x.Status == BillingChargeStatus.ToBeBilled ||
                                                       x.Status == BillingChargeStatus.Waived);

            bool pendingOrWaived = charges.All(x => x.Status == BillingChargeStatus.Pending ||
                                                    x.Status == BillingChargeStatus.Waived);

            bool allChargesBilled = charges.All(x => x.Status == BillingChargeStatus.Billed);

            bool invoiceBilled = invoices.Any() && invoices.All(x => x.Status == BillingInvoiceStatus.Billed);

            bool chargesToBeBilled = charges.Any(x => x.Status == BillingChargeStatus.ToBeBilled);

            bool chargesPending = charges.Any(x => x.Status == BillingChargeStatus.Pending);

            bool billingProcessed = charges.Any(x => x.Status == BillingChargeStatus.Billed);

            bool testAlreadyBilled = charges.Any(x => x.Status == BillingChargeStatus.AlreadyBilled);

            // True only when at least one counted invoice exists and no charge is still
            // ToBeBilled.
            bool invoicedNothingToBeBilled =
                invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.ToBeBilled);

            bool invoicedNothingBilled =
                invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.Billed);

            if (allWaived)
                return BillingStatus.NoCharge;

            if (toBeBilledOrWaived)
                return BillingStatus.ToBeBilled;

            if (pendingOrWaived)
                return BillingStatus.Exempt;

            // The single & still gives a plain boolean AND here; both sides are always evaluated,
            // which has no side effect since they are locals.
            if (invoiceBilled & invoicedNothingToBeBilled)
                return BillingStatus.AlreadyBilled;

            if (testAlreadyBilled & invoicedNothingToBeBilled && !billingProcessed)
                return BillingStatus.AlreadyBilled;

            // & binds tighter than ||, so this reads allChargesBilled || ((chargesPending |
            // billingProcessed) & invoicedNothingToBeBilled).
            if (allChargesBilled || (chargesPending | billingProcessed) & invoicedNothingToBeBilled)
                return BillingStatus.Billed;

            if ((billingProcessed | testAlreadyBilled) & chargesToBeBilled)
                return BillingStatus.PartiallyBilled;

            // Example: charges Pending and ToBeBilled plus one counted invoice in a status other
            // than Billed fall through every earlier rule and land here as OnHoldBilling.
            if (chargesPending & chargesToBeBilled & invoicedNothingBilled)
                return BillingStatus.OnHoldBilling;

            // Mixes not covered above, such as AlreadyBilled and Pending charges with no invoice,
            // default to ToBeBilled.
            return BillingStatus.ToBeBilled;
        }

        /// <summary>
        /// Loads the order's charges and invoices with the same exclusions as the bulk path, then
        /// applies the shared rule chain. The previous status matters only when no charges remain.
        /// </summary>
        private BillingStatus CalculateBillingStatus(int orderId, BillingStatus previousOrderBillingStatus)
        {
            var charges = _chargeService.GetChargesByOrderId(orderId).Where(x => x.Status != BillingChargeStatus.BillSuppressed).ToList();
            var invoices = _invoiceService.GetInvoicesByOrder(orderId).Where(x => x.Status!= BillingInvoiceStatus.Rejected && x.Status != BillingInvoiceStatus.Canceled).ToList();

            bool noCharges = !charges.Any();

            bool allWaived = charges.All(x => x.Status == BillingChargeStatus.Waived);

            bool toBeBilledOrWaived = charges.All(x => x.Status == BillingChargeStatus.ToBeBilled ||
                                                       x.Status == BillingChargeStatus.Waived);

            bool pendingOrWaived = charges.All(x => x.Status == BillingChargeStatus.Pending ||
                                                    x.Status == BillingChargeStatus.Waived);

            bool allChargesBilled = charges.All(x => x.Status == BillingChargeStatus.Billed);

            bool invoiceBilled = invoices.Any() && invoices.All(x => x.Status == BillingInvoiceStatus.Billed);

            bool chargesToBeBilled = charges.Any(x => x.Status == BillingChargeStatus.ToBeBilled);

            bool chargesPending = charges.Any(x => x.Status == BillingChargeStatus.Pending);

            bool billingProcessed = charges.Any(x => x.Status == BillingChargeStatus.Billed);

            bool testAlreadyBilled = charges.Any(x => x.Status == BillingChargeStatus.AlreadyBilled);

            bool invoicedNothingToBeBilled = invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.ToBeBilled);

            bool invoicedNothingBilled = invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.Billed);

            // With no charges, an order stored as NoCharge comes back as ToBeBilled; with any
            // other stored status the empty list falls to the allWaived rule below and becomes
            // NoCharge.
            if (noCharges && previousOrderBillingStatus == BillingStatus.NoCharge)
                return BillingStatus.ToBeBilled;

            if (allWaived)
                return BillingStatus.NoCharge;

            if (toBeBilledOrWaived)
                return BillingStatus.ToBeBilled;

            if (pendingOrWaived)
                return BillingStatus.Exempt;

            if (invoiceBilled & invoicedNothingToBeBilled)
                return BillingStatus.AlreadyBilled;

            if (testAlreadyBilled & invoicedNothingToBeBilled && !billingProcessed)
                return BillingStatus.AlreadyBilled;

            if (allChargesBilled || (chargesPending | billingProcessed) & invoicedNothingToBeBilled)
                return BillingStatus.Billed;

            if ((billingProcessed | testAlreadyBilled) & chargesToBeBilled)
                return BillingStatus.PartiallyBilled;

            if (chargesPending & chargesToBeBilled & invoicedNothingBilled)
                return BillingStatus.OnHoldBilling;
            
            return BillingStatus.ToBeBilled;

        }

        /// <summary>
        /// Returns ToBeBilled for every order; the order id is not read.
        /// </summary>
        private BillingStatus CalculateDftBillingStatus(int orderId)
        {
            return BillingStatus.ToBeBilled;
        }

        #endregion

        #region Filter

        public IQueryable<int> GetOrderByBillingInfoType(BillingType billTo)
        {
            return _dao.GetOrderByBillingInfoType(billTo);
        }

        public IQueryable<int> FilterOrderByBillingInfoType(IEnumerable<int> orderIds, BillingType billTo)
        {
            return _dao.GetOrderByBillingInfoType(billTo);
        }

        #endregion

        /// <summary>
        /// Builds an expression that keeps orders still awaiting billing and dated before the
        /// cutoff. Example: limitDays 30 on the 31st gives a cutoff of the 1st at midnight local
        /// time, and only orders strictly earlier match. Today and the cutoff are fixed when the
        /// expression is built, not when it runs.
        /// </summary>
        public static global::System.Linq.Expressions.Expression<Func<Order, bool>> OrderWithPendingBillingFilter(int limitDays)
        {
            var dateNow = DateTime.Today;
            var dateLimit = dateNow - TimeSpan.FromDays(limitDays);
            return x => (
                          x.BillingStatus == BillingStatus.ToBeBilled ||
                          x.BillingStatus == BillingStatus.PartiallyBilled ||
                          x.BillingStatus == BillingStatus.OnHoldBilling
                      ) && x.OrderDate < dateLimit;
        }

        public IEnumerable<OrderBillingUpdateDTO> GetOrdersByIds(IEnumerable<int> orderIds)
        {
            return _dao.GetOrdersByIds(orderIds);
        }

        #region DFT

        /// <summary>
        /// Runs every check on the same rejection list and appends to one result list, so an order
        /// can collect several messages and results come out in check order. Calling this also
        /// creates charges, through CheckBillableItems.
        /// </summary>
        public IEnumerable<RequiredResultDTO> CheckDftExportMissingInfo(IEnumerable<int> orderIdsParam, HL7BillingTestExportMode testExportMode, HL7ExportType mode)
        {
            var requiredResults = new List<RequiredResultDTO>();
            var orderIds = orderIdsParam.ToList();
            var dftRejections = _dao.GetOrderDftRejectionsBase(orderIds).ToList();

            CheckCasesHoldBilling(dftRejections, requiredResults);

            CheckBillingStatus(dftRejections, requiredResults);

            CheckBillableItems(orderIds, dftRejections, requiredResults, mode, testExportMode);

            CheckPatientBillingInfo(dftRejections, requiredResults);
            
            CheckPatientBirthDate(dftRejections, requiredResults);
            
            CheckOrderBillingInformation(dftRejections, requiredResults);

            return requiredResults;
        }

        /// <summary>
        /// Adds one Critical message per order that has holding cases, listing their codes joined
        /// by semicolons.
        /// </summary>
        private void CheckCasesHoldBilling(List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults)
        {
            foreach (var order in dftRejections)
            {
                if (order.CasesHoldingBilling.Any())
                {
                    requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "On Hold by Case: " + string.Join(";", order.CasesHoldingBilling.Select(cs => cs.Code))));
                }
            }
        }

        /// <summary>
        /// Orders already marked NoCharge are flagged Critical and are still run through the later
        /// checks.
        /// </summary>
        private void CheckBillingStatus(List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults)
        {
            foreach (var order in dftRejections)
            {
                if (order.BillingStatus == BillingStatus.NoCharge)
                {
                    requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Order marked as No Charge"));
                }
            }
        }

        /// <summary>
        /// Runs the charge-creation stored procedure before reading exportable charges, so a check
        /// can see charges that did not exist yet. Which charges count depends on the export mode
        /// and test export mode passed in.
        /// </summary>
        private void CheckBillableItems(IEnumerable<int> orderIdsParam, List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults, HL7ExportType exportMode, HL7BillingTestExportMode testExportMode)
        {
            var orderIds = orderIdsParam.ToList();

            _chargeService.CreateChargesBySp(orderIds);
            var charges = _chargeService.GetChargesToExportDft(orderIds, exportMode, testExportMode).ToList();

            foreach (var order in dftRejections)
            {
                var ordersChargesToExport = charges.Where(ch => ch.OrderId == order.Id).ToList();
                // An order with no exportable charge gets one Error; the loop below then adds
                // nothing for it.
                if (!ordersChargesToExport.Any())
                {
                    requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Error, "No Charges to Export"));
                }

                foreach (var charge in ordersChargesToExport)
                {
                    // Each exportable charge without a CPT code gets its own Error naming that
                    // charge.
                    if (charge.CptCodeId == null)
                    {
                        requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Error, "CPT Code Missing", charge.Name, charge.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Fetches billing information for all orders in one call, then matches by order id. A
        /// Critical message is added for each billing record whose payer has required-info settings
        /// with OrderDate false while the order has no collection date, so two such records give
        /// two messages.
        /// </summary>
        private void CheckPatientBillingInfo(List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults)
        {
            var orderBillingInfos = _patientBillingInformationService.GetBillingInfoEntityByOrder(dftRejections.Select(x => x.Id).ToList()).ToList();
            foreach (var order in dftRejections)
            {
                var billingInfoList = orderBillingInfos.Where(ch => ch.OrderId == order.Id).ToList();
                foreach (var billingInfo in billingInfoList)
                {
                    // A missing payer or missing required-info settings skips the record, so no
                    // collection-date message is raised for it.
                    if (billingInfo.Billing.Payer?.RequiredInfo != null)
                    {
                        if (!billingInfo.Billing.Payer.RequiredInfo.OrderDate)
                        {
                            if (!order.CollectionDate.HasValue)
                            {
                                requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Collection Date is missing"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only payer-billed orders are checked, with one DAO query per order.
        /// </summary>
        private void CheckOrderBillingInformation(List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults)
        {
            foreach (var order in dftRejections.Where(x => x.BillingType == BillingType.Payer))
            {
                var billingInformation = _dao.GetBillingInformation(order.Id);

                if (! billingInformation.Any())
                {
                    requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Insurance information is missing"));
                    // With no billing records there is nothing to inspect further, so the loop
                    // moves to the next order.
                    continue;
                }

                foreach (var billingInfo in billingInformation)
                {
                    // A payer id of 0 is treated as no payer chosen.
                    if (billingInfo.PayerId == 0)
                    {
                        requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Insurance information payer is missing"));
                    }

                    // An insurance id that is null or empty counts as missing.
                    if (String.IsNullOrEmpty(billingInfo.InsuranceId))
                    {
                        requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Insurance information Insurance Id is missing"));
                    }
                }
            }
        }

        /// <summary>
        /// Birth date is required only for payer-billed orders; others are not checked.
        /// </summary>
        private void CheckPatientBirthDate(List<OrderDftRejectionDTO> dftRejections, List<RequiredResultDTO> requiredResults)
        {
            foreach (var order in dftRejections.Where(x => x.BillingType == BillingType.Payer))
            {
                if (!order.PatientBirthDate.HasValue)
                {
                    requiredResults.Add(new RequiredResultDTO(order, RejectionLevel.Critical, "Patient Birthdate is missing"));
                }
            }
        }

        /// <summary>
        /// Marks the charges for the given export logs as exported, refreshes billing status and
        /// records an FT1 billable-item row per charge. The charge marking and status update go
        /// through the services, which do not receive this unit; only the FT1 inserts go through
        /// the unit and are saved by Commit.
        /// </summary>
        public void MarkAsDftExported(IEnumerable<int> exportLogIds, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode)
        {
            using (var unit = new EfUnitOfWork(_connectionString))
            {

                var hl7ExportLog = unit.GetRepository<HL7ExportLog>();
                var hl7Ft1BillableItem = unit.GetRepository<HL7FT1BilleableItem>();

                var exportLogs = hl7ExportLog.GetById(exportLogIds).ToList();

                var orderIds = exportLogs.Select(x => x.OrderId).ToList();

                // A New export takes charges still ToBeBilled; any other mode takes Pending
                // charges.
                var statusFilter = exportMode == HL7ExportType.New
                    ? BillingChargeStatus.ToBeBilled
                    : BillingChargeStatus.Pending;

                // Order ids are queried in chunks of 1000 so no single charge query receives the
                // whole list.
                var charges = orderIds.Split(1000)
                    .SelectMany(chunkIds => _chargeService.GetChargesByOrderIds(chunkIds).Where(x => x.Status == statusFilter)).ToList();

                // The charge list was read before marking, so the FT1 rows below are built from
                // the same charges that were marked.
                _chargeService.MarkAsExportedFromBillableItems(charges);

                // Status is recomputed after marking so it reflects the exported charges.
                BulkUpdateBillingStatus(orderIds);

                var hl7Ft1BillableItemsInsert = new List<HL7FT1BilleableItem>();
                // Each export log gets a row for every selected charge of its order, so two logs
                // for one order each receive the full set of that order's charges.
                exportLogs.ForEach(exportLog =>
                {
                    charges.Where(x => x.OrderId == exportLog.OrderId).ToList().ForEach(oCharge =>
                    {
                        var oHL7FT1BillableItemsInsert = new HL7FT1BilleableItem
                        {
                            ExportedDatetime = DateTime.UtcNow,
                            Mode = billingExportMode,
                            OrderId = oCharge.OrderId,
                            Hl7ExportLogId = exportLog.Id,
                            Active = true,
                        };

                        // The charge type decides which source id is copied and which billable
                        // type is set; a type not listed here keeps the defaults.
                        switch (oCharge.Type)
                        {
                            case BillingCharge.Test:
                                oHL7FT1BillableItemsInsert.TestId = (oCharge as TestChargeDTO).TestId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.Test;
                                break;
                            case BillingCharge.AdditionalFee:
                                oHL7FT1BillableItemsInsert.AdditionalFeeId = (oCharge as AdditionalFeeChargeDTO).AdditionalFeeId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.AdditionalFee;
                                break;
                            // Procedure rows keep both the procedure and its test.
                            case BillingCharge.Procedure:
                                var oProcedureCharge = (oCharge as ProcedureChargeDTO);
                                oHL7FT1BillableItemsInsert.ProcedureId = oProcedureCharge.ProcedureId;
                                oHL7FT1BillableItemsInsert.TestId = oProcedureCharge.TestId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.Procedure;
                                break;
                            case BillingCharge.Travel:
                                oHL7FT1BillableItemsInsert.TravelFeeId = (oCharge as TravelFeeChargeDTO).TravelFeeId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.TravelFee;
                                break;
                            // Organism rows keep the organism and the test it belongs to.
                            case BillingCharge.Organism:
                                var oChargeOrganism = (oCharge as OrganismChargeDTO);
                                oHL7FT1BillableItemsInsert.OrganismId = oChargeOrganism.OrganismId;
                                oHL7FT1BillableItemsInsert.TestId = oChargeOrganism.TestId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.Organism;
                                break;
                            case BillingCharge.Antibiotic:
                                var oAntibiotic = (oCharge as OrganismChargeDTO);
                                oHL7FT1BillableItemsInsert.OrganismId = oAntibiotic.OrganismId;
                                oHL7FT1BillableItemsInsert.TestId = oAntibiotic.TestId;
                                oHL7FT1BillableItemsInsert.Type = BillableType.Antibiotic;
                                break;
                        }
                        hl7Ft1BillableItemsInsert.Add(oHL7FT1BillableItemsInsert);
                    });
                });

                // Rows are inserted one by one through the repository and are only saved when the
                // unit commits below.
                foreach (var oHl7Ft1BillableItemInsert in hl7Ft1BillableItemsInsert)
                {
                    hl7Ft1BillableItem.Insert(oHl7Ft1BillableItemInsert);
                }
                unit.Commit();
            }
        }
        #endregion
    }
}
