/*
 * Keeps a list of patient day-schedule rows sorted by patient name, the ids of added patients, and
 * a running count of selected day cells. AddPatient inserts each row in name order, renumbers the
 * rows after it and subscribes to the row's cell changes. Those changes adjust SelectedTotal and
 * are then passed on to ValueChanged. The two-index indexer reads or writes one day cell and sets
 * Changed. RemoveEntry and Clear roll back the id and total bookkeeping.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;

#endregion

namespace App.Billing
{
    class PatientCalendar : IEnumerable<PatientDaySchedule>
    {
        #region Fields

        /// <summary>
        /// Kept in ascending order of the row's Patient name string by AddPatient.
        /// </summary>
        private readonly List<PatientDaySchedule> entries = new List<PatientDaySchedule>();
        /// <summary>
        /// One id is added per AddPatient call, with no check for repeats.
        /// </summary>
        private readonly List<int> selectedIds = new List<int>();
        private Action<Cell<bool>> valueChanged;
        /// <summary>
        /// Raised by one for each cell set to true and lowered by one for each set to false.
        /// </summary>
        private int selectedTotal;
        private Client client;
        private bool changed;
        private int month;
        private int year;
        private int monthLength;
        #endregion

        #region Constructors

        public PatientCalendar()
        {
            // Starts as the longest possible month until a caller sets the real length.
            MonthLength = 31;
        }

        #endregion

        #region Properties

        public List<PatientDaySchedule> Entries => this.entries;

        public Action<Cell<bool>> ValueChanged { get => valueChanged; set => valueChanged = value; }

        public int SelectedTotal { get => selectedTotal; set => selectedTotal = value; }

        public Client Client { get => client; set => client = value; }

        public bool Changed { get => changed; set => changed = value; }

        #endregion

        #region Methods

        public void AddPatient(Patient patient)
        {
            // Index of the first row whose name sorts after the new one, or -1 when none does. For
            // example, with rows Adams and Clark, adding Baker gives 1.
            int c = this.entries.FindIndex(entry => entry.Patient
                                                         .CompareTo(PatientExtension.FullName(patient)) > 0);
            var row = new PatientDaySchedule(this) { Patient = patient.FullName(),
                                                     Birthdate = patient.BirthDate.HasValue ? patient.BirthDate.Value.ToShortDateString() : "" };
            row.SetRowIndex(c);
            row.SetPatient(patient);
            row.AddChangedHandler(OnCellValueChanged);
            this.entries.Insert(c >= 0 ? c : this.entries.Count, row);
            // Shifts the index of every row after the insert point; when c is -1 it starts at 0,
            // so the appended row is also given its real index.
            for (int i = c + 1; i < this.entries.Count; i++) this.entries[i].SetRowIndex(i);

            this.selectedIds.Add(patient.Id);
        }

        public void RemoveEntry(PatientDaySchedule entry)
        {
            // Updates only the id list and the total; the row itself stays in Entries.
            selectedIds.Remove(entry.GetPatient().Id);
            SelectedTotal -= entry.Total;
        }

        private void OnCellValueChanged(Cell<bool> cell)
        {
            // Runs before the outside handler, so that handler sees the updated total.
            SelectedTotal += cell.Value ? 1 : -1;
            ValueChanged?.Invoke(cell);
        }

        public void Clear()
        {
            this.entries.Clear();
            this.selectedIds.Clear();
            SelectedTotal = 0;
        }
        #endregion

        public bool this[int rowIndex, int columnIndex]
        {
            get { return this.entries[rowIndex][columnIndex]; }
            set
            {
                this.entries[rowIndex][columnIndex] = value;
                // Set here for each write through this indexer; Clear does not reset it.
                Changed = true;
            }
        }

        public PatientDaySchedule this[int rowIndex] { get { return this.entries[rowIndex]; } }

        #region IEnumerable<PatientDaySchedule> Members

        public IEnumerator<PatientDaySchedule> GetEnumerator()
        {
            return this.entries.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public int EntryCount => this.entries.Count;

        public int Month { get => month; set => month = value; }
        public int Year { get => year; set => year = value; }

        public List<int> SelectedIds => this.selectedIds;

        public int MonthLength { get => monthLength; set => monthLength = value; }
    }
}
