/*
 * Stores and reads procedure charges through one unit of work. InsertCharge copies a
 * ProcedureChargeDTO into a new ProcedureCharge entity, looks up its CPT code and price rule by
 * id, then inserts and commits it. GetAll projects stored charges back to DTOs. The unit of work
 * is either built from a connection string or passed in, and it is disposed together with the
 * service.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Projections;
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    public class ProcedureChargeServices : IProcedureChargeServices, IDisposable

    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        public ProcedureChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Only _context is read by the methods below, so leaving the connection string and
        /// configuration unset here does not affect them.
        /// </summary>
        public ProcedureChargeServices(IUnitOfWork context)
        {
            _context = context;
        }

        /// <summary>
        /// A unit of work passed to the second constructor is disposed here too, so the caller must
        /// not keep using it afterwards.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// The projection is added to the query and runs only when the caller enumerates it, which
        /// must happen before Dispose.
        /// </summary>
        public IQueryable<ProcedureChargeDTO> GetAll()
        {
            return _context.GetRepository<ProcedureCharge>().GetAll()
                .ProjectTo<ProcedureChargeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public int InsertCharge(ProcedureChargeDTO charge)
        {

            // CptCode and PriceRule are fetched by id from the same unit of work only when the DTO
            // has an id, and are otherwise left null. A null InternalComments list stays null;
            // otherwise each comment is copied with its employee, origin and text.
            var procedureCharge = new ProcedureCharge()
            {
                ProcedureId = charge.ProcedureId,
                TestId = charge.TestId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId) : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments?.Select(x => new ChargeInternalComment
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList(),
            };
            _context.Insert(procedureCharge);
            _context.Commit(checkConcurrency: true);

            // Id is read after Commit, so the caller gets the value the entity holds once saved.
            return procedureCharge.Id;
        }
    }
}
