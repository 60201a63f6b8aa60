/*
 * Supplies the small predicates, selectors, converters and grid-column actions that the call-rule
 * editor hands to LINQ and grid-builder calls, from a nested helper that keeps no state, with the
 * matching delegates cached in static fields. The checked-combo methods read the checked values of
 * a DevExpress CheckedComboBoxEdit, unbox each one to an int and OR them into one bit mask. When
 * nothing is checked they return a fixed fallback instead. Each of those methods creates its
 * converter and aggregator delegates on its first call, binds them to the shared Instance and
 * reuses them afterward. The other members filter enum values out of pick lists, read or trim
 * editor text, and set column captions, auto-sizing and sort order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        [Serializable]
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// These are static delegate caches that each start null; the methods in this class
            /// that use one fill it on first use with a delegate bound to Instance, so later calls
            /// skip the allocation.
            /// </summary>
            public static Func<CallRuleDTO, bool> CallRuleRecipientFilter;
            public static Func<CallRuleDTO, Color> CallRuleColorSelector;
            public static Func<IQueryable<CallRule>, IQueryable<CallRule>> CallRuleQueryPassThrough;
            public static Converter<object, int> CheckedValueToIntConverter;
            public static Func<int, int, int> FlagOrAggregator;
            public static Func<CheckedComboBoxEdit, int> CheckedFlagsSelector;
            public static Func<TextEdit, string> TextEditValueSelector;
            public static Converter<object, int> CheckedValueToIntList;
            public static Func<int, int, int> FlagOrAggregatorDefault;
            public static Func<CheckedComboBoxEdit, int> CheckedFlagsSelectorDefault;
            public static Func<MemoEdit, string> MemoTextSelector;
            public static Func<TextEdit, string> TextEditTextSelector;
            public static Func<TextEdit, string> TextEditTrimmedSelector;
            public static Func<LookupPanel, IEnumerable<int>> FlagSourceValuesSelector;
            public static Converter<object, int> CheckedValueToIntForSum;
            public static Func<int, int, int> FlagOrAggregatorForSum;
            public static Func<CheckedComboBoxEdit, int> CheckedFlagsSelectorFallback;
            public static Func<CallRuleEditor, int?> NullableIdSelector;
            public static Func<TextEdit, string> TextEditTrimmedValue;
            public static Func<TextEdit, string> TextEditTrimmedText;
            public static Action<GridColumnBuilder2<CallRuleDTO, string>> CallRuleAutoSizeAction;
            public static Action<GridColumnBuilder2<CallRuleDTO, string>> CallRuleAutoSizeMessageAction;
            public static Converter<object, OrderPriority> PriorityConverter;
            public static Func<CheckedComboBoxEdit, IEnumerable<OrderPriority>> CheckedPrioritiesSelector;
            public static Func<ResultFlagAlpha, bool> AlphaFlagAllowedFilter;
            public static Func<ResultFlagAlpha, string> AlphaFlagNameSelector;
            public static Func<ResultFlagNumeric, bool> NumericFlagAllowedFilter;
            public static Func<ResultFlagNumeric, string> NumericFlagNameSelector;
            public static Func<ResultFlagMicro, bool> MicroFlagAllowedFilter;
            public static Func<ResultFlagMicro, string> MicroFlagNameSelector;
            public static Func<ResultFlagAlpha, bool> AlphaFlagVisibilityFilter;
            public static Func<ResultFlagAlpha, string> AlphaFlagVisibilityName;
            public static Func<OrderPriority, bool> PriorityAllowedFilter;
            public static Func<KeyValuePair<ComparisonOperator, string>, bool> ComparisonEntryFilter;
            public static Func<KeyValuePair<ComparisonOperator, string>, string> ComparisonEntryLabelSelector;
            public static Action<GridColumnBuilder2<Organism2, string>> GridRowTextColumnAction;
            public static Action<GridColumnConfigurator<Organism2>> GridRowSortAction;
            public static Action<GridColumnBuilder2<Organism2, string>> GridRowTextEditAction;
            public static Action<GridColumnConfigurator<Organism2>> GridRowSortCallback;
            public static Action<IDtoQuery2<Organism2>> GridRowSorterAction;
            public static Action<GridConfigurator<Organism2>> GridRowGroupAction;
            public static Func<Organism, int> OrganismIdSelector;
            public static Func<OrderPriority, OrderPriority, OrderPriority> PriorityCombiner;
            public static Func<ResultFlagMicro, ResultFlagMicro, ResultFlagMicro> MicroFlagCombiner;
            public static Func<ResultFlagAlpha, ResultFlagAlpha, ResultFlagAlpha> AlphaFlagCombiner;
            public static Func<ResultFlagNumeric, ResultFlagNumeric, ResultFlagNumeric> NumericFlagCombiner;
            public static Func<ResultFlagAlpha, ResultFlagAlpha, ResultFlagAlpha> AlphaFlagMerger;
            public static Action<GridColumnBuilder2<TestSummary, string>> OrderRecordTextAction;
            public static Action<GridColumnConfigurator<TestSummary>> OrderRecordSortAction;
            public static Action<GridColumnBuilder2<TestSummary, string>> OrderRecordEditAction;
            public static Action<GridColumnConfigurator<TestSummary>> OrderRecordSortCallback;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassNameAscending;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassSortAction;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitCodeSortStep;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassSortCallback;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianGlassTextAction;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianGlassSortAction;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianGlassEditAction;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianGlassSortCallback;
            public static Action<IDtoQuery<PhysicianDTO, PhysicianGlassDTO>> PhysicianDtoMapAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeFilterSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameFilterSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameFilterSetter;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthFilterSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PhysicianRecordStatusAction;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientSortBuilder;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSortSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameSortSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameSortSetter;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthSortSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PhysicianRecordHintAction;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientSortBuilderFallback;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> PatientRecordMapAction;
            public static Func<ContactInfo, bool> ContactInfoFilter;
            public static Func<ContactInfo, bool> ContactInfoVisibleFilter;
            public static Func<object, bool> ObjectNotNullFilter;
            public static Func<object, CallRuleDTO> ObjectToCallRuleConverter;

            /// <summary>
            /// This is the single shared target for the cached delegates; the class has no instance
            /// fields, so every method gives the same result whichever instance it runs on.
            /// </summary>
            public static readonly CachedDelegates Instance = new CachedDelegates();

            /// <summary>
            /// Reports whether a rule has nobody to call; a null contact list counts as empty, and
            /// any contact at all makes the result false without the physicians being checked.
            /// </summary>
            internal bool HasNoRecipients(CallRuleDTO rule)
            {
                if (rule.Contacts != null && rule.Contacts.Any())
                {
                    return false;
                }
                // Reached only when there are no contacts; for example, empty Contacts with null
                // Physicians gives true, while one physician gives false.
                return rule.Physicians == null || !rule.Physicians.Any();
            }

            /// <summary>
            /// Ignores the rule and returns red for every row it is applied to.
            /// </summary>
            internal Color GetRedColor(CallRuleDTO rule)
            {
                return Color.Red;
            }

            /// <summary>
            /// Identity transform for callers that take a query-shaping function; the query comes
            /// back unchanged and still unexecuted.
            /// </summary>
            internal IQueryable<CallRule> PassThroughRules(IQueryable<CallRule> rules)
            {
                return rules;
            }

            /// <summary>
            /// Builds one flag mask by OR-ing the checked items together, so order and duplicates
            /// do not change the result; with 1, 4 and 4 checked the result is 1 | 4 | 4 = 5.
            /// </summary>
            internal int CombineCheckedValues(CheckedComboBoxEdit edit)
            {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                // Aggregate without a seed throws on an empty sequence, so an empty selection must
                // be caught first; here it yields the fixed mask 32 rather than zero.
                if (!checkedValues.Any())
                {
                    return 32;
                }
                // The field is filled without a lock, so concurrent first calls may each create a
                // delegate; the last assignment wins and both delegates wrap the same method.
                Converter<object, int> converter = CheckedValueToIntConverter ?? (CheckedValueToIntConverter = new Converter<object, int>(Instance.ToInt));
                Func<int, int, int> aggregator = FlagOrAggregator ?? (FlagOrAggregator = new Func<int, int, int>(Instance.OrFlags));
                // ConvertAll unboxes every checked value through ToInt, so a checked value that
                // cannot unbox to int throws InvalidCastException here.
                return checkedValues.ConvertAll(converter).Aggregate(aggregator);
            }

            /// <summary>
            /// Unboxing cast; a null value throws NullReferenceException.
            /// </summary>
            internal int ToInt(object value)
            {
                return (int)value;
            }

            /// <summary>
            /// Bitwise OR, not a sum: combining 2 and 3 gives 3, not 5.
            /// </summary>
            internal int OrFlags(int left, int right)
            {
                return left | right;
            }

            /// <summary>
            /// Returns the editor text untrimmed, unlike GetTrimmedText.
            /// </summary>
            internal string GetText(TextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Same OR-mask logic as CombineCheckedValues, but with its own cached delegates; only
            /// the empty-selection fallback differs, and here it is 256.
            /// </summary>
            internal int CombineCheckedValuesDefault256(CheckedComboBoxEdit edit)
            {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (!checkedValues.Any())
                {
                    return 256;
                }
                Converter<object, int> converter = CheckedValueToIntList ?? (CheckedValueToIntList = new Converter<object, int>(Instance.ToIntValue));
                Func<int, int, int> aggregator = FlagOrAggregatorDefault ?? (FlagOrAggregatorDefault = new Func<int, int, int>(Instance.OrValues));
                return checkedValues.ConvertAll(converter).Aggregate(aggregator);
            }

            internal int ToIntValue(object value)
            {
                return (int)value;
            }

            internal int OrValues(int left, int right)
            {
                return left | right;
            }

            /// <summary>
            /// Trimming drops leading and trailing whitespace, so a memo of only spaces becomes an
            /// empty string.
            /// </summary>
            internal string GetTrimmedMemo(MemoEdit memo)
            {
                return memo.Text.Trim();
            }

            internal string GetTextValue(TextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Trimmed text, so entries such as " abc " and "abc" compare equal once read.
            /// </summary>
            internal string GetTrimmedText(TextEdit edit)
            {
                return edit.Text.Trim();
            }

            /// <summary>
            /// Returns the panel's SelectedIdsView sequence directly, without copying or filtering
            /// it.
            /// </summary>
            internal IEnumerable<int> GetFlagSourceValues(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            /// <summary>
            /// Same OR-mask combining as the two methods above, with separate cached delegates; an
            /// empty selection yields 8.
            /// </summary>
            internal int CombineCheckedValuesOr8(CheckedComboBoxEdit edit)
            {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (!checkedValues.Any())
                {
                    return 8;
                }
                Converter<object, int> converter = CheckedValueToIntForSum ?? (CheckedValueToIntForSum = new Converter<object, int>(Instance.ToIntFlag));
                Func<int, int, int> aggregator = FlagOrAggregatorForSum ?? (FlagOrAggregatorForSum = new Func<int, int, int>(Instance.OrFlag));
                return checkedValues.ConvertAll(converter).Aggregate(aggregator);
            }

            internal int ToIntFlag(object value)
            {
                return (int)value;
            }

            internal int OrFlag(int left, int right)
            {
                return left | right;
            }

            /// <summary>
            /// Reads the editor's private clientId field, which is reachable because this class is
            /// nested inside CallRuleEditor; a null id is passed through unchanged.
            /// </summary>
            internal int? GetNullableId(CallRuleEditor editor)
            {
                return editor.clientId;
            }

            /// <summary>
            /// Both this method and GetTrimmedEditValue trim the Text property; neither one reads
            /// EditValue.
            /// </summary>
            internal string GetTrimmedEditText(TextEdit edit)
            {
                return edit.Text.Trim();
            }

            internal string GetTrimmedEditValue(TextEdit edit)
            {
                return edit.Text.Trim();
            }

            /// <summary>
            /// DisplayedCells sizes the column to fit the cells currently on screen, not all rows.
            /// </summary>
            internal void AutoSizeColumn(GridColumnBuilder2<CallRuleDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Same sizing as AutoSizeColumn, plus a caption looked up from the resource strings by
            /// a numeric key.
            /// </summary>
            internal void AutoSizeMessageColumn(GridColumnBuilder2<CallRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Turns the checked items into OrderPriority values in a List snapshot, so later
            /// changes to the checks do not affect it; an empty selection gives an empty sequence,
            /// not a fallback value.
            /// </summary>
            internal IEnumerable<OrderPriority> GetCheckedPriorities(CheckedComboBoxEdit edit)
            {
                List<object> checkedValues = edit.Properties.Items.GetCheckedValues();
                if (!checkedValues.Any())
                {
                    return Enumerable.Empty<OrderPriority>();
                }
                Converter<object, OrderPriority> converter = PriorityConverter ?? (PriorityConverter = new Converter<object, OrderPriority>(Instance.ToOrderPriority));
                return checkedValues.ConvertAll(converter);
            }

            /// <summary>
            /// Unboxes the checked value as OrderPriority; a value of another boxed type throws
            /// InvalidCastException.
            /// </summary>
            internal OrderPriority ToOrderPriority(object value)
            {
                return (OrderPriority)value;
            }

            /// <summary>
            /// Pick-list filter that keeps every alpha flag except NotApplicable.
            /// </summary>
            internal bool IsNotAlphaRejected(ResultFlagAlpha flag)
            {
                return flag != ResultFlagAlpha.NotApplicable;
            }

            /// <summary>
            /// Enum ToString gives the member name, which becomes the text shown in the list.
            /// </summary>
            internal string AlphaFlagToString(ResultFlagAlpha flag)
            {
                return flag.ToString();
            }

            /// <summary>
            /// Numeric flags drop both None and NotApplicable, unlike the alpha and micro filters,
            /// which drop only NotApplicable.
            /// </summary>
            internal bool IsNumericFlagAllowed(ResultFlagNumeric flag)
            {
                return flag != ResultFlagNumeric.None && flag != ResultFlagNumeric.NotApplicable;
            }

            internal string NumericFlagToString(ResultFlagNumeric flag)
            {
                return flag.ToString();
            }

            /// <summary>
            /// Keeps every micro flag except NotApplicable.
            /// </summary>
            internal bool IsMicroFlagAllowed(ResultFlagMicro flag)
            {
                return flag != ResultFlagMicro.NotApplicable;
            }

            internal string MicroFlagToString(ResultFlagMicro flag)
            {
                return flag.ToString();
            }

            /// <summary>
            /// Same test as IsNotAlphaRejected, kept as a separate method behind its own cached
            /// delegate.
            /// </summary>
            internal bool IsAlphaFlagAllowed(ResultFlagAlpha flag)
            {
                return flag != ResultFlagAlpha.NotApplicable;
            }

            internal string AlphaFlagName(ResultFlagAlpha flag)
            {
                return flag.ToString();
            }

            /// <summary>
            /// Keeps every priority except None in the list.
            /// </summary>
            internal bool IsPriorityAllowed(OrderPriority priority)
            {
                return priority != OrderPriority.None;
            }

            /// <summary>
            /// Drops Between from the operator list; GetComparisonLabel then shows the pair's
            /// string value, not the enum name.
            /// </summary>
            internal bool IsComparisonKeyAllowed(KeyValuePair<ComparisonOperator, string> entry)
            {
                return entry.Key != ComparisonOperator.Between;
            }

            internal string GetComparisonLabel(KeyValuePair<ComparisonOperator, string> entry)
            {
                return entry.Value;
            }

            /// <summary>
            /// Sorts the organism query descending by the first configurator, then breaks ties
            /// descending by the second; both configurators are cached in static fields the same
            /// way as the other delegates.
            /// </summary>
            internal void ApplySortedGrouping(IDtoQuery2<Organism2> query)
            {
                Action<GridColumnConfigurator<Organism2>> firstSort = GridRowSortAction ?? (GridRowSortAction = new Action<GridColumnConfigurator<Organism2>>(Instance.SortByCodeAndName));
                Action<GridColumnConfigurator<Organism2>> secondSort = GridRowSortCallback ?? (GridRowSortCallback = new Action<GridColumnConfigurator<Organism2>>(Instance.SortByCodeAndDisplay));
                query.SortBy(firstSort, ColumnSortOrder.Descending)
                    .ThenSortBy(secondSort, ColumnSortOrder.Descending);
            }
        }
    }
}
