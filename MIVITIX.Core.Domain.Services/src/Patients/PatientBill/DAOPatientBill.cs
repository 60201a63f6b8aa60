/*
 * Keeps one per-day billing mark for each patient of a client, with a flag saying whether that day
 * has been billed. CreatePatientBill inserts a row for each incoming day unless that client
 * already has a billed row for the patient on that day. It then deletes the unbilled rows for the
 * listed patients in the month of the first item, and commits with BulkCommit. GetPatientBill
 * reads the unbilled rows in a date range and adds patient and client details. UpdatePatientBill
 * sets the billed flag on every row in a range and commits the same way.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Patients.PatientBill
{
    public class DAOPatientBill : DAO<MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill>, IDAOPatientBill
    {
        public DAOPatientBill(EfUnitOfWork context)
            : base(context)
        { }
        public DAOPatientBill(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        { }

        public void CreatePatientBill(IList<PatientBillDTO> list)
        {
            
            // First() throws on an empty list. The client id comes from the first item only, so
            // the billed-row check below uses it for every DTO, while new rows take each DTO's own
            // ClientId.
            var clientId = list.First().ClientId;

            foreach (var patientBillDto in list)
            {
                // TruncateTime compares whole days, so a row at 10:30 matches a DTO at 18:00 on
                // the same day. If a billed row is found, that day is left untouched.
                var res = GetAll().FirstOrDefault(x => x.ClientId == clientId 
                                                   && x.PatientId == patientBillDto.PatientId 
                                                   && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(patientBillDto.Date)
                                                   && x.Billed);

                if(res == null)
                { 
                // This lookup has no client filter, so it can remove an unbilled row belonging to
                // another client for the same patient and day.
                var deleteRecord = GetAll().FirstOrDefault(x => x.PatientId == patientBillDto.PatientId
                                                        && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(patientBillDto.Date)
                                                        && !x.Billed);
                if (deleteRecord != null)
                {
                    _context.Delete(deleteRecord);
                }

                var newRecord = new MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill
                {
                    PatientId = patientBillDto.PatientId,
                    ClientId = patientBillDto.ClientId,
                    Date = patientBillDto.Date,
                    Billed = patientBillDto.Billed,
                    Active = patientBillDto.Active,
                    CreationDate = patientBillDto.CreationDate
                };

                _context.Insert(newRecord);
                }

            }

            // Year and month come from the first item only. If that item falls in month 3, only
            // month-3 unbilled rows are deleted, even when other items fall in other months.
            var year = list.First().Date.Year;
            var month = list.First().Date.Month;

            // Contains over this list is sent to the database as an IN list of patient ids.
            List<int> patientIds = list.Select(x => x.PatientId).Distinct().ToList();
            // ToList loads the matching rows before the loop, so the delete loop does not run
            // while the query is still reading.
            var delete = GetAll()
                                .Where(x => x.ClientId == clientId && patientIds.Contains(x.PatientId) 
                                    && x.Billed==false && x.Date.Year==year && x.Date.Month==month)
                                .ToList();

            foreach (var item in delete)
            {
                _context.Delete(item);
            }

            _context.BulkCommit();
        }

        public IQueryable<PatientBillDTO> GetPatientBill(int clientId, DateTime startDate, DateTime endDate)
        {
            // Both bounds are inclusive and compare the full time. An endDate at midnight leaves
            // out rows later on that same day.
            IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill> list = GetAll().Where(x => x.ClientId == clientId
                                                                      && x.Date >= startDate
                                                                      && x.Date <= endDate
                                                                      && x.Billed == false);
            return Projection()(list);
        }
        /// <summary>
        /// Fills patient name and birth date through the Patient navigation, and the per-diem rate
        /// through the Client navigation, as part of the same query.
        /// </summary>
        public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill>, IQueryable<PatientBillDTO>> Projection()
       => t => t.Select(l => new PatientBillDTO
       { 
           PatientId = l.PatientId,
           PatientLastName = l.Patient.LastName,
           PatientFirstName = l.Patient.FirstName,
           PatientDob = l.Patient.BirthDate,
           ClientId = l.ClientId,
           ClientPerRate = l.Client.PerDiemRate,

           Date = l.Date,
           Billed = l.Billed,
           Active = l.Active,
           CreationDate = l.CreationDate
       });



        /// <summary>
        /// Sets the flag on every matching row whatever its current value, with inclusive bounds.
        /// Passing false marks days as unbilled again.
        /// </summary>
        public void UpdatePatientBill(int clientId, IList<int> patientIds, DateTime starDate, DateTime endDate, bool billed)
        {
            IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill> list = GetAll()
                                                      .Where(x => x.ClientId == clientId && patientIds.Contains(x.PatientId)
                                                              && x.Date >= starDate && x.Date <= endDate);
           // ToList loads the rows, each one is changed and marked for update, and the single
           // BulkCommit below saves them together.
           list.ToList().ForEach(x =>
            {
                x.Billed = billed;
                _context.Update(x);
            });


            _context.BulkCommit();

        }


    }
}
