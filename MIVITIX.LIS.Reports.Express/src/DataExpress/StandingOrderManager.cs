/*
 * Converts standing orders into SOViewModel rows once, in the constructor, taking client and
 * patient from ClientInfoManager and PatientInfoManager and schedule values from extension
 * methods. The rows are materialised into a list, so both readers see the same data: List returns
 * them flat, and ListByGroup merges them per client, patient and schedule.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Log;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class StandingOrderManager
    {
        private IList<SOViewModel> _viewModels;

        public StandingOrderManager(IEnumerable<StandingOrder> items)
        {
            _viewModels = items
                .Select(c => new SOViewModel
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    TestName = c.TestName(),
                    SchedulerDisplayFrecuency = c.SchedulerDisplayFrecuency(),
                    SchedulerStartDate = c.SchedulerStartDate(),
                    SchedulerStarDateTime = c.Schedule?.StartDate,
                    SchedulerEndDate = c.SchedulerEndDate(),
                    SchedulerEndDateTime = c.Schedule?.EndDate,
                    SchedulerFrecuencyType = c.SchedulerFrecuencyType()

                }).ToList();
        }

        public IList ListByGroup()
        {
            // Rows with equal client code, patient Id, start date, frequency type, display
            // frequency and end date become one row. For example, tests "CBC" and "BMP" on the
            // same schedule give TestName "CBC BMP". Client and Patient come from the group's
            // first row. SchedulerStarDateTime and SchedulerEndDateTime are left unset here.
            return _viewModels.GroupBy(c => new {
                c.Client.Code,
                c.Patient.Id,
                c.SchedulerStartDate,
                c.SchedulerFrecuencyType,
                c.SchedulerDisplayFrecuency,
                c.SchedulerEndDate
            }).Select(c => new SOViewModel {
                Client = c.First().Client,Patient =  c.First().Patient,
                SchedulerStartDate = c.Key.SchedulerStartDate,
                SchedulerFrecuencyType = c.Key.SchedulerFrecuencyType,
                SchedulerDisplayFrecuency = c.Key.SchedulerDisplayFrecuency,
                SchedulerEndDate = c.Key.SchedulerEndDate,
                TestName = string.Join(" ",c.Select(ca => ca.TestName).ToArray())
            }).ToList();            
        }

        public IList List()
        {
            // Returns the stored list itself, not a copy, so changes made by a caller show up in
            // later calls.
            return (IList)_viewModels;
        }
    }
}
