/*
 * Manages specimen storage locations through an Entity Framework unit of work that each instance
 * creates and releases in Dispose. Add, Edit and the bulk Edit first pass every DTO through
 * Validate, which hands the location repository to a generic Validator. A DTO that fails is not
 * written, and its messages are discarded. Accepted DTOs have their Name, Description, Active and
 * Code copied onto a new or loaded entity before a commit. GetAll returns an AutoMapper
 * projection, so callers can keep composing the query before it runs.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using MIVITIX.Core.Projections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.SpecimenStorage
{
    public class SpecimenLocationService : ISpecimenStorageLocationService
    {
        #region Fields

        /// <summary>
        /// Created in the constructor and disposed in Dispose, so the service must not be used
        /// after it is disposed.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        #endregion

        #region Constructor

        public SpecimenLocationService(string connectionString, SqlConfiguration configuration)
        {
            _unitOfWork = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region IDisposable


        public void Dispose()
        {
            _unitOfWork?.Dispose();
        }

        #endregion

        #region Methods

        #region ISpecimenStorageLocationService

        public bool Add(SpecimenLocationDTO instance)
        {
            // The out messages and duplicate expression are ignored here; callers only learn
            // success or failure from the returned bool.
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            var specimenLocation = new MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation();
            UpdateFromSpecimenLocationDTO(instance, ref specimenLocation);
            _unitOfWork.Insert(specimenLocation);
            _unitOfWork.Commit();

            return true;
        }

        public bool Edit(SpecimenLocationDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            // Loads the stored entity by the DTO's Id, so the fields copied onto it are saved by
            // Commit as an update of that location.
            var specimenLocation = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation>().GetById(instance.Id);

            UpdateFromSpecimenLocationDTO(instance, ref specimenLocation);

            _unitOfWork.Commit();

            return true;
        }

        public bool Edit(IEnumerable<SpecimenLocationDTO> instances)
        {
            // Invalid DTOs are dropped silently, and false is returned only when none pass, so a
            // true result can still mean some were skipped.
            var itemsToEdit = instances.Where(x => Validate(x, out var messages, out var duplicateExpression)).ToList();
            if (itemsToEdit.Any() == false)
            {
                return false;
            }

            // The valid Ids are grouped by Split, and each group is fetched with one GetById call;
            // Ids with no stored location yield no entity and are simply not updated.
            foreach (var location in itemsToEdit.Select(x => x.Id).ToList().Split().SelectMany(chunkIds => _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation>().GetById(chunkIds).ToList()))
            {
                // SingleOrDefault throws if two valid DTOs share an Id, so duplicate Ids in the
                // input abort the edit before anything is committed.
                var item = itemsToEdit.SingleOrDefault(x => x.Id == location.Id);
                if (item is not null)
                {
                    // A foreach iteration variable cannot be passed by ref, so it is copied to a
                    // local first.
                    var specimenLocation = location;
                    UpdateFromSpecimenLocationDTO(item, ref specimenLocation);
                }
            }

            // All updated entities are saved together by one BulkCommit after the loop.
            _unitOfWork.BulkCommit(true);

            return true;
        }

        public IQueryable<SpecimenLocationDTO> GetAll()
        {
            return _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation>().GetAll(true).ProjectTo<SpecimenLocationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(SpecimenLocationDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<SpecimenLocationDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<SpecimenLocationDTO>();
            return validator.Validate(_unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<SpecimenLocationDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<SpecimenLocationDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        #endregion

        #region Privates

        private void UpdateFromSpecimenLocationDTO(SpecimenLocationDTO instance, ref MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.SpecimenLocation specimenLocation)
        {
            specimenLocation.Name = instance.Name;
            specimenLocation.Description = instance.Description;
            specimenLocation.Active = instance.Active;
            specimenLocation.Code = instance.Code;
        }

        #endregion

        #endregion


    }
}
