using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// A window that takes a control of another form full size for a while (grids and panels
    /// "popped out"): EmbedControl moves the control in; when the window closes, the control goes
    /// back to the parent, place and docking it had.
    /// </summary>
    internal class EmbeddedHostForm : ScannerForm
    {
        private Control embedded;
        private Control originalParent;
        private DockStyle originalDock;
        private int originalIndex;

        /// <summary>
        /// The form the embedded control comes from; callers show this window owned by it.
        /// </summary>
        public Form CallerForm { get; set; }

        public void EmbedControl(Control control)
        {
            embedded = control;
            originalParent = control.Parent;
            originalDock = control.Dock;
            originalIndex = originalParent?.Controls.GetChildIndex(control) ?? 0;
            Controls.Add(control);
            control.Dock = DockStyle.Fill;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (embedded != null && originalParent != null && !originalParent.IsDisposed)
            {
                embedded.Dock = originalDock;
                originalParent.Controls.Add(embedded);
                originalParent.Controls.SetChildIndex(embedded, originalIndex);
            }

            embedded = null;
            base.OnFormClosed(e);
        }
    }
}
