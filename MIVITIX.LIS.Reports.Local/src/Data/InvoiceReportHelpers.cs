/*
 * Holds invoice report helpers: extension methods producing ViewInvoice lists from billed entities
 * or invoice data, a position table for billable types, and a mapping from a date's age to a level
 * from 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class InvoiceReportHelpers
    {
        /// <summary>
        /// Topography and ICD10 share position 3, so position alone does not tell them apart.
        /// </summary>
        private static readonly Dictionary<BillableType, int> _billablesPosition = new Dictionary<BillableType, int> {
            {BillableType.Individual, 1}, {BillableType.Panel, 2}, {BillableType.Calculation, 4},
            {BillableType.Summary, 5}, {BillableType.Topography, 3}, {BillableType.ICD10 ,3 },
            {BillableType.Custom, 6}
        };
        public static IEnumerable<ViewInvoice> GetViewInvoiceOrdered(this IEnumerable<BilledEntity> items)
        {
            var result = new List<ViewInvoice>();
            // A List input is reused as is; any other sequence is copied once into a new list.
            var lst = items is List<BilledEntity> ? (List<BilledEntity>)items : items.ToList();
            foreach (var item in lst)
            {
            }

            return result;
        }
        public static IEnumerable<ViewInvoice> GetViewInvoiceOrdered(this IEnumerable<InvoiceData> items)
        {
            var result = new List<ViewInvoice>();
            foreach (var item in items)
            {
            }

            return result;
        }
        /// <summary>
        /// Ranges are tested in the order B, C, D, A, so a shared boundary goes to the earlier
        /// test: Today minus 30 days at midnight gives 3, not 2, and Today minus 100 days gives 5.
        /// </summary>
        public static int GetLevelLetter(DateTime date)
        {
            if (date >= DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0)) &&
               date <= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)))
            {
                return 3; // B 
            }
            if (date >= DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0)) &&
                date <= DateTime.Today.Subtract(new TimeSpan(61, 0, 0, 0)).Add(new TimeSpan(0, 23, 59, 59)))
            {
                return 4; // C 
            }
            if (date >= new DateTime(1800, 01, 01) &&
                date <= DateTime.Today.Subtract(new TimeSpan(91, 0, 0, 0)).Add(new TimeSpan(0, 23, 59, 59)))
            {
                return 5; // D 
            }
            // The upper bound is yesterday at midnight, so later times yesterday, today, future
            // dates and dates before 1800 return 1.
            if (date >= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)) &&
                date <= DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0)))
            {
                return 2; // A 
            }


            return 1; // No Level
        }
    }
}
