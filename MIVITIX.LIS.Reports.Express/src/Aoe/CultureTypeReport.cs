/*
 * Builds, once at construction, a count of positive and negative culture results for each patient
 * client and organism test in a set of orders, then hands out copies filtered by client. The
 * constructor flattens orders into their tests and keeps only tests that are not cancelled, are of
 * organism type and have a non-empty micro flag. It then groups them by the order's client id and
 * test and counts the "+" and "-" flags in each group.
 */
using DataExpress = MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities;
using ViewModel = MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;
using System.Collections.Generic;
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace Aoe
{
    internal class CultureTypeReport
    {
        private readonly IList<ViewModel.EpidemiologyCultureTypeViewModel> AllPositiveNegativeList;

        public CultureTypeReport(IEnumerable<Order> orderList)
        {
            // Example for one client and test: flags "+", "+", "-", "?" give PositiveQuantity 2
            // and NegativeQuantity 1, and the "?" counts toward neither.
            AllPositiveNegativeList = orderList
                                .SelectMany(o=>o.Tests)
                                .Where(fit=>!fit.Cancelled)
                                .Where(fit=>fit.Test.Type == TestType.Organism && !string.IsNullOrEmpty(fit.MicroFlag))
                                .GroupBy(g => new { g.Order.PatientClientId, g.Test })
                                .Select(go => new ViewModel.EpidemiologyCultureTypeViewModel
                                {
                                    ClientId = go.Key.PatientClientId,
                                    TestId = go.Key.Test.Id,
                                    TestName = go.Key.Test.ShortName,
                                    PositiveQuantity = go.Where(x => x.MicroFlag == "+").Count(),
                                    NegativeQuantity = go.Where(x => x.MicroFlag == "-").Count()
                                }).ToList();
        }

        /// <summary>
        /// Builds a new list on each call, so adding or removing items does not change the cached
        /// counts, though the elements are the same objects; an id with no match gives an empty
        /// list.
        /// </summary>
        public System.Collections.IList FilterCultureTypesByClient(int id)
        {
            return AllPositiveNegativeList.Where(x => x.ClientId == id).ToList();
        }

        /// <summary>
        /// Same filter as FilterCultureTypesByClient, but typed for callers that need the view
        /// model rather than the non-generic IList.
        /// </summary>
        public IList<ViewModel.EpidemiologyCultureTypeViewModel> SelectCultureTypesByClient(int id)
        {
            return AllPositiveNegativeList.Where(x => x.ClientId == id).ToList();
        }

    }
}
