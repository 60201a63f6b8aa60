/*
 * Builds the charge lines for patient invoices and looks up invoices and charges by order. Six
 * private query builders each read one charge table, keep rows whose Id appears among the given
 * invoice data's ChargeId values and whose bill mode is not SelfPay, and project them into
 * ChargeClientPatientDTO. Each builder stamps a fixed ChargeType and maps CPT code, price, units,
 * deductible, co-pay, co-insurance and up to four modifiers. Those queries are deferred, so
 * nothing is read until a caller enumerates them. The public methods map invoice ids to charge
 * ids, load invoices for a set of orders and attach each one's charges through GetCharges, or
 * group charges per order id in a dictionary.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {


        /// <summary>
        /// Reads procedure charges for the given invoice data rows. BillingInvoiceData.ChargeId is
        /// matched against the charge row's own Id, which the DTO carries as Id; the DTO's ChargeId
        /// instead holds ProcedureId. Both ParentId and TestId take TestId, so a procedure line
        /// sits under its test. Example: data ChargeIds {10, 11}, where row 11 has BillMode
        /// SelfPay, returns at most the row with Id 10.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceProcedureCharges(List<BillingInvoiceData> data)
        {
            // The ids are copied into a List once, so the deferred Where compares against a fixed
            // set of values. An empty data list gives no ids and so an empty result, while a null
            // list makes Select throw ArgumentNullException. Duplicate ChargeIds change nothing
            // because Contains only tests membership.
            var ids = data.Select(x => x.ChargeId).ToList();

            // Nothing executes here: the returned IQueryable runs only when enumerated, so the
            // repository's context must still be usable at that point. Each of the four modifiers
            // becomes an ItemDTO with Id, Code and Name only when that modifier is set; otherwise
            // the property is null.
            return _context
                .GetRepository<Domain.Data.Entities.Billing.Charges.ProcedureCharge>().GetAll(false)
                 .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                     ParentId = t.TestId,
                     TestId = t.TestId,
                     PriceRuleId = t.PriceRule.Id,
                     Deductible = t.Deductible,
                     CoPay = t.CoPay,
                     CoIns = t.CoIns,
                     Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                     {
                         Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                         Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                         Name = t.ModifierForInsuranceCharge.Modifier1.Name
                     } : null,
                     Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                     {
                         Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                         Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                         Name = t.ModifierForInsuranceCharge.Modifier2.Name

                     } : null,
                     Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                     {
                         Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                         Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                         Name = t.ModifierForInsuranceCharge.Modifier3.Name

                     } : null,
                     Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                     {
                         Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                         Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                         Name = t.ModifierForInsuranceCharge.Modifier4.Name

                     } : null,
                 });
        }
        /// <summary>
        /// Same shape as the procedure query but over additional-fee charges. Description comes
        /// from the fee's own Description rather than its Name. ParentId and TestId are both set to
        /// 0, so these lines are not placed under any test the way procedure lines are.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceAdditionalFeeCharges(List<BillingInvoiceData> data)
        {
            // Same id capture as the other builders: a List fixed before the query is built, so an
            // empty data list yields no rows.
            var ids = data.Select(x => x.ChargeId).ToList();
            // SelfPay rows are dropped here too. The constant ChargeType AdditionalFee is what
            // tells these rows apart from other charge types once the builders' results are
            // combined, because Id values alone come from separate tables.
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.AdditionalFeeCharge>().GetAll(false)
                   .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                       ParentId = 0,
                       TestId = 0,
                       PriceRuleId = t.PriceRule.Id,
                       Deductible = t.Deductible,
                       CoPay = t.CoPay,
                       CoIns = t.CoIns,
                       Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier1.Name
                       } : null,
                       Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier2.Name

                       } : null,
                       Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier3.Name

                       } : null,
                       Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier4.Name

                       } : null,
                   });
        }
        /// <summary>
        /// Travel-fee variant, mapped like additional fees. Description comes from
        /// TravelFee.Description, ParentId and TestId are both 0, and ChargeId holds TravelFeeId
        /// while Id holds the charge row id that was matched against the invoice data.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTravelFeeCharges(List<BillingInvoiceData> data)
        {
            // The ids are captured into a List for the deferred Where, exactly as in the other
            // builders.
            var ids = data.Select(x => x.ChargeId).ToList();

            // The filter and deferred execution match the other builders; ChargeType is fixed to
            // TravelFee for every row returned.
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.TravelFeeCharge>().GetAll(false)
                   .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                       ParentId = 0,
                       TestId = 0,
                       PriceRuleId = t.PriceRule.Id,
                       Deductible = t.Deductible,
                       CoPay = t.CoPay,
                       CoIns = t.CoIns,
                       Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier1.Name
                       } : null,
                       Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier2.Name

                       } : null,
                       Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier3.Name

                       } : null,
                       Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                       {
                           Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                           Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                           Name = t.ModifierForInsuranceCharge.Modifier4.Name

                       } : null,
                   });
        }
        /// <summary>
        /// Billing-rule charges: Charge and Description both take the rule's Name, ChargeId holds
        /// BillingRuleId, and ParentId and TestId are both 0, the same as the fee charges.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceBillingRuleCharges(List<BillingInvoiceData> data)
        {
            // An empty data list produces an empty ids list, so the query matches no rows.
            var ids = data.Select(x => x.ChargeId).ToList();

            // The query stays deferred until enumerated, and SelfPay rows are excluded like
            // everywhere else in this set of builders.
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.BillingRuleCharge>().GetAll(false)
                .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                    ParentId = 0,
                    TestId = 0,
                    PriceRuleId = t.PriceRule.Id,
                    Deductible = t.Deductible,
                    CoPay = t.CoPay,
                    CoIns = t.CoIns,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name

                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name

                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name

                    } : null,
                });
        }
        /// <summary>
        /// Organism charges map like procedures: ParentId and TestId both take TestId, so an
        /// organism line hangs under its test. ChargeId holds OrganismId, and Charge and
        /// Description both take the organism's Name.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceOrganismCharges(List<BillingInvoiceData> data)
        {
            // The ids come from the same invoice data list shape used by every builder here.
            var ids = data.Select(x => x.ChargeId).ToList();

            // Only non-SelfPay organism rows whose Id is in the list come back, each with
            // ChargeType Organism.
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.OrganismCharge>().GetAll(false)
                .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                    ParentId = t.TestId,
                    TestId = t.TestId,
                    PriceRuleId = t.PriceRule.Id,
                    Deductible = t.Deductible,
                    CoPay = t.CoPay,
                    CoIns = t.CoIns,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name

                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name

                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name

                    } : null,
                });
        }
        /// <summary>
        /// Sensitivity charges form the deepest level: ParentId takes OrganismId while TestId still
        /// takes TestId. Example: a sensitivity row with OrganismId 7 and TestId 3 yields ParentId
        /// 7 and TestId 3, whereas an organism row with TestId 3 yields ParentId 3 and TestId 3.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceSensitivityCharges(List<BillingInvoiceData> data)
        {
            // The ids are captured as a List; a null data list throws before any query is built.
            var ids = data.Select(x => x.ChargeId).ToList();

            // Charge and Description both take the sensitivity's Name, and ChargeId holds
            // SensitivityId, while Id keeps the charge row id matched above.
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.SensitivityCharge>().GetAll(false)
                .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.SelfPay)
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
                    ParentId = t.OrganismId,
                    TestId = t.TestId,
                    PriceRuleId = t.PriceRule.Id,
                    Deductible = t.Deductible,
                    CoPay = t.CoPay,
                    CoIns = t.CoIns,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name
                    } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name

                    } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name

                    } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO()
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name

                    } : null,
                });
        }


        /// <summary>
        /// Maps invoice ids to the charge ids recorded in their invoice data rows. The result is a
        /// deferred query typed as IEnumerable, so it runs each time it is enumerated. Charge ids
        /// are not de-duplicated: a charge listed on two of the given invoices appears twice. An
        /// empty invoiceIds yields nothing.
        /// </summary>
        public IEnumerable<int> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // invoiceIds is captured by the query rather than copied, so a change to that sequence
            // before enumeration changes which rows match.
            return _context.GetRepository<BillingInvoiceData>().GetAll(true)
                .Where(x => invoiceIds.Contains(x.InvoiceId)).Select(x => x.ChargeId);
        }

        /// <summary>
        /// Loads invoices for the given orders and fills each one's Charges. Patient billing, the
        /// default, goes through GetPatientInvoices; any other BillingType goes through GetInvoices
        /// with that type passed on.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids, BillingType billtype = BillingType.Patient)
        {
            // ToList materializes the invoices before the loop, so the Charges set below stay on
            // the very objects that are returned, even if the source is a deferred query that
            // would build new objects on every enumeration.
            var invoices = billtype == BillingType.Patient ? GetPatientInvoices(orderids).ToList() : GetInvoices(orderids, billtype).ToList();

            foreach (var invoice in invoices)
            {
                // One GetCharges call is made per invoice, so the number of charge lookups grows
                // with the number of invoices found.
                invoice.Charges = GetCharges(invoice);
            }

            // The materialized list is returned, so callers receive invoices whose Charges are
            // already filled.
            return invoices;
        }

        /// <summary>
        /// Builds a map from each order id to its charges. Each id is wrapped in a new
        /// InvoiceClientPatientDTO whose Id is the order id, and that DTO is passed to GetCharges,
        /// the same method GetInvoicesByOrderIds calls with real invoices.
        /// </summary>
        public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {

            Dictionary<int, List<ChargeClientPatientDTO>> result = new Dictionary<int, List<ChargeClientPatientDTO>>();

            // Each input order id gets its own entry and its own GetCharges call; an empty
            // orderIds gives an empty dictionary.
            foreach (var id in orderIds)
            {
                // The indexer overwrites rather than throws, so a repeated order id is queried
                // again and only its last result is kept. ToList fixes each order's list at this
                // point instead of leaving a deferred query in the dictionary.
                result[id] = GetCharges(new InvoiceClientPatientDTO() { Id = id }).ToList();
            }

            return result;
        }
    }
}
