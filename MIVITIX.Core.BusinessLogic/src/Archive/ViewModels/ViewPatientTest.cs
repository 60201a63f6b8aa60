/*
 * Pairs a patient id with a test id, with no behaviour of its own.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.", false)]
    public class ViewPatientTest
    {
        public int PatientId { get; set; }

        public int TestId { get; set; }
    }
}
