/*
 * Carries, as plain settable properties with no logic, the client, patient, test identity, sort
 * value, result entries, confidentiality flag and info comment for a single test.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    using System.Collections.Generic;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;

    public class CummulativeResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }

        public PatientInfoViewModel Patient { get; set; }

        public int TestId { get; set; }

        public string TestName { get; set; }

        public int Sort { get; set; }

        public IEnumerable<CummulativeTestResultViewModel> TestResults { get; set; }

        public bool IsConfidentialTest { get; set; }

        public string InfoComment { get; set; }
    }
}
