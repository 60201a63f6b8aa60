/*
 * Holds per-record flags that switch editing, rule viewing, marking as called, result sending and
 * internal comments on or off.
 */
namespace App.Billing
{
    class RecordPermissions
    {
        /// <summary>
        /// Every flag starts false until a caller sets it, so a new instance has each option off.
        /// </summary>
        private bool editable, hasTriggueredRule, viewRuleEnabled, markAsCalledEnabled, sendResultEnabled, internalComments;

        public bool Editable { get => editable; set => editable = value; }
        public bool HasTriggueredRule { get => hasTriggueredRule; set => hasTriggueredRule = value; }
        public bool ViewRuleEnabled { get => viewRuleEnabled; set => viewRuleEnabled = value; }
        public bool MarkAsCalledEnabled { get => markAsCalledEnabled; set => markAsCalledEnabled = value; }
        public bool SendResultEnabled { get => sendResultEnabled; set => sendResultEnabled = value; }
        public bool InternalComments { get => internalComments; set => internalComments = value; }
    }
}
