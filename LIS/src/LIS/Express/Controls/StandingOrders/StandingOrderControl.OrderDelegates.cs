/*
 * Holds the small callbacks that StandingOrderControl passes to grid column builders, queries and
 * patient-history loaders, with each one written as a method on a nested class. Column callbacks
 * set a caption from a resource string and, for some columns, a width or visibility. Predicates
 * and key selectors read the Status and Id of a StandingOrderDTO. Converters copy internal
 * comments between DTO and entity and build the billing view of an order. The diagnosis and
 * additional-fee sorting callbacks create their delegates from Instance on first call and store
 * them in fields, which are the only state these methods share.
 */
namespace LIS.Express.Controls.StandingOrders
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using App.Billing;
    using DevExpress.Data;
    using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
    using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Shared.Enums;

    public partial class StandingOrderControl : ExpressControlBase
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets a caption and fixes the column width at 40.
            /// </summary>
            internal void SetLimitTo40(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(377714)).WithWidth(40);
            }

            /// <summary>
            /// Same as SetLimitTo40 but with a different caption and a width of 100.
            /// </summary>
            internal void SetLimitTo100(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(413394)).WithWidth(100);
            }

            /// <summary>
            /// Sets a caption and makes the column invisible with WithVisible(false); no edit
            /// setting is changed here.
            /// </summary>
            internal void DisableEditing(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(413419)).WithVisible(false);
            }

            /// <summary>
            /// The status column gets only a caption, with no width or visibility set.
            /// </summary>
            internal void ReadStatusField(GridColumnBuilder2<StandingOrderDTO, StandingOrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// True only for Activo, so Pendiente and Pausado orders give false.
            /// </summary>
            internal bool IsActiveStatus(StandingOrderDTO order)
            {
                return order.Status == StandingOrderStatus.Activo;
            }

            /// <summary>
            /// Returns the task from PatientHistoryModel without awaiting it, so the caller awaits
            /// it and sees any failure.
            /// </summary>
            internal Task<List<PatientHistoryModel>> LoadMyLastPatients()
            {
                return PatientHistoryModel.MyLastPatients();
            }

            /// <summary>
            /// Also returns the task unawaited, with an IEnumerable result rather than the List
            /// that LoadMyLastPatients returns.
            /// </summary>
            internal Task<IEnumerable<PatientHistoryModel>> LoadLastPatientsFromStandingOrder()
            {
                return PatientHistoryModel.LastPatientsFromStandingOrder();
            }

            /// <summary>
            /// Returns order.Id unchanged, like GetStandingOrderIdValue, GetOrderId, GetOrderKey2
            /// and GetOrderIdentifier below.
            /// </summary>
            internal int GetStandingOrderId(StandingOrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// True for Pendiente or Pausado and false for Activo, so this and IsActiveStatus never
            /// both hold for the same order.
            /// </summary>
            internal bool IsPausedOrActive(StandingOrderDTO order)
            {
                return order.Status == StandingOrderStatus.Pendiente || order.Status == StandingOrderStatus.Pausado;
            }

            /// <summary>
            /// Copies each field one to one, with the DTO's StandingOrder becoming StandingOrderId;
            /// Origin is kept as it is, unlike in ToInternalCommentDto.
            /// </summary>
            internal StandingOrderInternalComment ToInternalCommentEntity(StandingOrderInternalCommentDTO comment)
            {
                return new StandingOrderInternalComment
                {
                    Id = comment.Id,
                    StandingOrderId = comment.StandingOrder,
                    Date = comment.Date,
                    EmployeeId = comment.EmployeeId,
                    Origin = comment.Origin,
                    OtherUser = comment.OtherUser,
                    Text = comment.Text
                };
            }

            /// <summary>
            /// Returns the stored Date unchanged.
            /// </summary>
            internal System.DateTime GetCommentDate(StandingOrderInternalComment comment)
            {
                return comment.Date;
            }

            internal int GetStandingOrderIdValue(StandingOrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// A comment whose Id is 0 gets Origin Express whatever it stored, so Id 0 with any
            /// other origin maps to Express, while Id 12 keeps its own origin.
            /// </summary>
            internal StandingOrderInternalCommentDTO ToInternalCommentDto(StandingOrderInternalComment comment)
            {
                // The order link is copied into StandingOrder, mirroring ToInternalCommentEntity.
                return new StandingOrderInternalCommentDTO
                {
                    Id = comment.Id,
                    StandingOrder = comment.StandingOrderId,
                    Date = comment.Date,
                    EmployeeId = comment.EmployeeId,
                    Origin = comment.Id == 0 ? LocationType.Express : comment.Origin,
                    OtherUser = comment.OtherUser,
                    Text = comment.Text
                };
            }

            internal int GetOrderId(StandingOrderDTO order)
            {
                return order.Id;
            }

            internal int GetOrderKey2(StandingOrderDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdentifier(StandingOrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Builds a billing DTO that carries only Id and PatientId from the order.
            /// </summary>
            internal BillingStandingOrderDTO ToBillingStandingOrder(StandingOrderDTO order)
            {
                return new BillingStandingOrderDTO { Id = order.Id, PatientId = order.PatientId };
            }

            /// <summary>
            /// Sorts descending by the columns from ApplyDiagnosisSorting, then adds
            /// ApplyDiagnosisNameSort as a second key with order None. Each handler is bound to
            /// Instance on first call and stored in its field, so repeated calls pass the same
            /// delegate.
            /// </summary>
            internal void SortDiagnosesByCode(IDtoQuery2<DiagnosisDTO> query)
            {
                query.SortBy(DiagnosisSortHandler ?? (DiagnosisSortHandler = Instance.ApplyDiagnosisSorting), ColumnSortOrder.Descending)
                     .ThenSortBy(DiagnosisNameSortHandler ?? (DiagnosisNameSortHandler = Instance.ApplyDiagnosisNameSort), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay as editable columns with every optional argument
            /// left empty; only ActiveDisplay gets a callback, ApplyCodeSortOrder, cached in
            /// DiagnosisCodeAction in the same way.
            /// </summary>
            internal void ApplyDiagnosisSorting(GridColumnConfigurator<DiagnosisDTO> columns)
            {
                columns.AddEditableColumn<string>(d => d.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(d => d.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(d => d.ActiveDisplay, DiagnosisCodeAction ?? (DiagnosisCodeAction = Instance.ApplyCodeSortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource caption as ReadStatusField.
            /// </summary>
            internal void ApplyCodeSortOrder(GridColumnBuilder2<DiagnosisDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as ApplyDiagnosisSorting, but takes the ActiveDisplay
            /// callback from DiagnosisNameAction and ApplyActiveDisplaySort.
            /// </summary>
            internal void ApplyDiagnosisNameSort(GridColumnConfigurator<DiagnosisDTO> columns)
            {
                columns.AddEditableColumn<string>(d => d.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(d => d.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(d => d.ActiveDisplay, DiagnosisNameAction ?? (DiagnosisNameAction = Instance.ApplyActiveDisplaySort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same caption as ApplyCodeSortOrder.
            /// </summary>
            internal void ApplyActiveDisplaySort(GridColumnBuilder2<DiagnosisDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Returns the AdditionalFeeId of the fee-to-standing-order link record.
            /// </summary>
            internal int GetAdditionalFeeId(M2MBillingAdditionalFeeStandingOrderDTO fee)
            {
                return fee.AdditionalFeeId;
            }

            /// <summary>
            /// Both sort keys use Descending, unlike SortDiagnosesByCode, whose second key uses
            /// None. BuildCodeFilter and BuildNameFilter are bound to Instance once and kept in
            /// their handler fields.
            /// </summary>
            internal void SortAdditionalFees(IDtoQuery2<AditionalFeeDTO> query)
            {
                query.SortBy(AdditionalFeeSortHandler ?? (AdditionalFeeSortHandler = Instance.BuildCodeFilter), ColumnSortOrder.Descending)
                     .ThenSortBy(AdditionalFeeSecondSortHandler ?? (AdditionalFeeSecondSortHandler = Instance.BuildNameFilter), ColumnSortOrder.Descending);
            }
        }
    }
}
