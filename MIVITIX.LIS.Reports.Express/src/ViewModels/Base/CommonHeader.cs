/*
 * Groups the client, patient and order view models into one header object; each reference stays
 * null until assigned.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class CommonHeader
    {
        public CommonHeader()
        {
        }

        public ClientInfoViewModel Client { get; set; }

        public PatientInfoViewModel Patient { get; set; }

        public OrderInfoViewModel Order { get; set; }
    }
}
