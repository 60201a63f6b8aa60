/*
 * Turns a set of charge ids into the insurance-invoice view of those charges. One query per charge
 * kind maps travel fee, billing rule, organism and sensitivity charge rows into ChargeInsuranceDTO
 * objects filtered by id. GetChargesByInvoice joins those queries with the test, procedure and
 * additional fee queries using Union and runs them with a single ToList. In memory it then links
 * each row to the invoice, works out its amount and joins its modifiers into one display string.
 * Last, it attaches rendering-provider data from two more lookups keyed by the same ids. The four
 * per-kind methods shown only build queries; nothing is read until that ToList.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DataTransferOjects = MIVITIX.Core.DataTransferObjects;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        #region METHODS - PRIVATE
        /// <summary>
        /// Builds the projection of travel fee charges whose Id is in chargeIds, tagged
        /// BillingCharge.TravelFee. Charge takes the travel fee's code and Description its
        /// description. ChargeId holds TravelFeeId, while Id holds the charge row's own id, which
        /// the caller later uses to match rendering providers.
        /// </summary>
        private IQueryable<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceTravelFeeCharges(IEnumerable<int> chargeIds)
        {
            // The members set here and their order must stay the same as in every other charge
            // projection, because EF6 refuses to combine two initializations of one type in a
            // single query unless they set the same properties in the same order. A missing
            // navigation comes back as null through the joins, so a charge with no ordering
            // physician gets Id 0 and an empty Name. Otherwise Name reads "LastName, FirstName". A
            // missing modifier becomes a null DTO, but each Diagnosis DTO is always created, with
            // Id 0 and null Code and Name when that diagnosis is absent.
            return _context.GetRepository<Data.Entities.Billing.Charges.TravelFeeCharge>().GetAll()
                .Where(t => chargeIds.Contains(t.Id))
                .Select(t => new DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.TravelFee,
                    Id = t.Id,
                    PriceRuleId = t.PriceRule.Id,
                    ChargeId = t.TravelFeeId,
                    Charge = t.TravelFee.Code,
                    Description = t.TravelFee.Description,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Pos = t.POS,
                    Tos = t.TOS,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    OrderingPhysician = new OrderingPhysicianDTO
                    {
                        Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                        Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : string.Empty
                    },
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                    Diagnosis1 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name },
                    Diagnosis2 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name },
                    Diagnosis3 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name },
                    Diagnosis4 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name },
                });
        }

        /// <summary>
        /// Same projection for billing rule charges, tagged BillingCharge.BillingRule. The rule's
        /// Name fills both Charge and Description, and ChargeId holds BillingRuleId.
        /// </summary>
        private IQueryable<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceBillingRuleCharges(IEnumerable<int> chargeIds)
        {
            // Only ChargeType, ChargeId, Charge and Description differ from the other projections.
            // The physician, modifier and diagnosis members, including their null fallbacks, must
            // keep the shared shape and order, or the Union in GetChargesByInvoice will not
            // translate.
            return _context.GetRepository<Data.Entities.Billing.Charges.BillingRuleCharge>().GetAll()
                .Where(t => chargeIds.Contains(t.Id))
                .Select(t => new DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.BillingRule,
                    Id = t.Id,
                    PriceRuleId = t.PriceRule.Id,
                    ChargeId = t.BillingRuleId,
                    Charge = t.BillingRule.Name,
                    Description = t.BillingRule.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Pos = t.POS,
                    Tos = t.TOS,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    OrderingPhysician = new OrderingPhysicianDTO
                    {
                        Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                        Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : string.Empty
                    },
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                    Diagnosis1 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name },
                    Diagnosis2 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name },
                    Diagnosis3 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name },
                    Diagnosis4 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name }
                });
        }

        /// <summary>
        /// Same projection for organism charges, tagged BillingCharge.Organism. The organism's Name
        /// fills both Charge and Description, and ChargeId holds OrganismId.
        /// </summary>
        private IQueryable<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceOrganismCharges(IEnumerable<int> chargeIds)
        {
            // Any member added here must be added at the same position in every sibling projection
            // so the combined query keeps one shape.
            return _context.GetRepository<Data.Entities.Billing.Charges.OrganismCharge>().GetAll()
                .Where(t => chargeIds.Contains(t.Id))
                .Select(t => new DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Organism,
                    Id = t.Id,
                    PriceRuleId = t.PriceRule.Id,
                    ChargeId = t.OrganismId,
                    Charge = t.Organism.Name,
                    Description = t.Organism.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Pos = t.POS,
                    Tos = t.TOS,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    OrderingPhysician = new OrderingPhysicianDTO
                    {
                        Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                        Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : string.Empty
                    },
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                    Diagnosis1 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name },
                    Diagnosis2 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name },
                    Diagnosis3 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name },
                    Diagnosis4 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name }
                });
        }

        /// <summary>
        /// Same projection for sensitivity charges, tagged BillingCharge.Sensitivity. Charge takes
        /// the sensitivity's Name, Description its Description, and ChargeId holds SensitivityId.
        /// </summary>
        private IQueryable<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceSensitivityCharges(IEnumerable<int> chargeIds)
        {
            // Keep this member list aligned with the other charge projections; the Union in
            // GetChargesByInvoice depends on it.
            return _context.GetRepository<Data.Entities.Billing.Charges.SensitivityCharge>().GetAll()
                .Where(t => chargeIds.Contains(t.Id))
                .Select(t => new DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Sensitivity,
                    Id = t.Id,
                    PriceRuleId = t.PriceRule.Id,
                    ChargeId = t.SensitivityId,
                    Charge = t.Sensitivity.Name,
                    Description = t.Sensitivity.Description,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Pos = t.POS,
                    Tos = t.TOS,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    OrderingPhysician = new OrderingPhysicianDTO
                    {
                        Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                        Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : string.Empty
                    },
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new DataTransferOjects.Billing.Transactions.Invoices.ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                    Diagnosis1 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name },
                    Diagnosis2 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name },
                    Diagnosis3 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name },
                    Diagnosis4 = new DataTransferOjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO { Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0, Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code, Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name }
                });
        }

        /// <summary>
        /// Returns one ChargeInsuranceDTO per charge found among chargeIds, whatever its kind. Each
        /// row is tied to invoice and completed with its amount, modifier text and rendering
        /// provider. An id that matches no row in the shown charge queries adds nothing from them,
        /// so unknown ids are dropped without error.
        /// </summary>
        private IList<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetChargesByInvoice(DataTransferOjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice, IEnumerable<int> chargeIds)
        {
            IList<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> result = new List<DataTransferOjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>();
            // Copies the ids once so all seven queries share one in-memory list instead of each
            // enumerating the caller's sequence again. Contains on this list is sent to the
            // database as an IN list of values.
            List<int> lstChargeIds = chargeIds.ToList();

            // Union drops rows that are identical in every column. Because each projection sets
            // its own ChargeType constant, charges of different kinds stay apart even when two
            // kinds share an Id. ToList runs the combined query, and from here on the rows are
            // plain objects that the loop below edits in memory.
            result = GetInvoiceTestCharges(lstChargeIds)
                    .Union(GetInvoiceProcedureCharges(lstChargeIds))
                    .Union(GetInvoiceAdditionalFeeCharges(lstChargeIds))
                    .Union(GetInvoiceTravelFeeCharges(lstChargeIds))
                    .Union(GetInvoiceBillingRuleCharges(lstChargeIds))
                    .Union(GetInvoiceOrganismCharges(lstChargeIds))
                    .Union(GetInvoiceSensitivityCharges(lstChargeIds)).ToList();

            // Lab-side rendering-provider entries, matched to charges by an Id equal to the
            // charge's Id. They are loaded into a list once so the per-charge lookups below scan
            // memory rather than query again for every charge.
            List<RenderingProviderDTO> renderingProviderLab = GetRenderingProviderLab(chargeIds)
                .ToList();

            // Physician-side rendering-provider entries, loaded and matched the same way as the
            // lab list above.
            List<RenderingProviderDTO> renderingProviderPhysician =
                GetRenderingProviderPhysician(chargeIds)
                .ToList();

            // Fills in the fields the database queries do not supply; each step works on one
            // charge only and does not depend on the others.
            foreach (var charge in result)
            {
                // Every charge gets the same invoice as its Parent.
                charge.Parent = invoice;
                // A waived charge bills nothing; otherwise Amount is price times units. For
                // example, Price 40 with NumberOfUnits 3 gives Amount 120, and the same charge
                // with status Waived gives 0.
                charge.Amount = charge.ChargeStatus == BillingChargeStatus.Waived ? 0 : charge.Price * charge.NumberOfUnits;

                // The modifier text starts from Modifier1's ToString, or null when Modifier1 is
                // null.
                string modifier = charge.Modifier1?.ToString();

                // Each later modifier with non-empty text is appended after ", ". So if Modifier1,
                // Modifier2 and Modifier4 render as A, B and D and Modifier3 is null, the text
                // becomes "A, B, D" with no gap for the missing one.
                if (!string.IsNullOrEmpty(charge.Modifier2?.ToString()))
                {
                    modifier += string.Format(", {0}", charge.Modifier2);
                }
                // Same append step for the third modifier.
                if (!string.IsNullOrEmpty(charge.Modifier3?.ToString()))
                {
                    modifier += string.Format(", {0}", charge.Modifier3);
                }
                // Same append step for the fourth modifier.
                if (!string.IsNullOrEmpty(charge.Modifier4?.ToString()))
                {
                    modifier += string.Format(", {0}", charge.Modifier4);
                }

                // When no modifier is set, Modifier stays null rather than becoming an empty
                // string.
                charge.Modifier = modifier;

                // A rendering provider is attached only when at least one of the two lists has an
                // entry for this charge's Id. Otherwise RenderingProvider keeps whatever value the
                // DTO already had.
                if (renderingProviderPhysician.Any(t => t.Id == charge.Id) ||
                    renderingProviderLab.Any(t => t.Id == charge.Id))
                {
                    // SingleOrDefault passes null for the side with no match, so a charge found
                    // only in the lab list gets a null physician and its lab entry. Each list must
                    // hold at most one entry per charge Id, because a second match makes
                    // SingleOrDefault throw InvalidOperationException.
                    charge.RenderingProvider =
                        new ChargeRenderingProviderDTO(
                            renderingProviderPhysician.SingleOrDefault(t => t.Id == charge.Id),
                            renderingProviderLab.SingleOrDefault(t => t.Id == charge.Id));
                }
            }

            // No sort is applied, so rows come back in whatever order the combined query returned
            // them.
            return result;
        }
        #endregion
    }
}
