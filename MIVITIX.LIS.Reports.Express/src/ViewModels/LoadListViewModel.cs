/*
 * Adds a single Tests string to the fields inherited from CommonHeader.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    public class LoadListViewModel : CommonHeader
    {
        public string Tests { get; set; }
    }
}
