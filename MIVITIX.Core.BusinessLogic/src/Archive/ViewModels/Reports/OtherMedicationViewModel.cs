/*
 * Links an order to a medication by name, with a nullable medication id alongside the name.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class OtherMedicationViewModel
    {
        #region Properties
        
        public int OrderId { get; set; }

        public string MedicationName { get; set; }

        public int? MedId { get; set; }

        #endregion
    }
}
