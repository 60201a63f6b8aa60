/*
 * Holds one row per test with its name, positive and negative counts and a client id. The counts
 * start at 0, and nothing here checks their sign.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
    public class EpidemiologyCultureTypeViewModel
    {
        #region Propiedades

        public int TestId { get; set; }
        public string TestName { get; set; }
        public int PositiveQuantity { get; set; }
        public int NegativeQuantity { get; set; }
        public int ClientId { get; set; }

        #endregion
    }
}
