/*
 * Gathers the small helper methods that PermittedDiagnosisForm turns into delegates, inside a
 * nested DelegateCache class with one shared Instance. The helpers read values out of editors
 * (text, selected row id, a gender picked from a combo box), report the selection state of a
 * LookupPanel, set grid column captions from resource strings, and order a bill type query. The
 * static delegate fields on the class live for the whole process and are shared by every form.
 * SortBillTypes shows how they are filled: on its first call it builds its two sort delegates from
 * Instance, stores them in these fields, and reuses them afterwards.
 */
using App.Billing;
using DevExpress.Data;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots shared by all instances of the form; each starts as null and
            /// stays null until something assigns it, so a reader must check for null or fill the
            /// slot first, as SortBillTypes does.
            /// </summary>
            public static Func<IQueryable<BillingPermittedDiagnosis>, IQueryable<BillingPermittedDiagnosis>> DiagnosisQueryFilter;
            public static Func<MaskedTextEditor, string> ControlTextGetter;
            public static Func<SearchLookUpEditor, int?> OptionalIntGetter;
            public static Func<ComboBoxEdit, MIVITIX.Core.Shared.Enums.Gender> GenderSelectionGetter;
            public static Func<LookupPanel, bool> RowAcceptPredicate;
            public static Func<LookupPanel, IEnumerable<int>> CheckedIdsSelector;
            public static Func<LookupPanel, bool> EnabledIndeterminatePredicate;
            public static Func<LookupPanel, bool> IndeterminatePredicate;
            public static Func<LookupPanel, IEnumerable<int>> SelectedIdsSelector;
            public static Func<LookupPanel, bool> CheckStatePredicate;
            public static Func<LookupPanel, bool> AcceptAllPredicate;
            public static Func<LookupPanel, IEnumerable<int>> NodeIdsSelector;
            public static Func<LookupPanel, bool> EnabledCheckPredicate;
            public static Action<GridColumnBuilder2<PermittedDiagnosisDTO, string>> PermittedDiagnosisAddHandler;
            public static Action<GridColumnBuilder2<PermittedDiagnosisDTO, string>> PermittedDiagnosisEditHandler;
            /// <summary>
            /// The fields ending in Second repeat the delegate types of the group above, so each
            /// delegate type has two independent slots and two sets of delegates can be cached side
            /// by side.
            /// </summary>
            public static Func<IQueryable<BillingPermittedDiagnosis>, IQueryable<BillingPermittedDiagnosis>> DiagnosisQueryFilterSecond;
            public static Func<MaskedTextEditor, string> ControlTextGetterSecond;
            public static Func<SearchLookUpEditor, int?> OptionalIntGetterSecond;
            public static Func<ComboBoxEdit, MIVITIX.Core.Shared.Enums.Gender> GenderSelectionGetterSecond;
            public static Func<LookupPanel, bool> RowAcceptPredicateSecond;
            public static Func<LookupPanel, IEnumerable<int>> CheckedIdsSelectorSecond;
            public static Func<LookupPanel, bool> CheckStatePredicateSecond;
            public static Func<LookupPanel, bool> AcceptAllPredicateSecond;
            public static Func<LookupPanel, IEnumerable<int>> SelectedIdsSelectorSecond;
            public static Func<LookupPanel, bool> EnabledIndeterminatePredicateSecond;
            public static Func<LookupPanel, bool> IndeterminatePredicateSecond;
            public static Func<LookupPanel, IEnumerable<int>> NodeIdsSelectorSecond;
            public static Func<LookupPanel, bool> EnabledCheckPredicateSecond;
            public static Action<GridColumnBuilder2<PermittedDiagnosisDTO, string>> PermittedDiagnosisAddHandlerSecond;
            public static Action<GridColumnBuilder2<PermittedDiagnosisDTO, string>> PermittedDiagnosisEditHandlerSecond;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeAddHandler;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeEntryHandler;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeEditHandler;
            /// <summary>
            /// SortBillTypes fills this field on its first call with a delegate to
            /// OrderBillTypesByCodeName and reuses it from then on.
            /// </summary>
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeSortHandler;
            public static Action<IDtoQuery2<BillTypeDTO>> BillTypeFilterHandler;
            public static Action<GridConfigurator<BillTypeDTO>> BillTypeValidatorHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerActiveSortCache;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerCodeSortCache;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerEditHandler;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerOrderCache;
            public static Action<IDtoQuery2<PayerDTO>> PayerFilterHandler;
            public static Action<GridConfigurator<PayerDTO>> PayerValidatorHandler;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ActiveDisplayKeyHandler;
            public static Action<GridColumnConfigurator<ClientSummary>> CodeSortHandler;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ActiveDisplayThenKeyHandler;
            public static Action<GridColumnConfigurator<ClientSummary>> ItemModelSortHandler;
            public static Action<IDtoQuery2<ClientSummary>> ItemModelFilterHandler;
            public static Action<GridConfigurator<ClientSummary>> ItemModelValidatorHandler;
            /// <summary>
            /// Key selectors map each row type to an int; like the other fields they are null until
            /// assigned.
            /// </summary>
            public static Func<PermittedDiagnosisDTO, int> PermittedDiagnosisKeySelector;
            public static Func<BillingBillType, int> BillTypeKeySelector;
            public static Func<BillingPayer, int> PayerKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client, int> ClientKeySelector;
            public static Func<M2MBillingPermittedDiagnosisBillingDiagnosis, int> M2MBillingKeySelector;
            public static Func<M2MBillingPermittedDiagnosisBillingDiagnosisDTO, int> M2MDtoKeySelector;
            public static Func<M2MBillingPermittedDiagnosisBillingDiagnosisDTO, int> M2MDtoKeySelectorSecond;
            public static Action<GridColumnBuilder2<DiagnosisDTO, string>> DiagnosisActiveDisplayKeyHandler;
            public static Action<GridColumnConfigurator<DiagnosisDTO>> DiagnosisCodeSortHandler;
            public static Action<GridColumnBuilder2<DiagnosisDTO, string>> DiagnosisActiveDisplayThenKeyHandler;
            public static Action<GridColumnConfigurator<DiagnosisDTO>> DiagnosisNameThenSortHandler;
            public static Action<IDtoQuery2<DiagnosisDTO>> DiagnosisFilterHandler;

            /// <summary>
            /// Single shared object whose instance methods serve as delegate targets; it is created
            /// when the class is first used and, being readonly, is never replaced.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Identity filter: hands back the same query, so applying it adds no condition and the
            /// rows are exactly what the caller passed in.
            /// </summary>
            internal IQueryable<BillingPermittedDiagnosis> PassThroughDiagnoses(IQueryable<BillingPermittedDiagnosis> query)
            {
                return query;
            }

            internal string ReadControlText(MaskedTextEditor editor)
            {
                return editor.Text;
            }

            /// <summary>
            /// Gives null when the editor reports no selected row, so callers receive an int?
            /// rather than a sentinel id.
            /// </summary>
            internal int? ReadOptionalInt(SearchLookUpEditor editor)
            {
                return editor.SelectedRowId;
            }

            /// <summary>
            /// Turns the combo's selection into a Gender by its position, with one item text
            /// handled as a special case.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.Gender ReadGenderSelection(ComboBoxEdit combo)
            {
                // SelectedItem may be null when nothing is picked; the null-conditional then
                // yields null, which never equals the resource string, so control falls through to
                // the index mapping below.
                string selected = combo.SelectedItem?.ToString();
                // A match with the resource string with id 145833 is handled here, before the
                // position-based mapping.
                if (selected == ResourceStrings.GetString2(145833))
                {
                    // The assignment both clears the combo's selection and evaluates to -1, which
                    // is then cast to Gender, so reading this value changes the combo's state as a
                    // side effect.
                    return (MIVITIX.Core.Shared.Enums.Gender)(combo.SelectedIndex = -1);
                }
                // Shifts the zero-based index up by one: the first item (index 0) gives Gender
                // value 1 and the second (index 1) gives 2; with no selection SelectedIndex is -1
                // and the cast gives 0.
                return (MIVITIX.Core.Shared.Enums.Gender)(combo.SelectedIndex + 1);
            }

            /// <summary>
            /// Predicate that accepts every panel whatever its state; the other AcceptAll methods
            /// below behave the same way.
            /// </summary>
            internal bool AcceptAllItems(LookupPanel panel)
            {
                return true;
            }

            internal IEnumerable<int> GetCheckedIds(LookupPanel panel)
            {
                // Falls back to a new empty list, so the result is never null and callers can
                // enumerate it without a check; the other id getters below follow the same
                // pattern.
                return panel.SelectedIdsView ?? new List<int>();
            }

            /// <summary>
            /// True only when the panel's select-all check box is in the indeterminate state;
            /// Checked and Unchecked both give false.
            /// </summary>
            internal bool IsCheckIndeterminate(LookupPanel panel)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }

            internal bool AcceptAllChecks(LookupPanel panel)
            {
                return true;
            }

            internal IEnumerable<int> GetSelectedIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            /// <summary>
            /// Outcome by case: a disabled panel gives true; an enabled panel gives true only when
            /// its select-all box is indeterminate, otherwise false.
            /// </summary>
            internal bool IsEnabledAndIndeterminate(LookupPanel panel)
            {
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            internal bool AcceptAllRows(LookupPanel panel)
            {
                return true;
            }

            internal IEnumerable<int> GetRowIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool IsRowIndeterminate(LookupPanel panel)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }

            /// <summary>
            /// Sets the column caption from resource string 410208; ApplyPermittedDiagnosisBulkAdd
            /// uses the same id, so both columns show the same text.
            /// </summary>
            internal void ApplyPermittedDiagnosisAdd(GridColumnBuilder2<PermittedDiagnosisDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(410208));
            }

            /// <summary>
            /// The caption comes from resource string 13842, the same id used by
            /// ApplyPermittedDiagnosisBulkEdit.
            /// </summary>
            internal void ApplyPermittedDiagnosisEdit(GridColumnBuilder2<PermittedDiagnosisDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Same identity behavior as PassThroughDiagnoses: the query comes back unchanged.
            /// </summary>
            internal IQueryable<BillingPermittedDiagnosis> PassThroughDiagnosisQuery(IQueryable<BillingPermittedDiagnosis> query)
            {
                return query;
            }

            internal string ReadEditorText(MaskedTextEditor editor)
            {
                return editor.Text;
            }

            internal int? ReadOptionalIntValue(SearchLookUpEditor editor)
            {
                return editor.SelectedRowId;
            }

            /// <summary>
            /// Same mapping as ReadGenderSelection, including clearing the combo's selection when
            /// the special item is chosen and returning -1 cast to Gender.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.Gender ReadGenderChoice(ComboBoxEdit combo)
            {
                string selected = combo.SelectedItem?.ToString();
                if (selected == ResourceStrings.GetString2(145833))
                {
                    return (MIVITIX.Core.Shared.Enums.Gender)(combo.SelectedIndex = -1);
                }
                return (MIVITIX.Core.Shared.Enums.Gender)(combo.SelectedIndex + 1);
            }

            internal bool AcceptAllEntries(LookupPanel panel)
            {
                return true;
            }

            /// <summary>
            /// Returns the panel's selected ids, or a new empty list when SelectedIdsView is null.
            /// </summary>
            internal IEnumerable<int> GetIdsOrEmpty(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool IsCheckedIndeterminate(LookupPanel panel)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }

            internal bool AcceptAllChecked(LookupPanel panel)
            {
                return true;
            }

            internal IEnumerable<int> GetSelectionIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            /// <summary>
            /// Same logic as IsEnabledAndIndeterminate: a disabled panel always yields true, and an
            /// enabled one yields true only for an indeterminate select-all box.
            /// </summary>
            internal bool IsEnabledAndCheckIndeterminate(LookupPanel panel)
            {
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            internal bool AcceptAllNodes(LookupPanel panel)
            {
                return true;
            }

            internal IEnumerable<int> GetNodeIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool IsNodeIndeterminate(LookupPanel panel)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }

            /// <summary>
            /// Bulk counterpart of ApplyPermittedDiagnosisAdd, using the same caption id 410208.
            /// </summary>
            internal void ApplyPermittedDiagnosisBulkAdd(GridColumnBuilder2<PermittedDiagnosisDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(410208));
            }

            /// <summary>
            /// Bulk counterpart of ApplyPermittedDiagnosisEdit, using the same caption id 13842.
            /// </summary>
            internal void ApplyPermittedDiagnosisBulkEdit(GridColumnBuilder2<PermittedDiagnosisDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Orders the bill type query with two descending sort steps, creating each step's
            /// delegate on first use and caching it in a static field so later calls create no new
            /// delegates.
            /// </summary>
            internal void SortBillTypes(IDtoQuery2<BillTypeDTO> query)
            {
                // Reads the static field once into a local so the null check and the use below see
                // the same value.
                Action<GridColumnConfigurator<BillTypeDTO>> primarySort = BillTypeEntryHandler;
                if (primarySort == null)
                {
                    primarySort = Instance.SortBillTypesByCodeNameActive;
                    // Storing the delegate means later calls, from any form, skip the creation
                    // step above.
                    BillTypeEntryHandler = primarySort;
                }
                // The second sort key uses the same lazy cache written inline: when
                // BillTypeSortHandler is null it is set to Instance.OrderBillTypesByCodeName, and
                // the stored delegate is what gets passed on.
                query.SortBy(primarySort, ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeSortHandler ?? (BillTypeSortHandler = Instance.OrderBillTypesByCodeName), ColumnSortOrder.Descending);
            }
        }
    }
}
