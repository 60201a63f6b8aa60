// Stand-in for DevExpress.XtraEditors.ButtonPanel and ButtonsPanelControl (DevExpress not served): the buttons of button
// panels (a flyout panel's PeekFormButtons, a dock panel's header buttons) with their caption, tag and state, and
// the image options they take.
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton : IButton { }

    public abstract class BaseButton : IBaseButton, IButtonProperties
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public ButtonStyle Style { get; set; }
        public IButtonProperties Properties => this;
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class ButtonImageOptions : DevExpress.Utils.ImageOptions { }
}
