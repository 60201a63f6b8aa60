/*
 * Plain argument holder, not an attribute, listing ids of tests, fees, organisms, sensitivities
 * and procedures, plus a travel fee flag; organism pairs allow a null second id, procedure pairs
 * do not.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Shared.Attributes
{
    public class IncludedInInvoiceArgs
    {
        public ICollection<int> TestIds { get; set; }
        public ICollection<int> AdditionalFeeIds { get; set; }
        public ICollection<Tuple<int, int?>> OrganismIds { get; set; }
        public ICollection<Tuple<int, int?>> OrganismSensitivityIds { get; set; }
        public ICollection<Tuple<int, int>> ProcedureIds { get; set; }
        public bool TravelFee { get; set; }
    }
}
