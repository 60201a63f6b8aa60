/*
 * Holds the delinquency day limits for clients and patients, and whether on-hold transactions are
 * removed.
 */
namespace LIS.Services.Setting
{
    internal class BillingSetting
    {
        public int ClientDelinquentDays { get; set; }
        public int PatientDelinquentDays { get; set; }
        public bool RemoveTransactionOnHold { get; set; }
    }
}
