/*
 * Loads the invoices for a set of orders with their charges, then overlays amounts already
 * recorded against those charges by payments. GetPatientResponsabilityByOrderIds takes the
 * invoices and fills each one's charges through GetCharges. It then fetches the matching
 * payment-charge rows in a single query and copies deductible, co-pay and co-insurance onto the
 * charges they belong to. GetCharges builds one query per charge kind, each filtering its table by
 * the same id and projecting to one shared DTO shape, then merges them, drops no-charge and
 * unavailable rows, and computes amounts and modifier strings. Two filter-based helpers expose
 * invoices and invoice ids directly.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Data.Entity;
using System.Linq;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoicePatient>, IDAOInvoicePatient
    {
        // invoice
        public IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityByOrderIds(IEnumerable<int> orderids, BillingType billtype = BillingType.Patient)
        {
            // Materializing once means the objects changed in the loop below are the same objects
            // returned at the end, rather than a sequence that could be rebuilt when enumerated
            // again.
            var items = GetInvoices(orderids, billtype).ToArray();

            // GetCharges runs its own database query for each invoice, so N invoices cost N charge
            // queries before the single payment query below.
            foreach (var item in items)
            {
                item.Charges = GetCharges(item);
                item.BillingMode = item.BillingMode;
                // The flag is set on every returned invoice, whatever billtype was passed in.
                item.PatientResponsability = true;
            }

            // Flattening keeps the same charge instances that sit in each invoice's Charges list,
            // so the changes made below also show up in the returned invoices.
            var charges = items.SelectMany(t => t.Charges).ToArray();

            // Left deferred; Entity Framework turns the Contains below into an IN list over these
            // ids when the query runs. With no charges, no payment rows can match.
            var chargeIds = charges.Select(t => t.Id);

            // The Include loads BillingInvoiceData with each payment row, so the ChargeId
            // comparison in the loop reads loaded data instead of a lazy navigation.
            var billingPaymentCharges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges>()
                 .GetAll()
                 .Include(t => t.BillingInvoiceData)
                 .Where(t => chargeIds.Contains(t.BillingInvoiceData.ChargeId)).ToArray();

            // Charges with no payment row keep the price, amount and status that GetCharges gave
            // them.
            foreach (var charge in charges)
            {
                // If several payment rows share a ChargeId, only the first one found is applied
                // and the rest are ignored.
                var inv = billingPaymentCharges.FirstOrDefault(t => t.BillingInvoiceData.ChargeId == charge.Id);
                if (inv != null)
                {
                    charge.Deductible = inv.Deductible;
                    charge.CoPay = inv.CoPay;
                    charge.CoIns = inv.CoIns;
                    // The price becomes the sum of the three patient portions and replaces the
                    // charge's own price. For example, deductible 10.00, co-pay 5.00 and
                    // co-insurance 2.50 give a price of 17.50; with 2 units the amount is 35.00.
                    // This overwrites the amount set in GetCharges, including a zero set there for
                    // MemberPaymentComplete.
                    charge.Price = inv.Deductible + inv.CoPay + inv.CoIns;
                    charge.Amount = charge.NumberOfUnits * charge.Price;
                    // The status changes only on the in-memory DTO; nothing is saved here.
                    charge.ChargeStatus = BillingChargeStatus.Processed;
                }
            }

            return items;
        }

        public IEnumerable<InvoiceDTO> GetInvoices(System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoicePatient, bool>> filter)
        {
            // The filter is applied to the entity query before Projection, so rows are narrowed in
            // the database rather than after mapping.
            return Projection(GetAll().Where(filter));
        }

        public IEnumerable<int> GetInvoiceIds(System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoicePatient, bool>> filter)
        {
            // Returns a deferred query, so each enumeration by the caller runs it against the
            // database again.
            return GetAll().Where(filter).Select(x => x.Id);
        }

        // charges
        private IList<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
        {
            // The invoice's Id is what each per-kind query matches against a charge's OrderId.
            var id = invoice.Id;
            var q1 = GetTestCharges(id);
            var q2 = GetProcedureCharges(id);
            var q3 = GetAdditionalFeeCharges(id);
            var q4 = GetTravelFeeCharges(id);
            var q5 = GetBillingRuleCharges(id);
            var q6 = GetOrganismCharges(id);
            var q7 = GetSensitivityCharges(id);

            // The per-kind queries are composed without being run; ToList executes the merged
            // query once. Rows billed as NoCharge or with status NotAvailable are dropped before
            // they reach the invoice.
            var charges = q1.Union(q2).Union(q3).Union(q4).Union(q5).Union(q6).Union(q7).Where(t => t.BillMode != BillingChargeBillMode.NoCharge && t.ChargeStatus != BillingChargeStatus.NotAvailable).ToList();

            foreach (var charge in charges)
            {
                // Sets a back-reference from each charge to its invoice.
                charge.Parent = invoice;
                // Amount is price times units unless the member payment is already complete, in
                // which case it is zero. For example, price 12.00 with 3 units gives 36.00.
                charge.Amount = charge.ChargeStatus != BillingChargeStatus.MemberPaymentComplete ? charge.Price * charge.NumberOfUnits : 0.00M;
                // The codes of modifiers 1 to 4 are joined in order with commas, skipping missing
                // or empty codes; codes "26" and "QW" give "26,QW", and no codes leave an empty
                // string.
                var modifier = string.Empty;
                if (!string.IsNullOrEmpty(charge.Modifier1?.Code))
                {
                    modifier = charge.Modifier1.Code;
                }
                if (!string.IsNullOrEmpty(charge.Modifier2?.Code))
                {
                    modifier += "," + charge.Modifier2.Code;
                }
                if (!string.IsNullOrEmpty(charge.Modifier3?.Code))
                {
                    modifier += "," + charge.Modifier3.Code;
                }
                if (!string.IsNullOrEmpty(charge.Modifier4?.Code))
                {
                    modifier += "," + charge.Modifier4.Code;
                }
                charge.Modifier = modifier;
            }
            return charges;
        }

        /// <summary>
        /// Builds, without running, a query for the test charges whose OrderId equals id. Charge
        /// carries the test's short name and Description its full name. ParentId is 0, so the row
        /// stands at the top level. A modifier object is created only when the insurance modifier
        /// is present and is otherwise null, which is why GetCharges reads the codes through the
        /// null-conditional operator.
        /// </summary>
        private System.Linq.IQueryable<ChargeClientPatientDTO> GetTestCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    ParentId = 0,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }

        /// <summary>
        /// Builds a query for the procedure charges of the order, in the same DTO shape as the
        /// other kinds so that GetCharges can merge them. The procedure name fills both Charge and
        /// Description. ParentId takes the row's TestId, which links the procedure to a test,
        /// unlike test charges that use 0.
        /// </summary>
        private System.Linq.IQueryable<ChargeClientPatientDTO> GetProcedureCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }

        /// <summary>
        /// Builds a query for the additional-fee charges of the order. The fee's Name becomes
        /// Charge and its Description becomes Description. ParentId is 0. The field set and order
        /// match the other kinds, which the merge in GetCharges relies on.
        /// </summary>
        private System.Linq.IQueryable<ChargeClientPatientDTO> GetAdditionalFeeCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.AdditionalFeeCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }

        /// <summary>
        /// Builds a query for the travel-fee charges of the order in the same shape: the fee name
        /// goes to Charge, its description to Description, and ParentId is 0. Modifiers are mapped
        /// from the insurance-charge modifiers, with null when one is absent.
        /// </summary>
        private System.Linq.IQueryable<ChargeClientPatientDTO> GetTravelFeeCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TravelFeeCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }

        /// <summary>
        /// Builds a query for the billing-rule charges of the order. The rule's name fills both
        /// Charge and Description, and ParentId is 0. The query stays deferred until GetCharges
        /// materializes the merged result.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetBillingRuleCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.BillingRuleCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }

        /// <summary>
        /// Builds a query for the organism charges of the order. The organism name fills both
        /// Charge and Description. As with procedures, ParentId takes the row's TestId, tying the
        /// organism charge to a test rather than leaving it at the top level.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetOrganismCharges(int id)
        {
            var charges = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.OrganismCharge>()
                .GetAll()
                .Where(t => t.OrderId == id)
                .Select(t => new ChargeClientPatientDTO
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
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null),
                    Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null),
                    Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null),
                    Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null),
                });
            return charges;
        }
    }
}
