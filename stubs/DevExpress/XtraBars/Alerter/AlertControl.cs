// Stand-in for DevExpress.XtraBars.Alerter (DevExpress not served): an alert shows its caption and text in a
// Windows Forms tool tip balloon over the owner form.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        private readonly ToolTip tip = new ToolTip { IsBalloon = true };
        public AlertControl() { }
        public AlertControl(IContainer container) : this() { container?.Add(this); }
        public int AutoFormDelay { get; set; } = 7000;
        public void Show(Form owner, string caption, string text)
        {
            if (owner == null) return;
            tip.ToolTipTitle = caption ?? string.Empty;
            tip.Show(text ?? string.Empty, owner, new Point(owner.ClientSize.Width - 250, owner.ClientSize.Height - 80), AutoFormDelay);
        }
        public void Show(Form owner, string caption, string text, Image image) => Show(owner, caption, text);
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
