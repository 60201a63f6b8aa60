
/*
 * Holds one order log row as display-ready text. Client, patient, collection and order dates,
 * tests, comment, status and cancellation reason are all strings, so any formatting happens before
 * values are assigned. The empty constructor sets nothing, leaving every property null until it is
 * filled.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Log
{
    public class OrderLogViewModel
    {
        public OrderLogViewModel()
        {

        }
        public int Id { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string CollectionDate { get; set; }
        public string OrderDate { get; set; }
        public string CodeValue { get; set; }
        public string PatientFullName { get; set; }
        public string PatientCode { get; set; }
        public string PatientDob { get; set; }
        public string PatientRoomAndBed { get; set; }
        public string UnitName { get; set; }
        public string RootTestsDisplay { get; set; }
        public string ReportComment { get; set; }
        public string StatusValue { get; set; }
        public string CancellationReason { get; set; }
    }
}
