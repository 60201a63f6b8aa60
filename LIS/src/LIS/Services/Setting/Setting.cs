/*
 * Declares an empty settings class with only a parameterless constructor.
 */
namespace LIS.Services.Setting
{
    internal class Setting
    {
        public Setting() { }
    }
}
