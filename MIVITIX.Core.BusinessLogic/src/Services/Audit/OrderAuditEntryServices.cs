using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;
using LisDataAccessMapper = MIVITIX.Core.Projections.DataAccessMapper;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class OrderAuditEntryServices : AuditEntryServices, IOrderAuditEntryServices, IBasicOperationService<OrderAuditEntryDTO>, IBasicOperationService<OrderAuditDTO>
    {
        /// <summary>
        /// Initiates a new instance of the class
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="configuration"></param>
        public OrderAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #region IBasicOperationService<OrderAuditDTO> implementation

        /// <summary>
        /// The order-level audit type is read-only here. Writes and validation must go through the
        /// OrderAuditEntryDTO overloads.
        /// </summary>
        public bool Add(OrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<OrderAuditEntryDTO>'s functions instead");

        public bool Edit(OrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<OrderAuditEntryDTO>'s functions instead");

        public bool Edit(IEnumerable<OrderAuditDTO> instance) => throw new InvalidOperationException("Use IBasicOperationService<OrderAuditEntryDTO>'s functions instead");

        /// <summary>
        /// Implemented explicitly so that the public GetAll stays the entry-level query, and this
        /// one is reached only through the order-level interface.
        /// </summary>
        IQueryable<OrderAuditDTO> IBasicOperationService<OrderAuditDTO>.GetAll()
        {
            // Lists each order that has at least one audit entry exactly once. The query is only
            // composed here and runs when the caller enumerates it.
            var entities = this._context.GetRepository<OrderAuditEntry>().GetAll(false).Select(x => x.Order).Distinct();
            var dtos = entities.ProjectTo<OrderAuditDTO>(LisDataAccessMapper.Instance.ConfigurationProvider);
            return dtos;
        }

        public bool Validate(OrderAuditDTO entity, out List<string> messages, out Expression<Func<OrderAuditDTO, bool>> duplicateExpression) => throw new InvalidOperationException("Use IBasicOperationService<OrderAuditEntryDTO>'s functions instead");

        public bool Validate<TProperty>(Expression<Func<OrderAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<OrderAuditDTO, bool>> duplicateExpression) => throw new InvalidOperationException("Use IBasicOperationService<OrderAuditEntryDTO>'s functions instead");

        #endregion IBasicOperationService<OrderAuditDTO> implementation

        /// <summary>
        /// Create and nes <see cref="OrderAuditEntry"/> from the corresponding <see cref="OrderAuditEntryDTO"/>
        /// </summary>
        /// <param name="instance">The <see cref="OrderAuditEntryDTO"/></param>
        /// <returns>True if created succesfully, false otherwise</returns>
        public bool Add(OrderAuditEntryDTO instance)
        {
            // When validation fails the messages are discarded and the caller only sees false.
            // Nothing is inserted or committed.
            if (!this.Validate(instance, out var messages, out _))
            {
                return false;
            }
            var change = new OrderAuditEntry();
            this.UpdateFromOrderAuditEntryDTO(instance, ref change);
            this._context.Insert(change);
            this._context.Commit(true);
            return true;
        }

        /// <summary>
        /// Stores the properties of the corresponding <see cref="OrderAuditEntryDTO"/> as a new <see cref="OrderAuditEntry"/>
        /// </summary>
        /// <param name="instance">The <see cref="OrderAuditEntryDTO"/></param>
        /// <returns>True if updated succesfully, false otherwise</returns>
        public bool Edit(OrderAuditEntryDTO instance)
        {
            if (!this.Validate(instance, out var messages, out _))
            {
                return false;
            }
            // The stored row is loaded by id and updated in place; a missing id returns false.
            var change = this._context.GetRepository<OrderAuditEntry>().GetById(instance.Id);
            if (change == null)
            {
                return false;
            }
            this.UpdateFromOrderAuditEntryDTO(instance, ref change);
            this._context.Commit(true);
            return true;
        }

        /// <summary>
        /// Stores the properties of the corresponding <see cref="OrderAuditEntryDTO"/> to the <see cref="OrderAuditEntry"/>
        /// </summary>
        /// <param name="instance">The <see cref="OrderAuditEntryDTO"/></param>
        /// <returns>True if updated succesfully, false otherwise</returns>
        public bool Edit(IEnumerable<OrderAuditEntryDTO> instance)
        {
            // Entries that fail validation are dropped without a message, so a batch succeeds when
            // at least one entry validates. It returns false only when none do, and then nothing
            // is committed.
            var metaData = instance.Where(x => this.Validate(x, out _, out _)).ToList();
            if (!metaData.Any())
            {
                return false;
            }
            var ids = metaData.Select(x => x.Id).ToList();
            // Ids are fetched in chunks of 1000 so that each lookup's id list stays bounded. Ids
            // with no stored row are skipped without an error.
            foreach (var chunk in ids.Split(1000))
            {
                var chunkIds = chunk as int[] ?? chunk.ToArray();
                var dbEntries = this._context.GetRepository<OrderAuditEntry>().GetById(chunkIds, false, 1000).ToList();
                foreach (var dbEntry in dbEntries)
                {
                    // A local copy is needed because the foreach variable cannot be passed by ref.
                    // The update still changes the tracked entity that the later Commit saves.
                    var range = dbEntry;
                    // SingleOrDefault throws if the batch holds two DTOs with the same Id, so
                    // duplicate ids in one call abort the whole edit before anything is committed.
                    var inserting = metaData.SingleOrDefault(x => x.Id == range.Id);
                    if (inserting != null)
                    {
                        this.UpdateFromOrderAuditEntryDTO(inserting, ref range);
                    }
                }
            }
            // There is one commit for all chunks, so the loaded edits are saved together at the
            // end.
            this._context.Commit(true);
            return true;
        }

        /// <summary>
        /// Gets all the instances
        /// </summary>
        /// <returns>An <see cref="IQueryable{T}"/> with all the instances</returns>
        public IQueryable<OrderAuditEntryDTO> GetAll() => this._context.GetRepository<OrderAuditEntry>().GetAll(false)
                .ProjectTo<OrderAuditEntryDTO>(LisDataAccessMapper.Instance.ConfigurationProvider);

        /// <summary>
        /// Checks if the corresponding <see cref="OrderAuditEntryDTO"/> is already
        /// in database using also <seealso cref="OrderAuditEntry"/>'s specific properties
        /// </summary>
        /// <param name="entity">The upcoming <see cref="OrderAuditEntryDTO"/></param>
        /// <param name="messages">An <see cref="List{string}"/> with all the throwing error messages</param>
        /// <param name="duplicateExpression">An <see cref="Expression{TDelegate}"/> used to check
        /// duplicate existance, in this case the <paramref name="duplicateExpression"/></param>
        /// <returns>True if validates, false otherwise</returns>
        public bool Validate(OrderAuditEntryDTO entity, out List<string> messages, out Expression<Func<OrderAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<OrderAuditEntryDTO>();
            var dbSet = this._context.GetRepository<OrderAuditEntry>();
            return validator.Validate(dbSet, entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Finds an instance given a property and its value
        /// </summary>
        /// <typeparam name="TProperty">The type of the property</typeparam>
        /// <param name="fieldSelector">The property selector expression</param>
        /// <param name="propertyValue">The property's value to search</param>
        /// <param name="messages">An <see cref="List{string}"/> with all the throwing error messages</param>
        /// <param name="duplicateExpression">An <see cref="Expression{TDelegate}"/> used to check
        /// duplicate existance, by default, all the values of the <see cref="OrderAuditEntryDTO"/>
        /// and its <see cref="OrderAuditEntry"/> since is not designed to validate unique properties</param>
        /// <returns>True if validates, false otherwise</returns>
        public bool Validate<TProperty>(Expression<Func<OrderAuditEntryDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out Expression<Func<OrderAuditEntryDTO, bool>> duplicateExpression)
        {
            // No field-level check is done: this always succeeds with no messages, and the
            // duplicate test matches nothing.
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        public void DeleteOrderRelatedAuditEntries(List<int> orderIds)
        {
            // Deletes by order id in batches of 1000 so that each Contains list stays bounded. For
            // example, 2500 order ids run three bulk deletes of 1000, 1000 and 500. An empty list
            // runs none.
            foreach (var chunkIds in orderIds.Split(1000))
            {
                // The bulk delete runs directly against the database without a separate Commit, so
                // rows removed in earlier batches stay deleted if a later batch fails.
                this._context.BulkDeleteMultiple(this._context.GetRepository<OrderAuditEntry>().GetAll(false).Where(x => chunkIds.Contains(x.OrderId)));
            }
        }

        /// <summary>
        /// Copies only these six fields. Id is not copied, so a new entry gets its key from the
        /// store and an edited entry keeps its own.
        /// </summary>
        private void UpdateFromOrderAuditEntryDTO(OrderAuditEntryDTO dto, ref OrderAuditEntry change)
        {
            change.OrderId = dto.OrderId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
