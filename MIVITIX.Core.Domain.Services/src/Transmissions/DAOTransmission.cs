/*
 * Provides data access for transmissions. It reads them as DTO projections and lists the ids of
 * failed transmissions, split into requisition and order groups. It maps transmission ids to the
 * order or requisition ids their items cover, and creates new copies of transmissions to resend or
 * forward. Query methods return deferred sequences that run when enumerated. UpdateStatus,
 * ResendTransmissions and ForwardTransmissions stage their inserts or updates on the shared
 * context and then write them all with one BulkCommit call.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Transmissions
{
    public class DAOTransmission : DAO<Transmission>, IDAOTransmission
    {
        /// <summary>
        /// Matches only a ReportTransmission whose items are of type Requisition; the order
        /// predicate below is its negation, so a transmission matched by one is not matched by the
        /// other.
        /// </summary>
        private readonly Expression<Func<Transmission, bool>> _requisitionTransmissionPredicate;
        private readonly Expression<Func<Transmission, bool>> _orderTransmissionPredicate;
        public DAOTransmission(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            // Both constructors build the same two predicates, so a change to either predicate has
            // to be made in both constructors.
            _requisitionTransmissionPredicate = (Transmission x) => x is ReportTransmission && (x as ReportTransmission).Items.Type == TransmissionItemsType.Requisition;
            _orderTransmissionPredicate = (Transmission x) => !(x is ReportTransmission && (x as ReportTransmission).Items.Type == TransmissionItemsType.Requisition);
        }
        public DAOTransmission(EfUnitOfWork context) : base(context)
        {
            _requisitionTransmissionPredicate = (Transmission x) => x is ReportTransmission && (x as ReportTransmission).Items.Type == TransmissionItemsType.Requisition;
            _orderTransmissionPredicate = (Transmission x) => !(x is ReportTransmission && (x as ReportTransmission).Items.Type == TransmissionItemsType.Requisition);
        }
        public IQueryable<TransmissionDTO> GetAllTransmissions()
        {
            // Passes the base GetAll(false) query through the shared DTO projection;
            // GetActiveTransmissions does the same with GetActives.
            return Projection(GetAll(false));
        }
        public IQueryable<TransmissionDTO> GetActiveTransmissions()
        {
            return Projection(GetActives());
        }
        public IEnumerable<int> GetFailedOrderTransmissionIds()
        {
            // Failed means status ReceivedError; any transmission that is not a requisition report
            // transmission counts as an order transmission here, including transmissions that are
            // not ReportTransmission.
            return GetAll(false).Where(t => t.Status == TransmissionStatus.ReceivedError).Where(_orderTransmissionPredicate).Select(x => x.Id);
        }

        public IEnumerable<int> GetFailedRequisitionTransmissionIds()
        {
            return GetAll(false).Where(t => t.Status == TransmissionStatus.ReceivedError).Where(_requisitionTransmissionPredicate).Select(x => x.Id);
        }
        public IEnumerable<TransmissionFileGooglestreamMetadataDTO> GetFileGoogleStreamMetadata(int transmissionId)
        {
            // Filters the metadata rows by transmission first, then OfType keeps only the
            // Googlestream subtype before projecting each row into a DTO.
            return _context.GetRepository<TransmissionFileMetadata>().GetAll(false).Where(m => m.TransmissionId == transmissionId).OfType<TransmissionFileGooglestreamMetadata>().Select(x => new TransmissionFileGooglestreamMetadataDTO
            {
                Id = x.Id,
                Transmission = x.TransmissionId,
                Provider = x.Provider,
                FileId = x.FileId,
                Active = x.Active
            });
        }
        /// <summary>
        /// Loads the report transmissions for the given ids and collects order ids according to the
        /// kind of items each one holds; item kinds not listed in the switch add nothing.
        /// </summary>
        public IEnumerable<int> GetOrderIds(IEnumerable<int> transmissionIds)
        {
            var transmissions = _context.GetRepository<ReportTransmission>().GetById(transmissionIds).ToList();
            // When no transmission is found, an empty sequence is returned without building the
            // list.
            if (!transmissions.Any()) return Enumerable.Empty<int>();
            var ret = new List<int>();
            foreach (var transmission in transmissions)
            {
                switch (transmission.Items)
                {
                    case OrderTransmissionItems oi: ret.AddRange(oi.Orders.Select(x => x.Id)); break;
                    case LaboratoryOrderTransmissionItems loti: ret.AddRange(loti.Orders.Select(x => x.Id)); break;
                    // An additional copy adds an order id only when the copy is an
                    // OrderAdditionalCopy; other copy kinds are skipped.
                    case AdditionalCopyTransmissionItems ac: if (ac.Copy is OrderAdditionalCopy orderac) { ret.Add(orderac.OrderId); } break;
                    // Tests give the order of each test, deduplicated within the transmission;
                    // tests on orders 3, 3 and 5 add 3 and 5.
                    case OrderTestTransmissionItems oti: ret.AddRange(oti.Tests.Select(t => t.OrderId).Distinct()); break;
                    case MissingInformationTrasmissionsItems dcti: ret.AddRange(dcti.Orders.Select(t => t.Id)); break;
                }
            }
            // Removes duplicates across transmissions; two transmissions that both cover order 7
            // yield 7 once.
            return ret.Distinct();
        }
        public IEnumerable<int> GetRequisitionIds(IEnumerable<int> transmissionIds)
        {
            var transmissions = _context.GetRepository<ReportTransmission>().GetById(transmissionIds).ToList();
            if (!transmissions.Any()) return Enumerable.Empty<int>();
            var ret = new List<int>();
            foreach (var t in transmissions)
            {
                // Only requisition items contribute; all other item kinds are ignored.
                if (t.Items is RequisitionTransmissionItems rti)
                {
                    ret.AddRange(rti.Requisitions.Select(x => x.Id));
                }
            }
            return ret.Distinct();
        }
        public IEnumerable<int> GetTransmissionIdByAdditionalCopy(int additionalCopyId)
        {
            // Returns the ids of report transmissions whose items are an additional copy with the
            // given id.
            return GetAll(true).OfType<ReportTransmission>().Where(x => x.Items is AdditionalCopyTransmissionItems && ((AdditionalCopyTransmissionItems)x.Items).Copy.Id == additionalCopyId).Select(x => x.Id);
        }
        public static IQueryable<TransmissionDTO> Projection(IQueryable<Transmission> query)
        {
            // When the target links a Destination, the type and value come from it, using its
            // Email for email destinations and its Fax otherwise; without a link, the target's own
            // stored type and value are used.
            return query.Select(x => new TransmissionDTO
            {
                Id = x.Id,
                Target = new TransmissionTargetDTO
                {
                    Destination = x.Target.Destination != null ? x.Target.Destination.Id : null,
                    DestinationType = x.Target.Destination != null ? x.Target.Destination.Type : x.Target.DestinationType,
                    DestinationValue = x.Target.Destination != null ? (x.Target.Destination.Type == DestinationType.Email ? x.Target.Destination.Email : x.Target.Destination.Fax) : x.Target.DestinationValue
                },
                Scope = x.Scope,
                CreationDate = x.CreationDate,
                LastSendAttemptDate = x.LastSendAttemptDate,
                Pages = x.Pages,
                Status = x.Status,
                ExtendedStatus = x.ExtendedStatus,
                RetryCount = x.RetryCount,
                Active = x.Active
            });
        }
        public void UpdateStatus(IEnumerable<int> ids, TransmissionStatus status)
        {
            // Every matched transmission gets the same status; the updates are staged one by one
            // and then written together by the single commit below.
            foreach (var t in GetById(ids).ToList())
            {
                t.Status = status;
                _context.Update(t);
            }
            _context.BulkCommit();
        }
        public IEnumerable<int> ResendTransmissions(IEnumerable<int> transmissionIds)
        {
            var transmissions = _context.GetRepository<ReportTransmission>().GetById(transmissionIds).ToList();
            // Every copy in this batch shares one creation date, taken from the server's UTC
            // clock.
            var date = _context.GetUTCServerTime();
            // Each new transmission reuses the original's report type, target, items and clients.
            // It gets a new list holding the same metadata entries and is marked ResendAutomatic.
            var auxTransmissions = transmissions.Select(x => new ReportTransmission(x.ReportType, x.Target, x.Items)
            {
                CreationDate = date,
                FileMetadata = new List<TransmissionFileMetadata>(x.FileMetadata),
                Scope = TransmissionScope.ResendAutomatic,
                Clients = x.Clients,
            }).ToList();
            foreach (var t in auxTransmissions)
            {
                _context.Insert(t);
            }
            _context.BulkCommit();
            // The ids of the new transmissions are read only after the commit.
            return auxTransmissions.Select(x => x.Id);
        }
        public IEnumerable<int> ForwardTransmissions(IEnumerable<int> transmissionIds, IEnumerable<DestinationDTO> destinations)
        {
            var transmissions = _context.GetRepository<ReportTransmission>().GetById(transmissionIds).ToList();
            // Only positive ids are looked up as stored destinations; an entry with an id of zero
            // or less is treated as an ad hoc address.
            var destinationsDict = _context.GetRepository<Destination>().GetById(destinations.Select(t => t.Id).Where(t => t > 0)).ToDictionary(t => t.Id);
            var ret = new List<Transmission>();
            var date = _context.GetUTCServerTime();
            foreach (var item in destinations)
            {
                // A destination found by id becomes the target directly; otherwise the target is
                // built from the DTO's type and its email or fax value.
                var target = destinationsDict.TryGetValue(item.Id, out var destination) ? new TransmissionTarget(destination) : new TransmissionTarget(item.DestinationType, item.DestinationType == DestinationType.Email ? item.Email : item.Fax);
                // Every transmission is copied once per destination, so 2 transmissions forwarded
                // to 3 destinations create 6 new transmissions, all with scope ResendAutomatic.
                ret.AddRange(transmissions.Select(x => new ReportTransmission(x.ReportType, target, x.Items)
                {
                    CreationDate = date,
                    FileMetadata = new List<TransmissionFileMetadata>(x.FileMetadata),
                    Scope = TransmissionScope.ResendAutomatic,
                    Clients = x.Clients,
                }));
            }
            foreach (var t in ret)
            {
                _context.Insert(t);
            }
            _context.BulkCommit();
            return ret.Select(x => x.Id);
        }
    }
}
