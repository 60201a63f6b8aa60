/*
 * Pairs two order codes with a list of test strings; the constructor starts DistinctTests empty so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class OrderMicrobiologyDistinctResultDTO
    {
        public OrderMicrobiologyDistinctResultDTO()
        {
            DistinctTests = new List<string>();
        }
        public string OrderCode1 { get; set; }
        public string OrderCode2 { get; set; }
        public List<string> DistinctTests { get; set; }
    }
}
