/*
 * Collects the billable charges of one order and turns groups of orders into client invoices
 * through a stored procedure. Seven private query builders each read one charge table through
 * `_context`, skip rows marked `DoNotBill`, and project them into the shared
 * `ChargeClientPatientDTO` shape, with `ChargeType` telling the kinds apart. These queries are
 * deferred and only run when a caller enumerates them. `UpdateAdditionalFee` builds additional-fee
 * link DTOs per order and hands them to `_daoAditionalFee`. `CreateInvoices` takes orders and
 * charges that were already collected, groups them by client, and makes one procedure call per
 * client.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Projections.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MIVITIX.Core.Shared.Extensions;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        #region Private Methods
        /// <summary>
        /// Projects the test charges of order `id` into the common charge DTO. `Charge` takes the
        /// test's short name and `Description` its full name. The four modifier slots become
        /// `ItemDTO` objects only when that modifier is set, and stay null otherwise.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetTestCharges(int id)
        {
            // The query is built here but not executed; the database is hit only when the caller
            // enumerates it. `id` is matched against `OrderId`, so the order id goes in, not a
            // charge id.
            return _context.GetRepository<TestCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Test,
                    Id = t.Id,
                    ChargeId = t.TestId,
                    Charge = t.Test.ShortName,
                    Description = t.Test.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Same projection as the test query, but over procedure charges, tagged
        /// `BillingCharge.Procedure`. The procedure name fills both `Charge` and `Description`.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetProcedureCharges(int id)
        {
            // Filters by order and drops `DoNotBill` rows, exactly as the other charge queries do.
            // This keeps every kind consistent when results are combined.
            return _context.GetRepository<ProcedureCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Procedure,
                    Id = t.Id,
                    ChargeId = t.ProcedureId,
                    Charge = t.Procedure.Name,
                    Description = t.Procedure.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Additional-fee charges of the order. `Charge` comes from the fee's name and
        /// `Description` from its own description field. `ChargeId` holds the fee id rather than
        /// the charge row id.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetAdditionalFeeCharges(int id)
        {
            // Same order filter and `DoNotBill` exclusion as the sibling queries.
            return _context.GetRepository<AdditionalFeeCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.AdditionalFee,
                    Id = t.Id,
                    ChargeId = t.AdditionalFeeId,
                    Charge = t.AdditionalFee.Name,
                    Description = t.AdditionalFee.Description,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Travel-fee charges of the order, tagged `BillingCharge.TravelFee`. Name and description
        /// come from the linked travel fee, and `ChargeId` is the travel fee id.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetTravelFeeCharges(int id)
        {
            // Same deferred, order-filtered query shape, excluding `DoNotBill` rows.
            return _context.GetRepository<TravelFeeCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.TravelFee,
                    Id = t.Id,
                    ChargeId = t.TravelFeeId,
                    Charge = t.TravelFee.Name,
                    Description = t.TravelFee.Description,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Billing-rule charges of the order. The rule name is used for both `Charge` and
        /// `Description`, and `ChargeId` carries the billing rule id.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetBillingRuleCharges(int id)
        {
            // Same filter as the others; charges in `DoNotBill` mode never reach invoicing from
            // here.
            return _context.GetRepository<BillingRuleCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.BillingRule,
                    Id = t.Id,
                    ChargeId = t.BillingRuleId,
                    Charge = t.BillingRule.Name,
                    Description = t.BillingRule.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Organism charges of the order, tagged `BillingCharge.Organism`. The organism name fills
        /// both text fields.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetOrganismCharges(int id)
        {
            // Same order filter and `DoNotBill` exclusion as the sibling queries.
            return _context.GetRepository<OrganismCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Organism,
                    Id = t.Id,
                    ChargeId = t.OrganismId,
                    Charge = t.Organism.Name,
                    Description = t.Organism.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }
        /// <summary>
        /// Sensitivity charges of the order, tagged `BillingCharge.Sensitivity`. The sensitivity
        /// name fills both text fields.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetSensitivityCharges(int id)
        {
            // Same deferred query shape, filtering by order id and excluding `DoNotBill` rows.
            return _context.GetRepository<SensitivityCharge>().GetAll()
                .Where(t => t.OrderId == id && t.BillMode != BillingChargeBillMode.DoNotBill)
                .Select(t => new ChargeClientPatientDTO()
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Sensitivity,
                    Id = t.Id,
                    ChargeId = t.SensitivityId,
                    Charge = t.Sensitivity.Name,
                    Description = t.Sensitivity.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                });
        }

        #endregion
        /// <summary>
        /// Applies one set of additional-fee ids to each order in `orderIds`, with one
        /// `UpdateOrder` call per order. An empty `orderIds` makes no calls, and a null one throws
        /// when the loop starts. A null `additionalFees` sends an empty list for each order.
        /// </summary>
        public void UpdateAdditionalFee(IEnumerable<int> orderIds, IEnumerable<int> additionalFees)
        {
            // A fresh list is built per order, because each DTO carries its own `OrderId`. For
            // orders 7 and 8 with fees [3], order 7 gets {3, 3, 7} and order 8 gets {3, 3, 8}.
            foreach(var orderId in orderIds)
                _daoAditionalFee.UpdateOrder(orderId, BuildAdditionalFees(orderId, additionalFees));
        }
        /// <summary>
        /// Turns fee ids into active link DTOs for a single order. For example, `orderId` 12 with
        /// fees [3, 5] yields {Id 3, AdditionalFeeId 3, OrderId 12, Active true} and {Id 5,
        /// AdditionalFeeId 5, OrderId 12, Active true}. A repeated fee id yields a repeated DTO.
        /// </summary>
        private List<M2MBillingAdditionalFeeOrderDTO> BuildAdditionalFees(int orderId, IEnumerable<int> additionalFees)
        {
            var list = new List<M2MBillingAdditionalFeeOrderDTO>();

            // A null fee collection is treated like an empty one, so the method returns an empty
            // list instead of throwing.
            if (additionalFees != null)
                foreach (var id in additionalFees)
                {
                    // `Id` and `AdditionalFeeId` both receive the fee id.
                    var dto = new M2MBillingAdditionalFeeOrderDTO()
                    {
                        Id = id,
                        AdditionalFeeId = id,
                        OrderId = orderId,
                        Active = true
                    };
                    list.Add(dto);
                }

            return list;
        }

        /// <summary>
        /// Creates one client invoice per distinct `ClientId` in `dtos` and returns the new invoice
        /// ids, one per client. Charges are matched to a client only through their `OrderId`. A
        /// charge whose order is missing from `dtos` is never sent. An empty `dtos` returns an
        /// empty list without calling the database.
        /// </summary>
        public IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges)
        {
            List<int> returnList = new List<int>();
            // Example: orders 1 and 3 belong to client A and order 2 to client B. That gives two
            // procedure calls, A with orders [1, 3] and B with order [2], and two ids in the
            // result.
            dtos.Select(x => x.ClientId).Distinct().ToList().ForEach(clientId =>
            {
                // `Id` of each invoice DTO is used as an order id here. Both the order list and
                // the charge filter depend on that.
                var ordersClientIds = dtos.Where(x => x.ClientId == clientId).Select(x => x.Id).ToList();
                // This takes the charge row `Id`, not `ChargeId` (which is the test, fee or rule
                // id). Charges from different kinds that share a row id are not told apart at this
                // point.
                List<int> chargesIds = orderCharges.Where(x => ordersClientIds.Contains(x.OrderId)).Select(x => x.Id).ToList();

                // Input parameter that scopes the procedure to the current client.
                var clientIdTable = new SqlParameter()
                {
                    ParameterName = "@clientId",
                    Direction = ParameterDirection.Input,
                    SqlDbType = SqlDbType.Int,
                    Value = clientId
                };
                // Output parameter the procedure fills with the new invoice id. It has no value
                // until the call has run.
                var invoiceIdTable = new SqlParameter()
                {
                    ParameterName = "@invoiceId",
                    SqlDbType = SqlDbType.Int,
                    Direction = ParameterDirection.Output
                };
                // Both id lists go to the procedure as table-valued parameters. Each `DataTable`
                // has a single int column and is tied to the `dbo.IntegerList` table type through
                // `TypeName`. A `Structured` parameter needs that type name to be accepted.
                var orderIds = new DataTable();
                var orderIdsTable = new SqlParameter("@orderIds", System.Data.SqlDbType.Structured);
                orderIdsTable.TypeName = "dbo.IntegerList";
                orderIds.Columns.Add("n", typeof(int));
                // One row per order id of this client; duplicates would be passed through
                // unchanged.
                ordersClientIds.ForEach(o => orderIds.Rows.Add(new object[] { o }));
                var chargeIds = new DataTable();
                var chargeIdTable = new SqlParameter("@chargeIds", System.Data.SqlDbType.Structured);
                chargeIdTable.TypeName = "dbo.IntegerList";
                chargeIds.Columns.Add("n", typeof(int));
                // One row per matching charge id. A client with no matching charges still gets a
                // call, with an empty charge table.
                chargesIds.ForEach(c => chargeIds.Rows.Add(new object[] { c }));
                // The tables are attached as parameter values only after they are filled, so the
                // procedure sees the complete lists.
                orderIdsTable.Value = orderIds;
                chargeIdTable.Value = chargeIds;
                // `FirstOrDefault` forces the query to run and its reader to be consumed, which is
                // needed before the output parameter can be read. The returned row itself is
                // discarded, and only the output id is kept.
                var ids = _context.Database.SqlQuery<object>("exec BillingInvoice_CreateClientInvoice @clientId, @invoiceId OUT, @orderIds, @chargeIds", clientIdTable, invoiceIdTable, orderIdsTable, chargeIdTable).FirstOrDefault();
                // If the procedure leaves `@invoiceId` unset, `Value` is `DBNull`, and this cast
                // throws `InvalidCastException`. That aborts the loop, and ids already created for
                // earlier clients are not returned.
                int invoiceId = (int)invoiceIdTable.Value;
                returnList.Add(invoiceId);

            });

            // Holds one invoice id per client, in the order the clients were processed.
            return returnList;
        }
    }
}
