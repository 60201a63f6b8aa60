/*
 * Holds one order's display fields together with two lists of test items: the active list, exposed
 * as Medications, and a removed list, exposed as RemovedMedications. RemoveMedication moves an
 * item from the active list to the removed one and sets HasChange. Save hands each active item to
 * UpdateRunResult and each removed item to RemoveRun, using the caller's order-test list and unit
 * of work. AcceptChanges moves removed items back, calls RestoreState on every item and clears
 * HasChange. MedicationNames caches a newline-joined label string that add and remove calls
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class OrderRecord2 : LISEntity, IComparable<OrderRecord2>
    {
        #region Variables

        /// <summary>
        /// Cached result of UpdateMedicationNames; an empty value makes the MedicationNames getter
        /// rebuild it.
        /// </summary>
        private string _sampleIdDisplay;

        private readonly List<ToxicologyTestItem> _specimenTestGroupDtoes;
        private readonly List<ToxicologyTestItem> _specimenTestDtoes;

        #endregion

        #region Constructor

        public OrderRecord2(int instrumentId)
        {
            // Both lists are created once here and never replaced, so Medications and
            // RemovedMedications always show their current contents.
            _specimenTestGroupDtoes = new List<ToxicologyTestItem>();
            _specimenTestDtoes = new List<ToxicologyTestItem>();

            InstrumentId = instrumentId;
        }

		#endregion

		public string Code { get; set; }

		public string Client { get; set; }

		public string LastName { get; set; }

		public string FirstName { get; set; }

		public string Birthdate { get; set; }

		public string PatientCode { get; set; }

		public OrderStatus Status { get; set; }

        public bool HasChange { get; set; }

        public HashSet<int> MedicationIds { get; set; }

        public string ReportComment { get; set; }

        public string OrderDate { get; set; }

        public string Unit { get; set; }

        public int RunNumber { get; set; }

        public int InstrumentId { get; set; }

        public int SortNumber { get; set; }

        public OrderState OrderOrigin { get; set; }

        public IEnumerable<ToxicologyTestItem> Medications => _specimenTestGroupDtoes;

        public IEnumerable<ToxicologyTestItem> RemovedMedications => _specimenTestDtoes;

        public int MedicationCount => _specimenTestGroupDtoes.Count;

        public void AddMedications(IEnumerable<ToxicologyTestItem> specimenTests)
        {
            _specimenTestGroupDtoes.AddRange(specimenTests);

            UpdateMedicationNames();
        }

        public string MedicationNames
        {
            get
            {
                // An empty active list yields an empty string, so with no items the getter
                // rebuilds on every read.
                if (string.IsNullOrEmpty(_sampleIdDisplay))
                {
                    UpdateMedicationNames();
                }

                return _sampleIdDisplay;
            }
        }

        public void UpdateMedicationNames()
        {
            // ShortName is used when non-empty, otherwise Name; items with ShortName "" and Name
            // "X", then ShortName "Y", give "X" and "Y" on separate lines.
            _sampleIdDisplay = string.Join(System.Environment.NewLine, Medications.Select(p => string.IsNullOrEmpty(p.ShortName) ? p.Name : p.ShortName));
        }

        #region IComparable<OrderRecord2> Members

        /// <summary>
        /// Sorts in descending order: the arguments are swapped, so a record with Code "B" comes
        /// before one with "A", and equal codes put the higher RunNumber first; other must not be
        /// null.
        /// </summary>
        public int CompareTo(OrderRecord2 other)
        {
            if (Code != other.Code)
            {
                return string.Compare(other.Code, Code, StringComparison.Ordinal);
            }

            return other.RunNumber.CompareTo(RunNumber);
        }

        #endregion

        public void AddMedication(ToxicologyTestItem segment)
        {
            _specimenTestGroupDtoes.Add(segment);
            UpdateMedicationNames();
        }

        public void RemoveMedication(ToxicologyTestItem segment)
        {
            // Only an item actually found in the active list is moved, so an absent item leaves
            // HasChange and the removed list as they were.
            if (_specimenTestGroupDtoes.Remove(segment))
            {
                _specimenTestDtoes.Add(segment);
                HasChange = true;
                UpdateMedicationNames();
            }
        }

        public void DeleteMedication(ToxicologyTestItem segment)
        {
            // Unlike RemoveMedication, this drops the item without recording it, setting HasChange
            // or refreshing MedicationNames.
            var removed = _specimenTestGroupDtoes.Remove(segment);
        }
        public void DeleteRemovedMedication(ToxicologyTestItem segment)
        {
            var removed = _specimenTestDtoes.Remove(segment);
        }

        public void ClearMedications()
        {
            // Only the active list is emptied; removed items stay and are still passed to
            // RemoveRun on Save.
            _specimenTestGroupDtoes.Clear();

            _sampleIdDisplay = "";
        }

        public void Save(List<M2MOrderTest> m2MOrderTests, IUnitOfWork uow)
        {
            // HasChange is cleared before the loops run, and the removed list is not emptied here;
            // AcceptChanges does that.
            HasChange = false;

            foreach (var specimenTest in Medications)
            {
                specimenTest.UpdateRunResult(m2MOrderTests, uow);
            }

            foreach (var specimenTest in RemovedMedications)
            {
                specimenTest.RemoveRun(m2MOrderTests, uow);
            }
        }

        public void AcceptChanges()
        {
            // Removed items are appended after the active ones, so their original order among the
            // active items is not kept.
            _specimenTestGroupDtoes.AddRange(_specimenTestDtoes);
            _specimenTestDtoes.Clear();

            foreach (var segment in _specimenTestGroupDtoes)
            {
                segment.RestoreState();
            }

            HasChange = false;
        }
    }
}
