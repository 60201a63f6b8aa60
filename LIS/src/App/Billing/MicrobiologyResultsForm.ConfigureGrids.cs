/*
 * Sets up three grids on the microbiology results form through the fluent GridEditor2 builder:
 * organism final results, preliminary findings and sources. Each grid method binds a form field as
 * the data source and adds columns chosen by lambda expressions, each with its own setup delegate.
 * It then adds three toolbar items with search, filter and minus images. The shared
 * defaultItemsEnabled field decides whether those toolbar items start enabled and whether the
 * culture quantity columns can be edited. Each method reads that flag's value at the moment it
 * runs.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using LIS.Express.ViewModels.Results.Microbiology;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using System.Linq.Expressions;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        /// <summary>
        /// The culture quantity column is the only one given an edit handler,
        /// OnOrganismRowCellEdit, as the third argument. The Id and nested Organism.Name columns
        /// pass null there and take their setup from the shared DelegateCache instance.
        /// </summary>
        private void ConfigureOrganismGrid(GridEditor2<OrganismFinalResultDetails> editor)
        {
            // Each bar item starts enabled only when defaultItemsEnabled is true. The items wire
            // OnSubmitClick, OnRefreshClick and OnOrganismColumnFilterClick to this grid's
            // toolbar.
            editor.WithDataSource(organismFinalResults)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortOrganismFinalById, null, null, null, null)
                .AddColumn(x => x.Organism.Name, DelegateCache.Instance.SetOrganismFinalCaption, null, null, null, null)
                .AddColumn(x => x.CultureQuantityId, ConfigureOrganismCultureFilter, OnOrganismRowCellEdit, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText07,
                    Caption = ResourceStrings.GetString2(17379),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = OnSubmitClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText08,
                    Caption = ResourceStrings.GetString2(247906),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = OnRefreshClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText09,
                    Caption = ResourceStrings.GetString2(247939),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = OnOrganismColumnFilterClick,
                    DefaultEnabled = defaultItemsEnabled
                });
        }

        /// <summary>
        /// Edit permission and read-only are set from the same flag with opposite values. When
        /// defaultItemsEnabled is false the column is read-only and not editable; when it is true
        /// the column is editable. The Excel-style filter popup items are formatted by
        /// FormatCultureQuantityFilterItems.
        /// </summary>
        private void ConfigureOrganismCultureFilter(GridColumnBuilder2<OrganismFinalResultDetails, int?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(17251))
                .WithAllowEdit(defaultItemsEnabled)
                .WithReadOnly(!defaultItemsEnabled)
                .WithFilterPopupExcelData(FormatCultureQuantityFilterItems);
        }

        /// <summary>
        /// Follows the organism grid's layout for preliminary findings: Id, nested Finding.Name and
        /// culture quantity. OnFindingRowCellEdit is the culture column's edit handler, and the
        /// grid has its own three toolbar click handlers.
        /// </summary>
        private void ConfigureFindingGrid(GridEditor2<FindingPreliminaryResultDetails> editor)
        {
            editor.WithDataSource(findingPreliminaryResults)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortFindingPreliminaryById, null, null, null, null)
                .AddColumn(x => x.Finding.Name, DelegateCache.Instance.SetFindingPreliminaryCaption, null, null, null, null)
                .AddColumn(x => x.CultureQuantityId, ConfigureFindingCultureFilter, OnFindingRowCellEdit, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = findingSearchItemName,
                    Caption = ResourceStrings.GetString2(17331),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = OnLoadFindingsClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = findingFilterItemName,
                    Caption = ResourceStrings.GetString2(247972),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = OnFindingsFilterClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = findingRemoveItemName,
                    Caption = ResourceStrings.GetString2(248003),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = OnFindingColumnFilterClick,
                    DefaultEnabled = defaultItemsEnabled
                });
        }

        /// <summary>
        /// Matches ConfigureOrganismCultureFilter except for the row type, using the same caption
        /// resource and filter formatter. A change to culture quantity column behaviour must be
        /// made in both methods to keep the two grids consistent.
        /// </summary>
        private void ConfigureFindingCultureFilter(GridColumnBuilder2<FindingPreliminaryResultDetails, int?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(17251))
                .WithAllowEdit(defaultItemsEnabled)
                .WithReadOnly(!defaultItemsEnabled)
                .WithFilterPopupExcelData(FormatCultureQuantityFilterItems);
        }

        /// <summary>
        /// Unlike the other two grids, the sources grid has four columns (Id, Code, Name,
        /// Abbreviation), all configured through DelegateCache, and none gets an edit handler. Here
        /// defaultItemsEnabled only sets whether the toolbar items start enabled.
        /// </summary>
        private void ConfigureSourceGrid(GridEditor2<SourceDTO> editor)
        {
            editor.WithDataSource(sources)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortSourceById, null, null, null, null)
                .AddColumn(x => x.Code, DelegateCache.Instance.SetSourceCaption, null, null, null, null)
                .AddColumn(x => x.Name, DelegateCache.Instance.SetSourceHeaderText, null, null, null, null)
                .AddColumn(x => x.Abbreviation, DelegateCache.Instance.SetSourceFooterText, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText01,
                    Caption = ResourceStrings.GetString2(17419),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = OnLoadSourcesClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText02,
                    Caption = ResourceStrings.GetString2(248034),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = OnSourcesFilterClick,
                    DefaultEnabled = defaultItemsEnabled
                })
                .AddBarItem(new LISBarItem
                {
                    Name = localizedText03,
                    Caption = ResourceStrings.GetString2(248063),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = OnSourceColumnFilterClick,
                    DefaultEnabled = defaultItemsEnabled
                });
        }
    }
}
