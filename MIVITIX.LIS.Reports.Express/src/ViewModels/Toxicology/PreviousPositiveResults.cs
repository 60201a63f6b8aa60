/*
 * Carries one test's earlier results for an order as up to four fixed date and result pairs, all
 * held as display strings.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class PreviousPositiveResults
    {
        public PreviousPositiveResults()
        {
        }

        public int OrderId { get; set; }
        public string TestShortName { get; set; }

        /// <summary>
        /// The constructor sets nothing, so any slot left unassigned stays null.
        /// </summary>
        public string PreviousCollectionDate1 { get; set; }
        public string PreviousResult1 { get; set; }

        public string PreviousCollectionDate2 { get; set; }
        public string PreviousResult2 { get; set; }

        public string PreviousCollectionDate3 { get; set; }
        public string PreviousResult3 { get; set; }

        public string PreviousCollectionDate4 { get; set; }
        public string PreviousResult4 { get; set; }
    }
}
