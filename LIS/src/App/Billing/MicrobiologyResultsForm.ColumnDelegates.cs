/*
 * Configures DevExpress grid columns for the microbiology results form. A nested DelegateCache
 * class keeps static delegate fields and one shared instance whose methods are handed to column
 * builders and configurators as callbacks. Those methods hide integer id columns and sort them
 * descending, set captions from numbered resource strings, and add Code, Name and StatusFormatted
 * columns. The configurator methods pass a caption method as the callback for the status column,
 * so each one depends on its caption method. The remaining methods map core DTOs to view-model
 * objects and read integer ids from rows.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using CultureQuantityDTO = MIVITIX.Core.DataTransferObjects.Results.Microbiology.CultureQuantityDTO;
using CultureQuantityViewModel = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static fields, so every form instance shares each delegate slot; each field is typed
            /// to the builder, configurator or button event handler it would receive.
            /// </summary>
            internal static global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler ClearButtonPressedHandler;
            internal static global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler EditorButtonPressedHandler;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.OrganismGlassDTO>> OrganismGlassFilterBuilder;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.OrganismGlassDTO, string>> OrganismGlassResetAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.OrganismGlassDTO>> OrganismGlassSortBuilder;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::App.Billing.FindingSource>> ResultItemFilterBuilder;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::App.Billing.FindingSource>> ResultItemSortBuilder;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.SourceGlassDTO, string>> SourceGlassCaptionAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.SourceGlassDTO, string>> SourceGlassResetAction;
            /// <summary>
            /// Single shared object whose instance methods can be bound as delegates, created when
            /// the class is first used.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Hides the id column and keeps it out of the column chooser while sorting it
            /// descending, so ids 3, 7, 5 are listed as 7, 5, 3.
            /// </summary>
            internal void SortOrganismFinalById(GridColumnBuilder2<OrganismFinalResultDetails, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetOrganismFinalCaption(GridColumnBuilder2<OrganismFinalResultDetails, string> column)
            {
                // The caption comes from a numbered resource string lookup, so changing it means
                // changing the resource, not this code.
                column.WithCaption(ResourceStrings.GetString2(51379));
            }

            internal void SortFindingPreliminaryById(GridColumnBuilder2<FindingPreliminaryResultDetails, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetFindingPreliminaryCaption(GridColumnBuilder2<FindingPreliminaryResultDetails, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(38301));
            }

            internal void SortSourceById(GridColumnBuilder2<SourceDTO, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void SetSourceCaption(GridColumnBuilder2<SourceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets the caption, like SetSourceCaption, only from a different resource number.
            /// </summary>
            internal void SetSourceHeaderText(GridColumnBuilder2<SourceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Also sets the caption rather than a footer, from a third resource number.
            /// </summary>
            internal void SetSourceFooterText(GridColumnBuilder2<SourceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(251186));
            }

            /// <summary>
            /// Copies Id, Code and Name field by field into a new view-model object. A null
            /// argument throws NullReferenceException.
            /// </summary>
            internal CultureQuantityViewModel ToCultureQuantityViewModel(CultureQuantityDTO quantity)
            {
                return new CultureQuantityViewModel
                {
                    Id = quantity.Id,
                    Code = quantity.Code,
                    Name = quantity.Name
                };
            }

            internal EnumItem ToResultFlagItem(ResultFlagMicro flag)
            {
                // Pairs the display text produced by EnumHelper with the flag value itself, so the
                // item keeps the enum value behind its text.
                return new EnumItem(EnumHelper.ValueToString<ResultFlagMicro>(flag, true), flag);
            }

            internal int GetFindingPreliminaryId(FindingPreliminaryResultDetails details)
            {
                // Reads through Finding, so a row whose Finding is null throws instead of
                // returning an id.
                return details.Finding.Id;
            }

            internal void AddResultItemSortRules(GridColumnConfigurator<FindingSource> configurator)
            {
                // Adds three columns in this order. Only the status column gets a callback,
                // SetResultItemCaption, which sets its caption, width and default filter. The
                // other arguments are passed as null, false or Priority2.None.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetResultItemCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetResultItemCaption(GridColumnBuilder2<FindingSource, string> column)
            {
                // FitToBestWidth sizes the column to its content. WithDefaultFilter then applies a
                // resource string as the filter the column starts with.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            internal void AddResultItemFilter(GridColumnConfigurator<FindingSource> configurator)
            {
                // Same columns as AddResultItemSortRules, but the status callback is
                // ResetResultItemSort, so this status column gets no default filter.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ResetResultItemSort, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ResetResultItemSort(GridColumnBuilder2<FindingSource, string> column)
            {
                // Same caption and width as SetResultItemCaption, without the default filter.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal int GetFindingIdForFilter(FindingPreliminaryResultDetails details)
            {
                return details.Finding.Id;
            }

            internal int GetResultItemId(FindingSource source)
            {
                // Returns the same Id as GetResultItemKey; both read the row's own Id with no null
                // check on the row.
                return source.Id;
            }

            internal int GetResultItemKey(FindingSource source)
            {
                return source.Id;
            }

            internal int GetOrganismId2(OrganismFinalResultDetails details)
            {
                // Reads through Organism, so a null Organism throws.
                return details.Organism.Id;
            }

            internal void AddOrganismGlassSortRules(GridColumnConfigurator<OrganismGlassDTO> configurator)
            {
                // Same three-column pattern for organism glass rows, with ResetOrganismGlassSort
                // configuring the status column.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ResetOrganismGlassSort, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ResetOrganismGlassSort(GridColumnBuilder2<OrganismGlassDTO, string> column)
            {
                // Same as SetResultItemCaption for organism glass rows: caption, best-fit width,
                // then a default filter.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }
        }
    }
}
