/*
 * Holds a client's contact and facility details as plain settable properties; the type only stores
 * values and checks none of them.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class ClientInfoViewModel
    {
        public ClientInfoViewModel()
        {
        }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        /// <summary>
        /// PerDiemRate is an int, so fractional rates cannot be stored.
        /// </summary>
        public int PerDiemRate { get; set; }

        public string Email { get; set; }

        public string FacilityType { get; set; }

        public int Id { get; set; }
    }
}
