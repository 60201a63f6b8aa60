/*
 * Code-and-name row shape that AutoMapper fills from an adjustment group code record.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    public class AdjustmentGroupCodeGlassDTO : LISDTO
    {
        public AdjustmentGroupCodeGlassDTO() { }

        public string Code { get; set; }
        public string Name { get; set; }
    }
}
