/*
 * Reads and updates billing charges through the shared data context: charge ids are resolved to
 * their orders, each order's charge info is gathered, and only the requested charges are returned.
 * The write methods load charges in id chunks, change each entity's bill mode or status, and then
 * save everything with a single BulkCommit. Price lookup packs the filter's id lists and scalar
 * ids into SQL parameters and runs the stored procedure named by SpGetPriceCharges.
 */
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
        /// The kind of each charge (test, procedure, fee, rule, organism, sensitivity) with its item
        /// and parent ids, keyed by charge id; ids that match no charge are left out.
        /// </summary>
        public IList<ChargeInfoDTO> GetChargeType(IEnumerable<int> ids)
        {
            // The set drops duplicate ids and gives fast lookups for the final filter. Empty input
            // yields an empty list, because that filter then rejects every row.
            var chargeIds = new HashSet<int>(ids);
            // Ids are queried in chunks of 1000 so that each Contains translates to a bounded IN
            // list. Distinct makes sure each order is passed on only once, even when several
            // requested charges share it.
            var orderIds = chargeIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll()
                .Where(t => chunkIds.Contains(t.Id)).Select(t => t.OrderId).ToList()).Distinct().ToList();
            // GetChargeInfo works per order, so it returns every charge on those orders. For
            // example, asking for charge 5 on order 9, which also holds charge 6, gives back both,
            // and this filter keeps only charge 5.
            return GetChargeInfo(orderIds).Where(t => chargeIds.Contains(t.Id)).ToList();
        }

        #endregion

        #region Write
        /// <summary>
        /// Marks the given charges as per diem by changing only their bill mode. Ids that match no
        /// charge are skipped.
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
            // Saves all loaded changes in one call after the loop, rather than once per charge.
            _context.BulkCommit();
        }
        /// <summary>
        /// The ids here are BillingPerDiemCharge ids, not charge ids. The status is applied to the
        /// charge that each per-diem row points to.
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
                // This runs before the assignment below because it has to see the old status. Only
                // a move from Exported to Hold removes the exported billable item; every other
                // change just overwrites the status.
                if (charge.Status == BillingChargeStatus.Exported && status == BillingChargeStatus.Hold)
                {
                    RemoveExportedBillableItem(charge);
                }
                charge.Status = status;
            }

            _context.BulkCommit();
        }

        public IEnumerable<PriceSearchDTO> GetPriceCharges(PriceSearchFilterDTO filters)
        {
            // Each id list goes to the procedure as a table-valued parameter of type
            // dbo.IntegerList, with a single int column named n.
            var testIds = new DataTable();
            var additionalIds = new DataTable();
            var travelFeeIds = new DataTable();
            var testIdsParameter = new SqlParameter("@testIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            var additionalIdsParameter = new SqlParameter("@additionalIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            var travelFeeIdsParameter = new SqlParameter("@travelFeeIds", SqlDbType.Structured) { TypeName = "dbo.IntegerList" };
            testIds.Columns.Add("n", typeof(int));
            // A null filter list leaves its table empty, so the parameter still carries a table
            // and is never null.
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
            // A null BillTypeId, PayerId, ClientId or PatientId is sent as 0. For example, a null
            // PayerId becomes @PayerId = 0.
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
            // ToList runs the stored procedure and reads all of its rows before returning.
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
