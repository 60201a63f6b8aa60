/*
 * Holds the data for one extra copy of results: where it goes, how it is sent, its status and
 * which tests it covers.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using System.Collections.Generic;
namespace LIS.Express.Controls.ExpressAdditionalCopies.ViewModels
{
    public class AdditionalCopyVM : LISDTO
    {
        /// <summary>
        /// Null when no destination is set.
        /// </summary>
        public int? DestinationId { get; set; }
        public string DestinationName { get; set; }
        public DestinationType? DestinationType { get; set; }
        public string EmailFax { get; set; }
        public string Attention { get; set; }
        public string Comments { get; set; }
        public AdditionalCopyStatus Status { get; set; }
        /// <summary>
        /// SelectedTests, SelectedTestsId and SelectedTestsNames are independent properties, and
        /// nothing here keeps them in step, so callers that change one must update the others.
        /// </summary>
        public List<TreeTestInfo> SelectedTests { get; set; }
        public List<int> SelectedTestsId { get; set; }
        public string SelectedTestsNames { get; set; }
        public bool SelectAutomaticallyAllTests { get; set; }
        public bool IncludeLabResultsDocuments { get; set; }
    }
}
