/*
 * Label contract with paired getters and setters for caption, hint, tooltip, footer, title and
 * format string. Separate parameterless Load, Store, Reset, Apply, Bind and Unbind calls are
 * declared alongside them.
 */
namespace App.Billing
{
    internal interface ILabelBinder
    {
        void SetCaption(string text);
        void SetHint(string text);
        void SetTooltip(string text);
        void SetFooter(string text);
        void SetTitle(string text);
        void SetFormatString(string format);
        string GetCaption();
        string GetHint();
        string GetTooltip();
        string GetFooter();
        string GetTitle();
        string GetFormatString();
        void Load();
        void Store();
        void Reset();
        void Apply();
        void Bind();
        void Unbind();
    }
}
