using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.ExpressBackWithHistory.HistoryModels
{
    /// <summary>
    /// One row per patient the current employee touched in the last twelve hours, as RequisitionHistoryModel
    /// and OrderHistoryModel do for requisitions and orders; Id and DateTime come from BaseHistory.
    /// </summary>
    public class PatientHistoryModel : BaseHistory
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string Client { get; set; }

        /// <summary>Patients from the current employee's patient action log, newest first.</summary>
        public static Task<List<PatientHistoryModel>> MyLastPatients()
        {
            return Task.Run(() =>
            {
                var time = DateTime.Now - TimeSpan.FromHours(12);
                var rows = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientActionLogService>()
                    .GetAll().Where(x => x.DateTime > time && x.EmployeeId == UserAuthenticator.CurrentUserId)
                    .Include(x => x.Patient)
                    .Select(x => new { x.PatientId, x.Patient.LastName, x.Patient.FirstName, x.Patient.BirthDate, Client = x.Patient.Client.Name, x.DateTime })
                    .OrderByDescending(x => x.DateTime).Take(100).ToList();
                return Distinct(rows.Select(x => new PatientHistoryModel { Id = x.PatientId, LastName = x.LastName, FirstName = x.FirstName, DateOfBirth = x.BirthDate, Client = x.Client, DateTime = x.DateTime }));
            });
        }

        /// <summary>Patients of the standing orders the current employee touched in the last twelve hours, newest first.</summary>
        public static Task<IEnumerable<PatientHistoryModel>> LastPatientsFromStandingOrder()
        {
            return Task.Run(() =>
            {
                var time = DateTime.Now - TimeSpan.FromHours(12);
                var rows = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderActionLogService>()
                    .GetAll().Where(x => x.DateTime > time && x.EmployeeId == UserAuthenticator.CurrentUserId)
                    .Select(x => new { x.StandingOrder.PatientId, x.StandingOrder.Patient.LastName, x.StandingOrder.Patient.FirstName, x.StandingOrder.Patient.BirthDate, Client = x.StandingOrder.Patient.Client.Name, x.DateTime })
                    .OrderByDescending(x => x.DateTime).Take(100).ToList();
                return (IEnumerable<PatientHistoryModel>)Distinct(rows.Select(x => new PatientHistoryModel { Id = x.PatientId, LastName = x.LastName, FirstName = x.FirstName, DateOfBirth = x.BirthDate, Client = x.Client, DateTime = x.DateTime }));
            });
        }

        // Rows come newest first: the first row of each patient is its latest.
        private static List<PatientHistoryModel> Distinct(IEnumerable<PatientHistoryModel> rows)
        {
            return rows.GroupBy(x => x.Id).Select(g => g.First()).ToList();
        }
    }
}
