/*
 * Holds one pathology result's comment and title with its report id, sort position and order id as
 * plain settable properties.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class PathologyResultViewModel
    {
        public string ResultComment { get; set; }
        public string ResultTitle { get; set; }
        public int ReportId { get; set; }
        public int Sort { get; set; }
        public int OrderId { get; set; }
    }
}
