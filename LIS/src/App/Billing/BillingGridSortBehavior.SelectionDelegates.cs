/*
 * Gathers the small lambdas a billing grid form relies on (query projection, editor value readers,
 * checkbox and selection-panel predicates, column caption setters and entity id selectors) as
 * instance methods on one shared nested object, beside static delegate fields typed for the grid's
 * queries, editors and columns. The methods keep no state of their own: each reads only its
 * argument or looks up resource strings, so the single Instance can be reused from anywhere. The
 * static fields start out null, so code invoking one depends on it having been assigned first.
 * Selection helpers turn a missing id list into an empty one, and the availability checks treat a
 * disabled control as available.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AdvancedTextEditControl = LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots shared by every use of the form; as reference fields they stay
            /// null until assigned, so invoking one unassigned throws NullReferenceException.
            /// </summary>
            public static Func<IQueryable<PanelBillingRule>, IQueryable<PanelBillingRuleDTO>> PanelBillingRuleDtoSelector;
            public static Func<IQueryable<PanelBillingRule>, IQueryable<PanelBillingRule>> PanelBillingRuleFilter;
            public static Func<AdvancedTextEditControl, string> EditTextSelector;
            public static Func<SearchLookUpEditor, int?> IntegerValueSelector;
            public static Func<DateEdit, DateTime?> DateValueSelector;
            public static Func<CheckEdit, bool> CheckedPredicate;
            public static Func<CheckEdit, bool> IndeterminatePredicate;
            public static Func<CheckEdit, bool> SecondCheckedPredicate;
            public static Func<CheckEdit, bool> SecondIndeterminatePredicate;
            public static Func<CheckEdit, bool> ThirdCheckedPredicate;
            public static Func<CheckEdit, bool> ThirdIndeterminatePredicate;
            public static Func<LookupPanel, bool> SelectionItemCheckedPredicate;
            public static Func<LookupPanel, IEnumerable<int>> SelectionItemIdSelector;
            public static Func<LookupPanel, bool> SelectionItemAvailablePredicate;
            public static Func<LookupPanel, bool> SelectionGroupCheckedPredicate;
            public static Func<LookupPanel, IEnumerable<int>> SelectionGroupIdSelector;
            public static Func<LookupPanel, bool> SelectionGroupAvailablePredicate;
            public static Func<LookupPanel, bool> SelectionSubgroupCheckedPredicate;
            public static Func<LookupPanel, IEnumerable<int>> SelectionSubgroupIdSelector;
            public static Func<LookupPanel, bool> SelectionSubgroupAvailablePredicate;
            public static Func<RelationSelector, bool> SelectionFilterCheckedPredicate;
            public static Func<RelationSelector, IEnumerable<int>> SelectionFilterIdSelector;
            public static Func<RelationSelector, bool> SelectionFilterAvailablePredicate;
            /// <summary>
            /// Caption setters for the panel billing rule grid; the two slots let the same column
            /// type be captioned two different ways.
            /// </summary>
            public static Action<GridColumnBuilder2<PanelBillingRuleDTO, string>> PanelRuleNameSetter;
            public static Action<GridColumnBuilder2<PanelBillingRuleDTO, string>> PanelRuleNameAlternateSetter;
            /// <summary>
            /// Key selectors that map each billing and order-entry entity to its integer Id, the
            /// same shape as the GetXxxId methods below.
            /// </summary>
            public static Func<BillingBillType, int> BillTypeIdSelector;
            public static Func<BillingPayer, int> PayerIdSelector;
            public static Func<Client, int> ClientIdSelector;
            public static Func<Patient, int> PatientIdSelector;
            public static Func<Test, int> TestIdSelector;
            /// <summary>
            /// Column, sort and optional-binding hooks for each lookup grid (bill types, payers,
            /// tests, clients, patients), all keyed by the row DTO or model type they configure.
            /// </summary>
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeDisplayHandler;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeCodeSortHandler;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeDisplayThenHandler;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeNameSortHandler;
            public static Action<IDtoQuery2<BillTypeDTO>> BillTypeOptionalBinder;
            public static Action<GridConfigurator<BillTypeDTO>> BillTypeOptionalAltBinder;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayHandler;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerCodeSortHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayThenHandler;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerNameSortHandler;
            public static Action<IDtoQuery2<PayerDTO>> PayerOptionalBinder;
            public static Action<GridConfigurator<PayerDTO>> PayerOptionalAltBinder;
            public static Action<GridColumnBuilder2<TestItem, string>> EntityDisplayHandler;
            public static Action<GridColumnConfigurator<TestItem>> EntityCodeSorter;
            public static Action<GridColumnBuilder2<TestItem, string>> EntityLabelHandler;
            public static Action<GridColumnConfigurator<TestItem>> EntityNameSorter;
            public static Action<IDtoQuery2<TestItem>> TestBillingOptionalBinder;
            public static Action<GridConfigurator<TestItem>> TestBillingOptionalAltBinder;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientBillingNameBinder;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientBillingRequiredBinder;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientBillingNameAltBinder;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientBillingRequiredAltBinder;
            public static Action<IDtoQuery2<ClientSummary>> ClientBillingOptionalBinder;
            public static Action<GridConfigurator<ClientSummary>> ClientBillingOptionalAltBinder;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeColumnAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameColumnAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameColumnAction;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthColumnAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientBillingNoteBinder;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientBillingRequiredBinder;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSortAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameSortAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameSortAction;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthSortAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientBillingNoteAltBinder;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientBillingRequiredAltBinder;
            /// <summary>
            /// Patient hooks take both the DTO and the model type because that query and binder
            /// pair the two.
            /// </summary>
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> PatientPairedEditorBinder;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ByCodeSorter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ByNameSorter;
            public static Action<GridBinder<PatientDTO, PatientModel2>> PatientPairedBinderSetter;
            public static Action<GridColumnBuilder2<TestBasicDTO, string>> TestBasicNameBinder;
            /// <summary>
            /// Row key selector for the test billing grid, typed on TestItem rather than the Test
            /// entity.
            /// </summary>
            public static Func<TestItem, int> TestBillingRowIdSelector;

            /// <summary>
            /// One shared instance, so its methods can be turned into delegates without allocating
            /// a new object each time; readonly keeps the reference fixed once the type
            /// initialises.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Turns a rule query into grid DTOs inside the query itself, so only the projected
            /// columns are requested.
            /// </summary>
            internal IQueryable<PanelBillingRuleDTO> ProjectPanelBillingRuleDtos(IQueryable<PanelBillingRule> query)
            {
                // Both status texts are read once, before the query is built, so the projection
                // captures two plain string values instead of a resource lookup per row.
                string activeText = ResourceStrings.GetString2(323052);
                string inactiveText = ResourceStrings.GetString2(323065);
                // rule.Panel.Name follows the navigation to the owning panel; StatusFormatted
                // picks the active text when Active is true and the inactive text otherwise, so a
                // rule with Active = false shows the inactive text.
                return query.Select(rule => new PanelBillingRuleDTO
                {
                    Id = rule.Id,
                    Name = rule.Name,
                    PanelName = rule.Panel.Name,
                    Active = rule.Active,
                    StatusFormatted = rule.Active ? activeText : inactiveText
                });
            }

            /// <summary>
            /// Identity filter with the Func shape of PanelBillingRuleFilter, used where a filter
            /// is required but no rows should be excluded.
            /// </summary>
            internal IQueryable<PanelBillingRule> PassThroughPanelBillingRules(IQueryable<PanelBillingRule> query)
            {
                return query;
            }

            internal string GetEditText(AdvancedTextEditControl edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Reads the editor's selected row id as a nullable int, so an editor with no selected
            /// row can hand back null rather than a number.
            /// </summary>
            internal int? GetIntegerValue(SearchLookUpEditor editor)
            {
                return editor.SelectedRowId;
            }

            internal DateTime? GetDateValue(DateEdit dateEdit)
            {
                // Unboxing cast: a null EditValue yields null, a boxed DateTime yields that date,
                // and any other type throws InvalidCastException.
                return (DateTime?)dateEdit.EditValue;
            }

            internal bool IsChecked(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminate(CheckEdit checkEdit)
            {
                // True only for the third, mixed state, which Checked alone does not report.
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            /// <summary>
            /// The second and third checkbox readers repeat the first pair's logic, so each
            /// checkbox slot has its own method while behaving identically.
            /// </summary>
            internal bool IsSecondChecked(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsSecondIndeterminate(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsThirdChecked(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsThirdIndeterminate(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsSelectionItemChecked(LookupPanel panel)
            {
                // Reports the panel's select-all flag, meaning every item is chosen without an
                // explicit id list.
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetSelectionItemIds(LookupPanel panel)
            {
                // A null id view becomes a new empty list on every call, so callers can enumerate
                // or count without a null check.
                return panel.SelectedIdsView ?? new List<int>();
            }

            /// <summary>
            /// A disabled panel counts as available (true); an enabled one counts only while its
            /// select-all box sits in the indeterminate state, i.e. when some but not all items are
            /// ticked.
            /// </summary>
            internal bool IsSelectionItemAvailable(LookupPanel panel)
            {
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            /// <summary>
            /// Group-level readers follow the same select-all, id list and availability rules as
            /// the item-level ones above.
            /// </summary>
            internal bool IsSelectionGroupChecked(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetSelectionGroupIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool IsSelectionGroupAvailable(LookupPanel panel)
            {
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            /// <summary>
            /// Subgroup-level readers repeat the same three rules again for the third panel level.
            /// </summary>
            internal bool IsSelectionSubgroupChecked(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetSelectionSubgroupIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool IsSelectionSubgroupAvailable(LookupPanel panel)
            {
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            /// <summary>
            /// The relation selector exposes IsChecked and CheckedIds in place of SelectAll and
            /// SelectedIdsView, but the same rules apply: a null id list becomes empty, and
            /// availability follows the Enabled and indeterminate checks.
            /// </summary>
            internal bool IsSelectionFilterChecked(RelationSelector selector)
            {
                return selector.IsChecked;
            }

            internal IEnumerable<int> GetSelectionFilterIds(RelationSelector selector)
            {
                return selector.CheckedIds ?? new List<int>();
            }

            internal bool IsSelectionFilterAvailable(RelationSelector selector)
            {
                if (selector.Enabled)
                {
                    return selector.selectAllCheck.CheckState == CheckState.Indeterminate;
                }
                return true;
            }

            /// <summary>
            /// Sets the rule name column caption from a resource string; the alternate setter
            /// differs only in which resource key it reads.
            /// </summary>
            internal void ApplyPanelRuleName(GridColumnBuilder2<PanelBillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(368936));
            }

            internal void ApplyPanelRuleNameAlternate(GridColumnBuilder2<PanelBillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Plain Id readers for entities, matching the Func&lt;entity, int&gt; selector fields
            /// so rows can be keyed or compared by id.
            /// </summary>
            internal int GetBillTypeId(BillingBillType billType)
            {
                return billType.Id;
            }

            internal int GetPayerId(BillingPayer payer)
            {
                return payer.Id;
            }

            internal int GetClientId(Client client)
            {
                return client.Id;
            }

            internal int GetPatientId(Patient patient)
            {
                return patient.Id;
            }

            internal int GetTestId(Test test)
            {
                return test.Id;
            }
        }
    }
}
