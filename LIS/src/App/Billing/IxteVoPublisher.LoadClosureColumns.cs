/*
 * Sets up the IxteVo order grid inside the form's load closure. Rows are bound from Orders through
 * the vendor projection in feedback mode, multi-selection is on, rows are grouped by TestNames,
 * and each column gets a shared configure delegate from DelegateCache plus, for some columns, a
 * formatter. The toolbar trees added afterwards hold no logic of their own: all ten click lambdas
 * forward to a method on Owner, so the behaviour lives on the owning form. A separate state holder
 * keeps an order service, a list of view DTOs and case ids together.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows.Forms;
using MIVITIX.Core.Shared.Constants;
using AutoMapper;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private sealed partial class LoadClosure
        {
            /// <summary>
            /// Configures the grid in one fluent chain. Each call returns the grid, so the next
            /// call continues on the same instance; the whole set-up runs once per call of this
            /// method.
            /// </summary>
            internal void BuildColumns(EntityGrid<vwOrderIxtevo, OrderIxtevoViewDTO> grid)
            {
                // Binding comes first, and grouping by TestNames is set before the TestNames
                // column is given the group-name delegate. The trailing ConfigureColumn arguments
                // are null, false, Priority2.None, null, false for every column. Only the
                // selector, the configure delegate and the fourth argument differ.
                // LastSentToIxtevo, Status and ClientId pass a formatter there. ClientId's is the
                // owner's GetPublishModeText, so that integer column is formatted by the form.
                grid
                    .BindRows(Orders, OrderIxtevoServices.ProjectionSearch(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .SetGroupBy<string>(x => x.TestNames)
                    .ConfigureColumn<string>(x => x.Code, DelegateCache.Instance.ConfigureShortTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime?>(x => x.LastSentToIxtevo, DelegateCache.Instance.ConfigureDateColumn, null, DelegateCache.Instance.FormatLocalDate, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.LastName, DelegateCache.Instance.SetFieldName, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.FirstName, DelegateCache.Instance.SetSortFieldName, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime?>(x => x.BirthDate, DelegateCache.Instance.ConfigureShortDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Client, DelegateCache.Instance.SetDisplayName, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.TestNames, DelegateCache.Instance.SetGroupName, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<OrderStatus>(x => x.Status, DelegateCache.Instance.ConfigureStatusColumn, null, DelegateCache.Instance.FormatStatus, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.TransmissionStatus, DelegateCache.Instance.ConfigureTextAutoSize, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<int>(x => x.ClientId, DelegateCache.Instance.ConfigureIntColumn, null, Owner.GetPublishModeText, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem()
                                                 {
                                                   Name = "LISScan",
                                                   Caption = "Scan",
                                                   Image = LIS.Properties.Resources.edit_oclimg16,
                                                   ClickEvent = (object sender, ItemClickEventArgs e) =>
                                                   {
                                                       // Scan ignores the click's sender and arguments, and
                                                       // AttachDocuments is called without them.
                                                       Owner.AttachDocuments();
                                                   }
                                                 })
                    .AddBarItemTree(new LISBarItem()
                                             {
                Name = "LISNonRMRs",
                Caption = "Non RMRs",
                Children = new List<LISBarItem>() {
                         new LISBarItem
                             {
                             // The Non RMRs parent has no ClickEvent, so it only groups these six
                             // children. Only the first two children carry images.
                             Name = "LISOutOfNetworkClient",
                             Caption = "Out Of Network Clients",
                             Image = LIS.Properties.Resources.Patient_img16,
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // This lambda and the following child lambdas pass sender and e
                                 // on unchanged, so the owner's handlers receive the original bar
                                 // item click.
                                 Owner.OnEditPatientItemClicked(sender, e);
                             }
                         },
                         new LISBarItem
                             {
                             Name = "LISAugmentedCodes",
                             Caption = "Augmented Codes",
                             Image = LIS.Properties.Resources.Result_inqyuiry_16,
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // The Augmented Codes entry is routed to the owner's bulk update
                                 // handler.
                                 Owner.OnBulkUpdateItemClicked(sender, e);
                             }
                         },
                         new LISBarItem
                             {
                             Name = "LISResultsImported",
                             Caption = "Results Imported",
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // The Results Imported entry calls the owner's retry publish
                                 // handler.
                                 Owner.OnRetryPublishItemClicked(sender, e);
                             }
                         },
                         new LISBarItem
                             {
                             Name = "LISUsingCF",
                             Caption = "Using CF",
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // The Using CF entry calls the owner's unpublish handler.
                                 Owner.OnUnpublishItemClicked(sender, e);
                             }
                         },
                         new LISBarItem
                             {
                             Name = "LISDrawTimeNegligence",
                             Caption = "Draw Time Negligence",
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // The Draw Time Negligence entry calls the owner's
                                 // ViewSingleClick.
                                 Owner.ViewSingleClick(sender, e);
                             }
                         },
                         new LISBarItem
                             {
                             Name = "LISPatientTestsReportedBefore",
                             Caption = "Patient Tests Reported Before",
                             ClickEvent = (object sender, ItemClickEventArgs e) =>
                             {
                                 // The last child, Patient Tests Reported Before, calls the
                                 // owner's SendAllClick.
                                 Owner.SendAllClick(sender, e);
                             }
                         },
                    }
                })
                    .AddBarItemTree(new LISBarItem()
                                             {
                Name = "LISRMR",
                Caption = "RMR",
                ClickEvent = (object sender, ItemClickEventArgs e) =>
                {
                    // The top-level RMR item has no children and calls LoadControlsLoad directly
                    // with the click arguments.
                    Owner.LoadControlsLoad(sender, e);
                }
            })
                    .AddBarItemTree(new LISBarItem()
                                             {
                Name = "LISReasonAndOutcome",
                Caption = "Reason and Outcome",
                ClickEvent = (object sender, ItemClickEventArgs e) =>
                {
                    // Reason and Outcome is the last item in the chain. The semicolon after it
                    // ends the fluent call, and the grid it returns is discarded.
                    Owner.OkClick(sender, e);
                }
            });
            }
        }

        private sealed partial class CaseSyncState
        {
            /// <summary>
            /// The fields are public and not initialised, so reference fields start as null and a
            /// caller must assign them before use.
            /// </summary>
            public OrderService Orders;
            /// <summary>
            /// Holds the same DTO type that the grid above binds its rows to.
            /// </summary>
            public List<OrderIxtevoViewDTO> OrderViews;
            /// <summary>
            /// This is declared as IEnumerable, so a lazy query assigned here is evaluated again
            /// each time it is enumerated.
            /// </summary>
            public IEnumerable<int> CaseIds;
        }
    }
}
