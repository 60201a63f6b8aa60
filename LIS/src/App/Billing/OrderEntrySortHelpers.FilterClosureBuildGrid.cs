/*
 * Builds the standing-order grid. It binds rows from the closure's StandingOrders through the
 * projection that StandingOrderService.ProjectionSearch returns, with the FeedBack data source
 * type. It then turns on multi-select, configures twelve columns and adds a toolbar of bar items.
 * Column behavior comes from callbacks on SortDelegates.Instance, and every button click goes to a
 * handler on Owner. The whole setup is one fluent chain, so each call acts on the result of the
 * call before it.
 */
namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using DevExpress.XtraBars;
    using System.Collections.Generic;

    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Returns nothing, so all effects land on the grid passed in. Each ClickEvent is a
            /// method group on Owner, and the language binds that delegate to whatever Owner refers
            /// to when this method runs.
            /// </summary>
            internal void BuildGrid(EntityGrid<StandingOrder, StandingOrderDTO> grid)
            {
                // Every ConfigureColumn call passes a property selector, a SortDelegates callback
                // and the same eight trailing arguments (three nulls, false, Priority2.None, null,
                // false). Only the generic type changes, and it must match the selected property:
                // DateTime? for the three date fields and Schedule.Next, StandingOrderStatus for
                // Status, and string for the rest. Two selectors reach through Schedule, to
                // Recurrence.Description and Next. The toolbar gets five top-level items. The
                // attachments item holds three entries in its Children list rather than a
                // ClickEvent of its own. Most captions come from ResourceStrings.GetString2 by
                // numeric key, but "Tasks" is a literal, and the last two items set no Image.
                grid.BindRows(StandingOrders, StandingOrderService.ProjectionSearch(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .MarkClean()
                    .ConfigureColumn<string>(x => x.PatientClientName, SortDelegates.Instance.AddIdentifierColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.PatientUnitName, SortDelegates.Instance.AddDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.PatientLastName, SortDelegates.Instance.AddFrequencyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.PatientFirstName, SortDelegates.Instance.AddNoteColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime?>(x => x.PatientBirthDate, SortDelegates.Instance.AddDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.TestName, SortDelegates.Instance.AddQuantityColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.PhysicianName, SortDelegates.Instance.AddUnitColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime?>(x => x.ScheduleStartDate, SortDelegates.Instance.AddEndDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Schedule.Recurrence.Description, SortDelegates.Instance.AddHiddenKeyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime?>(x => x.ScheduleEndDate, SortDelegates.Instance.AddStartDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime?>(x => x.Schedule.Next, SortDelegates.Instance.AddHiddenDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<StandingOrderStatus>(x => x.Status, SortDelegates.Instance.ConfigureStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = "Work Orders",
                        Caption = ResourceStrings.GetString2(161678),
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = Owner.OnEditItemClickAsync
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = "btnTaskList",
                        Caption = "Tasks",
                        Image = LIS.Properties.Resources.Task_img16,
                        ClickEvent = Owner.OnLoadItemClickAsync
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = "btnSelectedRowAttachments",
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>()
                        {
                            new LISBarItem()
                            {Name = "btnShowAttachmentMenues",
                             Caption = ResourceStrings.GetString2(16329),
                             Image = LIS.Properties.Resources.Attachment,
                             ClickEvent = Owner.OnSaveItemClickAsync},
                            new LISBarItem()
                            {Name = "btnReferenceLabStatus",
                             Caption = ResourceStrings.GetString2(15981),
                             Image = LIS.Properties.Resources.Cases_16,
                             ClickEvent = Owner.OnCloseItemClickAsync},
                            new LISBarItem()
                            {   Name = "btnShowOrderLog",
                             Image = LIS.Properties.Resources.Audit_icon_16x16,
                             Caption = ResourceStrings.GetString2(16023),
                             ClickEvent = Owner.OnEditItemClick},
                        },
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = "btnShowCompleteCasesOnly",
                        Caption = ResourceStrings.GetString2(393500),
                        ClickEvent = Owner.OnEmbedRequested
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = "BtnScanReferenceNumber",
                        Caption = ResourceStrings.GetString2(382085),
                        ClickEvent = Owner.OnConfirmClicked
                    });
            }
        }
    }
}
