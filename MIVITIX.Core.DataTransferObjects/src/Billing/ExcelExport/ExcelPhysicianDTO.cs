/*
 * Carries a physician's first and last names and joins them as "Last, First"; a null part becomes
 * empty.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelPhysicianDTO : LISDTO
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName { get { return this.LastName + ", " + this.FirstName; } }
    }
}
