/*
 * Describes one line of a phlebotomist draw list: the collector, the requisition and collection
 * date, the patient's contact and demographic details, the physician and client, and one test on
 * the order. Every value is a plain settable property with no logic. Dates such as the collection
 * and birth date are held as text, not as date types.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class PhlebotomistDrawlistViewModel
    {
        public int PhlebotomistId { get; set; }

        public string PhlebotomistName { get; set; }

        public string RequisitionType { get; set; }
        
        public string CollectionDate { get; set; }
        
        public string RequisitionCode { get; set; }
        
        public string PatientName { get; set; }
        
        public string PatientAddress { get; set; }
        
        public string PatientCityStateZipCode { get; set; }
        
        public string PatientCode { get; set; }
        
        public string PatientPhone { get; set; }
        
        public string PatientMobile { get; set; }
        
        public string Physician { get; set; }
        
        public string ClientCode { get; set; }
        
        public string ClientName { get; set; }
        
        public int OrderId { get; set; }

        public int TestId { get; set; }

        public string TestName { get; set; }

        public string TestCode { get; set; }

        /// <summary>
        /// An integer position for the test within the line's data; nothing in this class sorts by
        /// it.
        /// </summary>
        public int TestOrder { get; set; }

        public string Alert { get; set; }

        public string Comment { get; set; }
        
        public string PatientGender { get; set; }
        
        public string PatientBirthDate { get; set; }
    }
}
