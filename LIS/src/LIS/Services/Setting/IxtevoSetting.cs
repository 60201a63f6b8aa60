/*
 * Holds a single URL on top of Setting.
 */
namespace LIS.Services.Setting
{
    internal class IxtevoSetting : Setting
    {
       public string Url { get; set; }
    }
}
