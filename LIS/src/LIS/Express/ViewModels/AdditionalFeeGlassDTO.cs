/*
 * Code-and-name row shape that AutoMapper fills from a basic additional fee record.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    public class AdditionalFeeGlassDTO : LISDTO
    {
        public AdditionalFeeGlassDTO() { }

        public string Code { get; set; }
        public string Name { get; set; }
    }
}
