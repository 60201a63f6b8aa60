/*
 * Configures the order grid of the result entry form through a fluent editor. It binds the editor
 * to the form's order data source, declares one column per order-result property, adds toolbar
 * items whose clicks route to the form's handlers, enables multi-row selection and registers a
 * callback for after loading. Everything is chained on the single GridEditor2 instance passed in,
 * and the method keeps no state of its own. Column setup delegates come from the shared
 * DelegateCache instance, while the two text converters come from this form and from that cache.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// Takes the grid editor to configure and returns nothing, so every effect is held by that
        /// editor once the chain has run. Bar item names and captions are looked up through
        /// ResourceStrings by numeric key.
        /// </summary>
        private void BuildColumnFilters(GridEditor2<RatioOrderResult> gridEditor)
        {
            // The data source is set first, before any column is added. Each AddColumn names a
            // RatioOrderResult property and, where given, a configuration delegate; Client,
            // LastName and FirstName pass null there. Only Comments and Status supply a fourth
            // argument, a function that turns the column's value into a string:
            // GetOrderCommentText for the comment text and GetStatusText for the OrderStatus
            // value. Three of the top-level bar items set no Image.
            gridEditor.WithDataSource(OrderDataSource)
                .AddColumn<int>(r => r.Id, DelegateCache.Instance.ConfigureSortOrder, null, null, null, null)
                .AddColumn<bool>(r => r.IsLoaded, DelegateCache.Instance.ConfigureFlagColumn, null, null, null, null)
                .AddColumn<string>(r => r.Code, DelegateCache.Instance.ConfigureStringColumn, null, null, null, null)
                .AddColumn<int>(r => r.RunNumber, DelegateCache.Instance.ConfigureIntColumn, null, null, null, null)
                .AddColumn<string>(r => r.Client, null, null, null, null, null)
                .AddColumn<string>(r => r.Unit, DelegateCache.Instance.ConfigureNameColumn, null, null, null, null)
                .AddColumn<string>(r => r.LastName, null, null, null, null, null)
                .AddColumn<string>(r => r.FirstName, null, null, null, null, null)
                .AddColumn<DateTime?>(r => r.BirthDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, null)
                .AddColumn<string>(r => r.PatientCode, DelegateCache.Instance.ConfigureTextColumn, null, null, null, null)
                .AddColumn<DateTime>(r => r.OrderDate, DelegateCache.Instance.ConfigureDateTimeColumn, null, null, null, null)
                .AddColumn<string>(r => r.MainTests, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null)
                .AddColumn<string>(r => r.Comments, DelegateCache.Instance.ConfigureCaptionColumn, null, new Func<string, string>(GetOrderCommentText), null, null)
                .AddColumn<OrderStatus>(r => r.Status, DelegateCache.Instance.ConfigureStatusColumn, null, new Func<OrderStatus, string>(DelegateCache.Instance.GetStatusText), null, null)
                .AddColumn<DateTime?>(r => r.CollectionDate, DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, null)
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnMinusResultClick)
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = ResourceStrings.GetString2(212676),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnEditOrderClick)
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = ResourceStrings.GetString2(214560),
                    Caption = ResourceStrings.GetString2(215195),
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnAcceptCriticalClick)
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = ResourceStrings.GetString2(214621),
                    Caption = ResourceStrings.GetString2(211512),
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnFirstItemClickAsync)
                })
                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LIS.Express.Core.BarItems.LISBarItem>()
                    {
                        new LIS.Express.Core.BarItems.LISBarItem()
                        {
                            // These two entries are children of the enclosing bar item, which has
                            // no ClickEvent of its own. The Cases and Attachment actions are
                            // reached through this submenu, each with its own image and with the
                            // handlers OnCasesClick and OpenDocuments. After the bar items,
                            // WithMultiSelect(true) lets several rows be selected, and
                            // SetAfterLoadHandler wraps InitializeAsync in an Action for the
                            // editor to call after loading.
                            Name = ResourceStrings.GetString2(210307),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = LIS.Properties.Resources.Cases,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnCasesClick)
                        },
                        new LIS.Express.Core.BarItems.LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(210336),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = LIS.Properties.Resources.Attachment,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OpenDocuments)
                        }
                    }
                })
                .WithMultiSelect(true)
                .SetAfterLoadHandler(new Action(InitializeAsync));
        }
    }
}
