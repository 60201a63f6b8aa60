/*
 * Carries a medication's code and name, displayed as "[Code] ... Name" with three dots between.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelMedicationDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string DisplayEntry => $"[{this.Code}] ... {this.Name}";
    }
}
