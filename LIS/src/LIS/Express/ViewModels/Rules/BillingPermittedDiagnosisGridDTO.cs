/*
 * Holds the grid-row fields of a permitted-diagnosis rule, without the bill type, payer, client
 * and diagnosis lists the details model carries.
 */
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Rules {
    public class BillingPermittedDiagnosisGridDTO : MIVITIX.Core.DataTransferObjects.LISDTO {
        #region Properties

        public string Name { get; set; }
        public Gender Gender { get; set; }
        public string Comments { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCodeName { get; set; }

        #endregion
    }
}
