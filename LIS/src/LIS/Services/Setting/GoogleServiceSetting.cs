/*
 * Holds a username and a credentials string for a Google service.
 */
namespace LIS.Services.Setting
{
    internal  class GoogleServiceSetting
    {
        public string Username { get; set; }
        public string Credentials { get; set; }

    }
}
