/*
 * Pairs the shared CommonHeader data with a single missing-required-field result for display.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.MissingInformation
{
    public class MissingInformationViewModel : CommonHeader
    {
        public MissingInformationRequiredFieldViewModel Result { get; set; }
    }
}
