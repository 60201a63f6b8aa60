/*
 * Forwards notification display, lookup and removal to one DocumentPanel, held by a single shared
 * instance. SetTarget must run before Publish, GetSubject or Remove, since these use the panel
 * unchecked.
 */
namespace App.Billing
{
    internal class NotificationGateway
    {
        private static NotificationGateway _instance;

        private NotificationGateway()
        {

        }

        public static NotificationGateway Instance
        {
            get
            {
                // The instance is created on the first read and reused afterwards.
                return _instance ??= new NotificationGateway();
            }
        }

        private DocumentPanel _panel;

        public void SetTarget(DocumentPanel panel)
        {
            _panel = panel;
        }

        public void Publish(NotificationControlBase control)
        {
            _panel.ShowPanel(control);
        }

        public IdentifierDataBase GetSubject(string id)
        {
            return _panel.GetNotificationInfo(id);
        }

        public void Remove(string id)
        {
            _panel.ClosePanel(id);
        }

        public void Flush()
        {
            // Unlike the other forwarders, this tolerates a missing panel.
            _panel?.ClearPanels();
        }

    }
}
