/*
 * Records a patient merge as an audit row and reads such rows back. AddingPatientMergeAudit copies
 * the demographics of the surviving and the removed patient into a new PatientMergeAudit, adds the
 * acting employee, inserts and commits it, and then links the removed patient's orders,
 * requisitions, standing orders and billing transactions in a second, bulk commit.
 * GetPatientMergeChangeDetails rebuilds one audit with those four relation sets as a single flat
 * list. Bulk deletion removes audits by id in groups. All methods share the one unit of work that
 * the constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class PatientMergeAuditServices : IPatientMergeAuditServices
    {
        /// <summary>
        /// Built once per instance from the connection string, so every query and write made by
        /// this service goes through the same unit of work.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        public PatientMergeAuditServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        public bool Add(PatientMergeAuditDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(PatientMergeAuditDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<PatientMergeAuditDTO> instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ProjectTo turns the mapping into part of the query, so filters or paging that a caller
        /// adds to this IQueryable still run in the database rather than in memory.
        /// </summary>
        public IQueryable<PatientMergeAuditDTO> GetAll()
        {
            return _context.GetRepository<PatientMergeAudit>().GetAll()
                .ProjectTo<PatientMergeAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PatientMergeAuditDTO entity, out List<string> messages,
            out global::System.Linq.Expressions.Expression<Func<PatientMergeAuditDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<PatientMergeAuditDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages,
            out global::System.Linq.Expressions.Expression<Func<PatientMergeAuditDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The audit row is inserted and committed before UpdateRelations runs its own bulk commit.
        /// If linking the relations fails, the committed audit row with its patient snapshot stays
        /// in the database.
        /// </summary>
        public void AddingPatientMergeAudit(int originalPatientId, int deletedPatientId, int? userId)
        {
            var originalPatient = _context.GetRepository<Patient>().GetById(originalPatientId);
            var deletedPatient = _context.GetRepository<Patient>().GetById(deletedPatientId);

            var entity = new PatientMergeAudit();
            UpdatePatientMergeAuditFromPatient(originalPatient, deletedPatient, ref entity);
            // The user id is optional. Without it the user fields of the audit stay unset.
            UpdatePatientMergeAuditFromUser(userId, ref entity);

            _context.Insert(entity);
            _context.Commit(true);

            // Only the removed patient's records are linked. The surviving patient's orders and
            // other records are not attached to the audit.
            UpdateRelations(deletedPatient, ref entity);
        }

        /// <summary>
        /// The filtered query is reused five times: once for the header and once for each relation
        /// set. Each use runs its own database query.
        /// </summary>
        public PatientMergeAuditRelationDTO GetPatientMergeChangeDetails(int patientMergeAuditId)
        {
            var entries = new List<PatientMergeChangeDetailEntryDTO>();

            var query = _context.GetRepository<PatientMergeAudit>().GetAll()
                .Where(t => t.Id == patientMergeAuditId);

            var result = query.ProjectTo<PatientMergeAuditRelationDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();

            var entries1 = query
                .SelectMany(t => t.Orders)
                .ProjectTo<PatientMergeChangeDetailEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            // Entries are appended in a fixed order: orders, requisitions, standing orders, then
            // transactions. For example, 2 orders, 1 requisition, no standing orders and 3
            // transactions give a list of 6 entries in that order.
            entries.AddRange(entries1);

            var entries2 = query
                .SelectMany(t => t.Requisitions)
                .ProjectTo<PatientMergeChangeDetailEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            entries.AddRange(entries2);

            var entries3 = query
                .SelectMany(t => t.StandingOrders)
                .ProjectTo<PatientMergeChangeDetailEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            entries.AddRange(entries3);

            var entries5 = query
                .SelectMany(t => t.Transactions)
                .ProjectTo<PatientMergeChangeDetailEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            entries.AddRange(entries5);

            // Replaces whatever Relations the projection produced with the combined list built
            // above.
            result.Relations = entries;

            return result;
        }

        /// <summary>
        /// Each group produced by Split(1000) becomes its own bulk delete filtered with Contains.
        /// This keeps the id list in any single statement as large as one group rather than the
        /// whole input.
        /// </summary>
        public void DeletePatientRelatedMergeAuditEntries(List<int> patientMergeAuditIds)
        {
            var chunks = patientMergeAuditIds.Split(1000);
            foreach (var chunkIds in chunks)
            {
                _context.BulkDeleteMultiple(_context.GetRepository<PatientMergeAudit>().GetAll()
                    .Where(x => chunkIds.Contains(x.Id)));
            }
        }

        #region Private Methods

        /// <summary>
        /// Copies values into scalar fields of the audit, so later edits or removal of either
        /// patient do not change what the audit shows. Client names are read through each patient's
        /// Client navigation.
        /// </summary>
        private void UpdatePatientMergeAuditFromPatient(Patient originalPatient, Patient deletedPatient,
            ref PatientMergeAudit entity)
        {
            // The merge time is taken from the local clock (DateTime.Now), not UTC.
            entity.DeletedDate = DateTime.Now;

            entity.OriginalPatientCode = originalPatient.Code;
            entity.OriginalPatientFirstName = originalPatient.FirstName;
            entity.OriginalPatientMiddleName = originalPatient.MiddleName;
            entity.OriginalPatientLastName = originalPatient.LastName;
            entity.OriginalPatientBirthDate = originalPatient.BirthDate;
            entity.OriginalPatientGender = originalPatient.Gender;
            entity.OriginalPatientRace = originalPatient.Race;
            entity.OriginalPatientSSN = originalPatient.SSN;
            entity.OriginalPatientCivilStatus = originalPatient.CivilStatus;
            entity.OriginalPatientCountryId = originalPatient.CountryId;
            entity.OriginalPatientStateId = originalPatient.StateId;
            entity.OriginalPatientCityId = originalPatient.CityId;
            entity.OriginalPatientZipCodeId = originalPatient.ZipCodeId;
            entity.OriginalPatientZipCodeExtra = originalPatient.ZipCodeExtra;
            entity.OriginalPatientPhone = originalPatient.Phone;
            entity.OriginalPatientMobile = originalPatient.Mobile;
            entity.OriginalPatientFax = originalPatient.Fax;
            entity.OriginalPatientEmail = originalPatient.Email;
            entity.OriginalPatientClientName = originalPatient.Client.Name;
            entity.OriginalPatientAddress = originalPatient.Address;

            entity.DeletedPatientCode = deletedPatient.Code;
            entity.DeletedPatientFirstName = deletedPatient.FirstName;
            entity.DeletedPatientMiddleName = deletedPatient.MiddleName;
            entity.DeletedPatientLastName = deletedPatient.LastName;
            entity.DeletedPatientBirthDate = deletedPatient.BirthDate;
            entity.DeletedPatientGender = deletedPatient.Gender;
            entity.DeletedPatientRace = deletedPatient.Race;
            entity.DeletedPatientSSN = deletedPatient.SSN;
            entity.DeletedPatientCivilStatus = deletedPatient.CivilStatus;
            entity.DeletedPatientCountryId = deletedPatient.CountryId;
            entity.DeletedPatientStateId = deletedPatient.StateId;
            entity.DeletedPatientCityId = deletedPatient.CityId;
            entity.DeletedPatientZipCodeId = deletedPatient.ZipCodeId;
            entity.DeletedPatientZipCodeExtra = deletedPatient.ZipCodeExtra;
            entity.DeletedPatientPhone = deletedPatient.Phone;
            entity.DeletedPatientMobile = deletedPatient.Mobile;
            entity.DeletedPatientFax = deletedPatient.Fax;
            entity.DeletedPatientEmail = deletedPatient.Email;
            entity.DeletedPatientClientName = deletedPatient.Client.Name;
            entity.DeletedPatientAddress = deletedPatient.Address;
        }

        /// <summary>
        /// The query projects only the username and the two name parts, so the full employee is not
        /// loaded.
        /// </summary>
        private void UpdatePatientMergeAuditFromUser(int? userId, ref PatientMergeAudit entity)
        {
            if (!userId.HasValue) return;

            var employee = _context.GetRepository<Employee>().GetAll()
                .Where(t => t.Id == userId.Value)
                .Select(t => new
                {
                    t.Username,
                    t.FirstName,
                    t.LastName
                }).SingleOrDefault();

            entity.UserName = employee.Username;
            // The display name puts the last name first. For example, a last name X and a first
            // name Y give "X, Y".
            entity.UserEmployeeName = $"{employee.LastName}, {employee.FirstName}";
        }

        /// <summary>
        /// Adds the removed patient's orders, requisitions and standing orders from its navigation
        /// collections. Billing transactions are instead looked up by TransactionPatientId. All of
        /// them are added to the audit's collections and saved with one bulk commit.
        /// </summary>
        private void UpdateRelations(Patient patient, ref PatientMergeAudit entity)
        {

            // A newly created audit may have null collections, so each one is created before
            // anything is added to it.
            if (entity.Orders == null)
            {
                entity.Orders = new List<Order>();
            }

            foreach (var order in patient.Orders)
            {
                entity.Orders.Add(order);
            }

            if (entity.Requisitions == null)
            {
                entity.Requisitions = new List<Requisition>();
            }

            foreach (var requisition in patient.Requisitions)
            {
                entity.Requisitions.Add(requisition);
            }

            if (entity.StandingOrders == null)
            {
                entity.StandingOrders = new List<StandingOrder>();
            }

            foreach (var standingOrder in patient.StandingOrders)
            {
                entity.StandingOrders.Add(standingOrder);
            }

            // ToList runs the query once and loads the matching transactions before the loop adds
            // them to the audit.
            var transactions = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.BillingTransaction>().GetAll()
                .Where(t => t.TransactionPatientId == patient.Id)
                .ToList();
            if (entity.Transactions == null)
            {
                entity.Transactions = new List<Domain.Data.Entities.Billing.Transactions.BillingTransaction>();
            }

            foreach (var transaction in transactions)
            {
                entity.Transactions.Add(transaction);
            }

            // Persists the links added above. This is separate from the earlier commit that
            // inserted the audit row.
            _context.BulkCommit(true);
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
