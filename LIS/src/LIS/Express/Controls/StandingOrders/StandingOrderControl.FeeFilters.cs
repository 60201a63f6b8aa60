/*
 * Helpers for the standing-order control: grid column setups for additional-fee lists, projections
 * from a standing order to an int key, and small holder classes that each carry a service plus
 * parameters so that one parameterless method can later run a single service call. Each holder
 * reads its public fields only when its method runs, so every field it uses must be assigned
 * first. The update holders build audit metadata at call time from UserAuthenticator.CurrentUserId
 * with location ExpressLIS. Lazily created selector and caption delegates are cached in
 * DelegateCache fields and reused on later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using ChangesMonitor = MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds three editable string columns in order: Code, Name, then ActiveDisplay. Only
            /// the third gets a caption callback, so the first two keep the configurator's default
            /// setup.
            /// </summary>
            internal void BuildCodeFilter(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                GridColumnConfigurator<AditionalFeeDTO> withCode = configurator.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<AditionalFeeDTO> withName = withCode.AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // Reuses the cached delegate so that repeated grid builds don't allocate a new
                // one. The first call stores Instance.ApplyCodeFilter in CodeCallback.
                Action<GridColumnBuilder2<AditionalFeeDTO, string>> captionSetup = CodeCallback;
                if (captionSetup == null)
                {
                    captionSetup = CodeCallback = Instance.ApplyCodeFilter;
                }
                withName.AddEditableColumn<string>(fee => fee.ActiveDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the ActiveDisplay column caption from resource string 13842. ApplyNameFilter
            /// uses the same resource id, so both fee grids show the same caption.
            /// </summary>
            internal void ApplyCodeFilter(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                GridColumnBuilder2<AditionalFeeDTO, string> e = column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as BuildCodeFilter. The difference is that the caption
            /// callback is cached in NameCallback instead of CodeCallback.
            /// </summary>
            internal void BuildNameFilter(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                GridColumnConfigurator<AditionalFeeDTO> withCode = configurator.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<AditionalFeeDTO> withName = withCode.AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<AditionalFeeDTO, string>> captionSetup = NameCallback;
                if (captionSetup == null)
                {
                    captionSetup = NameCallback = Instance.ApplyNameFilter;
                }
                withName.AddEditableColumn<string>(fee => fee.ActiveDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyNameFilter(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                GridColumnBuilder2<AditionalFeeDTO, string> e = column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Precondition: order.TestId must hold a value before .Value is read.
            /// </summary>
            internal int GetTestId(StandingOrderDTO order)
            {
                return order.TestId.Value;
            }

            /// <summary>
            /// GetOrderId2, GetOrderKey and GetOrderGroupId all return order.Id unchanged, so they
            /// are interchangeable as selectors.
            /// </summary>
            internal int GetOrderId2(StandingOrderDTO order)
            {
                return order.Id;
            }

            internal int GetOrderKey(StandingOrderDTO order)
            {
                return order.Id;
            }

            internal int GetOrderGroupId(StandingOrderDTO order)
            {
                return order.Id;
            }
        }

        private sealed class DiagnosisCounter
        {
            public DiagnosisService DiagnosisService;

            /// <summary>
            /// Enumerates the whole active set to count it, so each call queries the service again
            /// instead of using a cached number.
            /// </summary>
            internal int CountActiveDiagnoses()
            {
                return DiagnosisService.GetActives().Count();
            }
        }

        private sealed class AdditionalFeeCounter
        {
            public AditionalFeeService AdditionalFeeService;

            internal int CountActiveFees()
            {
                return AdditionalFeeService.GetActives().Count();
            }
        }

        private sealed class PatientOrdersLoader
        {
            /// <summary>
            /// The patient id is read from Owner when LoadPatientOrders runs, not when this holder
            /// is created, so later changes to Owner.patientId are seen.
            /// </summary>
            public StandingOrderControl Owner;
            public StandingOrderService StandingOrderService;

            internal List<StandingOrderDTO> LoadPatientOrders()
            {
                // ToList materializes the service result, so callers get a list they can modify or
                // re-enumerate without querying again.
                return StandingOrderService.GetByPatient(Owner.patientId).ToList();
            }
        }

        private sealed class DiagnosisContext
        {
            public StandingOrderDTO StandingOrder;
            public DiagnosisService DiagnosisService;

            /// <summary>
            /// StandingOrder must be assigned before the call, because its Id selects which
            /// diagnoses are counted.
            /// </summary>
            internal int CountDiagnosesForOrder()
            {
                return DiagnosisService.GetByStandingOrder(StandingOrder.Id).Count();
            }
        }

        private sealed class AmountContext
        {
            public AditionalFeeService FeeService;
            /// <summary>
            /// Reads the order through a shared DiagnosisContext, so the fee count and the
            /// diagnosis count always refer to the same StandingOrder instance, including any later
            /// replacement of it.
            /// </summary>
            public StandingOrderControl.DiagnosisContext OrderHolder;

            internal int CountFeesForOrder()
            {
                return FeeService.GetByStandingOrder(OrderHolder.StandingOrder.Id).Count();
            }
        }

        private sealed class PatientFilter
        {
            public int PatientClientId;

            /// <summary>
            /// Meant for use as a predicate in Where-style filtering. Only orders whose
            /// PatientClientId equals the captured value pass.
            /// </summary>
            internal bool MatchesPatient(StandingOrderDTO order)
            {
                return order.PatientClientId == PatientClientId;
            }
        }

        private sealed class PatientHolder
        {
            public int PatientId;
            public PatientService PatientService;

            internal PatientOrderRequisitionDTO LoadPatientRequisition()
            {
                return PatientService.GetById(PatientId);
            }
        }

        private sealed class PatientInfoLoader
        {
            public int PatientId;
            public StandingOrderService StandingOrderService;

            /// <summary>
            /// Unlike PatientHolder, which asks PatientService.GetById, this gets the requisition
            /// DTO from the standing-order service for the same kind of patient id.
            /// </summary>
            internal PatientOrderRequisitionDTO LoadPatientInfo()
            {
                return StandingOrderService.GetPatientInfo(PatientId);
            }
        }

        private sealed class LoadOrdersContext
        {
            public List<StandingOrderDTO> Orders;
            public bool IncludeInPool;
            public StandingOrderService StandingOrderService;

            /// <summary>
            /// Projects Orders to int ids through a cached selector and sends them with the
            /// IncludeInPool flag and audit metadata. Select is lazy, so Orders is enumerated
            /// inside the service call, and adding to or removing from the list before then changes
            /// what is sent.
            /// </summary>
            internal void UpdatePool()
            {
                Func<StandingOrderDTO, int> idSelector = DelegateCache.GetOrderVersion;
                if (idSelector == null)
                {
                    idSelector = DelegateCache.GetOrderVersion = DelegateCache.Instance.GetStandingOrderIdValue;
                }

                // LisOnlineUserName is set to null explicitly. The schedule updaters below leave
                // it at the type's default.
                StandingOrderService.UpdatePool(Orders.Select(idSelector), IncludeInPool, new ChangesMonitor.ActionLogMetadata()
                {
                    UserId = UserAuthenticator.CurrentUserId,
                    LisOnlineUserName = null,
                    Location = LocationType.ExpressLIS
                });
            }
        }

        private sealed class NotificationUpdater
        {
            public List<int> OrderIds;
            public bool Enabled;
            public StandingOrderService Service;

            internal void UpdateNotifications()
            {
                // OrderIds and Enabled are passed through as-is. No audit metadata is attached
                // here, unlike the pool and schedule updates.
                Service.UpdateNotification(OrderIds, Enabled);
            }
        }

        private sealed class ScheduleUpdater
        {
            public StandingOrderDTO Order;
            public RecurrenceValues Recurrence;
            /// <summary>
            /// Occurrences is nullable and forwarded unchanged, so a null value reaches the service
            /// as is.
            /// </summary>
            public int? Occurrences;
            public StandingOrderService Service;

            internal void UpdateSchedule()
            {
                Service.UpdateSchedule(Order, Recurrence, Occurrences, new ChangesMonitor.ActionLogMetadata()
                {
                    UserId = UserAuthenticator.CurrentUserId,
                    Location = LocationType.ExpressLIS
                });
            }
        }

        private sealed class MultipleScheduleUpdater
        {
            public List<StandingOrderDTO> Orders;
            public RecurrenceValues Recurrence;
            public int? Occurrences;
            public StandingOrderService Service;

            /// <summary>
            /// Same flow as ScheduleUpdater, but one Recurrence and Occurrences pair is applied to
            /// every order in the list in a single service call.
            /// </summary>
            internal void UpdateMultipleSchedules()
            {
                Service.UpdateMultipleSchedule(Orders, Recurrence, Occurrences, new ChangesMonitor.ActionLogMetadata()
                {
                    UserId = UserAuthenticator.CurrentUserId,
                    Location = LocationType.ExpressLIS
                });
            }
        }

        /// <summary>
        /// Shared by CommentsUpdater. It holds the comment text, the target orders and the internal
        /// comments that the update methods send.
        /// </summary>
        private sealed class OrderFetchContext
        {
            public string Comments;
            public List<StandingOrderDTO> Orders;
            public List<StandingOrderInternalCommentDTO> InternalComments;

            /// <summary>
            /// string.Equals compares ordinally and is case-sensitive, so "Note" and "note" do not
            /// match. A null RequisitionComments gives false, but Comments itself must be non-null
            /// or the call throws.
            /// </summary>
            internal bool HasMatchingComments(StandingOrderDTO order)
            {
                return Comments.Equals(order.RequisitionComments);
            }
        }

        private sealed partial class CommentsUpdater
        {
            public StandingOrderService OrderService;
            public StandingOrderControl.OrderFetchContext Context;

            /// <summary>
            /// Sends one comment string for every selected order id. The ids come from a selector
            /// cached in DelegateCache.GetOrderRank.
            /// </summary>
            internal void UpdateRequisitionComments()
            {
                Func<StandingOrderDTO, int> idSelector = DelegateCache.GetOrderRank;
                if (idSelector == null)
                {
                    idSelector = DelegateCache.GetOrderRank = DelegateCache.Instance.GetOrderId;
                }

                OrderService.UpdateRequisitionComments(Context.Orders.Select(idSelector), Context.Comments);
            }

            /// <summary>
            /// Same pattern with a separately cached selector. The whole InternalComments list is
            /// sent once together with all the selected ids.
            /// </summary>
            internal void UpdateInternalComments()
            {
                Func<StandingOrderDTO, int> idSelector = DelegateCache.GetOrderSequence;
                if (idSelector == null)
                {
                    idSelector = DelegateCache.GetOrderSequence = DelegateCache.Instance.GetOrderKey2;
                }

                OrderService.UpdateInternalComments(Context.Orders.Select(idSelector), Context.InternalComments);
            }
        }
    }
}
