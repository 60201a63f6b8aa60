/*
 * Queries lab orders and their order-test rows through an Entity Framework unit of work, to find a
 * patient's orders for a test and order-tests that broke or are about to break their turnaround
 * time. Each method builds a query with filters and returns it unexecuted, so the SQL runs when
 * the caller enumerates the result, and the unit of work must still be undisposed then. Turnaround
 * limits come from each test's own stat or routine turnaround time. When all parts of the test's
 * time are zero, the limits in the DTO are used instead. The DTO's ReferenceDate picks which order
 * date the limit is measured from: "Ordered", "Collected", or the received date for any other
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
	/// <summary>
	/// Creates its own unit of work in the constructor and releases it in Dispose; the
	/// configuration argument is not read here.
	/// </summary>
	public class InquiryServices : IInquiryServices, IDisposable
	{
		/// <summary>
		/// Minutes in a day and in an hour, used to turn day/hour/minute parts into one minute
		/// count, e.g. 1 day 2 hours 30 minutes = 1440 + 120 + 30 = 1590.
		/// </summary>
		private const int MinutesOfDay = 1440;
		private const int MinutesOfHour = 60;
		protected readonly IUnitOfWork _context;
		public InquiryServices(string connectionString, SqlConfiguration configuration)
		{
			// Each instance gets its own unit of work on the given connection string.
			_context = new EfUnitOfWork(connectionString);
		}

		public virtual void Dispose()
		{
			_context?.Dispose();
		}
		
		/// <summary>
		/// A zero span, the default, means no date limit; any other span keeps only orders dated on
		/// or after midnight today minus the span, so zero cannot mean "today only".
		/// </summary>
		public IEnumerable<int> GetOrderIdBy(int patientId, int testId, TimeSpan timeSpan = default(TimeSpan))
		{
			var ordersPatient = _context.GetRepository<Order>().GetAll(true).Where(x => x.PatientId == patientId && x.Tests.Any(t => t.TestId == testId));

			if (timeSpan != default(TimeSpan))
			{
				// DateTime.Today has no time part, so a 7-day span keeps orders from midnight
				// seven days back onward.
				var minDate = DateTime.Today - timeSpan;
				ordersPatient = ordersPatient.Where(x => x.OrderDate >= minDate);
			}

			// Only ids are selected, so the query fetches no full order rows.
			return ordersPatient.Select(x => x.Id);
		}
		
		/// <summary>
		/// Lists released order-tests whose time from the reference date to release reached the
		/// limit. Empty id lists add no filter on that field, and null dates leave that end of the
		/// range open; both date bounds are inclusive.
		/// </summary>
		public IEnumerable<ResultTATViolationHistoryDTO> GetOrdersHistoryWithTatViolation(TATViolationDTO dto, IEnumerable<int> clientIds, IEnumerable<int> patientIds, IEnumerable<int> testIds, DateTime? starDate, DateTime? endDate)
		{
			// Fallback limits in minutes, e.g. StatDays 0, StatHours 2, StatMinutes 15 gives 135.
			var statCompare = (dto.StatDays * MinutesOfDay) + (dto.StatHours * MinutesOfHour) + dto.StatMinutes;
			var routineCompare = (dto.RoutineDays * MinutesOfDay) + (dto.RoutineHours * MinutesOfHour) + dto.RoutineMinutes;

			// Base filter: order not cancelled, test released, and the test neither calculated nor
			// a profile; each later filter is ANDed onto this expression.
			Expression<Func<M2MOrderTest, bool>> exp = (y => y.Order.Status != OrderStatus.Cancelled && y.Status == TestStatus.Released && y.Test.Type != TestType.Calculated && y.Test.Type != TestType.Profile);

			// Each id list is turned into an array once, so it is enumerated a single time and
			// Contains can go into the SQL.
			var patientClientIds = clientIds as int[] ?? clientIds.ToArray();
			if (patientClientIds.Any())
			{
				exp = exp.And(c => patientClientIds.Contains(c.Order.PatientClientId));
			}

			var enumerable = patientIds as int[] ?? patientIds.ToArray();
			if (enumerable.Any())
			{
				exp = exp.And(c => enumerable.Contains(c.Order.PatientId));
			}

			var ids = testIds as int[] ?? testIds.ToArray();
			if (ids.Any())
			{
				exp = exp.And(c => ids.Contains(c.TestId));
			}

			if (starDate != null)
			{
				exp = exp.And(c => c.Order.OrderDate >= (DateTime)starDate);
			}

			if (endDate != null)
			{
				exp = exp.And(c => c.Order.OrderDate <= (DateTime)endDate);
			}

			var orders = _context.GetRepository<M2MOrderTest>().GetAll(false).Where(exp);

			// STAT priority uses stat limits and any other priority uses routine limits. Example:
			// a stat test with its own time of 1 hour 30 minutes has a limit of 90; ordered at
			// 08:00 and released at 09:45 gives 105 minutes, so it is returned.
			if (dto.ReferenceDate == "Ordered")
			{
				orders = orders.Where(y => y.Order.Priority.Equals("STAT")
					? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.OrderDate, y.ReleasedDate) >= statCompare 
						: DbFunctions.DiffMinutes(y.Order.OrderDate, y.ReleasedDate) >= (y.Test.StatTurnAroundTime.Days * MinutesOfDay) + (y.Test.StatTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.StatTurnAroundTime.Time.Minutes)
					: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.OrderDate, y.ReleasedDate) >= routineCompare
						: DbFunctions.DiffMinutes(y.Order.OrderDate, y.ReleasedDate) >= (y.Test.RoutineTurnAroundTime.Days * MinutesOfDay) + (y.Test.RoutineTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.RoutineTurnAroundTime.Time.Minutes));
			}
			else if (dto.ReferenceDate == "Collected")
			{
				// Same rule as above, measured from the collection date.
				orders = orders.Where(y => y.Order.Priority.Equals("STAT")
					? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.CollectionDate, y.ReleasedDate) >= statCompare 
						: DbFunctions.DiffMinutes(y.Order.CollectionDate, y.ReleasedDate) >= (y.Test.StatTurnAroundTime.Days * MinutesOfDay) + (y.Test.StatTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.StatTurnAroundTime.Time.Minutes)
					: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.CollectionDate, y.ReleasedDate) >= routineCompare
						: DbFunctions.DiffMinutes(y.Order.CollectionDate, y.ReleasedDate) >= (y.Test.RoutineTurnAroundTime.Days * MinutesOfDay) + (y.Test.RoutineTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.RoutineTurnAroundTime.Time.Minutes));
			}
			else
			{
				// Any other ReferenceDate, null included, measures from the received date.
				orders = orders.Where(y => y.Order.Priority.Equals("STAT")
					? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.ReceivedDate, y.ReleasedDate) >= statCompare 
						: DbFunctions.DiffMinutes(y.Order.ReceivedDate, y.ReleasedDate) >= (y.Test.StatTurnAroundTime.Days * MinutesOfDay) + (y.Test.StatTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.StatTurnAroundTime.Time.Minutes)
					: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
						? DbFunctions.DiffMinutes(y.Order.ReceivedDate, y.ReleasedDate) >= routineCompare
						: DbFunctions.DiffMinutes(y.Order.ReceivedDate, y.ReleasedDate) >= (y.Test.RoutineTurnAroundTime.Days * MinutesOfDay) + (y.Test.RoutineTurnAroundTime.Time.Hours * MinutesOfHour) + (y.Test.RoutineTurnAroundTime.Time.Minutes));
			}
			
			// The projection runs in SQL, and the rows are returned newest Id first; ReferenceDate
			// echoes the DTO value for each row.
			return orders.Select(x => new ResultTATViolationHistoryDTO
			{
				Id = x.Id,
				OrderDate = x.Order.OrderDate,
				ReleasedDate = (DateTime)(x.ReleasedDate),
				ReceivedDate = x.Order.ReceivedDate,
				CollectionDate = x.Order.CollectionDate,
				OrderId = x.OrderId,
				ReferenceDate = dto.ReferenceDate
			}).OrderByDescending(t => t.Id);
		}
		
		/// <summary>
		/// Lists active, unreleased order-tests whose limit will have passed by now plus the DTO's
		/// advance window, so late tests can be flagged before they are due.
		/// </summary>
		public IEnumerable<ResultTATViolationHistoryDTO> GetOrdersWithTATViolation(TATViolationDTO dto)
		{
			// Lower bound: only reference dates within the last DayInterval days are checked.
			var dateInterval = DateTime.Now.AddDays(-1 * dto.DayInterval);
			// Checkpoint time, e.g. at 10:00 with HoursInAdvance 1 and MinutesInAdvance 0 it is
			// 11:00.
			var toCompare = DateTime.Now
				.AddHours(dto.HoursInAdvance)
				.AddMinutes(dto.MinutesInAdvance);

			// Fallback cut-offs: a row is flagged when its reference date is at or before the
			// checkpoint minus the limit, e.g. 11:00 minus 2 hours flags stat orders referenced at
			// 09:00 or earlier.
			var statCompare = toCompare
				.AddDays(-1 * dto.StatDays)
				.AddHours(-1 * dto.StatHours)
				.AddMinutes(-1 * dto.StatMinutes);

			var routineCompare = toCompare
				.AddDays(-1 * dto.RoutineDays)
				.AddHours(-1 * dto.RoutineHours)
				.AddMinutes(-1 * dto.RoutineMinutes);

			// Keeps orders that are received or partly resulted, with tests pending, resulted or
			// partly resulted, again without calculated or profile tests.
			var orders = _context.GetRepository<M2MOrderTest>().GetActives()
				.Where(y => (y.Order.Status == OrderStatus.Received || y.Order.Status == OrderStatus.PartialResult) 
                  && (y.Status == TestStatus.Pending || y.Status == TestStatus.Result || y.Status == TestStatus.PartialResult)
                  && (y.Test.Type != TestType.Calculated && y.Test.Type != TestType.Profile));

			if (dto.ReferenceDate == "Ordered")
			{
				// For tests with their own time, the cut-off is computed per row in SQL by
				// subtracting the test's days, hours and minutes from the checkpoint.
				orders = orders.Where(y =>
					y.Order.OrderDate >= dateInterval &&
					(y.Order.Priority.Equals("STAT")
							? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
								? y.Order.OrderDate <= statCompare 
								: y.Order.OrderDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.StatTurnAroundTime.Days), -1 * y.Test.StatTurnAroundTime.Time.Hours), -1 * y.Test.StatTurnAroundTime.Time.Minutes)
							: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
								? y.Order.OrderDate <= routineCompare
								: y.Order.OrderDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.RoutineTurnAroundTime.Days), -1 * y.Test.RoutineTurnAroundTime.Time.Hours), -1 * y.Test.RoutineTurnAroundTime.Time.Minutes)));
			}
			else if (dto.ReferenceDate == "Collected")
			{
				// Same rule as above, measured from the collection date.
				orders = orders.Where(y =>
					y.Order.CollectionDate >= dateInterval && 
					(y.Order.Priority.Equals("STAT")
						? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
							? y.Order.CollectionDate <= statCompare 
							: y.Order.CollectionDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.StatTurnAroundTime.Days), -1 * y.Test.StatTurnAroundTime.Time.Hours), -1 * y.Test.StatTurnAroundTime.Time.Minutes)
						: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
							? y.Order.CollectionDate <= routineCompare
							: y.Order.CollectionDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.RoutineTurnAroundTime.Days), -1 * y.Test.RoutineTurnAroundTime.Time.Hours), -1 * y.Test.RoutineTurnAroundTime.Time.Minutes)));
			}
			else
			{
				// Any other ReferenceDate, null included, measures from the received date.
				orders = orders.Where(y =>
					y.Order.ReceivedDate >= dateInterval && 
					(y.Order.Priority.Equals("STAT")
						? y.Test.StatTurnAroundTime.Days == 0 && y.Test.StatTurnAroundTime.Time.Hours == 0 && y.Test.StatTurnAroundTime.Time.Minutes == 0
							? y.Order.ReceivedDate <= statCompare 
							: y.Order.ReceivedDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.StatTurnAroundTime.Days), -1 * y.Test.StatTurnAroundTime.Time.Hours), -1 * y.Test.StatTurnAroundTime.Time.Minutes)
						: y.Test.RoutineTurnAroundTime.Days == 0 && y.Test.RoutineTurnAroundTime.Time.Hours == 0 && y.Test.RoutineTurnAroundTime.Time.Minutes == 0
							? y.Order.ReceivedDate <= routineCompare
							: y.Order.ReceivedDate <= DbFunctions.AddMinutes(DbFunctions.AddHours(DbFunctions.AddDays(toCompare, -1 * y.Test.RoutineTurnAroundTime.Days), -1 * y.Test.RoutineTurnAroundTime.Time.Hours), -1 * y.Test.RoutineTurnAroundTime.Time.Minutes)));
			}

			
			// ReleasedDate is copied as stored, since these tests are not yet released; rows come
			// newest Id first.
			return orders.Select(x => new ResultTATViolationHistoryDTO
			{
				Id = x.Id,
				OrderDate = x.Order.OrderDate,
				ReceivedDate = x.Order.ReceivedDate,
				CollectionDate = x.Order.CollectionDate,
				ReleasedDate = x.ReleasedDate,
				OrderId = x.OrderId,
				ReferenceDate = dto.ReferenceDate
			}).OrderByDescending(t => t.Id);
		}
	}
}
