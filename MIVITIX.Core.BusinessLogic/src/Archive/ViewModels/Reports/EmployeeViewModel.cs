/*
 * Plain data holder with settable properties for employee and client names, codes and address, an
 * integer requisition total and a sort value; it has no logic.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    /// <summary>
    /// Because only a message is given, any use of this class raises a build warning but not an
    /// error.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class EmployeeViewModel
    {
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public string ClientAddress { get; set; }
        public int TotalRequisitions { get; set; }
        public int Sort { get; set; }

    }
}
