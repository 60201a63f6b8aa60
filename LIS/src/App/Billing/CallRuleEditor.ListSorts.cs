/*
 * Holds the delegate bodies the call rule editor uses when it builds grids and merges flag values.
 * The column configurators add Code, Name and a third text column to grids of Organism2,
 * TestSummary or UnitGlassDTO rows. Each passes that third column to a caption setter, which is
 * wrapped in a delegate once, kept in a field and reused on later builds. The remaining methods
 * project an organism to its Id or merge two values with bitwise OR.
 */
namespace App.Billing
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using LIS.Express.ViewModels;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Shared.Enums;

    internal partial class CallRuleEditor
    {
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// Code and Name are added as plain editable columns. ActiveDisplay gets its caption
            /// through SetAscending, which is wrapped once, stored in GridRowTextColumnAction and
            /// reused by every later call instead of being wrapped again.
            /// </summary>
            internal void SortByCodeAndName(GridColumnConfigurator<Organism2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, GridRowTextColumnAction ?? (GridRowTextColumnAction = Instance.SetAscending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Only sets the column caption from resource string 13842, then returns; nothing here
            /// applies a sort.
            /// </summary>
            internal void SetAscending(GridColumnBuilder2<Organism2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as SortByCodeAndName. The cached delegate is kept in
            /// GridRowTextEditAction instead and points at SetDescending.
            /// </summary>
            internal void SortByCodeAndDisplay(GridColumnConfigurator<Organism2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, GridRowTextEditAction ?? (GridRowTextEditAction = Instance.SetDescending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Body is identical to SetAscending: the same caption resource and no sort.
            /// </summary>
            internal void SetDescending(GridColumnBuilder2<Organism2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Uses AddColumn on a GridConfigurator rather than the editable overload. It adds only
            /// Code and Name and attaches no caption hook.
            /// </summary>
            internal void SortPairsByCodeName(GridConfigurator<Organism2> configurator)
            {
                configurator
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// A null organism throws NullReferenceException here, because Id is read without a
            /// check.
            /// </summary>
            internal int GetOrganismId(Organism organism)
            {
                return organism.Id;
            }

            /// <summary>
            /// Bitwise OR keeps every bit set in either argument. For example, 1 | 4 gives 5, and
            /// OR-ing a value with itself returns it unchanged.
            /// </summary>
            internal OrderPriority CombineOrderPriority(OrderPriority first, OrderPriority second)
            {
                return first | second;
            }

            /// <summary>
            /// Same union of set bits as CombineOrderPriority, applied to ResultFlagMicro.
            /// </summary>
            internal ResultFlagMicro CombineMicroFlags(ResultFlagMicro first, ResultFlagMicro second)
            {
                return first | second;
            }

            /// <summary>
            /// Same bitwise union, applied to ResultFlagAlpha.
            /// </summary>
            internal ResultFlagAlpha CombineAlphaFlags(ResultFlagAlpha first, ResultFlagAlpha second)
            {
                return first | second;
            }

            internal ResultFlagNumeric CombineNumericFlags(ResultFlagNumeric first, ResultFlagNumeric second)
            {
                return first | second;
            }

            /// <summary>
            /// Same body and types as CombineAlphaFlags.
            /// </summary>
            internal ResultFlagAlpha CombineAlphaResultFlags(ResultFlagAlpha first, ResultFlagAlpha second)
            {
                return first | second;
            }

            /// <summary>
            /// Code and Name are added first, then StatusFormatted. Its caption setter is cached in
            /// OrderRecordTextAction on the first call.
            /// </summary>
            internal void SortStatusItemsByCodeName(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, OrderRecordTextAction ?? (OrderRecordTextAction = Instance.SetStatusCodeAscending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption from resource 13842, then calls FitToBestWidth on the builder that
            /// WithCaption returns.
            /// </summary>
            internal void SetStatusCodeAscending(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds the same columns as SortStatusItemsByCodeName. It differs only in caching its
            /// setter in OrderRecordEditAction and pointing it at SetStatusNameDescending.
            /// </summary>
            internal void SortStatusItemsByCode(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, OrderRecordEditAction ?? (OrderRecordEditAction = Instance.SetStatusNameDescending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same body as SetStatusCodeAscending.
            /// </summary>
            internal void SetStatusNameDescending(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// UnitGlassDTO version of the three-column layout. The field UnitGlassNameAscending
            /// holds the SetUnitGlassDescending delegate after the first call.
            /// </summary>
            internal void SortUnitGlassByCode(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, UnitGlassNameAscending ?? (UnitGlassNameAscending = Instance.SetUnitGlassDescending), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption from resource 13842 and best-fits the width, like the TestSummary
            /// setters.
            /// </summary>
            internal void SetUnitGlassDescending(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
