/*
 * Wraps one SubTabAdditionalOptionsVM as the tab's view model.
 */
namespace LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels
{
    public class TabAdditionalOptionsVM
    {
        public SubTabAdditionalOptionsVM SubTabAdditionalOptions { get; set; }
    }
}
