/*
 * Reads and updates billing additional fees through a unit of work that the constructor creates
 * and that Dispose releases. One method reassigns the physician on the rows linking fees to an
 * order, and another changes a fee's description; each saves its own changes. GetAll returns the
 * fees as a query projected to DTOs.
 */
using System;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;



namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class AditionalFeeServices : IBasicOperationService<AdditionalFeeBasicDTO>, IAditionalFeeServices
    {
        private readonly IUnitOfWork _context;



        public AditionalFeeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }



        public void UpdateAdditionalFeeOrderPhysician(int orderId, IEnumerable<int> additionalFeeIds, int physicianId)
        {
            // The query is materialized with ToList before the loop, so every matching row is
            // loaded before any is changed. For example, orderId 5 with fee ids {2, 3} selects
            // only rows for order 5 whose fee id is 2 or 3. An empty id list matches nothing, but
            // the commit still runs.
            var orderFees = _context.GetRepository<M2MBillingAditionalFeeOrder>().GetAll(false)
                .Where(t => additionalFeeIds.Contains(t.AditionalFeeId) && t.OrderId == orderId)
                .ToList();

            foreach (var fee in orderFees)
            {
                fee.PhysicianId = physicianId;
            }
            // A single BulkCommit saves all the physician changes together, after the loop has
            // finished.
            _context.BulkCommit(true);

        }

        public void UpdateAditionalFeeDescription(int additionalFeeId, string description)
        {
            var entity = _context.GetRepository<BillingAditionalFee>().GetById(additionalFeeId);
            entity.Description = description;

            // The entity is marked as updated first and then committed, so the new description is
            // written in that one commit.
            _context.Update(entity);
            _context.Commit(true);
        }

        public bool Add(AdditionalFeeBasicDTO instance)
        {
            throw new global::System.NotImplementedException();
        }

        public bool Edit(AdditionalFeeBasicDTO instance)
        {
            throw new global::System.NotImplementedException();
        }

        public IQueryable<AdditionalFeeBasicDTO> GetAll()
        {
            // ProjectTo folds the DTO mapping into the query itself, so nothing is read until the
            // caller enumerates the result.
            return _context.GetRepository<BillingAditionalFee>().GetAll(true).ProjectTo<AdditionalFeeBasicDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        }

        public bool Validate(AdditionalFeeBasicDTO entity, out List<string> messages, out Expression<Func<AdditionalFeeBasicDTO, bool>> duplicateExpression)
        {
            throw new global::System.NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<AdditionalFeeBasicDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<AdditionalFeeBasicDTO, bool>> duplicateExpression)
        {
            throw new global::System.NotImplementedException();
        }

        public bool Edit(IEnumerable<AdditionalFeeBasicDTO> instance)
        {
            throw new global::System.NotImplementedException();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
