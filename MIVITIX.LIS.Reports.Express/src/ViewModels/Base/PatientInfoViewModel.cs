/*
 * Plain data holder for patient details. Only Id is numeric, and the birth date is kept as text.
 * Combined fields such as FullAddress and RoomAndBed sit beside their parts and are not derived
 * from them here.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class PatientInfoViewModel
    {
        #region Public Properties
        public int Id { get; set; }
        public string FullName { get; set; }
        public string Code { get; set; }
        public string BirtDate { get; set; }
        public string Phone { get; set; }
        public string Movil { get; set; }
        public string UnitName { get; set; }
        public string RoomName { get; set; }
        public string RoomAndBed { get; set; }
        public string Gender { get; set; }
        public string FullAddress { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Bed { get; set; }




        #endregion Public Properties
    }
}
