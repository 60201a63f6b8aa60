/*
 * Holds up to four earlier collection dates and results for one order and test short name, as
 * numbered string pairs where each date goes with the result of the same number.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class PreviousPositiveResults
    {
        public int OrderId { get; set; }
        public string TestShortName { get; set; }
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
