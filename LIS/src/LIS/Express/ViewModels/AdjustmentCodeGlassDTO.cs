/*
 * Code-and-description row shape that AutoMapper fills from an adjustment code record.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    public class AdjustmentCodeGlassDTO : LISDTO
    {
        public AdjustmentCodeGlassDTO() { }

        public string Code { get; set; }
        public string Description { get; set; }
    }
}
