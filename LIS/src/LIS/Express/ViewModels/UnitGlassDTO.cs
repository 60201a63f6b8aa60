/*
 * Glass view model for a unit, mapped to and from UnitDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    /// <summary>
    /// UnitGlassDTO
    /// </summary>
    public class UnitGlassDTO : LISDTO
    {
        /// <summary>
        /// Non-nullable int, so it reads 0 until set.
        /// </summary>
        public int ClientId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
