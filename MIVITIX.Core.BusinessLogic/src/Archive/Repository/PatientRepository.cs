/*
 * Blocks a set of patients. It adds one internal comment per patient, all sharing one timestamp,
 * text and employee, then sets Blocked on all of them in a single bulk update and commits once at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{

    public static class PatientRepository
    {

        [Obsolete("This wont be used anymore.")]
        public static void BlockPatients(IEnumerable<int> patientIds, string comment, int? userId, IUnitOfWork context)
        {
            // One timestamp is taken, so every comment in the batch gets the same Date.
            var date = DateTime.Now;
            foreach (var patientId in patientIds)
            {
                var internalComment = context.New<PatientInternalComment>();
                context.Insert(internalComment);
                internalComment.PatientId = patientId;
                internalComment.Date = date;
                internalComment.Text = comment;
                internalComment.EmployeeId = userId;
            }
            // patientIds is enumerated a second time here, so it must yield the same ids on each
            // pass.
            context.Update<Patient>(f => patientIds.Contains(f.Id), t => new Patient {Blocked = true});
            context.Commit(true);
        }
    }
}
