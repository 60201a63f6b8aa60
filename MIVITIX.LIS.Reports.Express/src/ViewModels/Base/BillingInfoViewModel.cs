/*
 * Carries one billing or insurance record as settable properties with no logic of its own; dates
 * and names stay strings, so any formatting happens before assignment.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class BillingInfoViewModel
    {
        public BillingInfoViewModel()
        {
        }

        public string BillTo { get; set; }

        public string BillType { get; set; }

        public string PayerCode { get; set; }

        public string Payer { get; set; }

        public string PayerAddress { get; set; }

        public string InsuranceId { get; set; }

        public string InsuranceGroupId { get; set; }

        public string InsuredBirthDate { get; set; }

        public string InsuredName { get; set; }

        public string InsuredAddress { get; set; }

        public string InsuredRelationShip { get; set; }

        /// <summary>
        /// The three int fields default to zero when left unset.
        /// </summary>
        public int Sort { get; set; }

        public int OwnerId { get; set; }

        public int LabId { get; set; }
    }
}
