/*
 * Maps gender identity DTOs onto GenderIdentity entities and persists them through a unit of work
 * that each instance creates and releases in Dispose. Add and both Edit overloads first run
 * Validate, which checks Code and Name as unique constraints against stored gender identities, and
 * they write nothing for a DTO that fails. UpdateFromGenderIdentity copies accepted values onto a
 * new or loaded entity before Commit, and GetAll exposes stored rows as a projected DTO query.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
{
    public class GenderIdentityServices : IBasicOperationService<GenderIdentityDTO>, IDisposable
    {
        /// <summary>
        /// Created in the constructor and shared by every method; after Dispose releases it, the
        /// service can no longer be used.
        /// </summary>
        private readonly IUnitOfWork _context;

        public GenderIdentityServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(GenderIdentityDTO instance)
        {
            // The validation messages and duplicate expression are discarded, so callers only see
            // false and nothing is inserted.
            if (!this.Validate(instance, out var messages, out var dupExpression))
            {
                return false;
            }
            var genderIdentity = new GenderIdentity();

            this.UpdateFromGenderIdentity(instance, ref genderIdentity);

            _context.Insert(genderIdentity);
            _context.Commit(true);

            // Copies the key that the entity holds after Commit back onto the caller's DTO,
            // because UpdateFromGenderIdentity never sets Id.
            instance.Id = genderIdentity.Id;

            return true;
        }

        public bool Edit(GenderIdentityDTO instance)
        {
            if (!this.Validate(instance, out var messages, out var dupExpression))
            {
                return false;
            }

            var genderIdentity = _context.GetRepository<GenderIdentity>().GetById(instance.Id);

            this.UpdateFromGenderIdentity(instance, ref genderIdentity);

            _context.Commit(true);

            return true;
        }

        public bool Edit(IEnumerable<GenderIdentityDTO> instances)
        {
            // Invalid DTOs are dropped silently: with three DTOs where one fails Validate, only
            // the other two are loaded and updated, and the method still returns true.
            var genders = instances.Where(x => this.Validate(x, out _, out _)).ToList();
            if (!genders.Any())
            {
                return false;
            }

            var ids = genders.Select(x => x.Id).ToList();
            var genderIdentities = this._context.GetRepository<GenderIdentity>().GetById(ids).ToList();

            foreach (var entity in genderIdentities)
            {
                var genderIdentity = entity;
                // SingleOrDefault throws if two valid DTOs carry the same Id, and a loaded entity
                // with no matching DTO is left unchanged.
                var modifyGenderIdentity = genders.SingleOrDefault(x => x.Id == genderIdentity.Id);

                if (modifyGenderIdentity != null)
                {
                    this.UpdateFromGenderIdentity(modifyGenderIdentity, ref genderIdentity);

                    // Commits once per updated entity, so each change is saved separately instead
                    // of in one batch.
                    _context.Commit(true);
                }
            }

            return true;
        }


        public IQueryable<GenderIdentityDTO> GetAll()
        {
            // The projection is deferred, so the query must be enumerated before the service is
            // disposed.
            return _context.GetRepository<GenderIdentity>().GetAll(true).ProjectTo<GenderIdentityDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(GenderIdentityDTO entity, out List<string> messages,
            out Expression<Func<GenderIdentityDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<GenderIdentityDTO>();
            validator.AddUniqueConstraint(x => x.Code);
            validator.AddUniqueConstraint(x => x.Name);

            return validator.Validate(_context.GetRepository<GenderIdentity>(), entity, out messages,
                out duplicateExpression);
        }


        /// <summary>
        /// Accepts any single field value: it returns true with no messages and a duplicate
        /// expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<GenderIdentityDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages, out Expression<Func<GenderIdentityDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = s => false;

            return true;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        private void UpdateFromGenderIdentity(GenderIdentityDTO dto, ref GenderIdentity entity)
        {
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.Active = dto.Active;
        }
    }
}
