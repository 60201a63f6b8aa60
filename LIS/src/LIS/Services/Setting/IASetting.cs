/*
 * Holds the URL of a chat agent script, on top of Setting.
 */
namespace LIS.Services.Setting
{
    internal class IASetting : Setting
    {
        public string ChatAgentScriptURL { get; set; }
    }
}
