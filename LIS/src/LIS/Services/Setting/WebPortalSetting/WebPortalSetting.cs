/*
 * Holds web portal display options: logo data and name, feature toggles, and a list of WebResult
 * entries that pair a test id with an integer Order.
 */
using System.Collections.Generic;

namespace LIS.Services.Setting.WebPortalSetting
{
    class WebPortalSetting
    {
        public WebPortalSetting()
        {
        }

        public string Logo { get; set; }

        public string LogoName { get; set; }

        public bool ShowMissingInfo { get; set; }

        /// <summary>
        /// The constructor leaves this null, so readers must handle a missing list.
        /// </summary>
        public IEnumerable<WebResult> WebResults { get; set; }

        public bool BillingInfo { get; set; }

        public bool Signature { get; set; }

        public bool DxCodes { get; set; }

        public bool RequiredAoes { get; set; }

        public bool Medications { get; set; }

        public bool ShowDashboard { get; set; }

        public bool CreateOrders { get; set; }
    }

    public class WebResult
    {
        public WebResult()
        {

        }

        public int TestId { get; set; }

        /// <summary>
        /// Order is an integer stored with each test id; nothing here sorts the entries by it.
        /// </summary>
        public int Order { get; set; }
    }
}
