/*
 * Orders medical necessity status strings by the fixed rank from GetIndex, so an ascending sort
 * puts unknown statuses first and "Not Needed" last.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class MedicalNecessityStatusComparer : IComparer<string>
    {
       
        public int Compare(string x, string y)
        {
            var xIndex = GetIndex(x);

            var yIndex = GetIndex(y);

            return xIndex.CompareTo(yIndex);
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so null, an empty string or any unlisted text all
        /// get 0 and compare as equal.
        /// </summary>
        public static int GetIndex(string value)
        {
            switch (value) 
            {
                case "Not Needed":
                    return 5;
                case "Ok":
                    return 4;
                case "Missing Diagnosis":
                    return 3;
                case "CPT Codes Not Found":
                    return 2;
                case "P.B. Rules Not Matched, CPT Codes Not Found":
                    return 1;
                default:
                    return 0;
            }
        }

    }
}
