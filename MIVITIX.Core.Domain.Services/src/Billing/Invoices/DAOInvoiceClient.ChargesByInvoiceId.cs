/*
 * Builds lists of billable charge DTOs for orders, either from all of an order's charges or from
 * only the charges named by an invoice's active entries. Each path unions one query per charge
 * kind (test, procedure, additional fee, travel fee, billing rule, organism, sensitivity) and
 * drops insurance-billed and adjustment charges. It then fills each DTO's Amount and comma-joined
 * Modifier text in memory. The two Edit methods key results by order id and call the matching path
 * once per id. The invoice path first loads the invoice's active charge ids and queries them group
 * by group through the inherited _context.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    #region -> using;

    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Constants;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.Shared.Extensions;

    #endregion

    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        /// <summary>
        /// Retrieves the charges by order ids edit.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns>
        /// A Dictionary&lt;int, List`1&gt; object.
        /// </returns>
        public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIdsEdit(IEnumerable<int> orderIds)
        {
            // Keyed by order id. The indexer assignment below lets a repeated id replace its
            // earlier entry instead of throwing, and an empty orderIds gives back an empty
            // dictionary.
            var orderCharges = new Dictionary<int, List<ChargeClientPatientDTO>>();

            foreach (var i in orderIds)
            {
                // The order id is wrapped in an InvoiceClientPatientDTO because GetOrderCharges
                // reads Id from it and sets the wrapper as each charge's Parent. Each order gets
                // its own wrapper object.
                orderCharges[i] = GetOrderCharges(new InvoiceClientPatientDTO { Id = i }).ToList();
            }

            return orderCharges;
        }

        /// <summary>
        /// Retrieves the order charges.
        /// </summary>
        /// <param name="invoice">The invoice information.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IList<ChargeClientPatientDTO> GetOrderCharges(InvoiceClientPatientDTO invoice)
        {
            // The Id of the passed DTO is read as an order id, so callers must place the order id
            // there, as GetChargesByOrderIdsEdit does.
            var orderId = invoice.Id;

            // Union drops rows repeated across the seven sources. The filter then removes
            // insurance-billed and adjustment charges. ToList runs the combined work once, so the
            // loop below edits materialised objects, and those same objects are returned.
            var charges = GetTestCharges(orderId).Union(GetProcedureCharges(orderId)).Union(GetAdditionalFeeCharges(orderId)).Union(GetTravelFeeCharges(orderId)).Union(GetBillingRuleCharges(orderId)).Union(GetOrganismCharges(orderId)).Union(this.GetSensitivityCharges(orderId)).Where(t => t.BillMode != BillingChargeBillMode.Insurance && t.ChargeStatus != BillingChargeStatus.Adjustment).ToList();

            foreach (var charge in charges)
            {
                // Every charge of this order points back to the same wrapper DTO that the caller
                // built for the order.
                charge.Parent = invoice;
                // Cancelled charges keep their price and units but count as zero. Otherwise Amount
                // is price times units, so Price 12.50 with NumberOfUnits 3 gives 37.50.
                charge.Amount = charge.ChargeStatus == BillingChargeStatus.Cancelled ? 0 : charge.Price * charge.NumberOfUnits;

                // Set modifiers
                var modifier = string.Empty;
                // Codes are joined in slot order with commas, and slots whose code is null or
                // empty are skipped. For example, codes A, none, C and D in slots one to four give
                // "A,C,D".
                if (!string.IsNullOrEmpty(charge.Modifier1?.Code))
                {
                    // Plain assignment is enough here because modifier is still empty at this
                    // point, so slot one's code starts the string.
                    modifier = charge.Modifier1.Code;
                }

                if (!string.IsNullOrEmpty(charge.Modifier2?.Code))
                {
                    modifier += $",{charge.Modifier2.Code}";
                }

                if (!string.IsNullOrEmpty(charge.Modifier3?.Code))
                {
                    modifier += $",{charge.Modifier3.Code}";
                }

                if (!string.IsNullOrEmpty(charge.Modifier4?.Code))
                {
                    modifier += $",{charge.Modifier4.Code}";
                }
                // A charge with no modifier codes gets an empty string here, not null.
                charge.Modifier = modifier;
            }

            return charges;
        }

        /// <summary>
        /// Retrieves the charges by invoice id edit.
        /// </summary>
        /// <param name="invoiceId">The invoice id.</param>
        /// <param name="orderIds">The order ids.</param>
        /// <returns>
        /// A Dictionary&lt;int, List`1&gt; object.
        /// </returns>
        public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByInvoiceIdEdit(int invoiceId, IEnumerable<int> orderIds)
        {
            // Keyed by order id like GetChargesByOrderIdsEdit. Repeated ids overwrite earlier
            // entries, and empty input gives back an empty dictionary.
            var orderCharges = new Dictionary<int, List<ChargeClientPatientDTO>>();

            foreach (var i in orderIds)
            {
                // Each order id goes in alone, so every iteration rereads the invoice's charge ids
                // and reruns all queries. The list for an order holds only those of the invoice's
                // charges that belong to that order.
                orderCharges[i] = this.GetChargesByInvoiceId(invoiceId, new List<int> { i }).ToList();
            }

            return orderCharges;
        }
        
        /// <summary>
        /// Gets the charges by invoice id.
        /// </summary>
        /// <param name="invoiceId">The invoice id.</param>
        /// <param name="orderIds">The order ids.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        public IEnumerable<ChargeClientPatientDTO> GetChargesByInvoiceId(int invoiceId, IEnumerable<int> orderIds)
        {
            // Flattens the matching invoice's active InvoiceData entries into their ChargeId
            // values. An unknown invoiceId, or an invoice with no active entries, gives an empty
            // list, and then no charge query can match.
            var chargeIds = _context.GetRepository<BillingInvoiceClient>().GetAll(false).Where(x => x.Id.Equals(invoiceId)).SelectMany(c => c.InvoiceData.Where(i=> i.Active).Select(ch => ch.ChargeId)).ToList();
            var charges = new List<ChargeClientPatientDTO>();
            // The ids are processed in the groups that Split(1000) produces, and each group
            // becomes the chargeIds filter for one round of queries. Select(t => t) passes each
            // group through unchanged.
            var idGroups = chargeIds.Split(1000).Select(t => t).ToList();

            // Each group runs its own set of queries, so the number of database rounds grows with
            // the number of groups.
            foreach (var idGroup in idGroups)
            {
                // Mirrors GetOrderCharges, but the sources also receive the current id group and
                // orderIds. The shown sources keep only rows whose Id is in the group and whose
                // OrderId is in orderIds, with the same insurance and adjustment filter applied
                // afterwards.
                var chargeGroup = GetInvoiceTestCharges(orderIds, idGroup).Union(GetInvoiceProcedureCharges(orderIds, idGroup)).Union(GetInvoiceAdditionalFeeCharges(orderIds, idGroup)).Union(GetInvoiceTravelFeeCharges(orderIds, idGroup)).Union(GetInvoiceBillingRuleCharges(orderIds, idGroup)).Union(GetInvoiceOrganismCharges(orderIds, idGroup)).Union(this.GetInvoiceSensitivityCharges(orderIds, idGroup)).Where(t => t.BillMode != BillingChargeBillMode.Insurance && t.ChargeStatus != BillingChargeStatus.Adjustment).ToList();
                foreach (var charge in chargeGroup)
                {
                    // Uses the same amount rule as GetOrderCharges, with cancelled charges
                    // counting as zero. Unlike there, Parent is not assigned on these DTOs.
                    charge.Amount = charge.ChargeStatus == BillingChargeStatus.Cancelled ? 0 : charge.Price * charge.NumberOfUnits;
                    // Set modifiers
                    var modifier = string.Empty;
                    // Uses the same comma-joined modifier rule as GetOrderCharges; for example,
                    // codes A and B in slots one and two give "A,B".
                    if (!string.IsNullOrEmpty(charge.Modifier1?.Code))
                    {
                        modifier = charge.Modifier1.Code;
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier2?.Code))
                    {
                        modifier += $",{charge.Modifier2.Code}";
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier3?.Code))
                    {
                        modifier += $",{charge.Modifier3.Code}";
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier4?.Code))
                    {
                        modifier += $",{charge.Modifier4.Code}";
                    }

                    charge.Modifier = modifier;
                }

                // Each group's edited results are appended in group order.
                charges.AddRange(chargeGroup);
            }

            // Returned as a List. An invoice with no matching charges gives an empty one.
            return charges;
        }
        
        /// <summary>
        /// Retrieves the test charges.
        /// </summary>
        /// <param name="orderIds">The full order id numbers.</param>
        /// <param name="chargeIds">The charge ids to search by.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTestCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Test charges have no parent, so ParentId and TestId are zero. Charge takes the
            // test's short name and Description its full name. Each modifier slot becomes an
            // ItemDTO only when the charge's insurance modifier entry has one, and null otherwise,
            // which the callers' ?. checks handle.
            return _context.GetRepository<TestCharge>()
                           .GetAll(false)
                           .Where(t => chargeIds.Contains(t.Id) && orderIds.Contains(t.OrderId))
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
                               ParentId = BaseConstants.ZERO,
                               TestId = BaseConstants.ZERO,
                               PriceRuleId = t.PriceRule.Id,
                               Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                           });
        }

        /// <summary>
        /// Retrieves the procedure charges.
        /// </summary>
        /// <param name="orderIds">The full order id numbers.</param>
        /// <param name="chargeIds">The charge ids to search by.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceProcedureCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Procedure charges differ from the other shown sources in carrying their test: TestId
            // fills both ParentId and TestId. The procedure name is used for both Charge and
            // Description.
            return _context.GetRepository<ProcedureCharge>()
                           .GetAll(false)
                           .Where(t => chargeIds.Contains(t.Id) && orderIds.Contains(t.OrderId))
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
                               TestId = t.TestId,
                               PriceRuleId = t.PriceRule.Id,
                               Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                           });
        }

        /// <summary>
        /// Retrieves the additional fee charges.
        /// </summary>
        /// <param name="orderIds">The full order id numbers.</param>
        /// <param name="chargeIds">The charge ids to search by.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceAdditionalFeeCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Additional fees take Charge from the fee's name and Description from its
            // description, with zero ParentId and TestId. Modifiers are built the same way as for
            // test charges.
            return _context.GetRepository<AdditionalFeeCharge>()
                           .GetAll(false)
                           .Where(t => chargeIds.Contains(t.Id) && orderIds.Contains(t.OrderId))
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
                               ParentId = BaseConstants.ZERO,
                               TestId = BaseConstants.ZERO,
                               PriceRuleId = t.PriceRule.Id,
                               Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                           });
        }

        /// <summary>
        /// Retrieves the travel fee charges.
        /// </summary>
        /// <param name="orderIds">The full order id numbers.</param>
        /// <param name="chargeIds">The charge ids to search by.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTravelFeeCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Travel fees are shaped like additional fees: name, description, zero ParentId and
            // TestId, and the same null-guarded modifier slots.
            return _context.GetRepository<TravelFeeCharge>()
                           .GetAll(false)
                           .Where(t => chargeIds.Contains(t.Id) && orderIds.Contains(t.OrderId))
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
                               ParentId = BaseConstants.ZERO,
                               TestId = BaseConstants.ZERO,
                               PriceRuleId = t.PriceRule.Id,
                               Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                           });
        }

        /// <summary>
        /// Retrieves the billing rule charges.
        /// </summary>
        /// <param name="orderIds">The full order id numbers.</param>
        /// <param name="chargeIds">The charge ids to search by.</param>
        /// <returns>A List of ChargeClientPatientDTO objects.</returns>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceBillingRuleCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Billing rule charges use the rule's name for both Charge and Description and carry
            // zero ParentId and TestId. Their modifier slots follow the same null-guarded pattern
            // as the other sources.
            return _context.GetRepository<BillingRuleCharge>()
                           .GetAll(false)
                           .Where(t => chargeIds.Contains(t.Id) && orderIds.Contains(t.OrderId))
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
                               ParentId = BaseConstants.ZERO,
                               TestId = BaseConstants.ZERO,
                               PriceRuleId = t.PriceRule.Id,
                               Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ItemDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null
                           });
        }
    }
}
