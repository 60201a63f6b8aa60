/*
 * Sets up an order grid and defines small state holders whose public fields are filled in before
 * their methods run. BuildGrid binds the `orders` collection through a search projection, turns on
 * multi-select, groups rows by DisplayTest, attaches column delegates from the shared
 * DelegateCache, and adds toolbar items whose click handlers are Owner methods. The other nested
 * classes carry an OrderService and order or document ids. Their methods pass those fields
 * straight to the service, so the fields must be assigned before any method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Reads the `orders` and `Owner` members of this closure. Every builder call is
            /// chained from `grid`, so each configuration step applies to that same grid in the
            /// order written.
            /// </summary>
            internal void BuildGrid(EntityGrid<Order, OrderPracticeFusionDTO> grid)
            {
                // Each ConfigureColumn gets a cached setup delegate. Only LastSentToPracticeFusion
                // and Status also get a fourth-position delegate, FormatDateLocal and
                // StatusToString. All other arguments stay null, false or Priority2.None. Taking
                // delegates from DelegateCache.Instance means the same instances are reused on
                // every call instead of new lambdas being built.
                grid
                    .BindRows(orders, OrderPracticeFusionService.ProjectionSearch(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .SetGroupBy(p => p.DisplayTest)
                    .ConfigureColumn(p => p.Code, DelegateCache.Instance.SetFusionTextWidthAction, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.LastSentToPracticeFusion, DelegateCache.Instance.SetFusionDateFormat, null, DelegateCache.Instance.FormatDateLocal, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.LastName, DelegateCache.Instance.SetFusionTextAlign, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.FirstName, DelegateCache.Instance.SetFusionTextClear, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.BirthDate, DelegateCache.Instance.SetFusionDateReset, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.Client, DelegateCache.Instance.SetFusionTextHeader, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.DisplayTest, DelegateCache.Instance.SetFusionTextFooter, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.Status, DelegateCache.Instance.SetFusionStatusWidth, null, DelegateCache.Instance.StatusToString, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.TransmissionStatus, DelegateCache.Instance.SetFusionTextAutoSize, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = "EditResultButton",
                        Caption = LIS.Properties.Resources.Edit,
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = Owner.OnSelectDocuments,
                    })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = "ViewButtonsMenu",
                        Caption = LIS.Properties.Resources.Tables,
                        Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem {
                                // These children make up the submenu of ViewButtonsMenu, which has
                                // no ClickEvent of its own. Each child's ClickEvent is bound
                                // directly to an Owner method, so a click goes to the Owner.
                                Name = "ViewPatientButton",
                                Caption = LIS.Properties.Resources.Patient,
                                Image = LIS.Properties.Resources.Patient_img16,
                                ClickEvent = Owner.ApplyPracticeFusionFilter
                            },
                            new LIS.Express.Core.BarItems.LISBarItem {
                                Name = "ViewResultsButton",
                                Caption = LIS.Properties.Resources.Results, 
                                Image = LIS.Properties.Resources.Result_inqyuiry_16,
                                ClickEvent = Owner.ImportPracticeFusionOrders
                            },
                            new LIS.Express.Core.BarItems.LISBarItem {
                                Name = "ViewDocumentButton",
                                Caption = LIS.Properties.Resources.Document,
                                Image = LIS.Properties.Resources.Attachment,
                                ClickEvent = Owner.ImportOrderPracticeFusion
                            },
                            new LIS.Express.Core.BarItems.LISBarItem {
                                Name = "ViewCaseButton",
                                Caption = LIS.Properties.Resources.Case,
                                Image = LIS.Properties.Resources.Cases,
                                ClickEvent = Owner.OnBatchDemographics
                            },
                            new LIS.Express.Core.BarItems.LISBarItem {
                                Name = "ViewTransmissionLogButton",
                                Caption = LIS.Properties.Resources.Transmission,
                                Image = LIS.Properties.Resources.Result_transmission_log,
                                ClickEvent = Owner.RunPhysicianImportAsync
                            },
                        },
                    })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = "SenToPracticeFusionButton",
                        Caption = LIS.Properties.Resources.Send,
                        ClickEvent = Owner.OnFormShown,
                    })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = "SenToPracticeFusionAllButton",
                        Caption = LIS.Properties.Resources.SendAll,
                        ClickEvent = Owner.OnOkClicked,
                    });
            }
        }

        /// <summary>
        /// Both fields must be set before SendOrders is called. A null orderService fails as soon
        /// as the method runs.
        /// </summary>
        private sealed class SendOrdersClosure
        {
            public List<int> orderIds;
            public OrderService orderService;

            internal void SendOrders()
            {
                // DateTime.UtcNow is read when SendOrders runs, not when this object is created.
                // The service therefore gets the send time in UTC.
                orderService.SendToPracticeFusion(orderIds, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Holds only a list of document ids and has no behaviour of its own.
        /// </summary>
        private sealed class DocumentIdsClosure
        {
            public List<int> documentIds;
        }

        private sealed class DocumentSyncClosure
        {
            public List<OrderPracticeFusionDTO> orderDtos;
            public OrderService orderService;
            /// <summary>
            /// Declared as IEnumerable, so each method calls ToList. A deferred query assigned here
            /// is enumerated again each time a method runs.
            /// </summary>
            public IEnumerable<int> documentIdSource;

            internal void SetOrderDocuments()
            {
                // Only the first DTO's Id is used. For example, with DTOs whose Ids are 5 and 7,
                // only order 5 gets the documents. First throws InvalidOperationException when
                // orderDtos is empty.
                orderService.SetOrderDocuments(orderDtos.First().Id, documentIdSource.ToList());
            }

            internal void AddOrderDocuments()
            {
                // Every DTO is mapped through GetLisRowId. With three selected orders, all three
                // ids and the same document id list go to the service in one call.
                orderService.AddDocuments(orderDtos.Select(DelegateCache.Instance.GetLisRowId).ToList(), documentIdSource.ToList());
            }
        }

        private sealed partial class CaseSaveClosure
        {
            /// <summary>
            /// Orders, Service and CaseIds are public fields with no initialisers, so whoever uses
            /// this object has to assign them first.
            /// </summary>
            public List<OrderPracticeFusionDTO> Orders;
            public OrderService Service;
            public IEnumerable<int> CaseIds;
        }
    }
}
