/*
 * Holds four result-entry switches for the web portal, one master enable and three role-named
 * flags.
 */
namespace LIS.Services.Setting.WebPortalSetting
{
    class WebPortalResultEntrySetting
    {
        public WebPortalResultEntrySetting()
        {
            // These assignments match the bool default, so every flag starts false either way.
            ResultEntryEnabled = false;
            ResultEntrySuperUser = false;
            ResultEntryClientAdmin = false;
            ResultEntryClientBasic = false;
        }
        public bool ResultEntryEnabled { get; set; }
        public bool ResultEntrySuperUser { get; set; }

        public bool ResultEntryClientAdmin { get; set; }
        public bool ResultEntryClientBasic { get; set; }
    }
}
