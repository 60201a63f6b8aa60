/*
 * Sends lists of billing order ids to SQL Server stored procedures that calculate or recalculate
 * charges, passing them as a table-valued parameter through a unit of work. One constructor builds
 * an EfUnitOfWork from a connection string, and the other takes a unit of work from the caller;
 * Dispose disposes it either way. The two public methods build the parameter the same way and
 * differ only in the procedure they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;
        private const string SpCalculateCharges = "EXECUTE [dbo].[BillingOrder_CalculateCharges]  @orderIds";
        private const string SpReCalculateCharges = "EXECUTE [dbo].[BillingOrder_ReCalculateCharges]  @orderIds";
        private const string SpGetPriceCharges = "EXECUTE [dbo].[BillingOrder_GetPriceCharges] @testIds,@additionalIds,@travelFeeIds,@BillTo,@BillTypeId,@PayerId,@ClientId ,@PatientId";

        public InvoiceChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Leaves the connection string and configuration unset, because the charge methods use
        /// only the unit of work.
        /// </summary>
        public InvoiceChargeServices(IUnitOfWork context)
        {
            _context = context;
        }


        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        public void CreateChargesBySp(List<int> orderIds)
        {
            var dOrderIds = new DataTable();

            // A structured parameter of type dbo.IntegerList, filled from a one-column Int32
            // DataTable with one row per order id. For example, the ids 3 and 7 become two rows,
            // and duplicate ids stay as separate rows.
            var p1 = new SqlParameter("@orderIds", SqlDbType.Structured)
            {
                TypeName = "dbo.IntegerList"
            };

            dOrderIds.Columns.Add("n", typeof(Int32));
            orderIds.ForEach(o => { dOrderIds.Rows.Add(o); });
            p1.Value = dOrderIds;

            // FirstOrDefault enumerates the procedure's result so the call runs; the returned
            // value is discarded.
            _context.ExecuteSp<object>(SpCalculateCharges, p1).FirstOrDefault();
        }

        public void ReCalculateChargesBySp(List<int> orderIds)
        {
            var dOrderIds = new DataTable();

            var p1 = new SqlParameter("@orderIds", SqlDbType.Structured)
            {
                TypeName = "dbo.IntegerList"
            };

            dOrderIds.Columns.Add("n", typeof(Int32));
            orderIds.ForEach(o => { dOrderIds.Rows.Add(o); });
            p1.Value = dOrderIds;

            // Same parameter shape as CreateChargesBySp, but runs the recalculation procedure.
            _context.ExecuteSp<object>(SpReCalculateCharges, p1).FirstOrDefault();
        }
    }
}
