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
        #region Read  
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

        #endregion

        #region Write
        /// <summary>
        /// The charges are loaded tracked, so the BillMode changes are saved by BulkCommit. Ids
        /// that match no charge are ignored.
        /// </summary>
        public void SetChargePerdiem(IEnumerable<int> ids)
        {
            var list = ids.Split().SelectMany(chunkIds =>
                from item in _context.GetRepository<Charge>().GetAll()
                where chunkIds.Contains(item.Id)
                select item
            ).ToList();
            foreach (var charge in list)
            {
                charge.BillMode = BillingChargeBillMode.PER_DIEM;
            }
            _context.BulkCommit();
        }
        /// <summary>
        /// The ids are BillingPerDiemCharge ids, not charge ids. Each one is mapped to its linked
        /// Charge, and that Charge's status is changed.
        /// </summary>
        public void UpdateStatusByPerDiem(IEnumerable<int> ids, BillingChargeStatus status)
        {
            var list = ids.Split().SelectMany(chunkIds =>
                from item in _context.GetRepository<BillingPerDiemCharge>().GetAll()
                where chunkIds.Contains(item.Id)
                select item.Charge
            ).ToList();
            foreach (var charge in list)
            {
                // Only the Exported-to-Hold change removes the exported billable item first; every
                // other status change only overwrites Status. The check reads the old status, so
                // it must run before the assignment below.
                if (charge.Status == BillingChargeStatus.Exported && status == BillingChargeStatus.Hold)
                {
                    RemoveExportedBillableItem(charge);
                }
                charge.Status = status;
            }

            // A single commit saves both the removed billable items and the new statuses together.
            _context.BulkCommit();
        }

        public IEnumerable<PriceSearchDTO> GetPriceCharges(PriceSearchFilterDTO filters)
        {
            // Each id list is sent as a table-valued parameter of type dbo.IntegerList with a
            // single int column "n". A null filter list is sent as an empty table, not as DBNull.
            var testIds = new DataTable();
            var additionalIds = new DataTable();
            var travelFeeIds = new DataTable();
            var testIdsParameter = new SqlParameter("@testIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            var additionalIdsParameter = new SqlParameter("@additionalIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            var travelFeeIdsParameter = new SqlParameter("@travelFeeIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            testIds.Columns.Add("n", typeof(int));
            filters.TestIds?.ForEach(o => testIds.Rows.Add(o));
            testIdsParameter.Value = testIds;
            additionalIds.Columns.Add("n", typeof(int));
            filters.AdditionalFeeIds?.ForEach(o => additionalIds.Rows.Add(o));
            additionalIdsParameter.Value = additionalIds;
            travelFeeIds.Columns.Add("n", typeof(int));
            filters.TravelFeeIds?.ForEach(o => travelFeeIds.Rows.Add(o));
            travelFeeIdsParameter.Value = travelFeeIds;
            var billToIdParameter = new SqlParameter()
                                    {
                                        ParameterName = "@BillTo",
                                        Direction = ParameterDirection.Input,
                                        SqlDbType = SqlDbType.Int,
                                        Value = (int)filters.BillTo
                                    };
            // A missing bill type, payer, client or patient is sent as 0, not NULL, so the
            // procedure has to treat 0 as "not given".
            var billTypeIdParameter = new SqlParameter()
                                      {
                                          ParameterName = "@BillTypeId",
                                          Direction = ParameterDirection.Input,
                                          SqlDbType = SqlDbType.Int,
                                          Value = filters.BillTypeId.GetValueOrDefault()
                                      };
            var payerIdParameter = new SqlParameter()
                                   {
                                       ParameterName = "@PayerId",
                                       Direction = ParameterDirection.Input,
                                       SqlDbType = SqlDbType.Int,
                                       Value = filters.PayerId.GetValueOrDefault()
                                   };
            var clientIdParameter = new SqlParameter()
                                    {
                                        ParameterName = "@ClientId",
                                        Direction = ParameterDirection.Input,
                                        SqlDbType = SqlDbType.Int,
                                        Value = filters.ClientId.GetValueOrDefault()
                                    };
            var patientIdParameter = new SqlParameter()
                                     {
                                         ParameterName = "@PatientId",
                                         Direction = ParameterDirection.Input,
                                         SqlDbType = SqlDbType.Int,
                                         Value = filters.PatientId.GetValueOrDefault()
                                     };
            return _context.ExecuteSp<PriceSearchDTO>(SpGetPriceCharges,
                    testIdsParameter,
                    additionalIdsParameter,
                    travelFeeIdsParameter,
                    billToIdParameter,
                    billTypeIdParameter,
                    payerIdParameter,
                    clientIdParameter,
                    patientIdParameter)
                .ToList();
        }
        #endregion
    }
}
