/*
 * Creates, edits and lists toxicology test classes and keeps each class's linked tests in step
 * with the ids in its DTO. Add and Edit first check that Code and Name are unique, copy the scalar
 * fields onto an entity and commit. They then call UpdateTests, which adds and removes Test
 * entities on the class and commits again with BulkCommit. Validation messages are produced but
 * never returned, so a failed check only yields false. All work goes through one unit of work that
 * the service creates and releases in Dispose.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
    public class ToxicologyTestClassServices : IBasicOperationService<ToxicologyTestClassDTO>
    {
        #region Private Fields

        private readonly Domain.Data.IUnitOfWork _context;

        #endregion Private Fields

        #region Public Constructors

        public ToxicologyTestClassServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion Public Constructors

        #region Public Methods

        public bool Add(ToxicologyTestClassDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
                return false;

            var toxicologyTestClass = new ToxicologyTestClass();
            UpdateFromToxicologyTestClass(instance, ref toxicologyTestClass);

            _context.Insert(toxicologyTestClass);
            // The class is committed before its tests are linked, so the generated Id exists when
            // UpdateTests runs and when it is copied back to instance.Id.
            _context.Commit();

            //Perform M2M 
            UpdateTests(toxicologyTestClass, instance.Tests);

            instance.Id = toxicologyTestClass.Id;

            return true;
        }

        public bool Edit(ToxicologyTestClassDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
                return false;

            var toxicologyTestClass = _context.GetRepository<ToxicologyTestClass>().GetById(instance.Id);
            UpdateFromToxicologyTestClass(instance, ref toxicologyTestClass);

            _context.Commit();

            //Perform M2M 
            UpdateTests(toxicologyTestClass, instance.Tests);

            return true;
        }

        public bool Edit(IEnumerable<ToxicologyTestClassDTO> instances)
        {
            // Invalid DTOs are dropped silently. The method returns false only when none pass
            // validation, and returns true even if some were skipped.
            var toxicologyTestClasses = instances.Where(x => Validate(x, out var messages, out var duplicateExpression)).ToList();

            if (!toxicologyTestClasses.Any())
                return false;

            var ids = toxicologyTestClasses.Select(x => x.Id).ToList();
            var toxicologyTestClassesEntities = _context.GetRepository<ToxicologyTestClass>().GetById(ids).ToList();
            foreach (var entity in toxicologyTestClassesEntities)
            {
                var toxicologyTestClass = entity;
                // SingleOrDefault throws if two valid DTOs carry the same Id. Loaded entities with
                // no matching DTO are skipped.
                var dto = toxicologyTestClasses.SingleOrDefault(x => x.Id == toxicologyTestClass.Id);

                if (dto is null)
                    continue;

                UpdateFromToxicologyTestClass(dto, ref toxicologyTestClass);

                // Each entity is committed and its tests synced one at a time, so a failure part
                // way through leaves the earlier classes already saved.
                _context.Commit();

                //Perform M2M 
                UpdateTests(entity, dto.Tests);
            }
            return true;
        }

        /// <summary>
        /// Projects entities to DTOs with the shared AutoMapper configuration. The query does not
        /// run until it is enumerated.
        /// </summary>
        public IQueryable<ToxicologyTestClassDTO> GetAll()
            => _context.GetRepository<ToxicologyTestClass>().GetAll()
                .ProjectTo<ToxicologyTestClassDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .AsQueryable();

        public bool Validate(ToxicologyTestClassDTO entity, out List<string> messages, out Expression<Func<ToxicologyTestClassDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ToxicologyTestClassDTO>();
            // Code and Name are each checked for uniqueness against the stored test classes.
            validator.AddUniqueConstraint(x => x.Code);
            validator.AddUniqueConstraint(x => x.Name);

            return validator.Validate(_context.GetRepository<ToxicologyTestClass>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// This per-field overload performs no check: it always returns true, with no messages and
        /// a duplicate expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ToxicologyTestClassDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ToxicologyTestClassDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        public void Dispose()
            => _context?.Dispose();

        #endregion Public Methods

        #region Private Methods

        private void UpdateTests(ToxicologyTestClass toxicologyTestClass, IEnumerable<int> tests)
        {
            var modificationsTemplatesBenchmarkIds = tests.ToList();

            // A null class returns before any change or commit. The tests argument must not be
            // null, because ToList runs first.
            if (toxicologyTestClass == null) return;

            var ids = toxicologyTestClass.Tests?.Select(x => x.Id).ToList() ?? new List<int>();

            var idsDB = ids;

            // Example: stored tests {1, 2, 3} and requested {2, 3, 4} give idsToRemove {1} and
            // idsToAdd {4}. Except also drops repeated ids, so a test listed twice is added only
            // once.
            var idsToAdd = modificationsTemplatesBenchmarkIds.Except(idsDB).ToList();
            var idsToRemove = idsDB.Except(modificationsTemplatesBenchmarkIds).ToList();


            // The list is created here so that the removal and add loops also work on a class
            // loaded without any linked tests.
            if (toxicologyTestClass.Tests == null)
                toxicologyTestClass.Tests = new List<Test>();

            foreach (var id in idsToRemove)
            {
                var modificationsTemplateBenchmarkRemove = toxicologyTestClass.Tests.SingleOrDefault(x => x.Id == id);

                if (modificationsTemplateBenchmarkRemove != null)
                    toxicologyTestClass.Tests.Remove(modificationsTemplateBenchmarkRemove);
            }

            // The ids to add go through Split(1_000), and each resulting group is loaded with its
            // own GetById call.
            foreach (var test in idsToAdd.Split(1_000).SelectMany(chunkIds => _context.GetRepository<Test>().GetById(chunkIds)))
            {
                toxicologyTestClass.Tests.Add(test);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Copies only Code, Name, Description and Active. The Id and the test links are left to
        /// the callers and to UpdateTests.
        /// </summary>
        private void UpdateFromToxicologyTestClass(ToxicologyTestClassDTO dto, ref ToxicologyTestClass entity)
        {
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.Description = dto.Description;
            entity.Active = dto.Active;
        }

        #endregion Private Methods
    }
}
