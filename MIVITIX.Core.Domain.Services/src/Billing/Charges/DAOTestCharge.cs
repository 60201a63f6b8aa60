/*
 * Reads, creates and deletes test charges, which are billing charges tied to an order and a test.
 * It works through the generic DAO base and its `_context` unit of work. Queryable reads pass
 * through `Projection` to become `TestChargeDTO` rows. The charge-description reads load the
 * charges first, then attach CPT codes from client price rules (via `_daoPriceRule`) or from the
 * test-to-CPT mapping table. Methods taking many order ids run their queries once per group
 * produced by `Split(1000)` and join the results. The DFT export methods select charges by status;
 * one can also rebuild a three-level test hierarchy into extra export rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOTestCharge : DAO<TestCharge>, IDAOTestCharge
    {
        /// <summary>
        /// Price-rule lookups used by the client-specific `GetChargesByOrderIds`; it is built on
        /// the same context as this DAO, so both read through one unit of work.
        /// </summary>
        private readonly IDAOPriceRule _daoPriceRule;

        public DAOTestCharge(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            // `_context` is read after the base constructor has run, so the price-rule DAO gets
            // the context the base built from the connection string.
            _daoPriceRule = new DAOPriceRule(_context);
        }

        public DAOTestCharge(EfUnitOfWork context) : base(context)
        {
            _daoPriceRule = new DAOPriceRule(context);
        }

        /// <summary>
        /// Keeps the mapping inside `Select` on an `IQueryable`, so it runs as part of the query
        /// rather than in memory. The null checks keep charges without a CPT code, price rule,
        /// diagnosis or modifier record as null DTO members instead of failing. Internal comments
        /// carry only `Id` and `ChargeId`. `ParentChargeId`, `Deductible`, `CoIns`, `CoPay` and the
        /// patient responsibility amount are not mapped, so DTOs read back through here lack values
        /// that `InsertCharge` stores.
        /// </summary>
        private static IQueryable<TestChargeDTO> Projection(IQueryable<TestCharge> query)
        {
            return query.Select(x =>
                new TestChargeDTO
                {
                    Id = x.Id,
                    Active = x.Active,

                    OrderId = x.OrderId,
                    OrderingPhysicianId = x.OrderingPhysicianId,
                    RenderingProviderId = x.RenderingProviderId,
                    Status = x.Status,
                    CptCodeId = x.CptCode == null ? null : x.CptCode.Id,
                    PriceRuleId = x.PriceRule == null ? null : x.PriceRule.Id,
                    Price = x.Price,
                    Units = x.Units,
                    BillMode = x.BillMode,
                    DiagnosisForInsuranceCharge =
                        x.DiagnosisForInsuranceCharge == null
                            ? null
                            : new ChargeInsuranceDiagnosisDTO
                            {
                                PermittedDiagnosisRuleId = x.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId,
                                PermittedDiagnosis1Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id,
                                PermittedDiagnosis2Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id,
                                PermittedDiagnosis3Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id,
                                PermittedDiagnosis4Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id,
                            },
                    ModifierForInsuranceCharge =
                        x.ModifierForInsuranceCharge == null
                            ? null
                            : new ChargeInsuranceModifierDTO
                            {
                                Modifier1Id = x.ModifierForInsuranceCharge.Modifier1Id,
                                Modifier2Id = x.ModifierForInsuranceCharge.Modifier2Id,
                                Modifier3Id = x.ModifierForInsuranceCharge.Modifier3Id,
                                Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id
                            },
                    InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO
                    {
                        Id = i.Id,
                        ChargeId = i.ChargeId
                    }).ToList(),

                    TestId = x.TestId
                }
            );
        }

        public IQueryable<TestChargeDTO> GetAllTestCharges()
        {
            return Projection(GetAll());
        }

        public IQueryable<TestChargeDTO> GetActiveTestCharges()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Filters on the repository's `GetAll()` rather than this DAO's `GetActives()`, so
        /// inactive charges of the order are returned as well.
        /// </summary>
        public IEnumerable<TestChargeDTO> GetChargesByOrderId(int orderId)
        {
            return Projection(_context.GetRepository<TestCharge>().GetAll().Where(x => x.OrderId == orderId));
        }

        /// <summary>
        /// The whole `orderIds` sequence goes into one query with no grouping, unlike the client
        /// overload below.
        /// </summary>
        public IEnumerable<TestChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            return Projection(_context.GetRepository<TestCharge>().GetAll().Where(x => orderIds.Contains(x.OrderId)));
        }

        /// <summary>
        /// Builds one description per charge of the given orders and chooses the CPT codes that go
        /// with it. A price rule for the client and the charge's test wins. When there is no such
        /// rule, or it lists no codes, the test's CPT mappings are used instead. The result is a
        /// deferred `Select` over lists already loaded, so each enumeration rebuilds the DTOs
        /// without querying again.
        /// </summary>
        public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
        {
            var listOfCharges = orderIds.Split(1000).SelectMany(y => GetAll(true).Where(x => y.Contains(x.OrderId))).ToList();

            var testsIds = listOfCharges.Select(x => x.TestId).ToList();
            // CPT mappings for every test id, fetched group by group. They are loaded once, before
            // the per-charge mapping, and filtered in memory for each charge.
            var cptCodes = testsIds.Split(1000).SelectMany(z => _context.GetRepository<M2MBillingCptCodeTest>().GetAll()
                .Where(y => z.Contains(y.TestId)))
                .ToList();

            var priceRules = _daoPriceRule.GetPriceRuleByClientAndCharges(testsIds, BillingCharge.Test, clientId).ToList();

            var query = listOfCharges.Select(x =>
            {
                // Only the first rule found for a test is used; any other rules for the same test
                // are ignored.
                var priceRule = priceRules.FirstOrDefault(y => y.TestId == x.TestId);
                var p = priceRule?.CptCodes.ToList();

                if (p == null || !p.Any())
                    p = cptCodes.Where(y => y.TestId == x.TestId).Select(y => new CptCodeDataDTO
                    {
                        Id = y.CptCode.Id,
                        Code = y.CptCode.Code,
                        Price = y.CptCode.Price,
                        Units = y.Quantity
                    }).ToList();

                // The stored price is kept only for charges without a CPT code. For a charge with
                // CPT id 7 and price 50, a chosen list holding code 7 at 40 gives 40. If the
                // chosen list lacks code 7, the price becomes null. The fallback mapping is not
                // consulted when a non-empty rule list lacks the code.
                decimal? newPrice = x.Price;

                if (x.CptCode != null)
                {
                    newPrice = p.FirstOrDefault(t => t.Id == x.CptCode.Id)?.Price;
                }

                return new ChargeDescriptionDTO
                {
                    Id = x.Id,
                    ChargeId = x.Test.Id,
                    Description = x.Test.Name,
                    Status = x.Status,
                    Type = BillingCharge.Test,
                    CptCodeId = x.CptCode?.Id,
                    Price = newPrice,
                    CptCodes = p
                };
            });
            return query;
        }

        /// <summary>
        /// Same description shape as above, but without price rules or `Split`: CPT codes come only
        /// from the test mappings and `Price` is left unset. `OrderId` is filled here but not in
        /// the client overload.
        /// </summary>
        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            var charges = GetAll(true).Where(x => ids.Contains(x.Id)).ToList();

            var testsIds = charges.Select(x => x.TestId).ToList();
            var cptCodes = _context.GetRepository<M2MBillingCptCodeTest>().GetAll().Where(x => testsIds.Contains(x.TestId)).ToList();

            // Each `CptCodes` value is a deferred `Where` over the in-memory `cptCodes` list,
            // evaluated when a caller enumerates it.
            return charges.Select(x => new ChargeDescriptionDTO
            {
                Id = x.Id,
                ChargeId = x.Test.Id,
                OrderId = x.OrderId,
                Description = x.Test.Name,
                Status = x.Status,
                Type = BillingCharge.Test,
                CptCodeId = x.CptCode?.Id,
                CptCodes = cptCodes.Where(y => y.TestId == x.TestId).Select(y => new CptCodeDataDTO
                {
                    Id = y.CptCode.Id,
                    Code = y.CptCode.Code,
                    Price = y.CptCode.Price,
                    Units = y.Quantity
                })
            });
        }

        /// <summary>
        /// A charge matches when it has no CPT code at all or its CPT code equals `cptCodeId`. If
        /// several charges match, the query has no ordering, so which one `FirstOrDefault` returns
        /// is not fixed.
        /// </summary>
        public TestChargeDTO GetTestChargeBy(int orderId, int testId, int? cptCodeId)
        {
            return Projection(GetAll().Where(x => x.OrderId == orderId && x.TestId == testId && (x.CptCode == null || x.CptCode.Id == cptCodeId))).FirstOrDefault();
        }

        public void Delete(TestChargeDTO dto)
        {
            // Loads the tracked entity by id so the context can remove it; the deletion is
            // committed at once.
            var sys = _context.GetRepository<TestCharge>().GetById(dto.Id);
            _context.Delete(sys);
            _context.Commit();
        }

        /// <summary>
        /// Removes only charges of the order that are still `Pending`; charges in every other
        /// status stay.
        /// </summary>
        public void DeletePendingCharges(int orderId)
        {
            var items =
                _context.GetRepository<TestCharge>().GetAll()
                    .Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending);

            foreach (var item in items)
            {
                // Diagnosis and modifier records hanging off the charge are removed explicitly
                // along with it, rather than left for the charge delete to handle.
                if (item.DiagnosisForInsuranceCharge != null)
                {
                    _context.Delete(item.DiagnosisForInsuranceCharge);
                }
                if (item.ModifierForInsuranceCharge != null)
                {
                    _context.Delete(item.ModifierForInsuranceCharge);
                }
                _context.Delete(item);
            }
            // A single commit after the loop applies every deletion for the order together.
            _context.Commit();
        }

        /// <summary>
        /// Starts from active charges. `minDate` is exclusive and `maxDate` inclusive, so a charge
        /// created exactly at `minDate` is left out while one at `maxDate` is kept. A null
        /// `maxDate` removes the upper bound.
        /// </summary>
        public IEnumerable<TestChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
        {
            return Projection(GetActives()
                .Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        /// <summary>
        /// CPT code and price rule ids are turned into entities loaded from the context, so the new
        /// charge references those records rather than new ones. Internal comments copy only
        /// employee, origin and text; a null list stays null.
        /// </summary>
        public int InsertCharge(TestChargeDTO charge)
        {
            var ent = new TestCharge
            {
                TestId = charge.TestId,

                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                RenderingProviderId = charge.RenderingProviderId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId == null ? null : _context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId),
                PriceRule = charge.PriceRuleId == null ? null : _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId),
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments == null ? null : charge.InternalComments.Select(x => new ChargeInternalComment
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList()
            };

            // Returns whatever the base `Insert` returns for the new entity.
            return base.Insert(ent);
        }

        public IEnumerable<ChargeDTO> GetTestChargesToDftRejectionReport(IEnumerable<int> orderIdsParam, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode)
        {
            var orderIds = orderIdsParam.ToList();
            // A cancelation export reads charges whose transmission was rejected; every other
            // export type reads pending charges.
            BillingChargeStatus billingChargeStatus = exportMode == HL7ExportType.Cancelation ? BillingChargeStatus.TransmissionRejected : BillingChargeStatus.Pending;

            // Active charges of the orders in the chosen status, reduced to the few fields the
            // rejection report needs.
            var charges = orderIds.Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<TestCharge>().GetActives().Where(x => chunkIds.Contains(x.OrderId) && x.Status == billingChargeStatus).Select(ch => new TestChargeDTO
                {
                    Id = ch.Id,
                    Name = ch.ChargeName,
                    CptCodeId = ch.CptCode.Id,
                    OrderId = ch.OrderId,
                    TestId = ch.TestId
                }))
                .ToList();

            // Non-cancelled order-test links of the orders. Their `Level` and `ParentTestId`
            // fields give the test hierarchy walked below.
            var tests = orderIds.Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<M2MOrderTest>().GetAll(true).Where(t => !t.Cancelled && chunkIds.Contains(t.OrderId)))
                .ToList();

            var exportCharges = new List<ChargeDTO>();

            // In `All` mode the stored charges are exported unchanged and the hierarchy is not
            // walked.
            if (billingExportMode == HL7BillingTestExportMode.All)
            {
                exportCharges.AddRange(charges);
            }

            else
            {
                var cptCodes = tests.Select(x => x.TestId).ToList().Split(1000)
                    .SelectMany(chunkIds => _context.GetRepository<M2MBillingCptCodeTest>().GetActives().Where(cpt => chunkIds.Contains(cpt.TestId)))
                    .ToList();

                // Per order: each level-0 test contributes its stored charges, then each of its
                // level-1 children and their level-2 children adds one new row per CPT mapping.
                // Example: panel A at level 0 with one charge, child B with two CPT mappings and
                // B's child C with one gives 1 + 2 + 1 = 4 rows. An order with no level-0 test
                // adds nothing, and tests below level 2 are never reached. An order id listed
                // twice adds its rows twice.
                foreach (var oId in orderIds)
                {
                    var thesecharges = charges.Where(tc => tc.OrderId == oId).ToList();
                    var orderTests = tests.Where(tc => tc.OrderId == oId).ToList();
                    var firstLevelMapping = orderTests.Where(x => x.Level == 0).ToList();
                    if (firstLevelMapping.Any())
                    {
                        foreach (var firstLevel in firstLevelMapping)
                        {
                            if (thesecharges.FirstOrDefault(tc => tc.TestId == firstLevel.TestId) != null)
                            {
                                exportCharges.AddRange(thesecharges.Where(tc => tc.TestId == firstLevel.TestId));
                            }
                            var secondLevelMapping =
                                orderTests.Where(x => x.Level == 1 && x.ParentTestId == firstLevel.TestId)
                                    .ToList();
                            if (secondLevelMapping.Any())
                            {
                                foreach (var secondLevel in secondLevelMapping)
                                {
                                    foreach (var cpt in cptCodes.Where(x => x.TestId == secondLevel.TestId).ToList())
                                    {
                                        // Rows built here come from the mapping table, not from
                                        // stored charges, so their `Id` keeps its default value.
                                        exportCharges.Add(new TestChargeDTO
                                        {
                                            Name = secondLevel.Test.Name,
                                            OrderId = oId,
                                            TestId = secondLevel.TestId,
                                            CptCodeId = cpt?.CptCode.Id
                                        });
                                    }

                                    var thirdlevelMapping =
                                        orderTests.Where(x => x.Level == 2 && x.ParentTestId == secondLevel.TestId)
                                            .ToList();

                                    if (thirdlevelMapping.Any())
                                    {
                                        foreach (var thirdLevel in thirdlevelMapping)
                                        {
                                            foreach (var cpt in cptCodes.Where(x => x.TestId == thirdLevel.TestId).ToList())
                                            {
                                                exportCharges.Add(new TestChargeDTO
                                                {
                                                    Name = thirdLevel.Test.Name,
                                                    OrderId = oId,
                                                    TestId = thirdLevel.TestId,
                                                    CptCodeId = cpt?.CptCode.Id
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return exportCharges;
        }

        /// <summary>
        /// Selects active charges of the given orders in the requested status, grouping the order
        /// ids with `Split(1000)`. Each row carries the test, CPT code, price, units and ordering
        /// physician's NPI and name, and the list is built with `ToList` before returning.
        /// `billingExportMode` does not affect which rows are returned.
        /// </summary>
        public IEnumerable<ChargeExtendedDTO> GetTestChargesToExportDft(IEnumerable<int> orderIdsParam,
            BillingChargeStatus status, HL7BillingTestExportMode billingExportMode)
        {
            var orderIds = orderIdsParam.ToList();

            return orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<TestCharge>().GetActives().Where(x => chunkIds.Contains(x.OrderId) && x.Status == status).Select(ch =>
                new ChargeExtendedDTO
                {
                    Id = ch.Id,
                    Name = ch.Test.Name,
                    Code = ch.Test.Code,
                    ChargeId = ch.TestId,
                    OrderId = ch.OrderId,
                    CptCodeId = ch.CptCode.Id,
                    CptCode = ch.CptCode.Code,
                    Price = ch.Price,
                    Units = ch.Units,
                    Status = ch.Status,
                    OrderingPhysician = new PhysicianDTO
                    {
                        NPI = ch.OrderingPhysician.NPI,
                        FirstName = ch.OrderingPhysician.FirstName,
                        LastName = ch.OrderingPhysician.LastName
                    }
                })).ToList();
        }
    }
}
