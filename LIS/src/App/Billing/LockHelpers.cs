/*
 * Records and clears per-user edit locks on orders and requisitions by writing a lock timestamp
 * and employee id into named columns, and reports which locks have gone stale after a fixed
 * timeout. Each lock kind (bill, results, micro, multiple orders, toxicology) has set and clear
 * methods that issue one Update call filtered by id membership. Overloads taking orders first
 * reduce them to a distinct id set, and overloads without a unit of work open and dispose their
 * own. The generic LockEntities/ReleaseEntities path builds that same filter and assignment as
 * expression trees from property names given at runtime, and every timestamp and comparison uses
 * the unit of work's server time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal static class LockHelpers
    {
        /// <summary>
        /// Each window is in seconds: a lock stamped at 10:00:00 stays recent until 10:05:00 server
        /// time and counts as stale from the first instant after that.
        /// </summary>
        private const int BillLockTimeoutSeconds = 300;
        private const int MultipleOrdersLockTimeoutSeconds = 300;
        private const int ToxicologyLockTimeoutSeconds = 300;

		/// <summary>
		/// Yields a lambda that returns its own argument; ApplyLockRecord uses only its parameter
		/// list as the parameter of the update lambda it builds.
		/// </summary>
		private static Expression<Func<TEntity, TEntity>> IdentityProjection<
			TEntity>()
			where TEntity : LISEntity
		{
			var parameterName = ResourceStrings.GetString2(5935);
			var parameter = Expression.Parameter(typeof(TEntity), parameterName);
			return Expression.Lambda<Func<TEntity, TEntity>>(parameter, parameter);
		}

		/// <summary>
		/// Opens a unit of work just for this call and disposes it once the lock is written; an
		/// empty id collection returns before any connection is created.
		/// </summary>
		internal static void LockEntities<TEntity>(this ICollection<int> ids, string lockDateProperty, string userIdProperty, string lockName)
			where TEntity : LISEntity
		{
			if (ids.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				ids.LockEntities<TEntity>(unitOfWork, lockDateProperty, userIdProperty, lockName);
			}
		}

		internal static void LockEntities<TEntity>(this ICollection<int> ids, IUnitOfWork unitOfWork, string lockDateProperty, string userIdProperty, string lockName)
			where TEntity : LISEntity
		{
			if (ids.Count == 0)
				return;
			// The stamp pairs the current user with the unit of work's server time, so it matches
			// the clock the staleness checks compare against.
			var employeeId = UserAuthenticator.CurrentUserId;
			var lockTime = (DateTime?)unitOfWork.GetServerTime();
			var lockRecord = new LockRecord
			{
				LockDate = lockTime,
				UserId = employeeId,
				LockDateProperty = lockDateProperty,
				UserIdProperty = userIdProperty
			};
			ids.ApplyLockRecord<TEntity>(unitOfWork, lockRecord);
		}

		/// <summary>
		/// Release counterpart of the self-contained LockEntities, opening and disposing its own
		/// unit of work.
		/// </summary>
		internal static void ReleaseEntities<TEntity>(this ICollection<int> ids, string lockDateProperty, string userIdProperty, string lockName)
			where TEntity : LISEntity
		{
			if (ids.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				ids.ReleaseEntities<TEntity>(unitOfWork, lockDateProperty, userIdProperty, lockName);
			}
		}

		internal static void ReleaseEntities<TEntity>(this ICollection<int> ids, IUnitOfWork unitOfWork, string lockDateProperty, string userIdProperty, string lockName)
			where TEntity : LISEntity
		{
			if (ids.Count == 0)
				return;
			// Both values are null, so the update writes nulls into the two named columns and
			// leaves the rows unlocked.
			var lockRecord = new LockRecord
			{
				LockDate = null,
				UserId = null,
				LockDateProperty = lockDateProperty,
				UserIdProperty = userIdProperty
			};
			ids.ApplyLockRecord<TEntity>(unitOfWork, lockRecord);
		}

		/// <summary>
		/// Builds at runtime the same two expressions the hand-written lock methods below pass to
		/// Update: a filter "ids contains entity.Id" and a member-init "new TEntity { dateProp =
		/// value, userProp = value }". Both property names must exist on TEntity, or GetProperty
		/// returns null and Expression.Bind throws; their types must accept DateTime? and int?
		/// respectively, or Bind throws as well.
		/// </summary>
		private static void ApplyLockRecord<TEntity>(this ICollection<int> ids, IUnitOfWork unitOfWork, LockRecord lockRecord)
			where TEntity : LISEntity
		{
			// The id collection is embedded as a constant, so the predicate reads whatever it
			// holds when Update evaluates the expression.
			var idsConstant = Expression.Constant(ids, typeof(ICollection<int>));
			var lockDatePropertyName = lockRecord.LockDateProperty;
			var lockDatePropertyInfo = typeof(TEntity).GetProperty(lockDatePropertyName);
			var lockDateValue = Expression.Constant(lockRecord.LockDate, typeof(DateTime?));
			var lockDateBinding = Expression.Bind(lockDatePropertyInfo, lockDateValue);
			var userIdPropertyName = lockRecord.UserIdProperty;
			var userIdPropertyInfo = typeof(TEntity).GetProperty(userIdPropertyName);
			var userIdValue = Expression.Constant(lockRecord.UserId, typeof(int?));
			var userIdBinding = Expression.Bind(userIdPropertyInfo, userIdValue);
			// The assignment body does not read the lambda parameter; every matched row receives
			// the same two constant values.
			var memberInit = Expression.MemberInit(Expression.New(typeof(TEntity)), lockDateBinding, userIdBinding);
			var projectionParameters = IdentityProjection<TEntity>().Parameters;
			var updateExpression = Expression.Lambda<Func<TEntity, TEntity>>(memberInit, projectionParameters);
			var parameter = Expression.Parameter(typeof(TEntity), ResourceStrings.GetString2(5935));
			// Resolves ICollection<int>.Contains(int) by reflection and calls it on the entity's
			// Id property, the runtime form of the x => ids.Contains(x.Id) filters written
			// directly elsewhere.
			var containsCall = Expression.Call(idsConstant, typeof(ICollection<int>).GetMethod("Contains", BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(int) }, null), Expression.Property(parameter, nameof(LISEntity.Id)));
			var predicate = Expression.Lambda<Func<TEntity, bool>>(containsCall, parameter);
			// The filter and the assignment lambdas use separate parameter objects, each scoped to
			// its own lambda.
			var updated = unitOfWork.Update<TEntity>(predicate, updateExpression);
		}

		/// <summary>
		/// Returns the ids among orderIds whose bill lock is absent or older than the cutoff; ids
		/// with no matching order are simply absent from the result.
		/// </summary>
		internal static IList<int> SelectStaleBillLocks(IEnumerable<int> orderIds)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var serverTime = unitOfWork.GetServerTime();
				// With server time 10:05:00 the cutoff is 10:00:00; a lock at 09:59:59 is stale,
				// one at exactly 10:00:00 is not because the test is strictly less than.
				var cutoff = serverTime.Subtract(new TimeSpan(0, 0, BillLockTimeoutSeconds));
				return unitOfWork.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id) && (x.BillLockTime == null || x.BillLockTime < cutoff)).Select(x => x.Id).ToList();
			}
		}

		/// <summary>
		/// Loads the order by id in a fresh unit of work; an id with no order falls to the null
		/// branch of the overload and yields false.
		/// </summary>
		internal static bool IsBillLockRecent(this int orderId)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				return unitOfWork.GetRepository<Order>().GetById(orderId).IsBillLockRecent(unitOfWork);
			}
		}

		internal static bool IsBillLockRecent(this Order order, IUnitOfWork unitOfWork )
		{
			if (order == null)
				return false;
			var serverTime = unitOfWork.GetServerTime();
			// A missing lock time becomes DateTime.MinValue, so the elapsed time is enormous and
			// the lock is reported as not recent.
			var lockTime = order.BillLockTime ?? DateTime.MinValue;
			// A lock exactly 300 seconds old still counts as recent, agreeing with
			// SelectStaleBillLocks, which treats it as not stale; a lock time ahead of server time
			// gives a negative difference and also counts as recent.
			return (serverTime - lockTime).TotalSeconds <= BillLockTimeoutSeconds;
		}

		/// <summary>
		/// Stamps every order whose id is in the collection with the same server time and current
		/// user in one Update call.
		/// </summary>
		internal static void SetBillLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var employeeId = UserAuthenticator.CurrentUserId;
				var lockTime = unitOfWork.GetServerTime();
				// Both values are captured once before the update expression is built, so every
				// matched row gets an identical stamp.
				var stamp = new
					{
						LockTime = lockTime,
						EmployeeId = employeeId
					};
				var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {BillLockTime = stamp.LockTime, BillLockEmployeeId = stamp.EmployeeId});
			}
		}

		/// <summary>
		/// Nulls both bill lock columns for the listed orders, which makes them stale for
		/// SelectStaleBillLocks and not recent for IsBillLockRecent.
		/// </summary>
		internal static void ClearBillLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {BillLockTime = null, BillLockEmployeeId = null});
			}
		}

		internal static void SetResultsLocks(this IEnumerable<Order> orders)
		{
			// The HashSet drops duplicate orders, and an empty input returns before any unit of
			// work is opened.
			var ids = new HashSet<int>(from order in orders select order.Id);
			if (ids.Count == 0)
				return;
			ids.SetResultsLocks();
		}

		internal static void SetResultsLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				orderIds.SetResultsLocks(unitOfWork);
			}
		}

		/// <summary>
		/// Uses the caller's unit of work, so the update runs inside whatever scope the caller
		/// manages; the results lock is written to LockTime and ResultsLockEmployeeId.
		/// </summary>
		internal static void SetResultsLocks(this ICollection<int> orderIds, IUnitOfWork unitOfWork)
		{
			if (orderIds.Count == 0)
				return;
			var employeeId = UserAuthenticator.CurrentUserId;
			var lockTime = unitOfWork.GetServerTime();
			var stamp = new
				{
					LockTime = lockTime,
					EmployeeId = employeeId
				};
			var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {LockTime = stamp.LockTime, ResultsLockEmployeeId = stamp.EmployeeId});
		}

		internal static void ClearResultsLocks(this IEnumerable<Order> orders)
		{
			var ids = new HashSet<int>(from order in orders select order.Id);
			if (ids.Count == 0)
				return;
			ids.ClearResultsLocks();
		}

		internal static void ClearResultsLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				orderIds.ClearResultsLocks(unitOfWork);
			}
		}

		internal static void ClearResultsLocks(this ICollection<int> orderIds, IUnitOfWork unitOfWork)
		{
			if (orderIds.Count == 0)
				return;
			// Clears the results lock columns for the listed orders inside the caller's unit of
			// work.
			var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {LockTime = null, ResultsLockEmployeeId = null});
		}

		/// <summary>
		/// Same path as SetResultsLocks: dedupe orders to ids, open a unit of work, then stamp the
		/// micro lock columns.
		/// </summary>
		internal static void SetMicroLocks(this IEnumerable<Order> orders)
		{
			var ids = new HashSet<int>(from order in orders select order.Id);
			if (ids.Count == 0)
				return;
			ids.SetMicroLocks();
		}

		internal static void SetMicroLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				orderIds.SetMicroLocks(unitOfWork);
			}
		}

		internal static void SetMicroLocks(this ICollection<int> orderIds, IUnitOfWork unitOfWork)
		{
			if (orderIds.Count == 0)
				return;
			var employeeId = UserAuthenticator.CurrentUserId;
			var lockTime = unitOfWork.GetServerTime();
			var stamp = new
				{
					LockTime = lockTime,
					EmployeeId = employeeId
				};
			// Micro locks live in their own columns, so setting or clearing them leaves bill,
			// results and toxicology locks on the same order untouched.
			var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {MicroLockTime = stamp.LockTime, MicrobiologyLockEmployeeId = stamp.EmployeeId});
		}

		internal static void ClearMicroLocks(this IEnumerable<Order> orders)
		{
			var ids = new HashSet<int>(from order in orders select order.Id);
			if (ids.Count == 0)
				return;
			ids.ClearMicroLocks();
		}

		internal static void ClearMicroLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				orderIds.ClearMicroLocks(unitOfWork);
			}
		}

		internal static void ClearMicroLocks(this ICollection<int> orderIds, IUnitOfWork unitOfWork)
		{
			if (orderIds.Count == 0)
				return;
			var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {MicroLockTime = null, MicrobiologyLockEmployeeId = null});
		}

		/// <summary>
		/// Requisition counterpart of SelectStaleBillLocks, testing MultipleOrdersLockTime against
		/// a cutoff 300 seconds before server time.
		/// </summary>
		internal static List<int> SelectStaleMultipleOrdersIds(IEnumerable<int> requisitionIds)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var serverTime = unitOfWork.GetServerTime();
				var cutoff = serverTime.Subtract(new TimeSpan(0, 0, MultipleOrdersLockTimeoutSeconds));
				return unitOfWork.GetRepository<Requisition>().GetAll(false).Where(x => requisitionIds.Contains(x.Id) && (x.MultipleOrdersLockTime == null || x.MultipleOrdersLockTime < cutoff)).Select(x => x.Id).ToList();
			}
		}

		internal static bool IsMultipleOrdersLockRecent(this int requisitionId)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				return unitOfWork.GetRepository<Requisition>().GetById(requisitionId).IsMultipleOrdersLockRecent(unitOfWork);
			}
		}

		/// <summary>
		/// A null requisition, or one with no lock time, is reported as not recent; otherwise the
		/// lock is recent for up to 300 seconds inclusive.
		/// </summary>
		internal static bool IsMultipleOrdersLockRecent(this Requisition requisition, IUnitOfWork unitOfWork)
		{
			if (requisition == null)
				return false;
			var serverTime = unitOfWork.GetServerTime();
			var lockTime = requisition.MultipleOrdersLockTime ?? DateTime.MinValue;
			return (serverTime - lockTime).TotalSeconds <= MultipleOrdersLockTimeoutSeconds;
		}

		/// <summary>
		/// Stamps each listed requisition with the current user and server time in one Update call.
		/// </summary>
		internal static void SetMultipleOrdersLocks(this ICollection<int> requisitionIds)
		{
			if (requisitionIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var employeeId = UserAuthenticator.CurrentUserId;
				var lockTime = unitOfWork.GetServerTime();
				var stamp = new
					{
						LockTime = lockTime,
						EmployeeId = employeeId
					};
				var updated = unitOfWork.Update<Requisition>(x => requisitionIds.Contains(x.Id), x => new Requisition {MultipleOrdersLockTime = stamp.LockTime, MultipleOrdersLockEmployeeId = stamp.EmployeeId});
			}
		}

		/// <summary>
		/// Nulls the multiple-orders lock columns, returning the requisitions to the stale state.
		/// </summary>
		internal static void ClearMultipleOrdersLocks(this ICollection<int> requisitionIds)
		{
			if (requisitionIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var updated = unitOfWork.Update<Requisition>(x => requisitionIds.Contains(x.Id), x => new Requisition {MultipleOrdersLockTime = null, MultipleOrdersLockEmployeeId = null});
			}
		}

		/// <summary>
		/// Toxicology counterpart of SelectStaleBillLocks; the try/finally disposes the unit of
		/// work on both normal return and exception, as a using block would.
		/// </summary>
		internal static List<int> SelectStaleToxicologyIds(IEnumerable<int> orderIds)
		{
			var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
			try
			{
				var serverTime = unitOfWork.GetServerTime();
				var cutoff = serverTime.Subtract(new TimeSpan(0, 0, ToxicologyLockTimeoutSeconds));
				return unitOfWork.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id) && (x.ToxicologyLockTime == null || x.ToxicologyLockTime < cutoff)).Select(x => x.Id).ToList();
			}
			finally
			{
				if (unitOfWork != null)
				{
					unitOfWork.Dispose();
				}
			}
		}

		internal static bool IsToxicologyLockRecent(this int orderId)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				return unitOfWork.GetRepository<Order>().GetById(orderId).IsToxicologyLockRecent(unitOfWork);
			}
		}

		/// <summary>
		/// Gives the same result as IsBillLockRecent but reads ToxicologyLockTime and
		/// ToxicologyLockTimeoutSeconds.
		/// </summary>
		internal static bool IsToxicologyLockRecent(this Order order, IUnitOfWork unitOfWork)
		{
			if (order == null)
				return false;
			var serverTime = unitOfWork.GetServerTime();
			DateTime lockTime;
			var toxicologyLockTime = order.ToxicologyLockTime;
			// An unset lock time falls back to DateTime.MinValue, so an order that was never
			// locked is not recent.
			if (!toxicologyLockTime.HasValue)
			{
				lockTime =DateTime.MinValue;
			}
			else
			{
				lockTime = toxicologyLockTime.GetValueOrDefault();
			}
			return (serverTime - lockTime).TotalSeconds <= ToxicologyLockTimeoutSeconds;
		}

		/// <summary>
		/// Writes the toxicology stamp into ToxicologyLockTime and ToxicologyLockEmployeeId for
		/// every listed order.
		/// </summary>
		internal static void SetToxicologyLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var employeeId = UserAuthenticator.CurrentUserId;
				var lockTime = unitOfWork.GetServerTime();
				var stamp = new
					{
						LockTime = lockTime,
						EmployeeId = employeeId
					};
				var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {ToxicologyLockTime = stamp.LockTime, ToxicologyLockEmployeeId = stamp.EmployeeId});
			}
		}

		/// <summary>
		/// Nulls the toxicology lock columns for every listed order; an empty collection returns
		/// without opening a unit of work.
		/// </summary>
		internal static void ClearToxicologyLocks(this ICollection<int> orderIds)
		{
			if (orderIds.Count == 0)
				return;
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				var updated = unitOfWork.Update<Order>(x => orderIds.Contains(x.Id), x => new Order {ToxicologyLockTime = null, ToxicologyLockEmployeeId = null});
			}
		}
	}
}
