/*
 * Base class for report builders. It keeps filter predicates per entity type and a unit of work
 * assigned through SetContext. The generic overload looks up predicates by the exact type argument
 * and applies them in order. The non-generic overload matches every registered type the item is an
 * instance of, including base types and interfaces.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express
{
	public class ReportBuilderBaseExpress
	{
		#region DomainRestrictions
		protected IDictionary<Type, List<Func<object, bool>>> DomainRestrictions;

		protected IUnitOfWork Context;

		public ReportBuilderBaseExpress()
		{
			DomainRestrictions = new Dictionary<Type, List<Func<object, bool>>>();
		}

		public void SetContext(IUnitOfWork context)
		{
			Context = context;
		}

		public IEnumerable<TEntity> ApplyDomainRestrinctions<TEntity>(IEnumerable<TEntity> items) where TEntity : LISEntity
		{
			if (DomainRestrictions.ContainsKey(typeof(TEntity)))
			{
				// Each predicate adds a Where that is materialized at once, so every step filters
				// the result of the previous one. Types with no entry come back unchanged.
				items = DomainRestrictions[typeof(TEntity)].Aggregate(items,
					(current, predicate) => current.Where(item => predicate(item)).ToList());
			}
			return items;
		}

		/// <summary>
		/// Applies to each item the predicates registered for the types it is an instance of.
		/// Filtering is deferred until the result is enumerated.
		/// </summary>
		public System.Collections.IEnumerable ApplyDomainRestrinctions(System.Collections.IEnumerable items)
		{
			// An item with no matching registration passes, because All over an empty sequence is
			// true.
			return items.Cast<object>().Where(item => DomainRestrictions.Where(r => r.Key.IsInstanceOfType(item))
				.SelectMany(r => r.Value).All(predicate => predicate(item)));
		}
		#endregion
	}
}
