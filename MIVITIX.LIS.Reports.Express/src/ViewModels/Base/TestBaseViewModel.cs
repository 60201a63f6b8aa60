using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    /// <summary>
    /// Plain data holder for a test's identity, code, full and short names, and an integer sort
    /// value.
    /// </summary>
    public class TestBaseViewModel
    {
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string TestShortName { get; set; }
        public int TestSort { get; set; }
    }
}
