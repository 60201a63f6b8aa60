/*
 * Manages sexual orientation lookup records. GetAll projects entities onto SexualOrientationDTO.
 * Add and the Edit overloads first run Validate, which checks that Code and Name are unique
 * against the repository, and only then copy Code, Name and Active onto an entity and commit. A
 * failed validation returns false and nothing is written. The field-level Validate overload
 * accepts every value. One unit of work, created in the constructor and disposed in Dispose, backs
 * every query and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
    {
        public class SexualOrientationServices : IBasicOperationService<SexualOrientationDTO>
    {
            private readonly IUnitOfWork _context;

            public SexualOrientationServices(string connectionString, SqlConfiguration configuration)
            {
                _context = new EfUnitOfWork(connectionString);
            }

            public bool Add(SexualOrientationDTO instance)
            {
            // The validation messages are dropped here, so callers only see false.
            if(!Validate(instance, out var messages, out _))
                return false;

            var entity = new SexualOrientation();
            UpdateFromSexualOrientation(instance, ref entity);

            _context.Insert(entity);
            _context.Commit();
            // Commit runs before this copy, so the id set on the entity by the save reaches the
            // caller's DTO.
            instance.Id = entity.Id;
            return true;
        }
        
            public bool Edit(SexualOrientationDTO instance)
            {
            if(!Validate(instance, out var messages, out _))
                return false;
            // The tracked entity is loaded by id and changed in place, so Commit saves the new
            // values without a separate update call.
            var entity = _context.GetRepository<SexualOrientation>().GetById(instance.Id);

            UpdateFromSexualOrientation(instance, ref entity);

            _context.Commit();
            return true;

        }
        
        public bool Edit(IEnumerable<SexualOrientationDTO> instances)
        {
            // Invalid DTOs are dropped silently. False comes back only when none pass, so a mixed
            // batch returns true with only the valid DTOs saved.
            var valids = instances.Where(x => Validate(x, out _, out _)).ToList();
            if(!valids.Any())
                return false;
            var ids = valids.Select(x => x.Id).ToList();
            // All target entities load in one query. Valid DTOs whose id has no matching row are
            // simply not applied.
            var entities = _context.GetRepository<SexualOrientation>().GetById(ids, false).ToList();
            foreach(var entity in entities)
            {
                // A foreach variable can't be passed by ref, so it is copied into a local first.
                var sexualOrientation = entity;
                // SingleOrDefault throws if two valid DTOs carry the same id.
                var dto = valids.SingleOrDefault(x => x.Id == sexualOrientation.Id);
                if(dto != null)
                {
                    UpdateFromSexualOrientation(dto, ref sexualOrientation);
                    // Committing inside the loop saves each entity separately, so a failure
                    // partway through leaves the earlier entities saved.
                    _context.Commit();
                }
            }
            return true;
        }
        
            public IQueryable<SexualOrientationDTO> GetAll()
            {
                return _context.GetRepository<SexualOrientation>().GetAll().ProjectTo<SexualOrientationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            }

            public bool Validate(SexualOrientationDTO entity, out List<string> messages,  out Expression<Func<SexualOrientationDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<SexualOrientationDTO>();

            // Code and Name are each registered as a separate unique constraint, checked against
            // the existing SexualOrientation rows in the repository.
            validator.AddUniqueConstraint(x => x.Code);
            validator.AddUniqueConstraint(x => x.Name);
            
            return validator.Validate<SexualOrientation>(_context.GetRepository<SexualOrientation>(), entity, out messages, out duplicateExpression);
        }
            
            public bool Validate<TProperty>(Expression<Func<SexualOrientationDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<SexualOrientationDTO, bool>> duplicateExpression)
        {
            // Any single field value passes, with no messages and a duplicate expression that
            // matches nothing.
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }
            
            public void Dispose()
            {
                if(_context != null)
                    _context.Dispose();
            }

            /// <summary>
            /// Only Code, Name and Active are copied. Id is left as it is, so an edit can't re-key
            /// a row.
            /// </summary>
            private void UpdateFromSexualOrientation(SexualOrientationDTO dto, ref SexualOrientation entity)
            {
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.Active = dto.Active;
            }
        }
    }
