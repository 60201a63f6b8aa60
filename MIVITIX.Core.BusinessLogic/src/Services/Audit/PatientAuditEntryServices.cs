/*
 * Stores and reads patient audit entries through the data context inherited from
 * AuditEntryServices. Writes use PatientAuditEntryDTO. Validate checks the DTO,
 * UpdateFromPatientAuditEntryDTO copies its fields onto an entity, and Commit on the context saves
 * it. PatientAuditDTO is read-only: its Add and Edit throw InvalidOperationException, its Validate
 * members accept anything, and its GetAll lists the distinct patients that have entries.
 * DeletePatientRelatedAuditEntries removes every entry of the given patients in bulk.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    /// <summary>
    /// The public GetAll returns entries and the explicit one returns distinct patients, the
    /// reverse of the panel billing rule service.
    /// </summary>
    public class PatientAuditEntryServices : AuditEntryServices, IPatientAuditEntryServices, IBasicOperationService<PatientAuditEntryDTO>, IBasicOperationService<PatientAuditDTO>
    {
        public PatientAuditEntryServices(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        /// <summary>
        /// Throws on every call, as do both Edit overloads below, so PatientAuditDTO can only be
        /// read.
        /// </summary>
        public bool Add(PatientAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PatientAuditEntryDTO>'s functions instead");
        }

        public bool Edit(PatientAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PatientAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<PatientAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PatientAuditEntryDTO>'s functions instead");
        }

        // Used to return only distinct PatientDTOs
        IQueryable<PatientAuditDTO> IBasicOperationService<PatientAuditDTO>.GetAll()
        {
            // Each entry is reduced to its patient and repeats are removed before ProjectTo, so a
            // patient with many entries appears once.
            return _context.GetRepository<PatientAuditEntry>()
                           .GetAll(false)
                           .Select(x => x.Patient)
                           .Distinct()
                           .ProjectTo<PatientAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PatientAuditDTO entity,
                             out List<string> messages,
                             out Expression<Func<PatientAuditDTO, bool>> duplicateExpression)
        {
            // Nothing to validate yet
            messages = new List<string>();
            // The predicate matches nothing, so no duplicate is ever reported for a patient DTO.
            duplicateExpression = x => false;
            return true;
        }

        public bool Validate<TProperty>(Expression<Func<PatientAuditDTO, TProperty>> fieldSelector,
                                        TProperty propertyValue,
                                        out List<string> messages,
                                        out Expression<Func<PatientAuditDTO, bool>> duplicateExpression)
        {
            // Nothing to validate yet
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        public bool Add(PatientAuditEntryDTO instance)
        {
            // Validation messages are discarded, so the caller only sees false.
            if (!Validate(instance, out _, out _))
                return false;

            // A new entity gets every stored field from the DTO; Insert has to come before Commit
            // for the row to be added.
            var change = new PatientAuditEntry();
            UpdateFromPatientAuditEntryDTO(instance, ref change);

            _context.Insert(change);
            _context.Commit();

            return true;
        }

        /// <summary>
        /// Edit loads the stored entry by id and changes it in place; a missing id returns false.
        /// </summary>
        public bool Edit(PatientAuditEntryDTO instance)
        {
            if (!Validate(instance, out _, out _))
                return false;

            // The entity is loaded from the context, so no Insert is needed and Commit saves the
            // edits made to it.
            var change = _context.GetRepository<PatientAuditEntry>().GetById(instance.Id);
            if (change == null)
                return false;
            UpdateFromPatientAuditEntryDTO(instance, ref change);

            _context.Commit();

            return true;
        }

        public bool Edit(IEnumerable<PatientAuditEntryDTO> instance)
        {
            // Invalid DTOs are dropped without notice, and the return value only tells whether at
            // least one passed.
            var toProcess = instance.Where(x => Validate(x, out _, out _)).ToList();

            if (!toProcess.Any())
                return false;

            var ids = toProcess.Select(x => x.Id).ToList();
            // Ids are passed through Split(1000) and loaded chunk by chunk. Ids with no stored row
            // are skipped, yet the method still returns true.
            foreach (var entry in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<PatientAuditEntry>().GetById(chunkIds, false, 1000).ToList()))
            {
                // A foreach variable cannot be passed by ref, so it is copied into a local first.
                var range = entry;
                // SingleOrDefault throws if two input DTOs carry the same Id.
                var instanceDTO = toProcess.SingleOrDefault(x => x.Id == range.Id);
                if (instanceDTO != default)
                {
                    UpdateFromPatientAuditEntryDTO(instanceDTO, ref range);

                    // Commit runs once per matched entry, so entries saved earlier stay saved if a
                    // later Commit fails. If no row matches, Commit never runs.
                    _context.Commit();
                }
            }

            return true;
        }

        public IQueryable<PatientAuditEntryDTO> GetAll()
        {
            return _context.GetRepository<PatientAuditEntry>()
                           .GetAll(false)
                           .ProjectTo<PatientAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PatientAuditEntryDTO entity,
                             out List<string> messages,
                             out Expression<Func<PatientAuditEntryDTO, bool>> duplicateExpression)
        {
            // The checks and the returned messages and duplicate expression all come from a
            // Validator built for the entry DTO and given the entry repository.
            var validator = new Validator<PatientAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<PatientAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<PatientAuditEntryDTO, TProperty>> fieldSelector,
                                        TProperty propertyValue,
                                        out List<string> messages,
                                        out Expression<Func<PatientAuditEntryDTO, bool>> duplicateExpression)
        {
            // No properties to validate yet
            messages = new List<string>();
            // Accepts any field and value with no messages and a predicate that matches no row.
            duplicateExpression = x => false;
            return true;
        }

        public void DeletePatientRelatedAuditEntries(List<int> patientIds)
        {
            foreach (var chunkIds in patientIds.Split(1000))
            {
                // The ids are patient ids, not entry ids. Each chunk becomes a query for every
                // entry whose PatientId is in it, and that query is passed to BulkDeleteMultiple.
                _context.BulkDeleteMultiple(
                       _context.GetRepository<PatientAuditEntry>()
                               .GetAll(false)
                               .Where(x => chunkIds.Contains(x.PatientId))
               );
            }
        }

        /// <summary>
        /// Copies the six stored fields and leaves Id alone, so Edit keeps writing to the row it
        /// loaded.
        /// </summary>
        private void UpdateFromPatientAuditEntryDTO(PatientAuditEntryDTO dto, ref PatientAuditEntry change)
        {
            change.PatientId = dto.PatientId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
