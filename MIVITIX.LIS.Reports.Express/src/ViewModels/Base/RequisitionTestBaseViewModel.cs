using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    /// <summary>
    /// Plain data holder with a record Id, a separate TestId, test code and name, and specimen type
    /// name and requirement comment text.
    /// </summary>
    public class RequisitionTestBaseViewModel
    {
        #region Public Properties

        public int Id { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string SpecimenTypeName { get; set; }
        public string SpecimentRequerimentComment { get; set; }

        #endregion Public Properties
    }
}
