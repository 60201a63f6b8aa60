using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    /// <summary>
    /// Addin de form pentru detectarea modificarilor facute in controale de pe ecran
    /// </summary>
    internal class FormChangeGuard : Component
    {
        /// <summary>
        /// When true, ConfirmClose returns true at once and no dialog is shown, whatever the
        /// tracker holds.
        /// </summary>
        private bool skipPrompt;

        private readonly Form owner;

        /// <summary>
        /// Addin de form pentru detectarea modificarilor facute in controale de pe ecran
        /// </summary>
        /// <param name="owner">Controlul form tinta</param>
        public FormChangeGuard(Form owner)
        {
            Tracker = new ControlTracker();
            this.owner = owner;
        }

        /// <summary>
        /// Tracker-ul cu datele curente inregistrate
        /// </summary>
        public ControlTracker Tracker { get; private set; }

        /// <summary>
        /// Proprietate care ignora modificarile la inchiderea formului
        /// </summary>
        public bool SkipPrompt { get => skipPrompt; set => skipPrompt = value; }

        /// <summary>
        /// Metoda care salveaza datele initiale ale formului in Tracker
        /// </summary>
        public void MarkChanged()
        {
            // Despite the name, this records the current control checksum as the Initial state.
            Tracker.SetCurrentState(EntryState.Initial);
        }

        /// <summary>
        /// Metoda care salveaza datele dupa incarcarea informatiilor in formul respectiv
        /// </summary>
        public void MarkUnchanged()
        {
            // Records the current checksum as Loaded; Status later reports List when the screen
            // returns to this exact content.
            Tracker.SetCurrentState(EntryState.Loaded);
        }

        /// <summary>
        /// Metoda care sterge din Tracker inregistrarile salvate dupa incarcarea informatiilor in form
        /// </summary>
        public void RemoveUnchangedEntries()
        {
            // Drops only Loaded entries, so checksums stored as Initial keep matching afterwards.
            Tracker.RemoveEntriesWithState(EntryState.Loaded);
        }

        /// <summary>
        /// Metoda care salveaza datele indiferent daca s-au modificat sau nu datele initiale ale formului respectiv (nu va mai aparea dialogul pentru salvare)
        /// </summary>
        public void ResetTracker()
        {
            // With no entries left, Status returns Summary, so IsNotTracked is false and closing
            // goes through without a prompt.
            Tracker.ClearAll();
        }

        /// <summary>
        /// Metoda care verifica daca s-au modificat datele incarcate in form
        /// </summary>
        /// <returns>true daca s-au efectuat modificari, altfel false</returns>
        public bool IsNotTracked()
        {
            // Detail means the current checksum matches no stored entry, so the content differs
            // from every recorded state.
            return Tracker.Status == ViewMode3.Detail;
        }

        /// <summary>
        /// Metoda care permite salvarea datelor initiale ale formului care s-au modificat
        /// handler pentru FormClosing
        /// </summary>
        /// <returns>true daca nu s-au modificat datele, altfel dialogul pentru salvare</returns>
        public virtual bool ConfirmClose()
        {
            // Short-circuits in order: skip flag first, then the checksum check; the dialog runs
            // only when both fail, and only a Yes answer allows the close.
            return skipPrompt || !IsNotTracked() || NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, owner) == DialogResult.Yes;
        }

        /// <summary>
        /// Metoda care parcurge toate controalele din form si le urmareste
        /// </summary>
        public void VisitAllControls()
        {
            foreach (Control control in Tracker.TrackedControls)
            {
                // Walks each tracked control's subtree breadth-first and binds every node that is
                // an IClientBinder to this guard.
                MIVITIX.Core.BusinessLogic.Utils.TreeWalks.BFSFor<Control, IClientBinder>(control, (c) => c.Controls.Cast<Control>(), BindControl);
            }
        }

        /// <summary>
        /// Dispose pentru controale
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tracker is owned by this guard and is disposed together with it.
                Tracker.Dispose();
            }

            base.Dispose(disposing);
        }

        private void BindControl(IClientBinder binder)
        {
            binder.BindView(this);
        }
    }
}
