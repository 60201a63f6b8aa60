// Stand-in for DevExpress.XtraBars.Docking2010 (DevExpress not served): the button kinds and click arguments of
// button panels (flyout panel buttons, peek-form buttons).
using System;

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle { PushButton, CheckButton }

    public interface IButton
    {
        IButtonProperties Properties { get; }
    }

    public interface IButtonProperties
    {
        string Caption { get; set; }
        object Tag { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        bool Checked { get; set; }
        ButtonStyle Style { get; set; }
    }

    public class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(IButton button) { Button = button; }
        public IButton Button { get; }
    }
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);
}

// The view namespaces: files name them in using directives; only the common base of views stands here.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public abstract class BaseView : System.ComponentModel.Component
    {
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public class WindowsUIView : BaseView { }
}
