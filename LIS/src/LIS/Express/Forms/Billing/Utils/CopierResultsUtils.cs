using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;

namespace LIS.Express.Forms.Billing.Utils
{
    /// <summary>
    /// Turns per-item comparison results into summary entries keyed by item id, so the results form
    /// can count them once all items are processed.
    /// </summary>
    public static class CopierResultsUtils
    {
        /// <summary>
        /// Added comparision result to common dictionary to proviede quick and easy report once all is done
        /// </summary>
        /// <param name="_dictionary">dictionary with all results</param>
        /// <param name="_key">uniq key for results</param>
        /// <param name="_value">comaprision result</param>
        /// <returns>dictionary with all results</returns>
        public static Dictionary<int, SummaryResult> AddToConflictDictionary(Dictionary<int, SummaryResult> _dictionary, int _key, ComparisonResult _value)
        {
            SummaryResult _conflict = ConvertFromComparisonResultToConflictResult(_value);
            // First result for a key wins; a later result for the same key is dropped, not
            // overwritten, so each item is counted once.
            if (!_dictionary.ContainsKey(_key))
            {
                _dictionary.Add(_key, _conflict);
            }

            return _dictionary;
        }

        private static SummaryResult ConvertFromComparisonResultToConflictResult(ComparisonResult _value)
        {
            // Any comparison value other than Equals, Contained or Contains maps to None, which
            // the results form neither counts nor lists as a conflict.
            switch (_value)
            {
                case ComparisonResult.Equal:
                    return SummaryResult.Equals;
                case ComparisonResult.Contained:
                    return SummaryResult.Contained;
                case ComparisonResult.Contains:
                    return SummaryResult.Contains;
                default:
                    return SummaryResult.None;
            }
        }
    }
}
