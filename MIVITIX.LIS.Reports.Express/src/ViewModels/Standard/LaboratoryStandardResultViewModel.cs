/*
 * Holds the client, patient and order details for a standard lab report, with its results in two
 * sequences of StandardResultViewModel, one for normal and one for abnormal results.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Standard
{
    public class LaboratoryStandardResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }

        public IEnumerable<StandardResultViewModel> NormalResult { get; set; }
        public IEnumerable<StandardResultViewModel> AbnormalResult { get; set; }
    }
}
