/*
 * Sets up a results grid for the form. ConfigureColumns binds a GridEditor2 of ResultStandardItem
 * to the results collection, registers one column per result property, and then attaches toolbar
 * buttons. Each column is declared by a property selector plus a configuration delegate, and most
 * of these delegates come from the shared DelegateCache instance. The buttons take their name and
 * caption from numbered resource strings and send clicks to handlers on this form. Every step is a
 * fluent call on the editor returned by the step before it.
 */
using System;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// Works on the editor passed in and returns nothing, so the whole effect lies in the calls
        /// made on that editor and on the editors they return.
        /// </summary>
        private void ConfigureColumns(GridEditor2<ResultStandardItem> editor)
        {
            // Binds the data source before any column is added. The rest of the chain builds on
            // the editor returned here, so call order fixes the order in which columns and buttons
            // are registered.
            GridEditor2<ResultStandardItem> grid = editor.WithDataSource(results);

            // The Id selector is held as an expression tree rather than a compiled delegate, which
            // is the parameter type the following AddColumn call receives.
            Expression<Func<ResultStandardItem, int>> idSelector = item => item.Id;
            // Like most columns, Id passes null for all four trailing arguments. The only
            // exceptions are the Comments, Status and DeltaCheckText columns.
            GridEditor2<ResultStandardItem> withId = grid.AddColumn<int>(idSelector, DelegateCache.Instance.ConfigureDefaultSort, null, null, null, null);
            GridEditor2<ResultStandardItem> withTestCode = withId.AddColumn<string>(item => item.TestCode, DelegateCache.Instance.ConfigureCommentsColumn, null, null, null, null);
            GridEditor2<ResultStandardItem> withTestName = withTestCode.AddColumn<string>(item => item.TestName, DelegateCache.Instance.ConfigureNoteColumn, null, null, null, null);
            GridEditor2<ResultStandardItem> withRunNumber = withTestName.AddColumn<int>(item => item.RunNumber, DelegateCache.Instance.ConfigureCountColumn, null, null, null, null);
            GridEditor2<ResultStandardItem> withSymbol = withRunNumber.AddColumn<string>(item => item.Symbol, DelegateCache.Instance.ConfigureLabelColumn, null, null, null, null);
            // ResultFormatted is the one column whose configuration delegate is BuildColumn on
            // this form instead of a DelegateCache member.
            GridEditor2<ResultStandardItem> withResult = withSymbol.AddColumn<string>(item => item.ResultFormatted, BuildColumn, null, null, null, null);
            GridEditor2<ResultStandardItem> withReportAs = withResult.AddColumn<string>(item => item.ReportAs, DelegateCache.Instance.ConfigureIncludes, null, null, null, null);
            GridEditor2<ResultStandardItem> withCutOff = withReportAs.AddColumn<string>(item => item.CutOff, DelegateCache.Instance.ConfigureFilter, null, null, null, null);
            GridEditor2<ResultStandardItem> withFlag = withCutOff.AddColumn<string>(item => item.Flag, DelegateCache.Instance.ExcludeDeleted, null, null, null, null);
            // DeltaCheckText is the only column that fills the sixth argument, passing
            // BuildDeltaCheckText there.
            GridEditor2<ResultStandardItem> withDeltaCheck = withFlag.AddColumn<string>(item => item.DeltaCheckText, DelegateCache.Instance.SetLimit, null, null, null, BuildDeltaCheckText);
            GridEditor2<ResultStandardItem> withUnit = withDeltaCheck.AddColumn<string>(item => item.MeasuringUnit, DelegateCache.Instance.IncludeTests, null, null, null, null);
            GridEditor2<ResultStandardItem> withRange = withUnit.AddColumn<string>(item => item.ReferenceRange, DelegateCache.Instance.IncludeResults, null, null, null, null);
            // Comments and Status are the two columns that fill the fourth argument, with
            // GetResultCommentText here and StatusToText on the next call.
            GridEditor2<ResultStandardItem> withComments = withRange.AddColumn<string>(item => item.Comments, DelegateCache.Instance.IncludeRatios, null, GetResultCommentText, null, null);
            // Status is the only column whose value type is the TestStatus enum rather than int,
            // string or bool.
            GridEditor2<ResultStandardItem> withStatus = withComments.AddColumn<MIVITIX.Core.Shared.Enums.TestStatus>(item => item.Status, DelegateCache.Instance.ConfigureStatusColumn2, null, StatusToText, null, null);
            GridEditor2<ResultStandardItem> withUpdated = withStatus.AddColumn<bool>(item => item.Updated, DelegateCache.Instance.ConfigureActiveFlag, null, null, null, null);
            GridEditor2<ResultStandardItem> withActive = withUpdated.AddColumn<string>(item => item.ActiveDisplay, DelegateCache.Instance.ConfigureNameColumn2, null, null, null, null);
            GridEditor2<ResultStandardItem> withOrderId = withActive.AddColumn<int>(item => item.OrderId, DelegateCache.Instance.ConfigureCountColumn2, null, null, null, null);
            GridEditor2<ResultStandardItem> withOrderCode = withOrderId.AddColumn<string>(item => item.OrderCode, DelegateCache.Instance.ConfigureTextColumn2, null, null, null, null);
            // Once the Sort column is added, its returned editor starts the bar-item chain. Name
            // and Caption are looked up through ResourceStrings.GetString2 by number each time
            // this method runs, so the text comes from the resource table, not from literals. This
            // button calls OnEditResultClick.
            GridEditor2<ResultStandardItem> withEditItem = withOrderCode.AddColumn<int>(item => item.Sort, DelegateCache.Instance.ConfigureSortOrder2, null, null, null, null).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(212758),
                Caption = ResourceStrings.GetString2(159609),
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = OnEditResultClick
            });
            GridEditor2<ResultStandardItem> withMinusOrderItem = withEditItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(213399),
                Caption = ResourceStrings.GetString2(161678),
                Image = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = OnMinusOrderClick
            });
            // From this button onward no Image is set. The async handler OnExportClickAsync is
            // assigned to ClickEvent in the same way as the synchronous handlers.
            GridEditor2<ResultStandardItem> withExportItem = withMinusOrderItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(214733),
                Caption = ResourceStrings.GetString2(215224),
                ClickEvent = OnExportClickAsync
            });
            GridEditor2<ResultStandardItem> withCasesItem = withExportItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(214680),
                Caption = ResourceStrings.GetString2(215237),
                ClickEvent = OpenCases
            });
            GridEditor2<ResultStandardItem> withFirstItem = withCasesItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(214884),
                Caption = ResourceStrings.GetString2(215252),
                ClickEvent = OnFirstItemClick
            });
            GridEditor2<ResultStandardItem> withAcceptCurrentItem = withFirstItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(214833),
                Caption = ResourceStrings.GetString2(109761),
                ClickEvent = OnAcceptCurrentClick
            });
            // The last registration, wired to OnAcceptSelectedClick. It sits alongside the
            // accept-current button above, which uses OnAcceptCurrentClick.
            GridEditor2<ResultStandardItem> withAcceptSelectedItem = withAcceptCurrentItem.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(214782),
                Caption = ResourceStrings.GetString2(159622),
                ClickEvent = OnAcceptSelectedClick
            });
        }
    }
}
