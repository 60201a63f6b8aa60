/*
 * Holds text editor options on top of Setting; the only one is spell checking.
 */
namespace LIS.Services.Setting
{
    internal class TextEditorSetting : Setting
    {
        #region Propierties
        public bool SpellCheck { get; set; }
        #endregion
    }
}
