using AutoMapper;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns the charges for the given orders with their four modifiers resolved to id, code
        /// and name. An empty orderIds list gives an empty list.
        /// </summary>
        private IList<ChargeClientPatientDTO> GetInvoiceChargeInfo(int invoiceId, IEnumerable<int> orderIds)
        {
            var chargesDiagnosis = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll();
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll();

            // Order ids are queried in chunks from Split so each IN list stays bounded, and
            // SelectMany joins the chunks into one list. The ARInvoice join is a left join, so
            // charges with no AR row are still returned. The invoiceId parameter and the diagnosis
            // and modifier-charge queries above are not used to filter this query.
            var result = orderIds.Split().SelectMany(chunkOrders =>


                (from c in _context.GetRepository<Charge>().GetAll()
                 join inv in _context.GetRepository<Invoice>().GetAll() on c.InvoiceId equals inv.Id
                 join ar in _context.GetRepository<ARInvoice>().GetAll() on c.ARId equals ar.Id into arsinv
                 from ar in arsinv.DefaultIfEmpty()
                 where chunkOrders.Contains(c.OrderId)
                 select new
                 {
                     c.Modifier1Id,
                     c.Modifier2Id,
                     c.Modifier3Id,
                     c.Modifier4Id,
                     c.AdditionalFeeId,
                     c.BillTypeId,
                     c.ClientId,
                     c.PatientInsuranceByPayer,
                     c.PatientInsuranceIdByPayer,
                     c.PayerId,
                     c.FinClassId,
                     c.Pos,
                     c.OrderId,
                     c.Id,
                     c.CptCodeId,
                     c.CptCode,
                     c.Units,
                     c.Status,
                     NumberOfUnits = c.Units,
                     c.ChargeName,
                     c.Deductible,
                     c.CoIns,
                     c.CoPay,
                     c.Price,
                     c.BillMode,

                 }).ToList());
            // These are the distinct ids across all four modifier slots of every charge, so each
            // modifier is loaded once. For example, charges with modifiers (5,7) and (7,null) give
            // {5,7}.
            var modifierIds = new HashSet<int>(result.Where(x => x.Modifier1Id != null).Select(x => x.Modifier1Id.Value)
               .Concat(result.Where(x => x.Modifier2Id != null).Select(x => x.Modifier2Id.Value))
               .Concat(result.Where(x => x.Modifier3Id != null).Select(x => x.Modifier3Id.Value))
               .Concat(result.Where(x => x.Modifier4Id != null).Select(x => x.Modifier4Id.Value)));
            // This is one query for every modifier in the result set. Contains on the in-memory
            // set becomes an IN list, so its size grows with the number of distinct modifiers, not
            // the number of charges.
            var ccsModifiers = _context.GetRepository<BillingModifier>().GetAll()
                .Where(t => modifierIds.Contains(t.Id)).Select(t => new ItemDTO()
                {
                    Id = t.Id,
                    Code = t.Code,
                    Name = t.Name
                }).ToList();
            IList<ChargeClientPatientDTO> resultNew = new List<ChargeClientPatientDTO>();
            foreach (var item in result)
            {
                // Single throws if a charge's modifier id is missing from ccsModifiers, for
                // example when the BillingModifier row is absent. It also throws if the id appears
                // more than once, so each modifier id is expected to resolve to exactly one row.
                var chargeDto = new ChargeClientPatientDTO()
                {
                    Modifier1 = item.Modifier1Id != null ? ccsModifiers.Single(x => x.Id == item.Modifier1Id) : null,
                    Modifier2 = item.Modifier2Id != null ? ccsModifiers.Single(x => x.Id == item.Modifier2Id) : null,
                    Modifier3 = item.Modifier3Id != null ? ccsModifiers.Single(x => x.Id == item.Modifier3Id) : null,
                    Modifier4 = item.Modifier4Id != null ? ccsModifiers.Single(x => x.Id == item.Modifier4Id) : null,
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
                    Price = item.Price,
                    BillMode = item.BillMode,

                };

                resultNew.Add(chargeDto);
            }
            return resultNew;
        }
        public IList<ChargeInfoDTO> GetChargeType(IEnumerable<int> ids)
        {
            // The inner joins mean an order is left out when its account or bill type row is
            // missing. Ids are chunked the same way as above.
            return ids.Split().SelectMany(chunkIds =>
            (from a in _context.GetRepository<BillingOrder>().AsNoTracking()
             where chunkIds.Contains(a.Id)
             from x in _context.GetRepository<BillingAccount>().AsNoTracking()
             where x.Id == a.AccountId
             from bt in _context.GetRepository<BillingTypeClient>().AsNoTracking()
             where bt.Id == a.BillTypeId
                  select new ChargeInfoDTO
                  {
                      TypeId = (Shared.Enums.MasterFiles.BillbleOrderTypes)a.BillOrderTypeId,
                      PatientId = a.PatientId,
                      OrderId = a.Id,
                      BillTypeId = a.BillTypeId,
                      BillType = bt.Name,
                      AdditionalType = (BillingClientAdditionalType)bt.AdditionalType,
                      PlaceOfService = (BillingPos)(a.DefaultPOS == null ? (int)BillingPos.CLINIC_POS : a.DefaultPOS),
                      CategoryId = (OrderCategory)a.BillOrderCategoryId,
                      InsurancePayments = (BillingAccountInsuarancePayments)x.InsurancePayments,
                      MaximumDaysBilling = x.MaximumDaysBilling,
                      HasPerDiem = x.HasPerdiem,
                      PatientIsInsurance = a.PayerId == null
                                              || a.PatientInsuranceId == null
                                              || (BillingPatientInsuranceType)a.PatientInsuranceType != BillingPatientInsuranceType.PRIMARY_INSURANCE
                                                  ? BillingPatientIsInsuranceType.PATIENT_IS_INSURANCE
                                                  : BillingPatientIsInsuranceType.PATIENT_IS_NOT_INSURANCE,
                      PrimaryInsurancePayerId = a.PayerId,
                      PriInsurancePayerId = a.PatientInsuranceId,
                      PriInsurancePayerType = (BillingPatientInsuranceType?)a.PatientInsuranceType,
                      FinancialClassId = a.FinancialClassId,
                      DefaultPOS = a.DefaultPOS,
                  }).ToList());
        }
    }
}
