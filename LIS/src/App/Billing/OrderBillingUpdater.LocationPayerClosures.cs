using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        private sealed partial class BillingLookupContext
        {
            /// <summary>
            /// Records a comment for the order with this id through the owner's AddOrderComment. It
            /// passes a newly created SQL provider from the global service registry, the context's
            /// BillTo and ContractId, and its Location wrapped as a nullable value.
            /// </summary>
            internal void SaveLocation(int id)
            {
                this.Owner.AddOrderComment(id, GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create(), this.BillTo, new LocationType?(this.Location), this.ContractId);
            }
        }

        /// <summary>
        /// Carries the owner and the location values that SaveLocationTracked forwards. Owner must
        /// be set before that method runs, because the method dereferences it without a check.
        /// </summary>
        private sealed class AltLocationUpdateContext
        {
            public OrderBillingUpdater Owner;
            public string LocationKey;
            public LocationType Location;
            public int? LocationId;
            public AltLocationUpdateContext()
            {
            }

            /// <summary>
            /// Works like BillingLookupContext.SaveLocation, but the call goes to
            /// AddRequisitionComment and passes LocationKey and LocationId in place of BillTo and
            /// ContractId. A new SQL provider is created on each call.
            /// </summary>
            internal void SaveLocationTracked(int id)
            {
                this.Owner.AddRequisitionComment(id, GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create(), this.LocationKey, new LocationType?(this.Location), this.LocationId);
            }
        }

        private sealed class M2MBillingFilterContext
        {
            public Order Order;
            public int BillTypeId;
            public int? PayerId;
            public M2MBillingFilterContext()
            {
            }

            /// <summary>
            /// A billing entry matches only when its bill type equals BillTypeId and its payer
            /// equals PayerId under nullable equality. Two nulls count as a match. For example, an
            /// entry with payer 0 does not match PayerId null: both give 0 from GetValueOrDefault,
            /// but HasValue differs, so the result is false.
            /// </summary>
            internal bool MatchesPayer(M2MOrderBillingInformation billing)
            {
                if (billing.Billing.BillTypeId == this.BillTypeId)
                {
                    int? payerId = billing.Billing.PayerId;
                    int? expectedPayerId = this.PayerId;
                    // The non-short-circuit & evaluates both halves. Together, the value test and
                    // the HasValue test reproduce the == operator on int?.
                    return payerId.GetValueOrDefault() == expectedPayerId.GetValueOrDefault() & payerId.HasValue == expectedPayerId.HasValue;
                }
                return false;
            }
        }

        private sealed class BillingPositionClosure
        {
            public M2MOrderBillingInformation Billing;
            public BillingPositionClosure()
            {
            }

            /// <summary>
            /// Compares by Id only. Used as a predicate, it keeps every entry except the one held
            /// in Billing, or any other entry that shares its Id.
            /// </summary>
            internal bool IsOtherOrder(M2MOrderBillingInformation other)
            {
                int id = other.Id;
                return !(id == this.Billing.Id);
            }
        }

        private sealed class PatientBillingClosure
        {
            public Order Order;
            public int BillTypeId;
            public int? PayerId;
            public PatientBillingClosure()
            {
            }

            /// <summary>
            /// Applies the same bill-type and nullable-payer rule as MatchesPayer, but reads
            /// BillTypeId and PayerId directly from a PatientBillingInformation. A null PayerId
            /// matches only a null payer.
            /// </summary>
            internal bool MatchesPatientPayer(PatientBillingInformation billing)
            {
                if (billing.BillTypeId == this.BillTypeId)
                {
                    int? payerId = billing.PayerId;
                    int? expectedPayerId = this.PayerId;
                    return payerId.GetValueOrDefault() == expectedPayerId.GetValueOrDefault() & payerId.HasValue == expectedPayerId.HasValue;
                }
                return false;
            }
        }

        private sealed class M2MPositionMatchContext
        {
            public int Position;
            public M2MPositionMatchContext()
            {
            }

            /// <summary>
            /// True when the entry's Position equals the held Position. Position must be assigned
            /// before the predicate is used, or it compares against 0.
            /// </summary>
            internal bool HasPosition(M2MOrderBillingInformation billing)
            {
                return billing.Position == this.Position;
            }
        }

        private sealed class M2MPositionFilterContext
        {
            public int Position;
            public M2MPositionFilterContext()
            {
            }

            /// <summary>
            /// Applies the same equality test as M2MPositionMatchContext.HasPosition on its own
            /// Position field.
            /// </summary>
            internal bool HasSamePosition(M2MOrderBillingInformation billing)
            {
                return billing.Position == this.Position;
            }
        }

        private sealed class BillingOrderClosure
        {
            public int BillingOrder;
            public BillingOrderClosure()
            {
            }

            /// <summary>
            /// Selects patient billing entries whose BillingOrder equals the held value.
            /// </summary>
            internal bool MatchesBillingOrder(PatientBillingInformation info)
            {
                return info.BillingOrder == this.BillingOrder;
            }
        }

        private sealed partial class PositionHolder
        {
            public int Index;
            public PositionHolder()
            {
            }
        }

        /// <summary>
        /// Holds one slice of order ids. GetBillingOrderUpdates creates a fresh instance on every
        /// pass, so each query's filter captures its own array.
        /// </summary>
        private sealed class IdChunk
        {
            public int[] Ids;
            public IdChunk()
            {
            }
        }

        /// <summary>
        /// Shared by OrderBillingMapContext through its Mapper field. MapOrderBilling reaches the
        /// owner's helper methods through Mapper.Owner, so Owner must be set before mapping.
        /// </summary>
        private sealed class BatchContext
        {
            public IEnumerable<int> OrderIds;
            public OrderBillingUpdater Owner;
            public BatchContext()
            {
            }
        }

        private sealed class OrderBillingUpdateClosure
        {
            public IEnumerable<int> OrderIds;
            public OrderBillingUpdateClosure()
            {
                
            }

            /// <summary>
            /// Splits OrderIds into slices of at most 1000 ids. Each slice filters the billing
            /// order search view, each returned row is mapped to a DTO, and the results are
            /// appended in slice order. OrderIds is enumerated again for the count and on every
            /// Skip, so it should yield the same sequence each time. With no ids, lastChunkIndex is
            /// 1, both passes query with empty arrays, and the method returns an empty list.
            /// </summary>
            internal List<OrderBillingUpdateDTO> GetBillingOrderUpdates()
            {
                
                var orderBillingUpdateDtoList = new List<OrderBillingUpdateDTO>();
                // The loop runs to lastChunkIndex inclusive, so it makes Count/1000 + 2 passes; with 2500 ids
                // lastChunkIndex is 3 and passes cover ids 0-999, 1000-1999, 2000-2499, then one empty
                // chunk. Empty chunks still run the query but add nothing.
                int lastChunkIndex = this.OrderIds.Count<int>() / 1000 + 1;
                // The service is created once for all slices and disposed by the using block after
                // the last pass.
                using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<BillingOrderService>())
                {
                    for (int chunkIndex = 0; chunkIndex <= lastChunkIndex; ++chunkIndex)
                    {
                        // Creating the holder inside the loop gives each lambda its own array
                        // rather than one variable that later passes overwrite.
                        OrderBillingUpdater.IdChunk chunk = new OrderBillingUpdater.IdChunk();
                        chunk.Ids = this.OrderIds.Skip<int>(chunkIndex * 1000).Take<int>(1000).ToArray<int>();
                        IQueryable<vwBillingOrders> orderQuery = service.GetBillingOrderSearch();
                        // ToArray runs the query immediately for this slice. The Contains filter
                        // therefore sees at most 1000 ids per execution.
                        vwBillingOrders[] orders = orderQuery.Where(x => chunk.Ids.Contains(x.Id)).ToArray();
                        // The mapping delegate is built on first use and stored in DelegateCache,
                        // so later passes and later calls reuse the same instance.
                        Func<vwBillingOrders, OrderBillingUpdateDTO> updateSelector = DelegateCache.OrderBillingUpdateSelector ?? (DelegateCache.OrderBillingUpdateSelector = new Func<vwBillingOrders, OrderBillingUpdateDTO>(DelegateCache.Instance.MapToOrderBillingUpdate));
                        IEnumerable<OrderBillingUpdateDTO> chunkUpdates = orders.Select<vwBillingOrders, OrderBillingUpdateDTO>(updateSelector);
                        orderBillingUpdateDtoList.AddRange(chunkUpdates);
                    }
                }
                return orderBillingUpdateDtoList;
            }
        }

        private sealed class OrderBillingMapContext
        {
            public int[] OrderIds;
            public PatientBillingInformation[] PatientBillings;
            public BatchContext Mapper;
            public OrderBillingMapContext()
            {
            }

            /// <summary>
            /// Builds one DTO from a projected order record and that order's billing entries.
            /// Insurance and Payer come from the owner's helpers applied to the billings. The
            /// ranked insurance names and the billing summary are drawn from the PatientBillings
            /// entries that share the order's patient id. Mapper.Owner and PatientBillings must
            /// both be set, because each is dereferenced without a check.
            /// </summary>
            internal OrderBillingUpdateDTO MapOrderBilling(
                OrderRecord<int, string, MIVITIX.Core.Shared.Enums.BillingType, string, string, DateTime?, string, string, DateTime, DateTime?, bool, OrderStatus, BillingStatus, ICollection<M2MOrderTest>, int, ICollection<Physician>> order,
                IEnumerable<M2MOrderBillingInformation> billings)
            {
                // The match context holds the record so that its predicates can compare each
                // patient billing entry's PatientId with the order's.
                OrderBillingUpdater.PatientMatchContext matchContext = new OrderBillingUpdater.PatientMatchContext();
                matchContext.Source = order;
                OrderBillingUpdateDTO updateDto = new OrderBillingUpdateDTO();
                updateDto.Id = matchContext.Source.Id;
                updateDto.Code = matchContext.Source.CodeValue;
                int billingInfoType = (int)matchContext.Source.BillingInfoType;
                // The bill-to value is the enum member name in upper case. A numeric value with no
                // defined name yields null through the ?. operator instead of throwing.
                updateDto.BillTo = Enum.GetName(typeof(MIVITIX.Core.Shared.Enums.BillingType), billingInfoType)?.ToUpperInvariant();
                updateDto.Insurance = this.Mapper.Owner.GetOrderBillType(billings);
                updateDto.Payer = this.Mapper.Owner.GetOrderPayerName(billings);
                updateDto.PatientLastName = matchContext.Source.PatientLastName;
                updateDto.PatientFirstName = matchContext.Source.PatientFirstName;
                OrderBillingUpdateDTO birthDateDto = updateDto;
                DateTime? nullable = matchContext.Source.BirthDate;
                DateTime dateTime;
                string birthDate;
                // A missing birth date becomes an empty string. Otherwise the date uses the
                // current culture's short date format.
                if (!nullable.HasValue)
                {
                    birthDate = string.Empty;
                }
                else
                {
                    nullable = matchContext.Source.BirthDate;
                    dateTime = nullable.Value;
                    birthDate = dateTime.ToShortDateString();
                }
                birthDateDto.BirthDate = birthDate;
                updateDto.PatientClient = matchContext.Source.PatientClient;
                updateDto.PatientRoom = matchContext.Source.PatientRoom;
                updateDto.Physicians = this.Mapper.Owner.JoinPhysicianNames(matchContext.Source.Physicians);
                OrderBillingUpdateDTO orderDateDto = updateDto;
                dateTime = matchContext.Source.OrderDate;
                // The order date and collection date both use the same format string from the
                // resource table.
                string orderDate = dateTime.ToString(ResourceStrings.GetString2(13975));
                orderDateDto.OrderDate = orderDate;
                OrderBillingUpdateDTO collectionDateDto = updateDto;
                nullable = matchContext.Source.CollectionDate;
                string collectionDate;
                if (!nullable.HasValue)
                {
                    collectionDate = string.Empty;
                }
                else
                {
                    nullable = matchContext.Source.CollectionDate;
                    dateTime = nullable.Value;
                    collectionDate = dateTime.ToString(ResourceStrings.GetString2(13975));
                }
                collectionDateDto.CollectionDate = collectionDate;
                updateDto.Active = matchContext.Source.Active;
                int status = (int)matchContext.Source.Status;
                updateDto.Status = Enum.GetName(typeof(OrderStatus), status).ToUpperInvariant();
                int billingStatus = (int)matchContext.Source.BillingStatus;
                updateDto.BillingStatus = Enum.GetName(typeof(BillingStatus), billingStatus)?.ToUpperInvariant();
                // Every DTO produced here is marked as an order, not a requisition.
                updateDto.isRequisition = false;
                OrderBillingUpdateDTO testsDto = updateDto;
                string separator = ResourceStrings.GetString2(6230);
                IEnumerable<M2MOrderTest> tests = matchContext.Source.Tests;
                Func<M2MOrderTest, string> testNameSelector = DelegateCache.OrderTestName ?? (DelegateCache.OrderTestName = new Func<M2MOrderTest, string>(DelegateCache.Instance.GetOrderTestDisplayName));
                var testNames = tests.Select<M2MOrderTest, string>(testNameSelector);
                testsDto.Tests = string.Join(separator, testNames);
                // The three insurance fields filter PatientBillings by the same patient id. They
                // differ only in the rank passed to FindBillTypeName: 1, 2 or 3.
                updateDto.PrimaryIns = this.Mapper.Owner.FindBillTypeName(Enumerable.Where<PatientBillingInformation>(PatientBillings, new Func<PatientBillingInformation, bool>(matchContext.IsSamePatient)), 1);
                updateDto.SecundaryIns = this.Mapper.Owner.FindBillTypeName(Enumerable.Where<PatientBillingInformation>(PatientBillings, new Func<PatientBillingInformation, bool>(matchContext.IsSamePatientSecondary)), 2);
                updateDto.tertiaryIns = this.Mapper.Owner.FindBillTypeName(Enumerable.Where<PatientBillingInformation>(PatientBillings, new Func<PatientBillingInformation, bool>(matchContext.IsSamePatientTertiary)), 3);
                updateDto.PatientID = matchContext.Source.PatientId;
                // The billing summary covers every PatientBillings entry for this patient, not
                // only one rank.
                updateDto.PatientBillingInfo = this.Mapper.Owner.BuildBillingSummary(Enumerable.Where<PatientBillingInformation>(
                    PatientBillings,
                    new Func<PatientBillingInformation, bool>(matchContext.IsSamePatientBilling)));
                return updateDto;
            }
        }

        /// <summary>
        /// Holds the order record for the patient-id predicates. All four predicates apply the same
        /// comparison, and MapOrderBilling passes each to a different owner helper.
        /// </summary>
        private sealed class PatientMatchContext
        {
            public OrderRecord<int, string, MIVITIX.Core.Shared.Enums.BillingType, string, string, DateTime?, string, string, DateTime, DateTime?, bool, OrderStatus, BillingStatus, ICollection<M2MOrderTest>, int, ICollection<Physician>> Source;
            public PatientMatchContext()
            {
            }

            internal bool IsSamePatient(PatientBillingInformation info)
            {
                return info.PatientId == this.Source.PatientId;
            }

            internal bool IsSamePatientSecondary(PatientBillingInformation info)
            {
                return info.PatientId == this.Source.PatientId;
            }

            internal bool IsSamePatientTertiary(PatientBillingInformation info)
            {
                return info.PatientId == this.Source.PatientId;
            }

            internal bool IsSamePatientBilling(PatientBillingInformation info)
            {
                return info.PatientId == this.Source.PatientId;
            }
        }

        private sealed class BillingUpdateState
        {
            public IEnumerable<int> Ids;
            public OrderBillingUpdater Owner;
            public BillingUpdateState()
            {
            }

            /// <summary>
            /// Maps a full Order entity rather than a projected record. Insurance and Payer come
            /// from the owner's helpers called with null instead of a billing list. The birth date
            /// is read through order.Patient, so Patient must be non-null. BillingStatus, the
            /// ranked insurance names and PatientBillingInfo are not set here.
            /// </summary>
            internal OrderBillingUpdateDTO MapOrder(Order order)
            {
                OrderBillingUpdateDTO orderBillingUpdateDto = new OrderBillingUpdateDTO();
                orderBillingUpdateDto.Id = order.Id;
                orderBillingUpdateDto.Code = order.CodeValue;
                int billingInfoType = (int)order.BillingInfoType;
                orderBillingUpdateDto.BillTo = Enum.GetName(typeof(MIVITIX.Core.Shared.Enums.BillingType), billingInfoType)?.ToUpperInvariant();
                orderBillingUpdateDto.Insurance = this.Owner.GetOrderBillType(null);
                orderBillingUpdateDto.Payer = this.Owner.GetOrderPayerName(null);
                orderBillingUpdateDto.PatientLastName = order.PatientLastName;
                orderBillingUpdateDto.PatientFirstName = order.PatientFirstName;
                OrderBillingUpdateDTO birthDateDto = orderBillingUpdateDto;
                DateTime? nullable = order.Patient.BirthDate;
                DateTime dateTime;
                string birthDate;
                if (!nullable.HasValue)
                {
                    birthDate = string.Empty;
                }
                else
                {
                    nullable = order.Patient.BirthDate;
                    dateTime = nullable.Value;
                    birthDate = dateTime.ToShortDateString();
                }
                birthDateDto.BirthDate = birthDate;
                OrderBillingUpdateDTO patientClientDto = orderBillingUpdateDto;
                string name;
                // An order with no client gets an empty string for PatientClient.
                if (order.PatientClient == null)
                {
                    name = "";
                }
                else
                {
                    name = order.PatientClient.Name;
                }
                patientClientDto.PatientClient = name;
                OrderBillingUpdateDTO patientRoomDto = orderBillingUpdateDto;
                string roomCode;
                // The room field shows the code of the room's unit, so it needs both a room and a
                // unit. If either is null, it falls back to an empty string.
                if (order.PatientRoom != null && order.PatientRoom.Unit != null)
                {
                    roomCode = order.PatientRoom.Unit.Code;
                }
                else
                {
                    roomCode = "";
                }
                patientRoomDto.PatientRoom = roomCode;
                // Test names come from the order's RootTestsDisplay extension, not from joining
                // each test's display name as MapOrderBilling does.
                orderBillingUpdateDto.Tests = order.RootTestsDisplay();
                orderBillingUpdateDto.Physicians = this.Owner.JoinPhysicianNames(order.Physicians);
                dateTime = order.OrderDate;
                string orderDate = dateTime.ToString(ResourceStrings.GetString2(13975));
                orderBillingUpdateDto.OrderDate = orderDate;
                OrderBillingUpdateDTO collectionDateDto = orderBillingUpdateDto;
                nullable = order.CollectionDate;
                string collectionDate;
                if (!nullable.HasValue)
                {
                    collectionDate = string.Empty;
                }
                else
                {
                    nullable = order.CollectionDate;
                    dateTime = nullable.Value;
                    collectionDate = dateTime.ToString(ResourceStrings.GetString2(13975));
                }
                collectionDateDto.CollectionDate = collectionDate;
                orderBillingUpdateDto.Active = order.Active;
                orderBillingUpdateDto.isRequisition = false;
                int status = (int)order.Status;
                // Status is the OrderStatus member name in upper case, as in MapOrderBilling.
                orderBillingUpdateDto.Status = Enum.GetName(typeof(OrderStatus), status).ToUpperInvariant();
                orderBillingUpdateDto.PatientID = order.PatientId;
                return orderBillingUpdateDto;
            }
        }
    }
}
