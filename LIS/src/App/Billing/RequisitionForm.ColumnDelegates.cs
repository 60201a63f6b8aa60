/*
 * Supplies the column-setup callbacks and value accessors used by the requisition grid and the
 * cancellation-reason lookup. Each Configure method takes a column builder and chains caption,
 * display format, filter, sort, width and visibility settings onto it. Captions and date formats
 * are looked up by numeric key through ResourceStrings.GetString2. The cancellation-reason methods
 * add Code, Name and ActiveDisplay columns, and ApplyCodeNameSort passes two of those
 * column-building delegates to a query, creating each delegate once and keeping it in a field. The
 * nested classes at the end only hold state: a list of ids and service references.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class RequisitionForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal void ConfigureRequisitionTextColumn(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(393217));
            }

            internal void ConfigureRequisitionDateColumn(GridColumnBuilder2<RequisitionSearchDTO, DateTime?> column)
            {
                // Every date column in this class uses format key 13978, so changing that resource
                // changes how all three date columns display.
                column.WithCaption(ResourceStrings.GetString2(109136))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureRequisitionLabelColumn(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureRequisitionSecondaryColumn(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureRequisitionDateSortColumn(GridColumnBuilder2<RequisitionSearchDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Sets the caption and turns off filtering and sorting. Visibility and width stay at
            /// whatever the builder defaults to.
            /// </summary>
            internal void DisableRequisitionColumnEditing(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(394154))
                      .WithAllowFilter(false)
                      .WithAllowSort(false);
            }

            /// <summary>
            /// Same settings as the previous column, and it also fixes the width at 200.
            /// </summary>
            internal void ConfigureRequisitionWidthColumn(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281))
                      .WithAllowFilter(false)
                      .WithAllowSort(false)
                      .WithWidth(200);
            }

            /// <summary>
            /// The column starts hidden and can't be filtered or sorted.
            /// </summary>
            internal void ConfigureRequisitionReadOnlyColumn(GridColumnBuilder2<RequisitionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175095))
                      .WithAllowFilter(false)
                      .WithAllowSort(false)
                      .WithVisible(false);
            }

            /// <summary>
            /// Turns the enum value into display text through EnumHelper.ValueToString, with the
            /// second argument true. FormatBillingType makes the same call for BillingType.
            /// </summary>
            internal string FormatRequisitionStatus(RequisitionStatus status)
            {
                return global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true);
            }

            internal string GetCancellationReasonDisplay(RequisitionSearchDTO requisition)
            {
                return requisition.CancellationReasonDisplay;
            }

            /// <summary>
            /// The only date column that starts hidden. It shares the display format key with the
            /// other two date columns.
            /// </summary>
            internal void ConfigureRequisitionNullableDateColumn(GridColumnBuilder2<RequisitionSearchDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(163954))
                      .WithVisible(false)
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Hidden by default. Its values are raw BillingType enums, and FormatBillingType is
            /// what turns them into text.
            /// </summary>
            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<RequisitionSearchDTO, BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131))
                      .WithVisible(false);
            }

            internal string FormatBillingType(BillingType billingType)
            {
                return global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(billingType, true);
            }

            internal int GetPatientId(RequisitionSearchDTO requisition)
            {
                return requisition.PatientId;
            }

            /// <summary>
            /// Returns exactly the same value as GetPatientId.
            /// </summary>
            internal int GetPatientIdForSort(RequisitionSearchDTO requisition)
            {
                return requisition.PatientId;
            }

            /// <summary>
            /// Sorts the query descending by the columns BuildCodeNameFilter adds, then descending
            /// by those BuildActiveDisplayFilter adds. Each delegate is made from Instance on the
            /// first call and stored in CodeNameSortAction or CodeNameFilterAction, so later calls
            /// reuse the stored object instead of making a new one.
            /// </summary>
            internal void ApplyCodeNameSort(IDtoQuery2<CancellationReasonDTO> query)
            {
                query.SortBy(CodeNameSortAction ?? (CodeNameSortAction = Instance.BuildCodeNameFilter), ColumnSortOrder.Descending)
                     .ThenSortBy(CodeNameFilterAction ?? (CodeNameFilterAction = Instance.BuildActiveDisplayFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay columns, with every optional argument null or
            /// false and the priority set to Priority2.None. Only ActiveDisplay gets a configure
            /// callback, and that callback is cached in ActiveDisplayAscendingAction in the same
            /// lazy way.
            /// </summary>
            internal void BuildCodeNameFilter(GridColumnConfigurator<CancellationReasonDTO> grid)
            {
                grid.AddEditableColumn<string>(r => r.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.ActiveDisplay, ActiveDisplayAscendingAction ?? (ActiveDisplayAscendingAction = Instance.ConfigureActiveDisplayColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureActiveDisplayColumn(GridColumnBuilder2<CancellationReasonDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as BuildCodeNameFilter. Its ActiveDisplay callback is
            /// cached in a separate field, ActiveDisplayFilterAction, but it sets the same caption
            /// key.
            /// </summary>
            internal void BuildActiveDisplayFilter(GridColumnConfigurator<CancellationReasonDTO> grid)
            {
                grid.AddEditableColumn<string>(r => r.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.ActiveDisplay, ActiveDisplayFilterAction ?? (ActiveDisplayFilterAction = Instance.ConfigureActiveDisplayFilterColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureActiveDisplayFilterColumn(GridColumnBuilder2<CancellationReasonDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Uses the shorter GridConfigurator overload and adds only Code and Name, with no
            /// ActiveDisplay column.
            /// </summary>
            internal void BuildCodeNameExpressionFilter(GridConfigurator<CancellationReasonDTO> grid)
            {
                grid.AddEditableColumn<string>(r => r.Code, null, null, null, null)
                    .AddEditableColumn<string>(r => r.Name, null, null, null, null);
            }

            internal int GetRequisitionId(RequisitionSearchDTO requisition)
            {
                return requisition.Id;
            }

            /// <summary>
            /// Returns exactly the same value as GetRequisitionId.
            /// </summary>
            internal int GetRequisitionIdForSort(RequisitionSearchDTO requisition)
            {
                return requisition.Id;
            }
        }

        private sealed class RequisitionGridModel
        {
            /// <summary>
            /// Has no initializer, so it stays null until something assigns a list.
            /// </summary>
            public List<int> SelectedIds;
        }

        private sealed partial class AttachmentSession
        {
            /// <summary>
            /// None of these public fields has an initializer, so each one stays null until it is
            /// assigned.
            /// </summary>
            public DocumentService Documents;
            public RequisitionService RequisitionService;
            public RequisitionGridModel GridModel;
        }
    }
}
