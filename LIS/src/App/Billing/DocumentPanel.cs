using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The main window's notification panel: holds one control per notification name, newest on
    /// top.
    /// </summary>
    internal class DocumentPanel : Panel
    {
        public DocumentPanel()
        {
            AutoScroll = true;
        }

        public event EventHandler PanelAdded;

        public event EventHandler PanelRemoved;

        /// <summary>A notification already shown was raised again with new data.</summary>
        public event EventHandler NotificationSent;

        public int Count => Controls.OfType<NotificationControlBase>().Count();

        private NotificationControlBase Find(string id) => Controls.OfType<NotificationControlBase>().FirstOrDefault(c => c.Name == id);

        public void ShowPanel(NotificationControlBase control)
        {
            if (InvokeRequired)
            {
                Invoke(() => ShowPanel(control));
                return;
            }

            NotificationControlBase shown = Find(control.Name);
            if (shown != null)
            {
                shown.Raise(control.NotificationInfo);
                control.Dispose();
                NotificationSent?.Invoke(this, EventArgs.Empty);
                return;
            }

            control.Dock = DockStyle.Top;
            Controls.Add(control);
            PanelAdded?.Invoke(this, EventArgs.Empty);
        }

        public IdentifierDataBase GetNotificationInfo(string id)
        {
            if (InvokeRequired)
            {
                return (IdentifierDataBase)Invoke(() => GetNotificationInfo(id));
            }

            return Find(id)?.NotificationInfo;
        }

        public void ClosePanel(string id)
        {
            if (InvokeRequired)
            {
                Invoke(() => ClosePanel(id));
                return;
            }

            NotificationControlBase shown = Find(id);
            if (shown == null)
            {
                return;
            }

            Controls.Remove(shown);
            shown.Dispose();
            PanelRemoved?.Invoke(this, EventArgs.Empty);
        }

        public void ClearPanels()
        {
            if (InvokeRequired)
            {
                Invoke(ClearPanels);
                return;
            }

            foreach (NotificationControlBase shown in Controls.OfType<NotificationControlBase>().ToList())
            {
                Controls.Remove(shown);
                shown.Dispose();
            }

            PanelRemoved?.Invoke(this, EventArgs.Empty);
        }
    }
}
