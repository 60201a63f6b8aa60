/*
 * Sets up the grid editor that lists SourceDTO rows on the microbiology result details control,
 * with a bound data source, four columns and three toolbar buttons. Each column's setup is handed
 * to a method of the nested DelegateCache, reached through its static Instance. Each such method
 * receives a column builder and chains visibility, caption or sort settings onto it. The hidden Id
 * columns carry a descending sort, so rows are ordered by Id without the user seeing that column.
 * A refresh handler with a selected-rows signature forwards to RaiseSaveRequested, and
 * DelegateCache also declares static delegate slots typed for several other row types and editor
 * events.
 */
using System;
using App.Billing;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : LIS.Express.Controls.ExpressControlBase
    {
        #region private methods (Control ToolBar)

        /// <summary>
        /// Adds the source columns and the toolbar items to the grid editor.
        /// </summary>
        private void AddSourceBarItems(GridEditor2<SourceDTO> editor)
        {
            // The chain first binds the sources collection, then adds the Id, Code, Name and
            // Abbreviation columns. Each column gets a selector expression naming the property, a
            // configuration method bound to DelegateCache.Instance, and four null arguments. The
            // three AddBarItem calls add toolbar buttons named by LocalizedText01 to
            // LocalizedText03, with fixed captions and icons from Properties.Resources. Each
            // button's click goes to the handler given in ClickEvent, and all three take their
            // default enabled state from actionsEnabled.
            editor.
                WithDataSource(sources).
                AddColumn<int>(x => x.Id, DelegateCache.Instance.SortSourceIdDescending, null, null, null, null).
                AddColumn<string>(x => x.Code, DelegateCache.Instance.FilterSourceCode, null, null, null, null).
                AddColumn<string>(x => x.Name, DelegateCache.Instance.AddSourceFilterCriteria, null, null, null, null).
                AddColumn<string>(x => x.Abbreviation, DelegateCache.Instance.ApplySourceFilterCriteria, null, null, null, null).
                AddBarItem(new Core.BarItems.LISBarItem() { Name = LocalizedText01, Caption = "Wyniki", Image = Properties.Resources.search_oclimg16, ClickEvent = ClearSourceFilter, DefaultEnabled = actionsEnabled }).
                AddBarItem(new Core.BarItems.LISBarItem() { Name = LocalizedText02, Caption = "Filtruj", Image = Properties.Resources.Filter, ClickEvent = FilterSourcesByTests, DefaultEnabled = actionsEnabled }).
                AddBarItem(new Core.BarItems.LISBarItem() { Name = LocalizedText03, Caption = "Usuń filtr", Image = Properties.Resources.Minus, ClickEvent = BindSourceLookup, DefaultEnabled = actionsEnabled });
        }

        #endregion

        /// <summary>
        /// Ignores both the sender and the selected-rows arguments, so any event routed here has
        /// the same effect whatever rows are selected.
        /// </summary>
        private void HandleRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots: column-builder actions, whole-grid configurators, int id
            /// selectors and projectors, and WinForms editor event handlers. Because they are
            /// static fields without initializers, each one is null until assigned, and a value set
            /// on it is shared by every user of the class.
            /// </summary>
            public static Action<GridColumnBuilder2<CollectionSiteDTO, int>> CollectionSiteIdSorter;
            public static Action<GridColumnBuilder2<CollectionSiteDTO, string>> CollectionSiteNameSorter;
            public static Action<GridColumnBuilder2<CollectionSiteDTO, string>> CollectionSiteNameFilter;
            public static Action<GridColumnBuilder2<OrganismFinalResultDetails, int>> OrganismFinalResultIdSorter;
            public static Action<GridColumnBuilder2<OrganismFinalResultDetails, string>> OrganismFinalResultNameSorter;
            public static Action<GridColumnBuilder2<FindingPreliminaryResultDetails, int>> FindingPreliminaryIdSorter;
            public static Action<GridColumnBuilder2<FindingPreliminaryResultDetails, string>> FindingPreliminaryNameSorter;
            public static Action<GridColumnBuilder2<ProcedureAction, int>> ResultIdSorter;
            public static Action<GridColumnBuilder2<ProcedureAction, string>> ResultNameSorter;
            public static Action<GridColumnBuilder2<ProcedureAction, string>> ResultNameFilter;
            public static Action<GridColumnBuilder2<AntibioticOrganismFinalResultDetails, int>> AntibioticOrganismIdSorter;
            public static Action<GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string>> AntibioticOrganismNameSorter;
            public static Action<GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string>> AntibioticOrganismNameFilter;
            public static Action<GridColumnBuilder2<SourceDTO, int>> SourceIdSorter;
            public static Action<GridColumnBuilder2<SourceDTO, string>> SourceCodeSorter;
            public static Action<GridColumnBuilder2<SourceDTO, string>> SourceNameSorter;
            public static Action<GridColumnBuilder2<SourceDTO, string>> SourceAbbreviationSorter;
            /// <summary>
            /// Both type arguments are written fully qualified because the two imported namespaces
            /// each declare a CultureQuantityDTO, and the short name would be ambiguous.
            /// </summary>
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.CultureQuantityDTO, LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO> CultureQuantityConverter;
            public static Func<AntibioticDTO, bool> AntibioticFilter;
            public static Func<CollectionSiteDTO, int> CollectionSiteIdSelector;
            public static Action<GridColumnBuilder2<CollectionSiteGlassDTO, string>> CultureCodeFilterAction;
            public static Action<GridColumnConfigurator<CollectionSiteGlassDTO>> ItemSortReset;
            public static Action<GridColumnBuilder2<CollectionSiteGlassDTO, string>> CultureNameFilterAction;
            public static Action<GridColumnConfigurator<CollectionSiteGlassDTO>> ItemFilterReset;
            public static Func<FindingPreliminaryResultDetails, int> FindingPreliminaryIdSelector;
            public static Action<GridColumnBuilder2<FindingSource, string>> FindingCodeFilterAction;
            public static Action<GridColumnConfigurator<FindingSource>> ResultDetailSortReset;
            public static Action<GridColumnBuilder2<FindingSource, string>> FindingNameFilterAction;
            public static Action<GridColumnConfigurator<FindingSource>> ResultDetailFilterReset;
            public static Func<FindingPreliminaryResultDetails, int> FindingPreliminaryIdProjector;
            public static Func<FindingSource, int> ResultDetailIdSelector;
            public static Func<FindingSource, int> ResultDetailIdProjector;
            public static Func<OrganismFinalResultDetails, int> OrganismFinalResultIdSelector;
            public static Action<GridColumnBuilder2<OrganismGlassDTO, string>> OrganismGlassNameSorter;
            public static Action<GridColumnConfigurator<OrganismGlassDTO>> OrganismGlassSortReset;
            public static Action<GridColumnBuilder2<OrganismGlassDTO, string>> OrganismGlassNameFilter;
            public static Action<GridColumnConfigurator<OrganismGlassDTO>> OrganismGlassFilterReset;
            public static Func<OrganismFinalResultDetails, int> OrganismFinalResultIdProjector;
            public static Func<OrganismGlassDTO, int> OrganismGlassIdSelector;
            public static Func<OrganismGlassDTO, int> OrganismGlassIdProjector;
            public static Func<ProcedureAction, int> ResultIdSelector;
            public static Action<GridColumnBuilder2<ProcedureGlassDTO, string>> ProcedureGlassNameSorter;
            public static Action<GridColumnConfigurator<ProcedureGlassDTO>> ProcedureGlassSortReset;
            public static Action<GridColumnBuilder2<ProcedureGlassDTO, string>> ProcedureGlassNameFilter;
            public static Action<GridColumnConfigurator<ProcedureGlassDTO>> ProcedureGlassFilterReset;
            public static Func<ProcedureAction, int> ResultIdProjector;
            public static Func<ProcedureGlassDTO, int> ProcedureGlassIdSelector;
            public static Func<ProcedureGlassDTO, int> ProcedureGlassIdProjector;
            public static Func<SourceDTO, int> SourceIdSelector;
            public static Action<GridColumnBuilder2<SourceGlassDTO, string>> SourceGlassCodeSorter;
            public static Action<GridColumnConfigurator<SourceGlassDTO>> SourceGlassSortReset;
            public static Action<GridColumnBuilder2<SourceGlassDTO, string>> SourceGlassCodeFilter;
            public static Action<GridColumnConfigurator<SourceGlassDTO>> SourceGlassFilterReset;
            /// <summary>
            /// Button-pressed handlers come in two pairs, each paired with a Func&lt;EditorButton,
            /// bool&gt; test of the same naming pattern.
            /// </summary>
            public static ButtonPressedEventHandler ButtonPressedHandler;
            public static Func<EditorButton, bool> EditorButtonEnabledTest;
            public static ButtonPressedEventHandler ButtonPressedSecondaryHandler;
            public static Func<EditorButton, bool> EditorButtonSecondaryTest;
            public static EventHandler ValueChangedHandler;
            public static System.Windows.Forms.KeyEventHandler KeyDownHandler;
            public static CustomDisplayTextEventHandler CustomDisplayTextHandler;
            public static EventHandler SelectionChangedHandler;

            /// <summary>
            /// The configuration methods below are instance methods, so callers pass them as
            /// method-group delegates bound to this one object, as in
            /// DelegateCache.Instance.SortSourceIdDescending.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Hides the Id column from both the grid and the column chooser, then sorts on it in
            /// descending order. Rows with ids 4, 9 and 2 therefore display as 9, 4, 2, and the
            /// user cannot bring the column back.
            /// </summary>
            internal void SortCollectionSiteIdDescending(GridColumnBuilder2<CollectionSiteDTO, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets only the header caption, looked up in ResourceStrings by numeric key.
            /// FilterSourceCode uses the same key, so both headers show one shared string.
            /// </summary>
            internal void FilterCollectionSiteName(GridColumnBuilder2<CollectionSiteDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets only a caption, using a different key from the name column above, so the two
            /// text columns of this grid get distinct headers.
            /// </summary>
            internal void FilterCollectionSiteDisplay(GridColumnBuilder2<CollectionSiteDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Follows the same pattern as the CollectionSite Id column: hidden, removed from
            /// customization, and sorted descending.
            /// </summary>
            internal void SortOrganismFinalResultIdDescending(GridColumnBuilder2<OrganismFinalResultDetails, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Only the caption is set here; this column gets no sort or visibility change, so it
            /// keeps the builder's defaults.
            /// </summary>
            internal void FilterOrganismFinalResultName(GridColumnBuilder2<OrganismFinalResultDetails, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(51379));
            }

            /// <summary>
            /// Hidden descending sort on the preliminary finding Id. This gives the grid a fixed
            /// order, because no other column of this row type is sorted here.
            /// </summary>
            internal void SortFindingPreliminaryIdDescending(GridColumnBuilder2<FindingPreliminaryResultDetails, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets the header caption for the preliminary finding name column.
            /// </summary>
            internal void FilterFindingPreliminaryName(GridColumnBuilder2<FindingPreliminaryResultDetails, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(38301));
            }

            /// <summary>
            /// Hides the ProcedureAction Id column and makes it the descending sort key for that
            /// grid.
            /// </summary>
            internal void SortResultIdDescending(GridColumnBuilder2<ProcedureAction, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Two ProcedureAction text columns get captions from separate keys, this one and
            /// FilterResultCode's below.
            /// </summary>
            internal void FilterResultName(GridColumnBuilder2<ProcedureAction, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(251588));
            }

            /// <summary>
            /// Sets only a caption; no filter criteria are attached despite the method's name.
            /// </summary>
            internal void FilterResultCode(GridColumnBuilder2<ProcedureAction, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397857));
            }

            /// <summary>
            /// Unlike the other Id columns, this one is hidden without a sort order. The antibiotic
            /// grid's order comes from the name column instead.
            /// </summary>
            internal void SortAntibioticOrganismId(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, int> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Sets the caption and sorts ascending by name, so rows B, C, A display as A, B, C.
            /// This is the sole sort applied to the antibiotic grid here.
            /// </summary>
            internal void SortAntibioticOrganismNameAscending(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(323733)).WithSortOrder(ColumnSortOrder.Ascending);
            }

            /// <summary>
            /// A second caption for another string column of the antibiotic rows, from its own key.
            /// </summary>
            internal void FilterAntibioticOrganismName(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Passed by AddSourceBarItems for the Source Id column. It hides that column and sorts
            /// descending on it, so the source grid is ordered by Id from highest to lowest.
            /// </summary>
            internal void SortSourceIdDescending(GridColumnBuilder2<SourceDTO, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Used for the Source Code column in AddSourceBarItems; it only sets the header
            /// caption, from the same key as the collection site name column.
            /// </summary>
            internal void FilterSourceCode(GridColumnBuilder2<SourceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
        }
    }
}
