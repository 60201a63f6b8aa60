/*
 * Extends Patient with a merge of a diagnosis sequence into its existing Diagnoses, adding only
 * entries not already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class PatientHelper
    {
        public static void SetDiagnosis(this Patient patient, IEnumerable<Diagnosis> diagnosis)
        {
            foreach (var d in diagnosis)
            {
                // Each added item is checked against later ones, so repeats inside the input
                // sequence are skipped as well as ones already on the patient.
                if (!patient.Diagnoses.Contains(d))
                {
                    patient.Diagnoses.Add(d);
                }
            }
        }
    }
}
