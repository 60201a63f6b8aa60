/*
 * Sets up the toxicology results form's order grid by configuring a generic grid editor with the
 * order data source, fifteen bound columns, a toolbar of commands and a handler that runs after
 * loading. Each column is bound through a property selector and mostly styled by a shared
 * configure delegate from DelegateCache. Toolbar names and captions come from ResourceStrings by
 * numeric key, and clicks go to handlers on this form. The grid allows multiple selected rows, so
 * the toolbar commands may act on several orders at once.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using LIS.Express.Core.BarItems;
    using MIVITIX.Core.Shared.Enums;

    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        #region Commands

        /// <summary>
        /// Configures the passed editor through one fluent chain and returns nothing. The editor
        /// must be the grid for OrderResultEntity rows, because every column selector reads a
        /// property of that type.
        /// </summary>
        private void BuildOrderGrid(GridEditor2<OrderResultEntity> editor)
        {
            // Client, LastName and FirstName pass no configure delegate, unlike the other columns.
            // Comments and Status also pass a fourth argument, GetOrderCommentText and
            // GetStatusText, which go with those two columns as text delegates. The remaining
            // trailing arguments are null for every column here.
            editor.WithDataSource(OrderDataSource)
                .AddColumn(x => x.Id, DelegateCache.Instance.ConfigureSortedIdColumn, null, null, null, null)
                .AddColumn(x => x.IsLoaded, DelegateCache.Instance.ConfigureQuantityColumn, null, null, null, null)
                .AddColumn(x => x.Code, DelegateCache.Instance.ConfigureCaptionColumn, null, null, null, null)
                .AddColumn(x => x.RunNumber, DelegateCache.Instance.ConfigureOrderColumn, null, null, null, null)
                .AddColumn(x => x.Client, null, null, null, null, null)
                .AddColumn(x => x.Unit, DelegateCache.Instance.ConfigureSummaryColumn, null, null, null, null)
                .AddColumn(x => x.LastName, null, null, null, null, null)
                .AddColumn(x => x.FirstName, null, null, null, null, null)
                .AddColumn(x => x.BirthDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, null)
                .AddColumn(x => x.PatientCode, DelegateCache.Instance.ConfigureNoteColumn, null, null, null, null)
                .AddColumn(x => x.OrderDate, DelegateCache.Instance.ConfigureDateValue, null, null, null, null)
                .AddColumn(x => x.MainTests, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null)
                .AddColumn(x => x.Comments, DelegateCache.Instance.ConfigureReadOnlyColumn, null, GetOrderCommentText, null, null)
                .AddColumn(x => x.Status, DelegateCache.Instance.ConfigureStatusColumn, null, DelegateCache.Instance.GetStatusText, null, null)
                .AddColumn(x => x.CollectionDate, DelegateCache.Instance.ConfigureDateFilter, null, null, null, null)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = OnMinusResultClick
                }).AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(212676),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = OnEditOrderClick
                }).AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(214560),
                    Caption = ResourceStrings.GetString2(215195),
                    ClickEvent = ApplyFilteredResults
                }).AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(214621),
                    Caption = ResourceStrings.GetString2(211512),
                    ClickEvent = OnApplySelectedClick
                }).AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem()
                        {
                            // The fifth toolbar item has no image or click handler of its own and
                            // only groups these two children, which open cases and documents.
                            // After the toolbar, the chain turns on multi-select and registers
                            // InitializeAsync as the after-load handler.
                            Name = ResourceStrings.GetString2(210307),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = LIS.Properties.Resources.Cases,
                            ClickEvent = OnCasesClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(210336),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = LIS.Properties.Resources.Attachment,
                            ClickEvent = OpenDocuments
                        }
                    }
                }).WithMultiSelect(true).SetAfterLoadHandler(InitializeAsync);
        }

        #endregion Commands
    }
}
