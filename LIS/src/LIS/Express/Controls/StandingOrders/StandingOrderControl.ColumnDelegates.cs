/*
 * Builds the grid columns for a list of standing orders and the setup each column receives.
 * ApplyStandingOrderFilters chains one AddTextColumn call per order property. Each call passes a
 * configuration delegate that is made from a method on Instance the first time and then kept in a
 * field, so later calls reuse the same delegate objects. The Configure methods here set a caption
 * from ResourceStrings, and for some columns a width, a display format or disabled filtering and
 * sorting.
 */
using System;
using App.Billing;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;


namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Registers eleven columns on the StandingOrderDTO builder in the order written,
            /// feeding the builder returned by each AddTextColumn into the next call.
            /// </summary>
            internal void ApplyStandingOrderFilters(GridColumnBuilder5<StandingOrderDTO> columns)
            {
                // When a delegate field is null, the method group on Instance is turned into a
                // delegate and stored there; when it is already set, the stored delegate is
                // passed. Every column uses the same trailing arguments: nulls, false,
                // Priority2.None, null and false.
                columns
                    .AddTextColumn(order => order.TestCode, SetOrderText ?? (SetOrderText = Instance.ConfigureTestCode), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.TestName, SetOrderNote ?? (SetOrderNote = Instance.ConfigureTestName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.PhysicianName, SetOrderReference ?? (SetOrderReference = Instance.ConfigurePhysicianName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.PatientClientName, SetOrderCode ?? (SetOrderCode = Instance.ConfigurePatientClientName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.ScheduleStartDate, SetOrderDate ?? (SetOrderDate = Instance.ConfigureScheduleStartDate), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.Schedule.Recurrence.Description, SetOrderDescription ?? (SetOrderDescription = Instance.ConfigureRecurrenceDescription), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.ScheduleEndDate, SetOrderEndDate ?? (SetOrderEndDate = Instance.ConfigureScheduleEndDate), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.PoolDisplay, SetOrderLabel ?? (SetOrderLabel = Instance.SetLimitTo40), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.NotificationDisplay, SetOrderTitle ?? (SetOrderTitle = Instance.SetLimitTo100), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.ActiveDisplay, SetOrderCategory ?? (SetOrderCategory = Instance.DisableEditing), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(order => order.Status, SetOrderStatus ?? (SetOrderStatus = Instance.ReadStatusField), null, null, null, null, false, Priority2.None, null, false);
            }

            /// <summary>
            /// Of the text columns set up in this file, only the test code column gets a fixed
            /// width, which is 100.
            /// </summary>
            internal void ConfigureTestCode(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419)).WithWidth(100);
            }

            internal void ConfigureTestName(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776));
            }

            internal void ConfigurePhysicianName(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107394));
            }

            internal void ConfigurePatientClientName(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            /// <summary>
            /// The start and end date columns share one display-format resource string and a width
            /// of 120, so both dates render alike.
            /// </summary>
            internal void ConfigureScheduleStartDate(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(193156))
                    .WithDisplayFormat(ResourceStrings.GetString2(146199))
                    .WithWidth(120);
            }

            /// <summary>
            /// Recurrence text comes from the nested Schedule.Recurrence path. This column turns
            /// off auto filter, general filtering and sorting, while the other Configure methods
            /// here leave those settings untouched.
            /// </summary>
            internal void ConfigureRecurrenceDescription(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(377695))
                    .WithAutoFilter(false)
                    .WithAllowFilter(false)
                    .WithAllowSort(false);
            }

            /// <summary>
            /// Matches ConfigureScheduleStartDate apart from its caption, so changing the shared
            /// format string affects both date columns.
            /// </summary>
            internal void ConfigureScheduleEndDate(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(193120))
                    .WithDisplayFormat(ResourceStrings.GetString2(146199))
                    .WithWidth(120);
            }
        }
    }
}
