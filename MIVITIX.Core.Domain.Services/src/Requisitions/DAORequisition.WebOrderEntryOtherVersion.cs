/*
 * Reads and writes requisitions and the rows that hang off them: tests, answers, alerts, specimen
 * links, comments, cancelled-test records and additional copy contacts. Most writes run inside a
 * this.Context callback and commit with SaveChanges before the callback ends. A method that makes
 * several SaveChanges calls commits each batch on its own. Create runs the duplicate search in
 * GetFromRequisitionDto before it saves through AddOrUpdate. CancelOrder stages its deletions
 * through UpdateStatus and commits them with the specimen status changes in one SaveChanges, then
 * notifies the optional Transmitter. Mapper, Transmitter and RequisitionValidator are shared by
 * the methods that use them.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Services.Requisitions;

public partial class DAORequisition : DAO<Requisition>, IDAORequisition
{
    /// <summary>
    /// Returns a deferred query over one client's requisitions, which runs when the caller
    /// enumerates it. Active keeps only active rows, Inactive keeps only inactive rows, and any
    /// other scope keeps all of them. The three arms differ only in that filter. Tests holds just
    /// the short names of tests flagged FrequencyLimitations or ResearchOnly, so a requisition with
    /// no such test still appears, with an empty Tests list.
    /// </summary>
    public IQueryable<RequisitionAbnDTO> GetRequisitions(int clientId, ReportScope scope)
    {
        return scope switch
        {
            ReportScope.Active => base.GetAll().Where(x => x.PatientClientId == clientId && x.Active).Select(l => new RequisitionAbnDTO
            {
                Id = l.Id,
                Code = l.CodeValue,
                FirstName = l.PatientFirstName,
                LastName = l.PatientLastName,
                ClientName = l.PatientClient.Name,
                Tests = l.Tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).Select(x => x.Test.ShortName),
                Status = l.Status,
                AbnStatus = l.ABNStatus,
                Active = l.Active
            }),

            ReportScope.Inactive => base.GetAll().Where(x => x.PatientClientId == clientId && !x.Active).Select(l => new RequisitionAbnDTO
            {
                Id = l.Id,
                Code = l.CodeValue,
                FirstName = l.PatientFirstName,
                LastName = l.PatientLastName,
                ClientName = l.PatientClient.Name,
                Tests = l.Tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).Select(x => x.Test.ShortName),
                Status = l.Status,
                AbnStatus = l.ABNStatus,
                Active = l.Active
            }),

            _ => base.GetAll().Where(x => x.PatientClientId == clientId).Select(l => new RequisitionAbnDTO
            {
                Id = l.Id,
                Code = l.CodeValue,
                FirstName = l.PatientFirstName,
                LastName = l.PatientLastName,
                ClientName = l.PatientClient.Name,
                Tests = l.Tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).Select(x => x.Test.ShortName),
                Status = l.Status,
                AbnStatus = l.ABNStatus,
                Active = l.Active
            })
        };
    }

    /// <summary>
    /// ValidateAndRun hands the lambda three values. The lambda copies the model's medications,
    /// tests, external comment and specimens onto the dto and into the result's extended data, then
    /// reports Ok.
    /// </summary>
    public OperationResult<RequisitionDAODTO> AddOrUpdate(RequisitionDAODTO entity)
    {
        return this.ValidateAndRun(entity,
          (dto, model, result) =>
          {
              // Each medication id becomes a join row stored under the "MedicationsIds" key. A
              // null Medications list stores null through the null-conditional operator.
              result.ExtendedSet("MedicationsIds", model.Medications?.Select(x => new M2MMedicationRequisition { MedicationId = x }));

              // Mapper.Map with a destination maps onto the existing dto.Tests. Each test is
              // marked Active and not entered manually. A Cancelled status also sets Cancelled and
              // stamps CancelledDate with the current UTC time; any other status leaves
              // CancelledDate null.
              Mapper.Map(model.Tests?.Select(x => new RequisitionTest
              {
                  TestId = x.TestId,
                  ParentTestId = x.ParentTestId,
                  Comments = x.Comments,
                  PhysicianId = x.PhysicianId,
                  EnteredManually = false,
                  Level = x.Level,
                  Status = x.Status,
                  Cancelled = x.Status == TestStatus.Cancelled,
                  CancelledDate = x.Status == TestStatus.Cancelled ? DateTime.UtcNow : null,
                  PlacerOrderNumber = x.PlacerOrderNumber,
                  Active = true
              }), dto.Tests);

              // Exactly one LIS-origin internal comment is built from ExternalComments, whatever
              // that text holds, including null.
              result.ExtendedSet("Comments", new[] { new RequisitionInternalComment
              {
                  Date = DateTime.UtcNow,
                  Origin = Shared.Enums.LocationType.LIS,
                  Text = model.ExternalComments
              }});

              // Unlike Tests and Medications, Specimens is used without a null check, so a null
              // Specimens list makes Select throw ArgumentNullException.
              Mapper.Map
              (
                  model.Specimens.Select(x => new RequisitionSpecimenDTO(x)),
                  dto.Specimens
              );

              return OperationResult.Ok();
          });
    }

    /// <summary>
    /// Runs in a fixed order: insert validation, then the duplicate search, then the save. The
    /// search query executes even when checkDuplicate is false. Its row is then ignored, and saving
    /// goes ahead.
    /// </summary>
    public OperationResult Create(RequisitionDTO requisition, bool checkDuplicate)
    {
        var validationResult = RequisitionValidator.ValidateInsert(requisition);

        if (!validationResult.Success)
        {
            return validationResult;
        }
    
        // GetFromRequisitionDto orders matches by Id, so FirstOrDefault picks the earliest stored
        // duplicate, or null when none match.
        var query = this.GetFromRequisitionDto(requisition, checkDuplicate);
        var result = query.FirstOrDefault();
        
        // On this path the matched RequisitionDAODTO itself is returned, carrying the duplicate's
        // ExtendedData, and nothing is saved.
        if (checkDuplicate && result != null)
        {
            result.Success = (OperationResult.DUPLICATEDREQUISITIONERROR.Result == 1);
            result.Message = OperationResult.DUPLICATEDREQUISITIONERROR.ToString();
            // Every ExtendedData key read here is filled by GetFromRequisitionDto whenever
            // checkDuplicate is true. nameof(result.X) gives the same key string as
            // nameof(RequisitionDAODTO.X).
            result.DuplicateRequisitionDetail = "Duplicate Requisition Id: " + result.ExtendedData[nameof(result.DuplicateRequisitionId)] +
              " was entered into the LIS on: " + result.ExtendedData[nameof(result.CreationDate)] +
               " for Patient: " +result.ExtendedData[nameof(result.PatientName)] +
                " for collection date: " + result.ExtendedData[nameof(result.CollectionDate)] +
                 " with Client: " + result.ExtendedData[nameof(result.ClientName)] +
                  " for Physician Npi(s): '" + result.ExtendedData[nameof(result.PhysicianNPIs)] +
                   "' for Test(s): '" + result.ExtendedData[nameof(result.Tests)] + "' in exactly in this order.";

            return result;
        }

        // When no duplicate is found, the mapped requisition is saved through AddOrUpdate, and
        // the method reports the outcome of that save.
        var saveResult = this.AddOrUpdate(Mapper.Map<RequisitionDAODTO>(requisition));

        // Only Success, Message and StatusCode are carried over. Any data on the save result is
        // dropped.
        var createResult = new OperationResult
        {
            Success = saveResult.Success,
            Message = saveResult.Message,
            StatusCode = saveResult.StatusCode
        };

        return createResult;
    }

    /// <summary>
    /// The entity is built from the flat steps before the context opens. It is given the
    /// requisition id and upserted by its primary key, so calling again for the same key overwrites
    /// the earlier row.
    /// </summary>
    public void CreateRequisitionFlagSteps(int requisitionId, RequisitionFlatSteps flagSteps)
    {
        var requisitionFlagEntity = new RequisitionFlagSteps(flagSteps);
        this.Context(ctx =>
        {
            requisitionFlagEntity.RequisitionId = requisitionId;
            ctx.Set<RequisitionFlagSteps>().AddOrUpdate(requisitionFlagEntity);
            ctx.SaveChanges();
        });
    }

    /// <summary>
    /// Answers with non-empty text are upserted, and answers with null or empty text delete their
    /// stored counterparts. Both commit in the first context. A second context then flags the
    /// affected tests as answered. Because the two saves are separate, the answers stay committed
    /// even if the flagging step throws.
    /// </summary>
    public OperationResult AddOrUpdateAnswer(NewRequisitionAnswer[] answersDTO)
    {
        // The incoming ParentTestId is stored as RequisitionTestDetailId on each answer.
        var toAdd = answersDTO.Where(t => !string.IsNullOrEmpty(t.Text)).Select(t => new RequisitionAnswer
        {
            TestId = t.TestId,
            RequisitionTestDetailId = t.ParentTestId,
            RequisitionTestSectionId = t.RequisitionTestSectionId,
            TestQuestionId = t.TestQuestionId,
            FiledKey = t.FiledKey,
            Text = t.Text,
        }).ToArray();

        // Only tests that received at least one non-empty answer are flagged as complete in the
        // second context below. Each test is paired with the requisition its detail id names, as
        // RemoveAOE decodes it.
        var testIdsToAdd = answersDTO.Where(t => !string.IsNullOrEmpty(t.Text)).Select(t => new { t.TestId, RequisitionId = t.ParentTestId.DecodeAccession() }).Distinct();
        // An empty answer is treated as a request to delete.
        var toRemove = answersDTO.Where(t => string.IsNullOrEmpty(t.Text)).Select(t => new RequisitionAnswer
        {
            TestId = t.TestId,
            RequisitionTestDetailId = t.ParentTestId,
            RequisitionTestSectionId = t.RequisitionTestSectionId,
            TestQuestionId = t.TestQuestionId,
            FiledKey = t.FiledKey,
            Text = t.Text,
        }).ToArray();

        this.Context(context =>
        {
            foreach (var t in toAdd)
            {
                // The upsert identity is the five-field tuple, FiledKey included. A stored row
                // with the same tuple is updated; otherwise a new row is inserted.
                context.Set<RequisitionAnswer>().AddOrUpdate
                (
                    it => new
                    {
                        it.TestId,
                        it.RequisitionTestDetailId,
                        it.RequisitionTestSectionId,
                        it.TestQuestionId,
                        it.FiledKey
                    },
                    t
                );
            }

            foreach (var t in toRemove)
            {
                // The delete match leaves FiledKey out. One empty answer therefore removes every
                // stored answer for that test, detail, section and question, whatever its
                // FiledKey.
                context.Set<RequisitionAnswer>().RemoveRange(context.Set<RequisitionAnswer>().Where(it => it.TestId == t.TestId && it.RequisitionTestDetailId == t.RequisitionTestDetailId && it.RequisitionTestSectionId == t.RequisitionTestSectionId && it.TestQuestionId == t.TestQuestionId));
            }
            // Additions and removals are committed together in this one SaveChanges.
            context.SaveChanges();
        });

        this.Context(ctx =>
        {
            // testIdsToAdd is a deferred query over the input and is enumerated only here.
            // Distinct on an anonymous type compares by value, so each test and requisition pair
            // is flagged once.
            foreach (var t in testIdsToAdd)
            {
                // First throws if the answer's requisition has no RequisitionTest with this
                // TestId. The entity is detached before the flag is set, so AddOrUpdate writes it
                // back as an upsert instead of being tracked twice.
                var testEntity = ctx.Set<RequisitionTest>().Where(x => x.RequisitionId == t.RequisitionId && x.TestId == t.TestId).First();
                ctx.Entry(testEntity).State = EntityState.Detached;
                testEntity.AreAnswersComplete = true;
                ctx.Set<RequisitionTest>().AddOrUpdate(testEntity);
            }
            ctx.SaveChanges();
        });

        return OperationResult.Ok();
    }

    /// <summary>
    /// Deactivates every active alert of the requisition and records who approved it, all in one
    /// SaveChanges. A requisition with no active alerts still returns Ok.
    /// </summary>
    public OperationResult ApproveAlert(int requisitionId, string approvedBy)
    {
        this.Context(ctx =>
        {
            foreach (var alert in ctx.Set<RequisitionAlert>().Where(x => x.RequisitionId == requisitionId && x.Active == true))
            {
                alert.Active = false;
                alert.ApprovedBy = approvedBy;
                ctx.Set<RequisitionAlert>().AddOrUpdate(alert);
            }
            ctx.SaveChanges();
        });

        return OperationResult.Ok();
    }

    /// <summary>
    /// Deletes the requisition's rows for this test and writes one cancelled-test record per
    /// deleted row, with the reason and the current UTC time, in a single SaveChanges. If no row
    /// matches, nothing changes and the result is still Ok.
    /// </summary>
    public DAOOperationResult RemoveTest(int requisitionId, int testId, RequisitionTestCancelReason cancelReason)
    {           
        this.Context(context =>
        {
            var test = context.Set<RequisitionTest>().Where(x => x.RequisitionId == requisitionId && x.TestId == testId).ToList();
            if (!test.Any())
            {
                return;
            }
            
            context.Set<RequisitionTest>().RemoveRange(test);
            context.Set<RequisitionCancelledTest>().AddRange(test.Select(t => new RequisitionCancelledTest()
            {
                RequisitionIdValue = t.RequisitionIdValue,
                TestId = t.TestId,
                Reason = cancelReason,
                CancelledDate = DateTime.UtcNow,
            }));
            context.SaveChanges();
        });

        return DAOOperationResult.Ok();
    }

    /// <summary>
    /// Writes cancelled-test records for the parent test but leaves the parent's own rows in place.
    /// The two flags act on the children, meaning rows whose ParentTestId equals testId, and work
    /// independently. cancellChild alone records the children but keeps them, and deleteChild alone
    /// deletes them without any record. The result is always Ok.
    /// </summary>
    public DAOOperationResult UpdateTestDetailForParent(int requisitionId, int testId, RequisitionTestCancelReason cancelReason, bool cancellChild = false, bool deleteChild = false)
    {
        this.Context(context =>
        {
            var tests = context.Set<RequisitionTest>().Where(x => x.RequisitionId == requisitionId && x.TestId == testId).ToList();

            context.Set<RequisitionCancelledTest>().AddRange(tests.Select(t => new RequisitionCancelledTest()
            {
                RequisitionIdValue = t.RequisitionIdValue,
                TestId = t.TestId,
                Reason = cancelReason,
                CancelledDate = DateTime.UtcNow,
            }));
            // This save commits the parent's records before the child queries run, so they persist
            // even if a later step fails.
            context.SaveChanges();

            if (cancellChild)
            {
                var testChilds = context.Set<RequisitionTest>().Where(x => x.RequisitionId == requisitionId && x.ParentTestId == testId).ToList();
                if (testChilds.Count > 0)
                {
                    context.Set<RequisitionCancelledTest>().AddRange(testChilds.Select(t => new RequisitionCancelledTest()
                    {
                        RequisitionIdValue = t.RequisitionIdValue,
                        TestId = t.TestId,
                        Reason = cancelReason,
                        CancelledDate = DateTime.UtcNow,
                    }));
                    context.SaveChanges();
                }
            }

            if (deleteChild)
            {
                // The child query is deferred; RemoveRange enumerates it. The removal is committed
                // by the final SaveChanges.
                var child = context.Set<RequisitionTest>().Where(x => x.RequisitionId == requisitionId && x.ParentTestId == testId);
                context.Set<RequisitionTest>().RemoveRange(child);
            }

            context.SaveChanges();
        });

        return DAOOperationResult.Ok();
    }

    /// <summary>
    /// Loads only the Copies collection of the requisition. An unknown id and an empty collection
    /// both return the same error.
    /// </summary>
    public OperationResult<IEnumerable<RequisitionAdditionalCopyDTO>> GetAdditionalCopies(int id)
    {
        var test = base
            .GetAll()
            .Where(r => r.Id == id)
            .Select(r => r.Copies)
            .FirstOrDefault();

        if (test == null || test.Count == 0)
        {
            return OperationResult<IEnumerable<RequisitionAdditionalCopyDTO>>.Error($"No additional copies for Requisition {id}");
        }

        return OperationResult<IEnumerable<RequisitionAdditionalCopyDTO>>.Ok(Mapper.Map<List<RequisitionAdditionalCopyDTO>>(test));
    }

    /// <summary>
    /// Builds the contacts that can receive copies: an entry for the client with clientId, then one
    /// entry per ClientPhysician link to the physician. A physician linked to several clients
    /// therefore appears once per link. The physician name is "Last, First", plus " Second" when
    /// SecondLastName is not null. For example L, F and S give "L, F S", and L, F and null give "L,
    /// F".
    /// </summary>
    public OperationResult<IEnumerable<AdditionalCopyDTO>> GetAdditionalContacts(int clientId, int physicianId)
    {
        var additionalforclients = base.Context<Client, IEnumerable<AdditionalCopyDTO>>(it =>
        {
            return it
                .GetAll()
                .Where(x => x.Id == clientId)
                .Select(l => new AdditionalCopyDTO
                {
                    Name = l.Name,
                    Type = Shared.Enums.TransmissionType.Client,
                    Id = l.Id

                });
        });

        var physicianaddtioanlcopy = base.Context<ClientPhysician, IEnumerable<AdditionalCopyDTO>>(it =>
        {
            return it
                .GetAll()
                .Where(x => x.PhysicianId == physicianId)
                .Select(l => new AdditionalCopyDTO
                {
                    Name = l.Physician.LastName + ", " + l.Physician.FirstName + (l.Physician.SecondLastName == null ? string.Empty : " " + l.Physician.SecondLastName),
                    Type = Shared.Enums.TransmissionType.Physician,
                    Id = l.Physician.Id

                });
        });

        // Client entries come first, followed by the physician entries.
        return OperationResult<IEnumerable<AdditionalCopyDTO>>.Ok
        (
            additionalforclients.AsEnumerable().Concat(physicianaddtioanlcopy.AsEnumerable())
        );
    }

    /// <summary>
    /// Runs in order: validation, loading the requisition, choosing the tests, staging removals
    /// through UpdateStatus, rewriting specimen test statuses, one SaveChanges, then the
    /// transmitter calls. The value returned is the validation result, or the error for a missing
    /// requisition. The transmitter outcomes do not change it.
    /// </summary>
    public OperationResult CancelOrder(RequisitionCancelHeaderDTO cancelOrder)
    {
        var result = this.Validate(cancelOrder);
        if (!result.Success)
        {
            return result;
        }

        this.Context(context =>
        {
            var requisition = context.Set<Requisition>().FirstOrDefault(x => x.Id == cancelOrder.RequisitionId);
            if (requisition == null)
            {
                result = OperationResult.Error("Invalid Requisition Id");
                return;
            }

            IEnumerable<RequisitionTestCancelDTO> testsToCancel;

            // With All, the whole requisition takes the requested status and every test that is
            // not already Cancelled, Rejected, Resulted, PartialResult or Refer is cancelled.
            // Without All, only NotReportable tests are. For example, under All a NotReportable
            // test is cancelled and a Resulted one is left alone.
            if (cancelOrder.All)
            {
                requisition.RequisitionCancelReasonType = RequisitionCancelReasonType.LabCanceledOrder;
                requisition.Status = cancelOrder.Reason;
                context.Set<Requisition>().AddOrUpdate(requisition);
                testsToCancel = cancelOrder.Tests.Where(x => !new TestStatus[] { TestStatus.Cancelled, TestStatus.Rejected, TestStatus.Resulted, TestStatus.PartialResult, TestStatus.Refer }.Contains(x.Status));
            }
            else
            {
                testsToCancel = cancelOrder.Tests.Where(x => x.Status == TestStatus.NotReportable);
            }

            this.AddOrUpdate(cancelOrder);

            // One request identifies the requisition to the transmitter by its accession number
            // and id.
            var testRequests = new List<FFLabRequisitionRequest>()
            {
                new()
                {
                    AccessionNumber = requisition.Accession,
                    RequisitionId = requisition.Id
                }
            };

            // Each specimen test below takes its new status from this map, keyed by TestId.
            var testRequestTokens = FFLabCancelTestDTO.Map(testsToCancel);

            // UpdateStatus only stages its changes on this context. They reach the database in the
            // SaveChanges below, together with the specimen statuses, before the transmitter is
            // called.
            this.UpdateStatus(context, testsToCancel, cancelOrder.TestId);
            foreach (var sample in requisition.Specimens)
            {
                foreach (var specimenTest in sample.Tests)
                {
                    specimenTest.Status = testRequestTokens[specimenTest.TestId];
                }
            }
            context.SaveChanges();

            // Transmitter may be null, in which case both remote calls are skipped.
            var testRequestResult = this.Transmitter?.RequestTestsCancellation(testRequests, "Tests cancelled", true);
            var updateResult = this.Transmitter?.UpdateStatusTestOrders(testRequests)
                ?? OperationResult<IEnumerable<FFLabRequisitionStatusInfo>>.Ok();
        });

        return result;
    }

    /// <summary>
    /// Validation decides which of the two lambdas builds the outcome. The deleting lambda issues a
    /// bulk delete with no SaveChanges, and the number of deleted rows picks the result: 0 gives an
    /// error and any positive count gives Ok.
    /// </summary>
    public OperationResult CancelTest(int requisitionId, int testId)
    {
        return RequisitionValidator.ValidateCancelTest(requisitionId, testId)
            .Transform(
                _ => OperationResult.Error(
                    $"Test {testId} in requisition {requisitionId} does not exist or have already been reported"),
                _ =>
                {
                    var affectedTests = 0;
                    this.Context(context => affectedTests = context
                        .Set<RequisitionTest>()
                        .Where(t => t.TestId == testId && t.RequisitionId == requisitionId)
                        .Delete());
                    return this.Invoke(@int => @int > 0 ? OperationResult.Ok() : OperationResult.Error($"Test {testId} could not be cancelled"), affectedTests);
                });
    }

    public OperationResult<bool> CancelOrder(PreventiveCancelOrderDTO dto)
    {
        return OperationResult<bool>.Ok();
    }

    /// <summary>
    /// Each specimen link is upserted on the requisition and specimen pair. Attaching the same pair
    /// again updates HoldStorageId, RetainReason and CollectionDate instead of adding a row. All
    /// links commit in one SaveChanges.
    /// </summary>
    public OperationResult AttachSpecimens(RequisitionSpecimensDTO[] specimens)
    {
        return this.ValidateAndRun(specimens,
            (d, m, r) => this.Context(cx =>
            {
                foreach (var s in m.Select(t => new M2MRequisitionSpecimen
                         {
                             RequisitionId = t.RequisitionId,
                             SpecimenId = t.SpecimenId,
                             HoldStorageId = t.HoldStorageId,
                             RetainReason = t.RetainReason,
                             CollectionDate = t.CollectionDate
                         }))
                {
                    cx.Set<M2MRequisitionSpecimen>().AddOrUpdate
                    (
                        it => new { it.RequisitionId, it.SpecimenId },
                        s
                    );
                }
                cx.SaveChanges();
            }));
    }

    public OperationResult AttachComments(LISInternalCommentDTO comments)
    {
        // Comments is split on Environment.NewLine, with empty entries kept, and a null Comments
        // yields a null array. Each line becomes its own LIS comment. With "\r\n" as the newline,
        // "a\r\nb" gives two comments, and "a\r\n\r\nb" gives three, the middle one empty.
        return this.ValidateAndRun(comments, (l, r, x) => null == l.Comments ? null as string[] : l.Comments.Split(new[] { Environment.NewLine }, StringSplitOptions.None),
                (d, m, r) => r
                .ThenAdd(
                    (it, res) =>
                    {
                        it.ExtendedSet("Comments", res.Select(x => new RequisitionInternalComment
                        {
                            Date = DateTime.UtcNow,
                            Origin = Shared.Enums.LocationType.LIS,
                            Text = x
                        })); 
                        return OperationResult.Ok();
                    }
                ));
    }

    /// <summary>
    /// Looks the requisition up by primary key and maps its Specimens inside the callback, while
    /// the context that loaded it is still open. An unknown id returns an error.
    /// </summary>
    public OperationResult<IEnumerable<RequisitionSpecimensDTO>> GetSpecimens(int requisitionId)
    {
        return this.Context(context => 
        {
            var requisition = context.Set<Requisition>().Find(requisitionId);
            if (requisition == null)
                return OperationResult<IEnumerable<RequisitionSpecimensDTO>>.Error("Invalid Requisition Id");

            var specimens = Mapper.Map<ICollection<RequisitionSpecimensDTO>>(requisition.Specimens);

            return OperationResult<IEnumerable<RequisitionSpecimensDTO>>.Ok(specimens);
        });
    }

    public OperationResult<ValidatedResult<RequisitionConceptDTO>> Validate(RequisitionConceptDTO[] concpets)
    {
        return RequisitionValidator.ValidateConcepts(concpets);
    }

    /// <summary>
    /// Soft-deletes, without loading any rows, the answers for one question of one test detail by
    /// setting Active to false. The requisition id is decoded from the detail id, and
    /// flatsheetColumn is matched against TestQuestionId. The result is always Ok, even when no row
    /// matches.
    /// </summary>
    public DAOOperationResult RemoveAOE(int requisitionDetailId, int flatsheetColumn)
    {
        var requisitionId = requisitionDetailId.DecodeAccession();

        this.Context(
            cx => cx
                .Set<RequisitionAnswer>()
                .Where(t => t.RequisitionId == requisitionId && t.RequisitionTestDetailId == requisitionDetailId && t.TestQuestionId == flatsheetColumn)
                .Update(t => new RequisitionAnswer { Active = false }));

        return DAOOperationResult.Ok();

    }


    /// <summary>
    /// Tests match only as sets of TestId in both directions, and an empty request skips the test
    /// check. For example, request {1,2} matches stored {2,1,1}, but not stored {1,2,3}, because 3
    /// is left over. ExtendedData is built only when checkDuplicate is true. Its dates use
    /// yyyy-MM-ddTHH:mm:ss, or an empty string when missing, and its Tests entry joins the short
    /// names of top-level tests with ", ".
    /// </summary>
    private IQueryable<RequisitionDAODTO> GetFromRequisitionDto(RequisitionDTO requisition, bool checkDuplicate)
    {
        // Finds an earlier requisition that counts as a duplicate. Collection date, patient first
        // and last name, physician NPIs and birthdate must all match exactly. The client must also
        // match, either by the same client id or, for an external collection site, by a specimen
        // ExtCode that is already on the stored requisition and registered in ClientCollectionCode
        // for this client with the same code type. The code type is Primary if the specimen is
        // primary, otherwise Insurance when billing is Insurance, otherwise Client. The exact
        // matches run in the database; the client and test checks and the result built from them
        // cannot be translated to SQL, so they run in memory on the rows it returns.
        return this.Context<IQueryable<RequisitionDAODTO>>(ctx => ctx.Set<Requisition>().Where(x =>
             x.CollectionDate == requisition.Collection.Date &&
             x.PatientFirstName == requisition.Patient.FirstName &&
             x.PatientLastName == requisition.Patient.LastName &&
             x.PhysicianNpis == requisition.Physician.Npi &&
             x.PatientBirthdate == requisition.Patient.BirthDate).AsEnumerable().Where(x =>
             (requisition.Client.Id == x.PatientClientId ||
             (requisition.Client.ExtCollectionSite &&
             requisition.Specimens
               .Where(specimen => x.Specimens.Any(sa => sa.Specimen.ExtCode == specimen.ExtCode))
                 .Select(specimen => new { code = specimen.ExtCode, type = ((specimen.Primary) ? (int)ExternalCollectionCodeType.Primary :
                                        (specimen.Billing == TestBillingType.Insurance)
                                               ? (int)ExternalCollectionCodeType.Insurance
                                                   : (int)ExternalCollectionCodeType.Client) })
                             .Distinct()
                             .ToList()
                     .Any(specimenExtCode =>
                             ctx.Set<ClientCollectionCode>().Where(cc =>
                                 (cc.ClientId == requisition.Client.Id &&
                                 cc.Code == specimenExtCode.code &&
                                 cc.Type == (ExternalCollectionCodeType)specimenExtCode.type))
                                 .Any())))
     ).Where(requisition.Tests.Any()
     ?
     x => requisition.Tests.Select(t => t.TestId).Except(x.Tests.Select(rt => rt.TestId)).Count() == 0 &&
         x.Tests.Select(t => t.TestId).Except(requisition.Tests.Select(rt => rt.TestId)).Count() == 0
     : x => true)
     .OrderBy(x => x.Id)
     .Select(x => new RequisitionDAODTO()
     {
         Success = checkDuplicate,
         ExtendedData = checkDuplicate ? new Dictionary<string, object>
         {
             {nameof(requisition.Collection.Date), requisition.Collection.Date.HasValue ? requisition.Collection.Date.Value.ToString("yyyy-MM-ddTHH:mm:ss") : ""},
             {nameof(requisition.Physician.Npi), requisition.Physician.Npi},
             {nameof(requisition.Patient.FirstName), requisition.Patient.FirstName},
             {nameof(requisition.Patient.LastName), requisition.Patient.LastName},
             {nameof(requisition.Patient.BirthDate), requisition.Patient.BirthDate.HasValue ? requisition.Patient.BirthDate.Value.ToString("yyyy-MM-ddTHH:mm:ss") : ""},
             {nameof(RequisitionDAODTO.DuplicateRequisitionId), x.Id},
             {nameof(RequisitionDAODTO.ClientName), x.PatientClient.Name},
             {nameof(RequisitionDAODTO.PatientName) , ("" + x.PatientFirstName + " " + x.PatientLastName).Trim()},
             {nameof(RequisitionDAODTO.CreationDate) , x.CreationDate.ToShortDateString()},
             {nameof(RequisitionDAODTO.CollectionDate) , x.CollectionDate.HasValue ? x.CollectionDate.Value.ToString("yyyy-MM-ddTHH:mm:ss") : ""},
             {nameof(RequisitionDAODTO.PhysicianNPIs) , x.PhysicianNpis},
             {nameof(RequisitionDAODTO.Tests) , "" +( x.Tests.Where(t => t.ParentTestId == null).Select(t => t.Test.ShortName).ToList()).Aggregate((s1, s2) => s1 + ", " + s2) }
         } : null
     }).AsQueryable());
    }

    /// <summary>
    /// Stages everything on the caller's context and saves nothing itself. For each test to cancel
    /// it snapshots the data, removes the matching rows and adds a cancelled-test record. It then
    /// removes answers for parentTestId, and deactivates the requisition once none of its tests
    /// remain.
    /// </summary>
    private void UpdateStatus(DAOContext context, IEnumerable<RequisitionTestCancelDTO> testsToCancel, int? parentTestId)
    {
        // The array is sized from the same sequence that fills the queue, so i stays within its
        // bounds.
        var testStorage = new SupplementalTestDTO[testsToCancel.Count()];

        var cancelTestQueue = new Queue<RequisitionTestCancelDTO>(testsToCancel);
        var i = 0;

        // Nothing is enqueued inside the loop, so each test is processed exactly once, in input
        // order.
        while (cancelTestQueue.Count > 0)
        {
            var cancelTest = cancelTestQueue.Dequeue();

            testStorage[i++] = new SupplementalTestDTO
            {
                RequisitionId = cancelTest.RequisitionId,
                TestId = cancelTest.TestId,
                Reason = cancelTest.CancelTestReasonType,
                Comments = cancelTest.Comments,
                ParentTestId = cancelTest.ParentTestId,
                Level = cancelTest.Level,
                ReferredLaboratory = cancelTest.ReferredLaboratory,
                EnteredDate = cancelTest.EnteredDate,
                Price = cancelTest.Price,
            };

            // A top-level test (ParentTestId null) removes the rows whose ParentTestId is its
            // TestId, not its own row. A child test removes its own row under its parent. For
            // example, {TestId 10, no parent} removes the children of 10, and {TestId 11, parent
            // 10} removes test 11 under 10.
            context.Set<RequisitionTest>().RemoveRange(
                context.Set<RequisitionTest>().Where(t => cancelTest.ParentTestId == null ?
                t.RequisitionId == cancelTest.RequisitionId && t.ParentTestId == cancelTest.TestId :
                              (t.RequisitionId == cancelTest.RequisitionId && t.ParentTestId == cancelTest.ParentTestId && t.TestId == cancelTest.TestId)));

        }

        context.Set<RequisitionAnswer>().RemoveRange(
            context.Set<RequisitionAnswer>().Where(t => (t.TestId == parentTestId)));

        // With no tests to cancel, the method stops after the answer removal and leaves the
        // requisition's Active flag untouched.
        if (testStorage.Count() <= 0)
        {
            return;
        }
        context.Set<RequisitionCancelledTest>().AddRange(
        testStorage.Select(t => new RequisitionCancelledTest
        {
            RequisitionId = t.RequisitionId,            
            TestId = t.TestId,
            Reason = t.Reason,
            Comments = t.Comments,
            Level = t.Level,
            ParentTestId = t.ParentTestId,
            ReferredLaboratory = t.ReferredLaboratory,
            EnteredDate = t.EnteredDate,
            CancelledDate = DateTime.UtcNow,
            Price = t.Price,
            PlacerOrderNumber = t.PlacerOrderNumber
        }));

        // Rows are read from the database, but the check uses their tracked state, so rows staged
        // for removal above already count as gone. Only the requisition of the first cancelled
        // test is checked. If any of its tests is not marked Deleted, the method stops here.
        if (context.Set<RequisitionTest>().Where(x => x.RequisitionId == testStorage[0].RequisitionId).ToList().Any(x => context.Entry(x).State != EntityState.Deleted)) return;
        var requisition = context.Set<Requisition>().FirstOrDefault(x => x.Id == testStorage[0].RequisitionId);

        if (requisition == null) return;
        // The requisition becomes inactive because all of its tests are staged for removal. The
        // caller's SaveChanges commits this change.
        requisition.Active = false;
        context.Set<Requisition>().AddOrUpdate(requisition);
    }

}
