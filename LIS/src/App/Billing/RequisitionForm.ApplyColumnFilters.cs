/*
 * Defines the columns of the requisition search grid, one per field of RequisitionSearchDTO,
 * through a single fluent chain on a GridColumnBuilder5. Per-column callbacks come from methods on
 * the form's Instance, and are turned into delegates held in fields of the nested DelegateCache. A
 * delegate is made on the first call and reused on every later one.
 */
namespace App.Billing
{
    using System;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;

    internal partial class RequisitionForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds fourteen columns, and the grid shows them in call order, from Code through
            /// BillingInfoType. Moving a call therefore moves its column. Each `Field ?? (Field =
            /// Instance.Method)` builds the delegate only while the field is null and then returns
            /// the stored one. Because the delegate binds to the Instance seen at that first call,
            /// a later change to Instance does not reach columns that are already cached. Priority,
            /// Client and Unit pass null in the second argument, so they get no per-column
            /// configuration callback.
            /// </summary>
            internal void ApplyColumnFilters(GridColumnBuilder5<RequisitionSearchDTO> columns)
            {
                // Status and BillingInfoType are the two columns that pass a formatter in the
                // fourth argument, since their values are enums rather than text. Status alone
                // also supplies a ninth-argument callback, GetCancellationReasonDisplay. Every
                // other column leaves those two arguments null.
                columns
                    .AddTextColumn<string>(x => x.Code,
                        SetDisplayText ?? (SetDisplayText = Instance.ConfigureRequisitionTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Priority,
                        null,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.CollectionDate,
                        SetRequestedDate ?? (SetRequestedDate = Instance.ConfigureRequisitionDateColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.LastName,
                        SetOwnerName ?? (SetOwnerName = Instance.ConfigureRequisitionLabelColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.FirstName,
                        SetDepartmentName ?? (SetDepartmentName = Instance.ConfigureRequisitionSecondaryColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.BirthDate,
                        SetCompletedDate ?? (SetCompletedDate = Instance.ConfigureRequisitionDateSortColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Client,
                        null,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Unit,
                        null,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.RoomBed,
                        SetReferenceCode ?? (SetReferenceCode = Instance.DisableRequisitionColumnEditing),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.DisplayTest,
                        SetRequesterName ?? (SetRequesterName = Instance.ConfigureRequisitionWidthColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CollectedByFullName,
                        SetComments ?? (SetComments = Instance.ConfigureRequisitionReadOnlyColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<RequisitionStatus>(x => x.Status,
                        null,
                        null,
                        StatusToText ?? (StatusToText = Instance.FormatRequisitionStatus),
                        null, null, false, Priority2.None,
                        GetRowLabel ?? (GetRowLabel = Instance.GetCancellationReasonDisplay),
                        false)
                    .AddTextColumn<DateTime?>(x => x.CreatedDate,
                        SetApprovedDate ?? (SetApprovedDate = Instance.ConfigureRequisitionNullableDateColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingType>(x => x.BillingInfoType,
                        SetBillingType ?? (SetBillingType = Instance.ConfigureBillingTypeColumn),
                        null,
                        BillingTypeToText ?? (BillingTypeToText = Instance.FormatBillingType),
                        null, null, false, Priority2.None, null, false);
            }
        }
    }
}
