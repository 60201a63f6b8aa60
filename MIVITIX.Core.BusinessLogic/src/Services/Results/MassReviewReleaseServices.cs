/*
 * Answers the order and result queries behind a mass review and release screen: order ids for a
 * patient and test, an order-history filter, result statuses, extra order details, and the full
 * order list with its count. Every method reads through the single unit of work created in the
 * constructor. Most methods return deferred queries or lazy sequences, so the database is hit only
 * when the caller enumerates them, and that must happen before Dispose releases the unit of work.
 */
#region Using

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Extensions;

#endregion

namespace MIVITIX.Core.BusinessLogic.Services.Results;

public class MassReviewReleaseServices : IMassReviewReleaseServices, MIVITIX.Core.BusinessLogic.Interfaces.ISearchOperationService<ReviewReleaseOrderDTO>
{
        /// <summary>
        /// Shared by every query method and released only through Dispose.
        /// </summary>
        protected readonly IUnitOfWork _context;

        public MassReviewReleaseServices(string connectionString, SqlConfiguration configuration)
        {
                this._context = new EfUnitOfWork(connectionString);
        }

        public void Dispose() => this._context?.Dispose();

        #region Interfaces

        /// <summary>
        /// A default (zero) timeSpan means no date limit; otherwise, with a seven-day span, only
        /// orders dated on or after midnight today minus seven days are kept.
        /// </summary>
        public IEnumerable<int> GetOrderIdBy(int patientId, int testId, TimeSpan timeSpan = new TimeSpan())
        {
                var query = _context.GetRepository<Order>().GetAll(true).Where(x => x.PatientId == patientId).Where(x => x.Tests.Any(t => t.TestId == testId));

                if (timeSpan != default(TimeSpan))
                {
                        // DateTime.Today has no time part, so the window starts at midnight rather
                        // than at the current time.
                        var minDate = DateTime.Today - timeSpan;

                        query = query.Where(x => x.OrderDate >= minDate);
                }

                return query.Select(x => x.Id);
        }

        /// <summary>
        /// The returned lambda closes over the unexecuted query, so the patient's order ids are
        /// read only when the filter is applied and run. Both branches return the same lambda; a
        /// zero timeSpan only skips the date condition.
        /// </summary>
        public Expression<Func<ReviewReleaseOrderDTO, bool>> GetOrderHistoryFilter(int patientId, TimeSpan timeSpan)
        {
                var query = _context.GetRepository<M2MOrderTest>().GetAll(true).Where(x => x.Order.PatientId == patientId);

                if (timeSpan == default(TimeSpan))
                {
                        return x => query.Select(o => o.OrderId).Contains(x.Id);
                }
                else
                {
                        var minDate = DateTime.Today - timeSpan;

                        query = query.Where(x => x.Order.OrderDate >= minDate);
                }

                return x => query.Select(o => o.OrderId).Contains(x.Id);
        }

        /// <summary>
        /// Ids are looked up in groups of up to 1000, so 2500 ids give three queries whose results
        /// are concatenated. SelectMany is lazy, so each group's query runs only as the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<OrderResultStatusDTO> GetResultStatus(IEnumerable<int> resultIds) =>
                resultIds.Split(1000).SelectMany(chunk =>
                        _context.GetRepository<M2MOrderTest>().GetAll(true)
                                .Where(x => chunk.Contains(x.Id))
                                .Select(t => new OrderResultStatusDTO
                                {
                                        Id = t.Id,
                                        ReleasedDate = t.ReleasedDate,
                                        ReviewedDate = t.ReviewedDate,
                                        Status = t.Status
                                })
                );

        /// <summary>
        /// Unlike GetResultStatus, the ids are not split into groups, so the whole collection goes
        /// into one Contains condition.
        /// </summary>
        public IQueryable<ReviewReleaseOrderDTO> LoadOrderXtraInfo(IEnumerable<int> orderIds) =>
                _context.GetRepository<Order>().GetAll(false)
                        .Where(t => orderIds.Contains(t.Id))
                        .Select(t => new ReviewReleaseOrderDTO
                        {
                                Id = t.Id,
                                PatientCode = t.Patient.Code,
                                Comments = t.ReportComment,
                                Cases = t.Cases.Select(c => new CaseReleaseDTO { Code = c.Code, HoldResult = c.HoldResult }).ToList()
                        });

        /// <summary>
        /// Projects the order view without filtering, leaving filtering, sorting and paging to the
        /// caller's query.
        /// </summary>
        public IQueryable<ReviewReleaseOrderDTO> GetAll() =>
                _context.GetRepository<vwOrders>().GetAll(false)
                        .Select(t => new ReviewReleaseOrderDTO
                        {
                                Id = t.Id,
                                Code = t.Code,
                                Client = t.Client,
                                Unit = t.Unit,
                                LastName = t.PatientLastName,
                                FirstName = t.PatientFirstName,
                                BirthDate = t.PatientBirthDate,
                                OrderDate = t.OrderDate,
                                Status = t.Status,
                                CollectionDate = t.CollectionDate,
                                Tests = t.TestNames
                        });

        /// <summary>
        /// Counts every row of the view and ignores any filter a caller has put on GetAll.
        /// </summary>
        public int TotalRows() => _context.GetRepository<vwOrders>().GetAll(false).Count();

        #endregion
}
