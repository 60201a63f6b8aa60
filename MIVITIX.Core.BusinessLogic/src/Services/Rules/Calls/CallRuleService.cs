/*
 * Gives the business layer access to call rules by forwarding calls to a DAOCallRule. GetAll is
 * the exception: it reads through an Entity Framework unit of work opened on the same connection
 * string. Reads return IQueryable sequences the caller can still filter, or single DTOs and time
 * ranges. Writes change one part of a rule at a time, keyed by rule id. Both data objects live as
 * long as the service and are released together in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Calls;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Calls
{
    public class CallRuleService : ICallRuleService
    {
        private readonly IDAOCallRule _dao;
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own DAO and unit of work rather than receiving them, so each instance holds
        /// two separate data objects on one database.
        /// </summary>
        public CallRuleService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCallRule(connectionString, configuration);
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// ProjectTo makes the AutoMapper mapping part of the query, so the DTOs are built when the
        /// caller enumerates the result.
        /// </summary>
        public IQueryable<CallRuleDTO> GetAll()
        {
            return _context.GetRepository<CallRule>()
                .GetAll(true)
                .ProjectTo<CallRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Runs the DAO's active rules through the same static projection that ProjectionGrid
        /// exposes, so both lists share one DTO shape.
        /// </summary>
        public IQueryable<CallRuleDTO> GetActives()
        {
            return ProjectionGrid().Invoke(_dao.GetActives());
        }

        public IQueryable<CallRule> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        public CallRuleDTO GetById(int id)
        {
            return _dao.GetCallRuleById(id);
        }

        public Domain.Data.ComplexTypes.TimeRange GetCallHoursById(int id)
        {
            return _dao.GetCallHoursById(id);
        }

        /// <summary>
        /// Static, so a caller can apply the grid projection to its own CallRule query without
        /// creating a service.
        /// </summary>
        public static Func<IQueryable<CallRule>, IQueryable<CallRuleDTO>> ProjectionGrid()
        {
            return DAOCallRule.ProjectionGrid;
        }

        private bool Validate(CallRuleDTO model)
        {
            return true;
        }

        /// <summary>
        /// True means the code is free: when a rule already uses it, ExistEntityWithCode reports
        /// true and this returns false.
        /// </summary>
        public bool ValidateCode(string code)
        {
            return !_dao.ExistEntityWithCode(code);
        }

        /// <summary>
        /// Returns true whenever Validate passes and the DAO call completes; an exception from the
        /// DAO reaches the caller instead of a false result.
        /// </summary>
        public bool Update(CallRuleDTO dto)
        {
            if (!Validate(dto))
            {
                return false;
            }

            _dao.UpdateCallRule(dto);

            return true;
        }

        /// <summary>
        /// The tests list is handed to the DAO as this rule's units; the result is true whenever
        /// the DAO call returns.
        /// </summary>
        public bool UpdateUnits(int id, List<int> tests)
        {
            _dao.UpdateUnits(id, tests);

            return true;
        }

        public bool UpdateRulePhysicians(int id, List<int> tests)
        {
            _dao.UpdateRulePhysicians(id, tests);

            return true;
        }

        public bool UpdatePatients(int id, List<int> tests)
        {
            _dao.UpdatePatients(id, tests);

            return true;
        }

        public bool UpdatePhysicians(int id, List<CallRulePhysicianDTO> physicians)
        {
            _dao.UpdatePhysicians(id, physicians);

            return true;
        }

        public bool UpdateContacts(int id, List<CallRuleContactDTO> contacts)
        {
            _dao.UpdateContacts(id, contacts);

            return true;
        }

        public bool UpdateTests(int id, List<int> tests)
        {
            _dao.UpdateTests(id, tests);

            return true;
        }

        public void UpdateCallHours(int id, Domain.Data.ComplexTypes.TimeRange timeRange)
        {
            _dao.UpdateCallHours(id, timeRange);
        }

        /// <summary>
        /// The null-conditional calls let Dispose run even if a constructor step threw before a
        /// field was set.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
            _context?.Dispose();
        }


        public List<CallRuleCopierSummaryDTO> Copy(IEnumerable<int> rulesIds, IEnumerable<int> clientsIds, bool includeComments, bool overrideCreation)
        {
            return _dao.Copy(rulesIds, clientsIds, includeComments, overrideCreation);
        }
    }
}
