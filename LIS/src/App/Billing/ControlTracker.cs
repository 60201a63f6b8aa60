using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    /// <summary>
    /// Clasa care contine structura cu datele formurilor si lista de controale urmarite
    /// </summary>
    internal class ControlTracker : Component
    {
        /// <summary>
        /// Lista cu controalele urmarite
        /// </summary>
        public readonly List<Control> TrackedControls;

        /// <summary>
        /// Lista cu valorile controalelor urmarite
        /// </summary>
        public readonly SortedList<string, EntryState> EntriesByKey;

        /// <summary>
        /// Clasa care contine structura cu datele formurilor si lista de controale urmarite
        /// </summary>
        public ControlTracker()
        {
            TrackedControls = new List<Control>();
            EntriesByKey = new SortedList<string, EntryState>();
        }

        /// <summary>
        /// Starea curenta a datelor din controalele urmarite
        /// </summary>
        public ViewMode3 Status
        {
            get
            {
                // With nothing tracked or nothing recorded there is no baseline to compare
                // against, so this counts as no change.
                if (TrackedControls.Count <= 0 || EntriesByKey.Count <= 0)
                {
                    return ViewMode3.Summary;
                }

                EntryState tracking;

                // The checksum is recomputed from the whole control tree on every read of Status,
                // so each read walks all tracked controls.
                if (!EntriesByKey.TryGetValue(ComputeChecksum(), out tracking))
                {
                    return ViewMode3.Detail;
                }

                // Any recorded state other than Initial maps to List; only an Initial match yields
                // Grid.
                if (tracking != EntryState.Initial)
                {
                    return ViewMode3.List;
                }

                return ViewMode3.Grid;
            }
        }

        /// <summary>
        /// Metoda care adauga controalele formurilor date in lista de controale urmarite
        /// </summary>
        /// <param name="addedFormsInTracker">Formuri care trebuie controlate</param>
        public void TrackForms(params Form[] addedFormsInTracker)
        {
            // Forms whose tag flags include ReportPart.Totals are skipped. Only the form's direct
            // child controls are added, not the form itself; repeated calls append, so a form
            // passed twice is listed twice.
            TrackedControls.AddRange(addedFormsInTracker.Where(a => !TagFlags.HasAllTagFlags(a, new[] { ReportPart.Totals })).SelectMany(a => a.Controls.Cast<Control>()));
        }

        /// <summary>
        /// Adauga in lista valoarea controalelor urmarite
        /// </summary>
        /// <param name="formHash">Checksum-ul formului</param>
        /// <param name="formValueChange">Starea inregistrarii</param>
        public void SetEntry(string formHash, EntryState formValueChange = EntryState.Loaded)
        {
            // Setting an existing checksum again overwrites its state, so each checksum holds at
            // most one state.
            EntriesByKey[formHash] = formValueChange;
        }

        /// <summary>
        /// Adauga in lista valoarea controalelor urmarite cu checksum-ul calculat din proprietatile formului
        /// </summary>
        /// <param name="formValueChange">Starea inregistrarii</param>
        public void SetCurrentState(EntryState formValueChange = EntryState.Loaded)
        {
            SetEntry(ComputeChecksum(), formValueChange);
        }

        /// <summary>
        /// Sterge o inregistrare din lista de valori ale controalelor urmarite
        /// </summary>
        /// <param name="formHash">Checksum-ul formului</param>
        public void RemoveEntry(string formHash)
        {
            var result = EntriesByKey.Remove(formHash);
        }

        /// <summary>
        /// Metoda care scoate din EntriesByKey toate inregistrarile cu starea data
        /// </summary>
        /// <param name="expectedState">Starea inregistrarilor care se sterg</param>
        public void RemoveEntriesWithState(EntryState expectedState = EntryState.Loaded)
        {
            // Keys are copied to a list first because removing from the SortedList while
            // enumerating it would throw.
            var keys = EntriesByKey.Where(c => c.Value == expectedState).Select(c => c.Key).ToList();

            foreach (var s in keys)
            {
                RemoveEntry(s);
            }
        }

        /// <summary>
        /// Inregistreaza checksum-ul curent al formului ca date incarcate
        /// </summary>
        public void MarkCurrentUnchanged()
        {
            SetEntry(ComputeChecksum());
        }

        /// <summary>
        /// Metoda care goleste tracker-ul in intregime
        /// </summary>
        public void ClearAll()
        {
            EntriesByKey.Clear();
        }

        private string ComputeChecksum()
        {
            // The first control is the root and the rest are extra roots for the dump. With no
            // tracked controls the key is the empty string, though Status returns before using it
            // in that case.
            return TrackedControls.Count < 1 ? string.Empty : Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(TrackedControls[0], TrackedControls.Skip(1).ToArray()));
        }

        /// <summary>
        /// Dispose pentru controale
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the lists are cleared; the controls belong to their forms and are not
                // disposed here.
                TrackedControls.Clear();
                EntriesByKey.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
