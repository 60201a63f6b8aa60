/*
 * Sets up three grid editors on the microbiology result details control: collection sites,
 * organism final results and preliminary findings. Each builder binds its grid to a list held in a
 * field, adds columns with sort, filter or cell-editor delegates, and then adds toolbar items.
 * Most toolbar items take their enabled state from the shared actionsEnabled flag. The organism
 * and finding grids edit a nullable culture quantity through column builders that tie editability
 * to that same flag. Each of the three refresh handlers does nothing except raise a save request.
 */
using App.Billing;
using LIS.Express.Controls;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        #region Collection Sites

        /// <summary>
        /// Configures the collection site grid with three columns and three toolbar items. Every
        /// item here starts enabled only when actionsEnabled is true, so in read-only mode the
        /// whole toolbar starts disabled.
        /// </summary>
        void BuildCollectionSiteBarItems(GridEditor2<CollectionSiteDTO> gridEditor)
        {
            // The data source is set first and the other calls chain off it. The Id column gets a
            // sort delegate and the Code and Name columns get filter delegates, all from
            // DelegateCache.Instance. The four trailing nulls leave the remaining column options
            // unset.
            gridEditor.WithDataSource(collectionSites)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortCollectionSiteIdDescending, null, null, null, null)
                .AddColumn(x => x.Code, DelegateCache.Instance.FilterCollectionSiteName, null, null, null, null)
                .AddColumn(x => x.Name, DelegateCache.Instance.FilterCollectionSiteDisplay, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText07,
                    Caption = ResourceStrings.GetString2(107882),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = ClearCollectionSiteFilter,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText08,
                    Caption = ResourceStrings.GetString2(250045),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = FilterCollectionSitesByIds,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText09,
                    Caption = ResourceStrings.GetString2(250090),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = BindCollectionSiteLookup,
                    DefaultEnabled = actionsEnabled,
                });
        }

        /// <summary>
        /// Ignores both sender and the selected rows. Any refresh in the collection site grid
        /// becomes a save request.
        /// </summary>
        void OnCollectionSiteRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }

        #endregion

        #region Organism Final Results

        /// <summary>
        /// Follows the same pattern as the collection site grid, with one difference. The third
        /// column passes its own column builder and a cell-editor setter instead of a shared cached
        /// delegate. The fourth toolbar item has DefaultEnabled set to true, so it starts enabled
        /// even when actionsEnabled is false.
        /// </summary>
        void BuildOrganismBarItems(GridEditor2<OrganismFinalResultDetails> gridEditor)
        {
            // The Organism.Name column dereferences Organism on each row, so a row with a null
            // Organism reaches that member access.
            gridEditor.WithDataSource(organismFinalResults)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortOrganismFinalResultIdDescending, null, null, null, null)
                .AddColumn(x => x.Organism.Name, DelegateCache.Instance.FilterOrganismFinalResultName, null, null, null, null)
                .AddColumn(x => x.CultureQuantityId, BuildOrganismQuantityFilter, SetOrganismCellEditor, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText13,
                    Caption = ResourceStrings.GetString2(17379),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = ReloadProceduresAsync,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText14,
                    Caption = ResourceStrings.GetString2(247906),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = ShowFilteredResultsAsync,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText15,
                    Caption = ResourceStrings.GetString2(247939),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = BindOrganismLookup,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText16,
                    Caption = ResourceStrings.GetString2(250135),
                    Image = LIS.Properties.Resources.PopOut2_img16,
                    ClickEvent = OpenCaseDetailsForm,
                    DefaultEnabled = true,
                });
        }

        /// <summary>
        /// AllowEdit and ReadOnly are both derived from actionsEnabled and are always opposite.
        /// With actionsEnabled false, the column is read-only and not editable. Edits that are
        /// posted go to NotifyOrganismFinalResultChanged. The filter popup uses
        /// HandleFilterPopupExcelData, the same handler as the finding quantity column.
        /// </summary>
        void BuildOrganismQuantityFilter(GridColumnBuilder2<OrganismFinalResultDetails, int?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(17251))
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(NotifyOrganismFinalResultChanged, true)
                .WithFilterPopupExcelData(HandleFilterPopupExcelData);
        }

        /// <summary>
        /// Like the other refresh handlers, it ignores its arguments and only raises a save
        /// request.
        /// </summary>
        void OnOrganismRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }

        #endregion

        #region Preliminary Results

        /// <summary>
        /// Builds the preliminary findings grid from findingPreliminaryResults in the same column
        /// and toolbar shape as the organism grid. It has three toolbar items, all gated by
        /// actionsEnabled.
        /// </summary>
        void BuildFindingBarItems(GridEditor2<FindingPreliminaryResultDetails> gridEditor)
        {
            gridEditor.WithDataSource(findingPreliminaryResults)
                .AddColumn(x => x.Id, DelegateCache.Instance.SortFindingPreliminaryIdDescending, null, null, null, null)
                .AddColumn(x => x.Finding.Name, DelegateCache.Instance.FilterFindingPreliminaryName, null, null, null, null)
                .AddColumn(x => x.CultureQuantityId, BuildFindingQuantityFilter, SetFindingCellEditor, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText10,
                    Caption = ResourceStrings.GetString2(17331),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = ClearFindingFilter,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText11,
                    Caption = ResourceStrings.GetString2(247972),
                    Image = LIS.Properties.Resources.Filter,
                    ClickEvent = FilterFindingsByTests,
                    DefaultEnabled = actionsEnabled,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText12,
                    Caption = ResourceStrings.GetString2(248003),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = BindFindingLookup,
                    DefaultEnabled = actionsEnabled,
                });
        }

        /// <summary>
        /// Mirrors the organism quantity column and reuses the same caption resource. Posted edits
        /// go instead to NotifyPreliminaryResultChanged.
        /// </summary>
        void BuildFindingQuantityFilter(GridColumnBuilder2<FindingPreliminaryResultDetails, int?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(17251))
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(NotifyPreliminaryResultChanged, true)
                .WithFilterPopupExcelData(HandleFilterPopupExcelData);
        }

        /// <summary>
        /// Raises a save request for any finding grid refresh, whatever rows were selected.
        /// </summary>
        void OnFindingRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }

        #endregion
    }
}
