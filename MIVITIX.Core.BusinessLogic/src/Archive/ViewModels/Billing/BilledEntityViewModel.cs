/*
 * Holds one billed charge line for editing: its prices and unit count, up to four diagnosis slots
 * and four modifier slots chosen from the Diagnoses and Modifiers lists, and its place of service.
 * Setters for SinglePrice, UnitCount, PlaceOfService and each slot's id or code set HasChanges
 * only when the value really differs. Slot id and code properties are views over the slot objects,
 * and setting one looks the entry up in Diagnoses or Modifiers. Those lists must therefore be
 * assigned before such a setter gets past its equality check. Selection methods empty all four
 * slots, then fill them in order from a de-duplicated list, keeping at most four.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Interfaces;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityViewModel : LISEntity, IBillCharges
    {
        /// <summary>
        /// Backing fields let the setters compare old and new values before flagging a change.
        /// </summary>
        private decimal _singlePrice;
        private int _unitCount;

        /// <summary>
        /// Set to true by the change-tracking setters; nothing in this class resets it to false.
        /// </summary>
        public bool HasChanges { get; set; }

        public BillableType BillableType { get; set; }
        public BillChargeStatus Status { get; set; }

        public int? CptCodeId { get; set; }
        public string CptCode { get; set; }

        public int OrderId { get; set; }
        public string OrderCode { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Price is a plain property and is only recomputed when UpdatePrice is called.
        /// </summary>
        public decimal Price { get; set; }
        public decimal RealPrice { get; set; }
        public decimal RebilledPaid { get; set; }

        public decimal SinglePrice
        {
            get => _singlePrice;
            set
            {
                // Assigning the same price returns early, so HasChanges is not raised by a no-op
                // write.
                if (_singlePrice == value)
                    return;
                HasChanges   = true;
                _singlePrice = value;
            }
        }

        public int UnitCount
        {
            get => _unitCount;
            set
            {
                if (_unitCount == value)
                    return;
                HasChanges = true;
                _unitCount = value;
            }
        }

        public IEnumerable<DiagnosisViewModel> Diagnoses { get; set; }

        public DiagnosisViewModel Diagnosis1 { get; set; }
        public DiagnosisViewModel Diagnosis2 { get; set; }
        public DiagnosisViewModel Diagnosis3 { get; set; }
        public DiagnosisViewModel Diagnosis4 { get; set; }

        /// <summary>
        /// A non-null id with no match in Diagnoses leaves the slot null but still marks
        /// HasChanges. ClearDxSelection passes null here to empty the slot. Diagnoses must be
        /// non-null once the equality check is passed.
        /// </summary>
        public int? Diagnosis1Id
        {
            get => Diagnosis1?.Id;
            set
            {
                if (Diagnosis1?.Id == value)
                    return;
                HasChanges = true;
                Diagnosis1 = Diagnoses.FirstOrDefault(m => m.Id == value);
            }
        }

        public string Diagnosis1Code
        {
            // Returns null unless the slot holds an entry with a positive Id. An entry with Id 0
            // therefore shows no code, though Diagnosis1Description still exposes its description.
            get => 0 < Diagnosis1?.Id ? Diagnosis1.Code : null;
            set
            {
                if (Diagnosis1?.Code == value)
                    return;
                HasChanges = true;
                // Takes the first Diagnoses entry whose Code equals the value, or null when none
                // matches.
                Diagnosis1 = Diagnoses.FirstOrDefault(m => m.Code == value);
            }
        }

        public string Diagnosis1Description => Diagnosis1?.Description ?? string.Empty;

        /// <summary>
        /// Slots 2 to 4 repeat slot 1's lookup and change-tracking rules, each on its own slot.
        /// </summary>
        public int? Diagnosis2Id
        {
            get => Diagnosis2?.Id;
            set
            {
                if (Diagnosis2?.Id == value)
                    return;
                HasChanges = true;
                Diagnosis2 = Diagnoses.FirstOrDefault(m => m.Id == value);
            }
        }

        public string Diagnosis2Code
        {
            get => 0 < Diagnosis2?.Id ? Diagnosis2.Code : null;
            set
            {
                if (Diagnosis2?.Code == value)
                    return;
                HasChanges = true;
                Diagnosis2 = Diagnoses.FirstOrDefault(m => m.Code == value);
            }
        }

        public string Diagnosis2Description => Diagnosis2?.Description ?? string.Empty;

        public int? Diagnosis3Id
        {
            get => Diagnosis3?.Id;
            set
            {
                if (Diagnosis3?.Id == value)
                    return;
                HasChanges = true;
                Diagnosis3 = Diagnoses.FirstOrDefault(m => m.Id == value);
            }
        }

        public string Diagnosis3Code
        {
            get => 0 < Diagnosis3?.Id ? Diagnosis3.Code : null;
            set
            {
                if (Diagnosis3?.Code == value)
                    return;
                HasChanges = true;
                Diagnosis3 = Diagnoses.FirstOrDefault(m => m.Code == value);
            }
        }

        public string Diagnosis3Description => Diagnosis3?.Description ?? string.Empty;

        public int? Diagnosis4Id
        {
            get => Diagnosis4?.Id;
            set
            {
                if (Diagnosis4?.Id == value)
                    return;
                HasChanges = true;
                Diagnosis4 = Diagnoses.FirstOrDefault(m => m.Id == value);
            }
        }

        public string Diagnosis4Code
        {
            get => 0 < Diagnosis4?.Id ? Diagnosis4.Code : null;
            set
            {
                if (Diagnosis4?.Code == value)
                    return;
                HasChanges = true;
                Diagnosis4 = Diagnoses.FirstOrDefault(m => m.Code == value);
            }
        }

        public string Diagnosis4Description => Diagnosis4?.Description ?? string.Empty;

        /// <summary>
        /// Yields only slots whose entry has a positive Id, in slot order and skipping gaps.
        /// Example: slot 1 Id 5, slot 2 empty, slot 3 Id 0 and slot 4 Id 9 yield 5 and 9, so
        /// DiagnosisCount is 2.
        /// </summary>
        public IEnumerable<DiagnosisViewModel> GetDiagnoses()
        {
            if (Diagnosis1?.Id > 0)
                yield return Diagnosis1;

            if (Diagnosis2?.Id > 0)
                yield return Diagnosis2;

            if (Diagnosis3?.Id > 0)
                yield return Diagnosis3;

            if (Diagnosis4?.Id > 0)
                yield return Diagnosis4;
        }

        public int DiagnosisCount => GetDiagnoses().Count();

        /// <summary>
        /// DiagnosisIcd9 and DiagnosisIcd10 can both be true when ICD-9 and ICD-10 entries are
        /// mixed across the slots.
        /// </summary>
        public bool DiagnosisIcd9 => GetDiagnoses().Any(m => m.Type == DxIcdType.ICD9);

        public bool DiagnosisIcd10 => GetDiagnoses().Any(m => m.Type == DxIcdType.ICD10);

        public IEnumerable<ModifierViewModel> Modifiers { get; set; }
        public ModifierViewModel Modifier1 { get; set; }
        public ModifierViewModel Modifier2 { get; set; }
        public ModifierViewModel Modifier3 { get; set; }
        public ModifierViewModel Modifier4 { get; set; }

        /// <summary>
        /// Unlike the diagnosis setters, a null id clears the slot directly without searching
        /// Modifiers.
        /// </summary>
        public int? Modifier1Id
        {
            get => Modifier1?.Id;
            set
            {
                if (Modifier1?.Id == value)
                    return;
                HasChanges = true;
                Modifier1  = value.HasValue ? Modifiers.FirstOrDefault(m => m.Id == value.Value) : null;
            }
        }

        public string Modifier1Code
        {
            get => Modifier1?.Code;
            set
            {
                if (Modifier1?.Code == value)
                    return;
                HasChanges = true;
                // A null or empty code clears the slot. Otherwise the first Modifiers entry with
                // that code is used, or null if none matches.
                Modifier1  = string.IsNullOrEmpty(value) ? null : Modifiers.FirstOrDefault(m => m.Code == value);
            }
        }

        public int? Modifier2Id
        {
            get => Modifier2?.Id;
            set
            {
                if (Modifier2?.Id == value)
                    return;
                HasChanges = true;
                Modifier2  = value.HasValue ? Modifiers.FirstOrDefault(m => m.Id == value.Value) : null;
            }
        }

        public string Modifier2Code
        {
            get => Modifier2?.Code;
            set
            {
                if (Modifier2?.Code == value)
                    return;
                HasChanges = true;
                Modifier2  = string.IsNullOrEmpty(value) ? null : Modifiers.FirstOrDefault(m => m.Code == value);
            }
        }

        public int? Modifier3Id
        {
            get => Modifier3?.Id;
            set
            {
                if (Modifier3?.Id == value)
                    return;
                HasChanges = true;
                Modifier3  = value.HasValue ? Modifiers.FirstOrDefault(m => m.Id == value.Value) : null;
            }
        }

        public string Modifier3Code
        {
            get => Modifier3?.Code;
            set
            {
                if (Modifier3?.Code == value)
                    return;
                HasChanges = true;
                Modifier3  = string.IsNullOrEmpty(value) ? null : Modifiers.FirstOrDefault(m => m.Code == value);
            }
        }

        public int? Modifier4Id
        {
            get => Modifier4?.Id;
            set
            {
                if (Modifier4?.Id == value)
                    return;
                HasChanges = true;
                Modifier4  = value.HasValue ? Modifiers.FirstOrDefault(m => m.Id == value.Value) : null;
            }
        }

        public string Modifier4Code
        {
            get => Modifier4?.Code;
            set
            {
                if (Modifier4?.Code == value)
                    return;
                HasChanges = true;
                Modifier4  = string.IsNullOrEmpty(value) ? null : Modifiers.FirstOrDefault(m => m.Code == value);
            }
        }

        private string _placeOfService;
        public  string PlaceOfService
        {
            get => _placeOfService;
            set
            {
                if (_placeOfService == value)
                    return;
                HasChanges      = true;
                _placeOfService = value;
            }
        }

        public bool IsNativePrice { get; set; }

        public void UpdatePrice()
        {
            // For example, SinglePrice 12.50 and UnitCount 3 give Price 37.50. HasChanges is not
            // touched because Price is not tracked.
            Price = SinglePrice * UnitCount;
        }

        public void ClearDxSelection()
        {
            // Each setter raises HasChanges only if its slot was filled.
            Diagnosis1Id = null;
            Diagnosis2Id = null;
            Diagnosis3Id = null;
            Diagnosis4Id = null;
        }

        public void SetDiagnosisSelection(IEnumerable<int?> selection)
        {
            ClearDxSelection();

            // Drops null ids and ids not present in Diagnoses, then removes repeats while keeping
            // first occurrences. For example, {7, null, 3, 7, 99, 4, 8, 2} with 99 unknown becomes
            // [7, 3, 4, 8, 2]. The loop fills the slots with 7, 3, 4 and 8, and 2 is dropped.
            var dxss = selection.Where(t => t != null && Diagnoses.Any(d => d.Id == t)).Select(t => t.GetValueOrDefault()).Distinct().ToList();
            for (var i = 0; (i < 4) && (i < dxss.Count); i++)
                SetSelectedDiagnosis(i, dxss[i]);
        }

        /// <summary>
        /// Does nothing when the id is not in Diagnoses or the index is outside 0 to 3.
        /// </summary>
        public void SetSelectedDiagnosis(int index, int diagnosisId)
        {
            if (Diagnoses.Any(t => t.Id == diagnosisId))
                switch (index)
                {
                    case 0:
                        Diagnosis1Id = diagnosisId;
                        break;

                    case 1:
                        Diagnosis2Id = diagnosisId;
                        break;

                    case 2:
                        Diagnosis3Id = diagnosisId;
                        break;

                    case 3:
                        Diagnosis4Id = diagnosisId;
                        break;
                }
        }

        /// <summary>
        /// Yields any slot whose id is set, including Id 0 or negative entries that GetDiagnoses
        /// skips.
        /// </summary>
        public IEnumerable<int> GetDiagnosisSelection()
        {
            if (Diagnosis1Id != null) yield return Diagnosis1Id.Value;

            if (Diagnosis2Id != null) yield return Diagnosis2Id.Value;

            if (Diagnosis3Id != null) yield return Diagnosis3Id.Value;

            if (Diagnosis4Id != null) yield return Diagnosis4Id.Value;
        }

        /// <summary>
        /// Returns the slot objects themselves, with no check on their Id.
        /// </summary>
        public IEnumerable<DiagnosisViewModel> GetSelectedDiagnoses()
        {
            if (Diagnosis1 != null) yield return Diagnosis1;

            if (Diagnosis2 != null) yield return Diagnosis2;

            if (Diagnosis3 != null) yield return Diagnosis3;

            if (Diagnosis4 != null) yield return Diagnosis4;
        }

        /// <summary>
        /// Each setter receives null, which clears its slot without a lookup.
        /// </summary>
        private void ClearModifiersSelection()
        {
            Modifier1Id = null;
            Modifier2Id = null;
            Modifier3Id = null;
            Modifier4Id = null;
        }

        public void SetModifiersSelection(IEnumerable<int?> selection)
        {
            ClearModifiersSelection();

            // t.Value cannot throw because nulls are filtered first. Unknown ids and repeats are
            // dropped as in SetDiagnosisSelection, and only the first four are used.
            var modifiers = selection.Where(t => t != null && Modifiers.Any(m => m.Id == t)).Select(t => t.Value)
                                     .Distinct().ToList();
            for (var i = 0; (i < 4) && (i < modifiers.Count); i++)
                SetSelectedModifier(i, modifiers[i]);
        }

        /// <summary>
        /// An index outside 0 to 3 or an id not in Modifiers is ignored.
        /// </summary>
        private void SetSelectedModifier(int index, int modifierId)
        {
            if (Modifiers.Any(t => t.Id == modifierId))
                switch (index)
                {
                    case 0:
                        Modifier1Id = modifierId;
                        break;

                    case 1:
                        Modifier2Id = modifierId;
                        break;

                    case 2:
                        Modifier3Id = modifierId;
                        break;

                    case 3:
                        Modifier4Id = modifierId;
                        break;
                }
        }

        /// <summary>
        /// A code already in a slot is not added twice. Otherwise it goes into the first empty
        /// slot, and it is silently ignored when all four are filled. A code absent from Modifiers
        /// leaves that slot empty while still raising HasChanges.
        /// </summary>
        public void SetModifierCode(string code)
        {
            if (HasModifierByCode(code))
                return;

            if (Modifier1 == null)
                Modifier1Code = code;
            else if (Modifier2 == null)
                Modifier2Code = code;
            else if (Modifier3 == null)
                Modifier3Code = code;
            else if (Modifier4 == null)
                Modifier4Code = code;
        }

        /// <summary>
        /// Only the four filled slots are searched, not the full Modifiers list.
        /// </summary>
        public bool HasModifierByCode(string code) => GetModifiersSelection().Any(m => m.Code == code);

        public IEnumerable<ModifierViewModel> GetModifiersSelection()
        {
            if (Modifier1 != null) yield return Modifier1;

            if (Modifier2 != null) yield return Modifier2;

            if (Modifier3 != null) yield return Modifier3;

            if (Modifier4 != null) yield return Modifier4;
        }

        public int Number { get; set; }

        public int BillableId { get; set; }
        public int BilledId { get; set; }
        public int?    OtherTestId { get; set; }
        public string Description { get; set; }
    }
}
