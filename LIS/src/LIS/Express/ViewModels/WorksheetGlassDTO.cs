/*
 * Glass view model for a worksheet, filled one way from WorksheetDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    /// <summary>
    /// WorksheetGlassDTO
    /// </summary>
    public class WorksheetGlassDTO : LISDTO
    {
        /// <summary>
        /// Each string property stays null until the mapper or a caller sets it.
        /// </summary>
        public string Code { get; set; }

        public string Department { get; set; }

        public string Instrument { get; set; }

        public string Location { get; set; }

        public string Name { get; set; }
    }
}
