/*
 * Configures the order grid for the IxteVo view and declares small holder types kept beside it.
 * BuildIxteVoQuery takes the FilterState's Orders, projects them into OrderIxteVoDTO rows, and
 * sets up grouping, columns and a toolbar in one fluent chain. Every toolbar click goes to a
 * method on Owner, so the grid holds no action logic of its own. The nested classes further down
 * are plain field bags with no constructors or behaviour, so each field stays null until a caller
 * assigns it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using Order = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private sealed partial class FilterState
        {
            /// <summary>
            ///     Binds the orders to the grid and sets up its columns and menu.
            /// </summary>
            /// <param name="grid"> </param>
            internal void BuildIxteVoQuery(EntityGrid<Order, OrderIxteVoDTO> grid)
            {
                // Each ConfigureColumn call passes a property selector and a DelegateCache
                // callback, and leaves the remaining arguments at null, false or Priority2.None.
                // Only two columns differ: Status also gets OrderStatusToString in the fourth
                // slot, and SendWhen gets Owner.GetResultsLabel in the fifth. Rows are grouped by
                // DisplayTest, and DisplayTest is also configured as a column. Multi-select is on,
                // so Owner handlers may see several selected rows. PullOrder and PullOrders take
                // no arguments, so they are wrapped in lambdas that discard sender and e. The
                // other handlers match the click signature and are passed as method groups.
                grid.BindRows(this.Orders, OrderIxteVoService.ProjectionSearch(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .SetGroupBy<string>(x => x.DisplayTest)
                    .ConfigureColumn<string>(x => x.Code, DelegateCache.Instance.ApplyIxteVoWidth, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime?>(x => x.LastSentToIxteVoInLocalTime, DelegateCache.Instance.ApplyIxteVoDateFormat, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.LastName, DelegateCache.Instance.ApplyIxteVoNoteCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.FirstName, DelegateCache.Instance.ApplyIxteVoLabelCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime?>(x => x.BirthDate, DelegateCache.Instance.ApplyIxteVoDateCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Client, DelegateCache.Instance.ApplyIxteVoMemoCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.DisplayTest, DelegateCache.Instance.ApplyIxteVoTextCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<OrderStatus>(x => x.Status, DelegateCache.Instance.ApplyIxteVoStatusStyle, null, DelegateCache.Instance.OrderStatusToString, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.TransmissionStatus, DelegateCache.Instance.ApplyIxteVoCodeCaption, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.SendWhen, DelegateCache.Instance.ApplyIxteVoCommentCaption, null, null, this.Owner.GetResultsLabel, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162639),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = (sender, e) => this.Owner.PullOrder(),
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>()
                        {
                            new LISBarItem()
                            {
                                // These six items are children of the second top-level entry and
                                // appear as its submenu. Each Name and Caption is looked up
                                // through ResourceStrings. Only the first two children set an
                                // Image.
                                Name = ResourceStrings.GetString2(162602), Caption = ResourceStrings.GetString2(215595),
                                Image = Resources.Patient_img16, ClickEvent = this.Owner.OnConfirmSelectionClick,
                            },
                            new LISBarItem()
                            {
                                Name = ResourceStrings.GetString2(162561), Caption = ResourceStrings.GetString2(113851),
                                Image = Resources.Result_inqyuiry_16, ClickEvent = this.Owner.ExportSelectedIxteVos,
                            },
                            new LISBarItem()
                            {
                                Name = ResourceStrings.GetString2(160034), Caption = ResourceStrings.GetString2(16329),
                                ClickEvent = this.Owner.ConfirmClick,
                            },
                            new LISBarItem()
                            {
                                Name = ResourceStrings.GetString2(160009), Caption = ResourceStrings.GetString2(15981),
                                ClickEvent = (sender, e) => this.Owner.PullOrders(),
                            },
                            new LISBarItem()
                            {
                                Name = ResourceStrings.GetString2(162674), Caption = ResourceStrings.GetString2(393428),
                                ClickEvent = this.Owner.ShowUnitSummary,
                            },
                            new LISBarItem()
                            {
                                Name = ResourceStrings.GetString2(162723), Caption = ResourceStrings.GetString2(393465),
                                ClickEvent = this.Owner.EnqueueIxteVoReport,
                            },
                        }
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162485),
                        Caption = ResourceStrings.GetString2(393500),
                        ClickEvent = this.Owner.OnLoadAddToParent,
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162462),
                        Caption = ResourceStrings.GetString2(382085),
                        ClickEvent = this.Owner.OnOkClicked,
                    });
            }
        }

        /// <summary>
        /// Bundles the DTOs for one send together with an HTTP send job and a text value. Nothing
        /// here ties the list to the job, so a caller must set all three fields.
        /// </summary>
        private sealed class IxteVoSendContext
        {
            /// <summary>
            /// The list reference itself is stored, not a copy. Changes made to the list elsewhere
            /// are visible through this field.
            /// </summary>
            public List<OrderIxteVoDTO> OrderDtos;
            public IxteVoPublisherHttpSendJob HttpSendJob;
            public string Text;
        }

        /// <summary>
        /// Pairs a single DTO with one publisher send job. IxteVoSendContext is the list-based
        /// counterpart and uses the HTTP job type instead.
        /// </summary>
        private sealed class IxteVoSendState
        {
            public OrderIxteVoDTO Dto;
            public IxteVoPublisherSendJob SendJob;
        }

        /// <summary>
        /// Wraps a list of order ids in a reference type so it can be handed around as one object.
        /// Ids is null until it is assigned.
        /// </summary>
        private sealed class OrderIdList
        {
            public List<int> Ids;
        }

        private sealed partial class DocumentUpdateContext
        {
            /// <summary>
            /// Dtos, the OrderService and DocumentIds are set independently. Nothing here checks
            /// that DocumentIds matches Dtos in count or order.
            /// </summary>
            public List<OrderIxteVoDTO> Dtos;
            public OrderService Orders;
            /// <summary>
            /// DocumentIds is typed as IEnumerable, so it may hold a deferred sequence. Enumerating
            /// it more than once can re-run whatever produces it.
            /// </summary>
            public IEnumerable<int> DocumentIds;
        }
    }
}
