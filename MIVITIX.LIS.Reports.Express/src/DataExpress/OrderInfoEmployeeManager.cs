/*
 * Builds, once at construction, a record per order of who released its results and who the lab
 * directors are. The director text comes from the single active location when exactly one exists,
 * and otherwise from the location of an employee who released a test. All orders are projected
 * eagerly by ToList, so the unit of work and each order's tests must be loadable during
 * construction. After that, Get only looks orders up in the cached list by id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class OrderInfoEmployeeManager
    {
        /// <summary>
        /// Filled once by the constructor and not changed afterwards; Get searches it.
        /// </summary>
        private List<OrderInfoEmployeeViewModel> _orders;

        public OrderInfoEmployeeManager(IEnumerable<Order> items, IUnitOfWork context)
        {
            // Computed once before the projection; it stays empty unless exactly one active
            // location exists.
            var labDirector = GetLabDirector(context);
            _orders = items.Select(c =>
            {
                // The technologist is the releasing employee of the first test that has one; with
                // no such test the name stays empty.
                var releasedTest = c.Tests.FirstOrDefault(x => x.ReleasedBy != null);
                var technologistName = releasedTest?.ReleasedBy != null
                    ? releasedTest.ReleasedBy.GetFullNamePrint()
                    : string.Empty;
                // Fallback when no single active location produced a director list: names come
                // from the releasing employee's location, and stay empty when no test was released
                // or the location has none.
                if (string.IsNullOrEmpty(labDirector))
                {
                    var location = releasedTest?.ReleasedBy?.Location;
                    var physicians = location?.LabDirectorPhysicians != null
                        ? string.Join(","+global::System.Environment.NewLine, location.LabDirectorPhysicians.Select(x => x.FullNamePrint()))
                        : string.Empty;
                    var directors = location?.LabDirectors != null
                        ? string.Join(","+global::System.Environment.NewLine, location.LabDirectors.Select(x => x.GetFullNamePrint()))
                        : string.Empty;
                    // Physicians come first, then directors, with a comma and line break between
                    // names; for example physicians A and B with director C give A, B and C on
                    // three lines, with commas after A and B.
                    labDirector = physicians + (directors.Length > 0 ? ","+global::System.Environment.NewLine : string.Empty) + directors;
                }
                return new OrderInfoEmployeeViewModel
                {
                    LaboratoryTechnologistName = technologistName,
                    LabDirector = labDirector,
                    OrderId = c.Id
                };
            }).ToList();
        }

        /// <summary>
        /// Uses the same physicians-then-directors joining as the constructor's fallback, but only
        /// when the active locations number exactly one.
        /// </summary>
        public string GetLabDirector(IUnitOfWork context)
        {
            string result = string.Empty;
            var locations = context.GetRepository<Location>();

            var geo = locations.GetActives();

            if (geo.Count() == 1)
            {
                var labLocation = geo.FirstOrDefault();
                var physicians = labLocation?.LabDirectorPhysicians != null
                    ? string.Join(","+global::System.Environment.NewLine, labLocation.LabDirectorPhysicians.Select(l => l.FullNamePrint()))
                    : string.Empty;
                var directors = labLocation?.LabDirectors != null
                    ? string.Join(","+global::System.Environment.NewLine, labLocation.LabDirectors.Select(l => l.GetFullNamePrint()))
                    : string.Empty;
                var labDirector =$"{physicians}{(directors.Length>0?","+global::System.Environment.NewLine:"")}{directors}";
                result = labDirector;
            }

            return result;
        }
        public OrderInfoEmployeeViewModel Get(int Id)
        {
            // Single throws when no cached order has this id, and also when two share it.
            return _orders.Single(e => e.OrderId == Id);
        }
    }
}
