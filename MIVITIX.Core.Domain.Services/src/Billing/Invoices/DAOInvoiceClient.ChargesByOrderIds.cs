/*
 * Builds billable charge lists for client invoices and runs filtered invoice lookups for the
 * partial DAOInvoiceClient class. Seven private query builders each read one kind of charge
 * entity. Each keeps rows whose order id is in the given set and whose bill mode is not DoNotBill,
 * and projects them into the shared ChargeClientPatientDTO shape with a fixed ChargeType.
 * GetCharges unions the charge queries for one order and drops cancelled and deleted charges. It
 * then materializes the list and fills in each row's parent, amount and joined modifier text.
 * GetChargesByOrderIds calls GetCharges once per order id and keys the results by that id, while
 * the invoice lookups hand status or caller filters to the class's GetAll and Projection members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using AutoMapper;
using AutoMapper.QueryableExtensions;

using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        #region get charges 

        /// <summary>
        /// Builds the query for test charges without running it. Charge takes the test's short name
        /// and Description its full name, and ChargeId is the test id rather than the charge row's
        /// own Id. Because an IQueryable is returned, nothing is read until the caller enumerates
        /// it or combines it with other queries and materializes the result.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetTestCharges(IEnumerable<int> orderIds)
        {
            // The orderIds.Contains check and the DoNotBill exclusion sit inside the expression,
            // so they are part of the query rather than applied afterwards in memory. An empty
            // orderIds set matches no rows. Each modifier slot is projected as null when the
            // charge has no modifier there, so code reading Modifier1 to Modifier4 later must
            // null-check before touching Code.
            return _context.GetRepository<Data.Entities.Billing.Charges.TestCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Same shape as the test charge query but for procedure charges. ChargeType is fixed to
        /// Procedure, ChargeId is the procedure id, and both Charge and Description carry the
        /// procedure's name, since no separate short name is read here.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetProcedureCharges(IEnumerable<int> orderIds)
        {
            // Rows excluded by the DoNotBill rule never reach the projection, so no DTO is built
            // for them.
            return _context.GetRepository<Data.Entities.Billing.Charges.ProcedureCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Query for additional fee charges, tagged with ChargeType AdditionalFee. Unlike the test,
        /// procedure, rule, organism and sensitivity queries, Description comes from the fee's own
        /// Description field rather than repeating its Name.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetAdditionalFeeCharges(IEnumerable<int> orderIds)
        {
            // Filtering and modifier projection match the other charge queries, so every charge
            // kind lands in identical DTO columns and can be unioned with the rest.
            return _context.GetRepository<Data.Entities.Billing.Charges.AdditionalFeeCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Query for travel fee charges, tagged with ChargeType TravelFee. As with additional fees,
        /// Charge is the fee name and Description is the fee's separate Description field.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetTravelFeeCharges(IEnumerable<int> orderIds)
        {
            // Keeps the same filter as the sibling queries, so a travel fee marked DoNotBill is
            // left out here before any later filtering.
            return _context.GetRepository<Data.Entities.Billing.Charges.TravelFeeCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Query for billing rule charges, tagged with ChargeType BillingRule. ChargeId is the
        /// billing rule id, and the rule's Name fills both Charge and Description.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetBillingRuleCharges(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<Data.Entities.Billing.Charges.BillingRuleCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Query for organism charges, tagged with ChargeType Organism. ChargeId is the organism
        /// id, and the organism's Name fills both Charge and Description.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetOrganismCharges(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<Data.Entities.Billing.Charges.OrganismCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Query for sensitivity charges, tagged with ChargeType Sensitivity. ChargeId is the
        /// sensitivity id, and its Name fills both Charge and Description.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetSensitivityCharges(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<Data.Entities.Billing.Charges.SensitivityCharge>().GetAll()
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.DoNotBill)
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
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name
                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name
                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name
                    } : null,
                });
        }

        /// <summary>
        /// Returns a map from each order id to that order's billable charge list. It runs a full
        /// set of charge queries per id, so the number of database round trips grows with the
        /// number of ids. An empty input gives an empty dictionary. A repeated id is queried again
        /// and its entry replaced. A null input throws when the foreach starts.
        /// </summary>
        public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            var dict = new Dictionary<int, List<ChargeClientPatientDTO>>();

            // Keys follow the input order of first appearance, and an order with no billable
            // charges still gets a key with an empty list.
            foreach (int orderId in orderIds)
            {
                // Only Id is set on the stub invoice. GetCharges reads that Id as the order id and
                // assigns this same stub as Parent on every charge in the list, so all charges of
                // one order share one parent object that carries nothing but the id.
                dict[orderId] = GetCharges(new InvoiceClientPatientDTO
                {
                    Id = orderId
                }).ToList();
            }

            return dict;
        }


        #endregion get charges




        /// <summary>
        /// Filters invoices by status membership. With except false it keeps invoices whose status
        /// is in the set; with except true it keeps those whose status is not. Example: status
        /// {Paid} and except true returns every invoice that is not Paid. An empty set returns none
        /// in the first case and all invoices in the second.
        /// </summary>
        public IEnumerable<InvoiceDTO> GetInvoicesClientByStatus(IEnumerable<BillingInvoiceStatus> status, bool except = false)
        {
            // The status check is inside the Where expression, so the collection is examined as
            // part of the query.
            if (!except)
                return Projection(GetAll().Where(x => status.Contains(x.Status)));
            return Projection(GetAll().Where(x => !status.Contains(x.Status)));
        }

        /// <summary>
        /// Passes the caller's condition as an expression tree, so it stays part of the query built
        /// on GetAll(true) instead of running over loaded rows. Projection then shapes the matching
        /// entities into InvoiceDTO.
        /// </summary>
        public IEnumerable<InvoiceDTO> GetInvoices(Expression<Func<BillingInvoiceClient, bool>> filter)
        {
            return Projection(GetAll(true).Where(filter));
        }

        public IEnumerable<int> GetInvoiceIds(Expression<Func<BillingInvoiceClient, bool>> filter)
        {
            // Returns only the ids, as a deferred query. Each enumeration runs it again, so a
            // caller that iterates more than once should copy it into a list first.
            return GetAll(true).Where(filter).Select(x => x.Id);
        }
        /// <summary>
        /// Collects the billable charges for one order and prepares them for the invoice.
        /// invoice.Id is used as the order id, not as an invoice key, so callers must put the order
        /// id there.
        /// </summary>
        private IList<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
        {
            var orderId = invoice.Id;

            #region get charges
            // Union merges the seven charge kinds into one sequence. The extra Where drops
            // cancelled and deleted charges on top of the DoNotBill rule. ToList materializes the
            // rows so the loop below can change each DTO in place.
            var charges = GetTestCharges(orderId)
               .Union(GetProcedureCharges(orderId))
               .Union(GetAdditionalFeeCharges(orderId))
               .Union(GetTravelFeeCharges(orderId))
               .Union(GetBillingRuleCharges(orderId))
               .Union(GetOrganismCharges(orderId))
               .Union(GetSensitivityCharges(orderId))
               .Where(t => t.BillMode != BillingChargeBillMode.DoNotBill &&
                      t.ChargeStatus != BillingChargeStatus.Cancelled &&
                      t.ChargeStatus != BillingChargeStatus.Deleted)
               .ToList();

            #endregion get charges

            // Each charge is finished in memory after the query, because Parent, Amount and
            // Modifier are not part of the projection.
            foreach (var charge in charges)
            {
                // Back-reference to the invoice argument. In GetChargesByOrderIds that argument is
                // the stub carrying only the order id.
                charge.Parent = invoice;
                // Paid charges contribute nothing to the amount; every other status uses Price
                // times NumberOfUnits. Example: price 12.50 with 4 units gives 50.00, while the
                // same charge with status Paid gives 0.
                charge.Amount = charge.ChargeStatus == BillingChargeStatus.Paid ? 0 : (charge.Price * charge.NumberOfUnits);
                // Builds the comma-joined modifier text from the four slots in order, skipping any
                // slot whose code is null or empty. Example: Modifier1 "A", Modifier2 null,
                // Modifier3 "B" and Modifier4 "" give "A,B".
                string modifier = String.Empty;
                // The null-conditional is needed because the query projects a missing modifier as
                // null rather than as an empty ItemDTO.
                if (!String.IsNullOrEmpty(charge.Modifier1?.Code))
                {
                    modifier = charge.Modifier1.Code;
                }
                // A comma is prefixed whenever this slot has a code, regardless of whether slot 1
                // added anything.
                if (!String.IsNullOrEmpty(charge.Modifier2?.Code))
                {
                    modifier = modifier + "," + charge.Modifier2.Code;
                }
                // Same rule as slot 2, applied to the third modifier.
                if (!String.IsNullOrEmpty(charge.Modifier3?.Code))
                {
                    modifier = modifier + "," + charge.Modifier3.Code;
                }
                // Same rule as slot 2, applied to the fourth modifier.
                if (!String.IsNullOrEmpty(charge.Modifier4?.Code))
                {
                    modifier = modifier + "," + charge.Modifier4.Code;
                }
                // Ends as an empty string, never null, when no slot has a code.
                charge.Modifier = modifier;
            }
            // Returns the same DTO instances that were changed in the loop, now carrying their
            // parent, amount and modifier text.
            return charges;
        }
    }
}
