/*
 * Two plain view models for send-out reporting, each naming a test and its reference lab.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.SendOut
{
    public class SendOutViewModel
    {


        /// <summary>
        /// The only patient data here; TestRefLabViewModel has none and no reference code.
        /// </summary>
        public PatientInfoViewModel Patient { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string ReferenceLab { get; set; }
        public string ReferenceCode { get; set; }

    }



    public class TestRefLabViewModel
    {






        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string ReferenceLab { get; set; }
    }
}
