/*
 * Stores and updates audit entries recorded against order-test results, and exposes them through
 * two service interfaces: one over single entries and one over the distinct orders those entries
 * touch. Add and Edit validate each DTO, copy its fields onto a ResultAuditEntry through
 * UpdateFromResultAuditEntryDTO, and then commit the shared _context. Reads are built as
 * queryables projected through DataAccessMapper. The order-level interface supports reads and
 * validation only; its write methods throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit.Results
{
	public class ResultAuditEntryServices : AuditEntryServices, IResultAuditEntryServices, IBasicOperationService<ResultAuditEntryDTO>, IBasicOperationService<ResultOrderAuditDTO>
	{
		#region constructor
		public ResultAuditEntryServices(string connectionString, SqlConfiguration configuration)
			: base(connectionString, configuration)
		{
		}
		#endregion

		#region IBasicOperationService<ResultAuditEntryDTO> implementation

		public bool Add(ResultAuditEntryDTO instance)
		{
			// Validation messages and the duplicate expression are discarded, so callers learn
			// only true or false.
			if (!Validate(instance, out _, out _))
				return false;

			var change = new ResultAuditEntry();
			UpdateFromResultAuditEntryDTO(instance, ref change);

			_context.Insert(change);
			_context.Commit();

			return true;
		}

		public bool Edit(ResultAuditEntryDTO instance)
		{
			if (!Validate(instance, out _, out _))
				return false;

			// Like Add, this builds a new entity and inserts it rather than loading an existing
			// row.
			var change = new ResultAuditEntry();
			UpdateFromResultAuditEntryDTO(instance, ref change);

			_context.Insert(change);
			_context.Commit();

			return true;
		}

		public bool Edit(IEnumerable<ResultAuditEntryDTO> instance)
		{
			// Invalid entries are silently dropped. The method returns false only when none of the
			// input passes validation.
			var availableChanges = instance.Where(x => this.Validate(x, out _, out _)).ToList();
			if (!availableChanges.Any())
				return false;

			var ids = availableChanges.Select(x => x.Id).ToList();

			// Ids are fetched in chunks of up to 1000. GetById is called with false and without
			// noTracking: true as in the reads, so the loaded entities are what the final Commit
			// works on.
			foreach (var range in ids.Split(1000).SelectMany(chunkIds =>
				_context.GetRepository<ResultAuditEntry>().GetById(chunkIds, false, chunkSize: 1000).ToList()))
			{
				// SingleOrDefault throws if two valid DTOs in the input share the same Id.
				var comparingChange = availableChanges.SingleOrDefault(x => x.Id == range.Id);
				if (comparingChange != null)
				{
					// A foreach iteration variable cannot be passed by ref, so it is copied into a
					// local first.
					var modifiedRange = range;
					UpdateFromResultAuditEntryDTO(comparingChange, ref modifiedRange);
				}
			}
			// One commit covers every chunk, so all updates are saved together.
			_context.Commit();

			return true;
		}
		#endregion

		#region Operations

		#region IBasicOperationService<ResultAuditEntryDTO> implementation
		public IQueryable<ResultAuditEntryDTO> GetAll() =>
			_context.GetRepository<ResultAuditEntry>().GetAll(noTracking: false).ProjectTo<ResultAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);

		public bool Validate(ResultAuditEntryDTO entity,
				out List<string> messages, out Expression<Func<ResultAuditEntryDTO, bool>> duplicateExpression)
		{
			var validator = new Validator<ResultAuditEntryDTO>();
			return validator.Validate(_context.GetRepository<ResultAuditEntry>(), entity, out messages, out duplicateExpression);
		}

		public bool Validate<TProperty>(Expression<Func<ResultAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ResultAuditEntryDTO, bool>> duplicateExpression)
		{
			// The field-level check always succeeds, with no messages and a duplicate expression
			// that matches nothing.
			messages = new List<string>();
			duplicateExpression = x => false;
			return true;
		}
		#endregion

		#region IBasicOperationService<ResultOrderAuditDTO> implementation
		/// <summary>
		/// Entries can be written only through the ResultAuditEntryDTO overloads; each write method
		/// of this interface throws.
		/// </summary>
		public bool Add(ResultOrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<ResultAuditEntryDTO>'s functions instead");

		public bool Edit(ResultOrderAuditDTO instance) => throw new InvalidOperationException("Use IBasicOperationService<ResultAuditEntryDTO>'s functions instead");

		public bool Edit(IEnumerable<ResultOrderAuditDTO> instance) => throw new InvalidOperationException("Use IBasicOperationService<ResultAuditEntryDTO>'s functions instead");

		/// <summary>
		/// Maps each entry to its order through M2MOrderTest, so an order with many audit entries
		/// appears once after Distinct.
		/// </summary>
		IQueryable<ResultOrderAuditDTO> IBasicOperationService<ResultOrderAuditDTO>.GetAll() =>
			_context.GetRepository<ResultAuditEntry>().GetAll(noTracking: false).Select(x => x.M2MOrderTest.Order).Distinct().ProjectTo<ResultOrderAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);

		public bool Validate(ResultOrderAuditDTO entity,
				out List<string> messages, out Expression<Func<ResultOrderAuditDTO, bool>> duplicateExpression)
		{
			var validator = new Validator<ResultOrderAuditDTO>();
			return validator.Validate(_context.GetRepository<ResultAuditEntry>(), entity, out messages, out duplicateExpression);
		}

		public bool Validate<TProperty>(Expression<Func<ResultOrderAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ResultOrderAuditDTO, bool>> duplicateExpression)
		{
			messages = new List<string>();
			duplicateExpression = x => false;
			return true;
		}
		#endregion

		#region Custom Methods
		/// <summary>
		/// Deletes entries from ResultAudits
		/// </summary>
		public void DeleteResultRelatedAuditEntries(List<int> orderIds)
		{
			// An empty list produces no delete. Each chunk runs its own bulk delete of entries
			// whose order test belongs to one of the chunk's orders.
			foreach (var chunkIds in orderIds.Split(1000))
			{
				// Not going to log this operation
				_context.BulkDeleteMultiple(_context.GetRepository<ResultAuditEntry>().GetAll(noTracking: false)
					.Where(x => chunkIds.Contains(x.M2MOrderTest.OrderId)));
			}
		}
		#endregion

		#endregion

		#region private methods

		/// <summary>
		/// Six fields are copied and Id is not, so the target entity keeps its own key.
		/// </summary>
		private void UpdateFromResultAuditEntryDTO(ResultAuditEntryDTO dto, ref ResultAuditEntry change)
		{
			change.M2MOrderTestId = dto.M2MOrderTestId;
			change.Comments = dto.Comments;
			change.DateTime = dto.DateTime;
			change.UserName = dto.UserName;
			change.Type = dto.Type;
			change.LogType = dto.LogType;

		}
		#endregion
	}
}
