/*
 * Carries a parent client id, its child client ids and an optional start and end date, with no
 * behavior of its own.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class ConsolidateDataViewModel
    {
        public int ParentClientId { get; set; }
        public IEnumerable<int> ChildclientIds { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
