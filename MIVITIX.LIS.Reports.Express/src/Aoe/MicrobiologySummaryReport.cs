/*
 * Builds, once at construction, one summary row for each organism test in a set of orders that is
 * not cancelled, then hands out copies filtered by client. Unlike the culture count, it neither
 * groups nor filters on the micro flag, so tests with a null or empty flag still get a row. Each
 * row carries patient details, client id, flag, test, release date and a collection date.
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
    internal class MicrobiologySummaryReport
    {
        private readonly IList<ViewModel.MicrobiologySummaryViewModel> AllOrderTestMicroFlag;

        public MicrobiologySummaryReport(IEnumerable<Order> orderList)
        {
            // PatientInfoManager.Get runs once per test row, so an order with three organism tests
            // is looked up three times; CollectedDate falls back to OrderDate when CollectionDate
            // is null.
            AllOrderTestMicroFlag = orderList
                                .SelectMany(o=>o.Tests)
                                .Where(fit=>!fit.Cancelled)
                                .Where(fit=>fit.Test.Type == TestType.Organism)
                                .Select(gt => new ViewModel.MicrobiologySummaryViewModel
                                {
                                    Patient = DataExpress.PatientInfoManager.Get(gt.Order),
                                    ClientId = gt.Order.PatientClientId,
                                    CollectedDate = gt.Order.CollectionDate ?? gt.Order.OrderDate,
                                    Flag = gt.MicroFlag,
                                    ReportedDate = gt.Order.ReleasedDate,
                                    TestId = gt.TestId,
                                    TestName = gt.Test.ShortName
                                })
                                .ToList();
        }

        /// <summary>
        /// Returns a new list on each call, so changing its membership leaves the cached rows
        /// alone; an unknown id gives an empty list.
        /// </summary>
        public System.Collections.IList FilterSummariesByClient(int id)
        {
            return AllOrderTestMicroFlag.Where(x => x.ClientId == id).ToList();
        }

        /// <summary>
        /// Same filter as FilterSummariesByClient, typed as the summary view model list.
        /// </summary>
        public IList<ViewModel.MicrobiologySummaryViewModel> SelectSummariesByClient(int id)
        {
            return AllOrderTestMicroFlag.Where(x => x.ClientId == id).ToList();
        }
    }
}
