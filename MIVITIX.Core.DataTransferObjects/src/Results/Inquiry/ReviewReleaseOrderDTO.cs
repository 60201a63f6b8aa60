/*
 * Extends an inquiry order with the cases involved in its release.
 */
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Inquiry
{
    public class ReviewReleaseOrderDTO : OrderDTO
    {
        public ReviewReleaseOrderDTO()
        {
            Cases = new List<CaseReleaseDTO>();
        }

        public List<CaseReleaseDTO> Cases { get; set; }

        /// <summary>
        /// Hides OrderDTO.IsLoaded with a separate value, so code holding an OrderDTO reference
        /// reads the base flag, not this one.
        /// </summary>
        public new bool IsLoaded { get; set; }

        /// <summary>
        /// True when any case is on hold and false for an empty list. Cases must not be null when
        /// this is read.
        /// </summary>
        public Boolean IsOnHoldResult { get { return Cases.Any(x => x.IsOnHoldResult); } }
    }
}
