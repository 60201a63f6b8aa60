/*
 * Keeps an order's medication links, additional copies and each copy's selected tests in line with
 * incoming DTO lists, and reads an order's job status. SetAdditionalCopiesTab deletes copies
 * absent from the input, inserts new ones with their tests and updates the rest. For existing
 * copies it passes the test lists to UpdateAdditionalCopySelectedTests, then bulk-commits.
 * SetAdditionalCopyTests rebuilds every copy's test selection from an order-level test list
 * through the same helper. UpdateMedications and the helper only queue repository or context
 * changes; the shown public callers commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System.Data.Common;
using System.Data.SqlClient;
using MIVITIX.Core.DataTransferObjects.Security;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        private void UpdateMedications(Order entity, IList<OrderMedicationDTO> dto)
        {
            var m2mRepo = _context.GetRepository<M2MMedicationOrder>();
            // Materialized up front so the deletes below do not run while the query is still being
            // enumerated.
            var m2ms = m2mRepo.GetAll(false).Where(x => x.OrderId == entity.Id).ToList();
            // A link is deleted when dto is null or no dto item matches both its MedicationId and
            // OrderId. For example, existing links for medications 3 and 5 with a dto holding only
            // 5 delete the link for 3.
            foreach (var item in m2ms.ToList().Where(x => dto == null || !dto.Any(y => y.MedicationId == x.MedicationId && y.OrderId == x.OrderId)))
            {
                m2mRepo.Delete(item);
            }

            // A null dto therefore clears every link of the order and adds none.
            if (dto == null) return;

            foreach (var m2m in dto)
            {
                // Looked up by the medication and order pair from the DTO, not by entity.Id, with
                // one repository query per item.
                var item = m2mRepo.GetAll(false).Where(x => x.MedicationId == m2m.MedicationId && x.OrderId == m2m.OrderId).FirstOrDefault();
                if (item == null)
                {
                    item = new M2MMedicationOrder
                    {
                        Active = m2m.Active,
                        Id = m2m.Id,
                        OrderId = m2m.OrderId,
                        Confirm = m2m.Confirm,
                        MedicationId = m2m.MedicationId
                    };
                    // The new link is both attached to the order's collection and inserted through
                    // the repository.
                    entity.Medications.Add(item);
                    m2mRepo.Insert(item);
                }
                else
                {
                    // For an existing link only Confirm is taken from the DTO; Active and the
                    // other fields keep their stored values.
                    item.Confirm = m2m.Confirm;
                    m2mRepo.Update(item);
                }
            }
        }

        public void SetAdditionalCopiesTab(int id, IList<OrderAdditionalCopyDTO> dtos)
        {
            var order = GetById(id);
            var repOrderAdi = _context.GetRepository<OrderAdditionalCopy>();
            // dtos must not be null, since Select would throw. Any DTO whose Id matches no current
            // copy is handled as a new copy below.
            var ids = dtos.Select(x => x.Id).Distinct().ToList();
            var additionalCopies = order.AdditionalCopies.ToList();
            foreach (var item in additionalCopies.Where(x => !ids.Contains(x.Id)).ToList())
            {
                repOrderAdi.Delete(item);
            }
            foreach (var m2m in dtos)
            {
                // Searches the snapshot taken before the deletes. Deleted copies cannot match
                // because their Ids are not in the list.
                var item = additionalCopies.FirstOrDefault(x => x.Id == m2m.Id);
                if (item == null)
                {
                    // New copies are always Active, and their Id is not taken from the DTO.
                    var newOrderAdditionalCopy = new OrderAdditionalCopy
                    {
                        Active = true,
                        Attention = m2m.Attention,
                        Body = m2m.Body,
                        DestinationId = m2m.DestinationId,
                        Email = m2m.Email,
                        Fax = m2m.Fax,
                        OrderId = order.Id,
                        SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests,
                        Status = m2m.Status,
                        IncludeLabResultsDocuments = m2m.IncludeLabResultsDocuments
                    };
                    // Tests are copied as given, IsSelected included. A null Tests list leaves the
                    // property unset.
                    if (m2m.Tests != null)
                    {
                        newOrderAdditionalCopy.Tests = new List<TestSelected>();
                        foreach (var t in m2m.Tests)
                        {
                            newOrderAdditionalCopy.Tests.Add(new TestSelected
                            {
                                Active = t.Active,
                                IsSelected = t.IsSelected,
                                Level = t.Level,
                                TestId = t.TestId
                            });
                        }
                    }
                    order.AdditionalCopies.Add(newOrderAdditionalCopy);
                    repOrderAdi.Insert(newOrderAdditionalCopy);
                }
                else
                {
                    item.Status = m2m.Status;
                    item.Attention = m2m.Attention;
                    item.Body = m2m.Body;
                    item.DestinationId = m2m.DestinationId;
                    item.Email = m2m.Email;
                    item.Fax = m2m.Fax;
                    item.SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests;
                    item.IncludeLabResultsDocuments = m2m.IncludeLabResultsDocuments;
                    // Test rows are synchronised only when both sides have a list. Otherwise the
                    // stored tests stay as they are.
                    if (item.Tests != null && m2m.Tests != null)
                    {
                        UpdateAdditionalCopySelectedTests(item, m2m.Tests.ToList());
                    }
                    repOrderAdi.Update(item);
                }
            }
            _context.Update(order);
            _context.BulkCommit(true);
        }

        public void SetAdditionalCopyTests(int id, List<M2MOrderTestDTO> tests)
        {
            var rep = _context.GetRepository<OrderAdditionalCopy>();
            // Every copy of the order is loaded, whatever its Active flag.
            var additionalCopies = rep.GetAll(false).Where(x => x.OrderId == id).ToList();
            // Only TestId and Level are carried over; IsSelected is decided per copy below.
            var m2ms = tests.Select(x => new TestSelectedDTO
            {
                TestId = x.TestId,
                Level = x.Level
            }).ToList();

            foreach (var ac in additionalCopies)
            {
                // A copy with SelectAutomaticallyAllTests takes every incoming test, other copies
                // only the tests they already hold. IsSelected keeps the stored value and defaults
                // to true. Example: a copy holding test 1 (unselected) and test 2, with incoming
                // tests 1 and 4, keeps [1 unselected] if not automatic, so test 2 is removed. If
                // automatic it gets [1 unselected, 4 selected].
                var selecteds = (ac.SelectAutomaticallyAllTests ? m2ms : m2ms.Where(x => ac.Tests.Select(t => t.TestId).Contains(x.TestId)).ToList())
                    .Select(x => new TestSelectedDTO { TestId = x.TestId, Level = x.Level, IsSelected = ac.Tests.Where(t => t.TestId == x.TestId).Select(t => t.IsSelected).DefaultIfEmpty(true).First() }).ToList();
                UpdateAdditionalCopySelectedTests(ac, selecteds);
            }
            _context.BulkCommit(true);
        }

        private void UpdateAdditionalCopySelectedTests(OrderAdditionalCopy entity, List<TestSelectedDTO> tests)
        {
            // Splits by TestId into insert, delete and update sets. A repeated TestId in either
            // list makes the Single calls below throw.
            var ids = tests.Select(x => x.TestId).ToList();
            List<int> toInsert = ids.Except(entity.Tests.Select(x => x.TestId)).ToList();
            List<int> toDelete = entity.Tests.Select(x => x.TestId).Except(ids).ToList();
            var toUpdate = entity.Tests.Select(x => x.TestId).Intersect(ids).ToList();
            foreach (var testId in toDelete)
            {
                var deleteTest = entity.Tests.SingleOrDefault(x => x.TestId == testId);
                entity.Tests.Remove(deleteTest);
                _context.Delete(deleteTest);
            }

            foreach (var test in tests.Where(x => toInsert.Contains(x.TestId)))
            {
                // Inserted tests are always selected and active, whatever IsSelected the DTO
                // carries.
                var selectedTest = new TestSelected
                {
                    TestId = test.TestId,
                    Level = test.Level,
                    IsSelected = true,
                    Active = true
                };
                entity.Tests.Add(selectedTest);
                _context.Insert(selectedTest);
            }

            foreach (var testId in toUpdate)
            {
                var updateTest = entity.Tests.Single(x => x.TestId == testId);
                var dto = tests.Single(x => x.TestId == testId);
                updateTest.Level = dto.Level;
                updateTest.IsSelected = dto.IsSelected;
                _context.Update(updateTest);
            }

            // A copy left with no tests is itself deleted.
            if (!entity.Tests.Any())
            {
                _context.Delete(entity);
            }
        }

        public OrderRequisitionStatus GetOrderJobStatus(int orderId)
        {
            // First throws InvalidOperationException when no order has this id.
            return GetAll(false).Where(r => r.Id == orderId).Select(r => r.OrderStatusJob).First();
        }
    }
}
