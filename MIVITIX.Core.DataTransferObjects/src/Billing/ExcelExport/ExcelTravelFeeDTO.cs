/*
 * Carries a travel fee's code and name, displayed as "[Code] .... Name" with four dots between.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelTravelFeeDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string EntryDisplay => $"[{this.Code}] .... {this.Name}";
    }
}
