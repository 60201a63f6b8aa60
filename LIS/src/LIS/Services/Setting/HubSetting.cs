/*
 * Holds a local URL and a remote URL for a hub, on top of Setting.
 */
namespace LIS.Services.Setting
{
    internal class HubSetting : Setting
    {
        public string Url { get; set; }
        public string RemoteUrl { get; set; }
    }
}
