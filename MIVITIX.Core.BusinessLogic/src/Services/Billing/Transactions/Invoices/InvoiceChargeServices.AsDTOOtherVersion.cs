/*
 * Turns one charge projection row into a ChargeClientPatientDTO, using a list of modifier items
 * that the caller passes in. The static AsDTO resolves up to four modifier ids against that list
 * and copies the other projection fields across unchanged, except Pos, which becomes text.
 */
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Precondition: for each non-null Modifier1Id to Modifier4Id, modifiers must hold exactly
        /// one item with that Id, or Single throws InvalidOperationException. A null id simply
        /// leaves that modifier null.
        /// </summary>
        private static ChargeClientPatientDTO AsDTO(
           List<ItemDTO> modifiers,
           ChargeProjection<int, int?, int?, int?, int?, int?, int?, string, int?, int?, string, int, decimal, int, BillingChargeStatus, decimal, decimal, decimal, decimal, BillingChargeBillMode, int?> item)
        {
            // ChargeName fills both Charge and Description, so the two always match. Pos is the
            // only field converted, through ToString.
            var chargeMapped = new ChargeClientPatientDTO()
            {
                Modifier1 = item.Modifier1Id != null ? modifiers.Single(t => t.Id == item.Modifier1Id) : null,
                Modifier2 = item.Modifier2Id != null ? modifiers.Single(t => t.Id == item.Modifier2Id) : null,
                Modifier3 = item.Modifier3Id != null ? modifiers.Single(t => t.Id == item.Modifier3Id) : null,
                Modifier4 = item.Modifier4Id != null ? modifiers.Single(t => t.Id == item.Modifier4Id) : null,
                OrderId = item.OrderId,
                Id = item.Id,
                CptCodeId = item.CptCodeId,
                CptCode = item.CptCode,
                Pos = item.Pos.ToString(),
                NumberOfUnits = item.Units,
                ChargeStatus = item.Status,
                Charge = item.ChargeName,
                Description = item.ChargeName,
                Deductible = item.Deductible,
                CoIns = item.CoIns,
                CoPay = item.CoPay,
                PatientResponsabilityAmount = item.PatientResponsabilityAmount,
                Price = item.Price,
                BillMode = item.BillMode,
                PriceRuleId=item.PriceRuleId,
            };
            // Each call builds a new DTO, so results share no state with the projection.
            return chargeMapped;
        }
    }
}
