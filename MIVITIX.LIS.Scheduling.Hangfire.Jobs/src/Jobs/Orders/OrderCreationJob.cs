/*
 * Persists one order from a queued parameter object and, when a cancellation rule applies, queues
 * creation of a linked requisition. Execute validates the parameter, builds services that share
 * one provider on the LIS connection string, saves the main tab first and then each optional
 * section whose Use flag is set. The order test documents are read before any write and written
 * back after all of them, and the order and job statuses are updated last. The private helpers
 * then build each requisition tab, taking data from the parameter when its section was supplied
 * and from the database otherwise, and enqueue a RequisitionCreationJob through Hangfire.
 */
using Hangfire;
using NLog;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.BusinessLogic.Services.Settings;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Filters;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Common.Medications;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders
{
    [BackgroundJobKeyFilter]
    public class OrderCreationJob : EntityJob
    {
        /// <summary>
        /// Format string with one placeholder for a job identifier; for example, 42 gives
        /// "OrderCreationJob_42".
        /// </summary>
        public const string IdentifierFormat = "OrderCreationJob_{0}";

        public OrderCreationJob()
        {

        }
        /// <summary>
        /// Entry point run by the Hangfire worker. The order of calls matters: the document
        /// snapshot comes before all writes, the main tab before the section writes, the status
        /// updates after them, and the cancellation-rule requisition at the very end.
        /// </summary>
        public void Execute(OrderCreationParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // An empty string is rejected the same way as null, because the provider cannot open a
            // database without it.
            if (string.IsNullOrEmpty(parameter.LISConnectionString))
            {
                throw new ArgumentNullException(nameof(parameter.LISConnectionString), LIS_SchedulingRes.EX_ErrorMessage_LISConnectionStringNotSet);
            }
            

            // Every service below is created from this one provider, and the same provider is
            // passed to the cancellation-rule helpers.
            IProviderService provider = new ProviderService(parameter.LISConnectionString);

            OrderService orderService = provider.Create<OrderService>();
            LifeStageService lifeStageService = provider.Create<LifeStageService>();
            DiagnosisService diagnosisService = provider.Create<DiagnosisService>();
            PatientBillingInformationService billingInfoService = provider.Create<PatientBillingInformationService>();
            AditionalFeeService aditionalFeeService = provider.Create<AditionalFeeService>();
            TravelFeeService travelFeeService = provider.Create<TravelFeeService>();
            OrderTestsPayerService orderTestsPayerService = provider.Create<OrderTestsPayerService>();
            DocumentService documentService = provider.Create<DocumentService>();

            // Read before SetOrderMain and the section writes so that the state from before this
            // run can be reapplied at the end by UpdateOrderTestDocumentsUsingSnapshot.
            IEnumerable<OrderTestDocumentDTO>? orderTestDocumentsSnapshot = documentService.GetOrderTestDocumentsSnapshot(parameter.Id);

            int Id = orderService.SetOrderMain(parameter.Id, parameter.OrderMainTab, parameter.IsUpdate);

            // On creation with CreateDocument set, documents are produced here from DocumentsInfo,
            // and the SetOrderDocuments block further down is skipped.
            if (parameter.CreateDocument == true )
            {
                orderService.SetNewDocumentByOrder(parameter.Id, parameter.OrderMainTab.CreatedById, parameter.AllowWebAccessForAutomaticDocuments, parameter.AllowHl7OrderAutomaticDocuments, parameter.DocumentsInfo);
            }
            if (parameter.UseComments)
            {
                var commentInfoDTO = parameter.CommentsInfo;
                orderService.SetOrderComments(parameter.Id, commentInfoDTO);
            }
            if (parameter.UseMedicalNecessity)
            {
                orderService.SetOrderMedicalNotes(parameter.Id, parameter.MedicalNotes);
            }
            // The billing tab, diagnoses, patient billing informations and, when supplied,
            // per-test payers are all saved together under the one UseBilling flag.
            if (parameter.UseBilling)
            {
                var billingInfoDTO = parameter.BillingInfoTab;
           
                orderService.SetOrderBilling(parameter.Id, billingInfoDTO);
                diagnosisService.UpdateOrders(parameter.Id, parameter.Diagnosis);
                billingInfoService.UpdateOrders(parameter.Id, parameter.BillingInformations);
                if (parameter.OrderTestBillingInfo != null) 
                    orderTestsPayerService.UpdateOrderTestPayer(parameter.Id, parameter.OrderTestBillingInfo);
            }
            if (parameter.UseBillingFees)
            {
                aditionalFeeService.UpdateOrder(parameter.Id, parameter.AdditionalFees);
                travelFeeService.UpdateOrders(parameter.Id, parameter.TravelFees);
            }
            // The invoice preview path updates the billing system status and also saves diagnoses
            // when a list is given. A null Diagnosis leaves the stored diagnoses untouched.
            if (parameter.UseBillingInvoicePreview)
            {
                orderService.UpdateSystemBillingStatus(parameter.Id, parameter.BillingSystemStatus);
                if(parameter.Diagnosis != null)
                {
                  diagnosisService.UpdateOrders(parameter.Id, parameter.Diagnosis);
                }
            }

            // Life stages are saved from the same additional options DTO as the rest of the tab.
            if (parameter.UseAdditionalOptions)
            {
                var additionalOptionsInfoDTO = parameter.AdditionalOptionsInfo;
        
                orderService.SetAdditionalOptionsTab(parameter.Id, additionalOptionsInfoDTO);
                lifeStageService.UpdateOrders(parameter.Id, additionalOptionsInfoDTO.LifeStages);
            }

            // Without the additional copies tab, copy test selection is still refreshed from the
            // main tab's tests, so it follows test changes made there.
            if (parameter.UseAdditionalCopies)
            {
                var orderAdditionalCopiesInfo = parameter.AdditionalCopiesInfo;
                orderService.SetAdditionalCopiesTab(parameter.Id, orderAdditionalCopiesInfo);
            }
            else
            {
                orderService.SetAdditionalCopiesTests(parameter.Id, parameter.OrderMainTab.TestsDto);
            }

            // Documents from the tab are saved on an update, or on a creation that did not produce
            // documents above; this keeps the two document paths from both running on a new order.
            if (parameter.CreateDocument == false || parameter.IsUpdate)
            {
                if (parameter.UseDocuments)
                {
                    var documentsInfo = parameter.DocumentsInfo;
                    orderService.SetOrderDocuments(parameter.Id, documentsInfo);
                }
            }
            if (parameter.UseCases)
            {
                var casesInfo = parameter.CasesInfo;
                orderService.SetOrderCases(parameter.Id, casesInfo);
            }

            // Restores the order test documents captured before the writes, now that the writes
            // that could change them are done.
            documentService.UpdateOrderTestDocumentsUsingSnapshot(parameter.Id, orderTestDocumentsSnapshot);
            OrderStatus status = orderService.UpdateStatus(parameter.Id);
            // The job status is marked successful only after every write above returns; an
            // exception on any earlier line leaves this call unreached.
            orderService.UpdateOrderJobStatus(parameter.Id, OrderRequisitionStatus.ProcessedSuccessfully);

            // The requisition is queued only after the order is fully saved, so the helpers that
            // read from the database see the data written above.
            if (parameter.CancellationRule)
            {
                CreateReqFromCancellationRule(provider, parameter, false);
            }
        }
        /// <summary>
        /// Builds the requisition comments from the tab when UseComments is set, otherwise from the
        /// comments stored for the order, and adds the cancellation rule's own text.
        /// </summary>
        private RequisitionCommentsDTO GetReqCommentsFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var commentsDTOForRequisition = new RequisitionCommentsDTO();

            List<RequisitionInternalCommentDTO> reqInternalCommentDtos = new List<RequisitionInternalCommentDTO>();

            OrderCommentsDTO orderCommentsDTO;
            if (parameter.UseComments)
            {
                orderCommentsDTO = parameter.CommentsInfo;
            }
            else
            {
                using (var service = provider.Create<OrderService>())
                {
                    orderCommentsDTO = service.GetCommentsDTO(parameter.Id);
                }
            }

            commentsDTOForRequisition.AlertComments = orderCommentsDTO.AlertComments;
            commentsDTOForRequisition.ReportComments = orderCommentsDTO.ReportComments;
            // The rule's requisition comments are appended on a new line after the order's. For
            // example, "Fasting" and "Cancelled by rule" become "Fasting" + newline + "Cancelled
            // by rule". When the order has none, the rule's text is used alone.
            commentsDTOForRequisition.RequisitionComments = string.IsNullOrEmpty(orderCommentsDTO.RequisitionComments) ? parameter.CancellationRuleDto.RequisitionComments : orderCommentsDTO.RequisitionComments + Environment.NewLine + parameter.CancellationRuleDto.RequisitionComments;
            // Each order internal comment is copied field by field and re-pointed at the
            // cancellation rule requisition id.
            reqInternalCommentDtos.AddRange(orderCommentsDTO.OrderInternalComments.Select(cf => new RequisitionInternalCommentDTO()
            {
                Active = cf.Active,
                Date = cf.Date,
                CreatedDate = cf.CreatedDate,
                EmployeeId = cf.EmployeeId,
                LastModifiedDate = cf.LastModifiedDate,
                Origin = cf.Origin,
                OtherUser = cf.OtherUser,
                RequisitionId = parameter.CancellationRuleRequisitionId,
                RowVersion = cf.RowVersion,
                Text = cf.Text
            }).ToList());

            // One extra internal comment carries the rule's internal text. It is stamped with the
            // local time, the acting user and the AutoPrinting origin.
            reqInternalCommentDtos.Add(new RequisitionInternalCommentDTO()
            {
                Active = true,
                Date = DateTime.Now,
                CreatedDate = DateTime.Now,
                EmployeeId = parameter.UserId,
                LastModifiedDate = DateTime.Now,
                Origin = LocationType.AutoPrinting,
                RequisitionId = parameter.CancellationRuleRequisitionId,
                Text = parameter.CancellationRuleDto.InternalComments,
            });

            commentsDTOForRequisition.RequisitionInternalComments = reqInternalCommentDtos;

            return commentsDTOForRequisition;
        }
        /// <summary>
        /// Only BillingType is carried over to the requisition. It comes from the billing tab when
        /// UseBilling is set, otherwise from the stored billing data.
        /// </summary>
        private RequisitionBillingDTO GetReqBillingInfoFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var billingInfoDTOForRequisition = new RequisitionBillingDTO();
            if (parameter.UseBilling)
            {
                var orderBillingInfoDTO = parameter.BillingInfoTab;
                billingInfoDTOForRequisition.BillingType = orderBillingInfoDTO.BillingType;
            }
            else
            {
                using (var service = provider.Create<OrderService>())
                {
                    billingInfoDTOForRequisition.BillingType = service.GetBillingDTO(parameter.Id).BillingType;
                }
            }
            return billingInfoDTOForRequisition;
        }
        /// <summary>
        /// Copies the additional options fields one by one from the tab or the stored order. Life
        /// stages and medications are resolved separately below.
        /// </summary>
        private RequisitionAdditionalOptionsTabDTO GetReqAdditionalOptionsInfoFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var additionalOptionsInfoDTOForRequisition = new RequisitionAdditionalOptionsTabDTO();

            OrderAdditionalOptionsTabDTO orderAdditionalOptionsInfoDTO;
            if (parameter.UseAdditionalOptions)
            {
                orderAdditionalOptionsInfoDTO = parameter.AdditionalOptionsInfo;
            }
            else
            {
                using (var service = provider.Create<OrderService>())
                {
                    orderAdditionalOptionsInfoDTO = service.GetAdditionalOptionsTabDTO(parameter.Id);
                }
            }

            additionalOptionsInfoDTOForRequisition.AllMedicationsTestsChecked = orderAdditionalOptionsInfoDTO.AllMedicationsTestsChecked;
            additionalOptionsInfoDTOForRequisition.EmployerId = orderAdditionalOptionsInfoDTO.EmployerId;
            additionalOptionsInfoDTOForRequisition.AttorneyId = orderAdditionalOptionsInfoDTO.AttorneyId;
            additionalOptionsInfoDTOForRequisition.RequisitionTypeId = orderAdditionalOptionsInfoDTO.RequisitionTypeId;
            additionalOptionsInfoDTOForRequisition.RelatedEmployment = orderAdditionalOptionsInfoDTO.RelatedEmployment;
            additionalOptionsInfoDTOForRequisition.RelatedAuto = orderAdditionalOptionsInfoDTO.RelatedAuto;
            additionalOptionsInfoDTOForRequisition.AccidentDate = orderAdditionalOptionsInfoDTO.AccidentDate;
            additionalOptionsInfoDTOForRequisition.NonLabEmployeeName = orderAdditionalOptionsInfoDTO.NonLabEmployeeName;
            additionalOptionsInfoDTOForRequisition.EmployeeId = orderAdditionalOptionsInfoDTO.EmployeeId;

            if (parameter.UseAdditionalOptions)
            {
                // The ?. leaves LifeStages null when the tab has none. The database path below
                // returns an empty list instead.
                additionalOptionsInfoDTOForRequisition.LifeStages = orderAdditionalOptionsInfoDTO.LifeStages?.ToList();
            }
            else
            {
                using (var service = provider.Create<LifeStageService>())
                {
                    var lifestage = service.GetByOrder(parameter.Id);
                    additionalOptionsInfoDTOForRequisition.LifeStages = lifestage != null ? lifestage : new List<int>();
                }
            }

            // Makes sure the list exists before medications are added, whatever the new DTO starts
            // with.
            if (additionalOptionsInfoDTOForRequisition.Medications == null) 
            {
                additionalOptionsInfoDTOForRequisition.Medications = new List<RequisitionMedicationDTO>();
            }

            // Each order medication becomes an active requisition medication with the same
            // MedicationId and Confirm value, tied to the cancellation rule requisition.
            foreach (OrderMedicationDTO mp in orderAdditionalOptionsInfoDTO.Medications)
            {
                additionalOptionsInfoDTOForRequisition.Medications.Add(new RequisitionMedicationDTO()
                {
                    Active = true,
                    Confirm = mp.Confirm,
                    MedicationId = mp.MedicationId,
                    RequisitionId = parameter.CancellationRuleRequisitionId,
                });
            }
            return additionalOptionsInfoDTOForRequisition;
        }
        /// <summary>
        /// Converts each additional copy, from the tab or from storage, through
        /// BuildRequisitionAdditionalCopyDto; no copies yields an empty list.
        /// </summary>
        private IList<RequisitionAdditionalCopyDTO> GetReqAdditionalCopiesInfoFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var additionalCopiesInfoDTOForRequisition = new List<RequisitionAdditionalCopyDTO>();
            if (parameter.UseAdditionalCopies)
            {
                foreach (OrderAdditionalCopyDTO info in parameter.AdditionalCopiesInfo)
                {
                    additionalCopiesInfoDTOForRequisition.Add(BuildRequisitionAdditionalCopyDto(provider, parameter, info));
                }
            }
            else
            {
                using (var service = provider.Create<OrderService>())
                {
                    foreach (AdditionalCopyOrderRequisitionDTO info in service.GetAdditionalCopiesByOrder(parameter.Id))
                    {
                        additionalCopiesInfoDTOForRequisition.Add(BuildRequisitionAdditionalCopyDto(provider, parameter, info));
                    }
                }
            }

            return additionalCopiesInfoDTOForRequisition;
        }
        /// <summary>
        /// info is dynamic so that both OrderAdditionalCopyDTO and
        /// AdditionalCopyOrderRequisitionDTO can pass through one method. Members are bound at run
        /// time, so a property missing on the actual type throws then rather than failing to
        /// compile.
        /// </summary>
        private RequisitionAdditionalCopyDTO BuildRequisitionAdditionalCopyDto(IProviderService provider, OrderCreationParameter parameter, dynamic info)
        {
            RequisitionAdditionalCopyDTO copyDTO;
            // Id is kept from the source copy, because the stored-copy path uses it to look up
            // that copy's selected tests.
            RequisitionAdditionalCopyDTO copy = new RequisitionAdditionalCopyDTO
            {
                Id = info.Id,
                Active = info.Active,
                Attention = info.Attention,
                Body = info.Body,
                SelectAutomaticallyAllTests = info.SelectAutomaticallyAllTests,
                Status = info.Status,
                RequisitionId = parameter.CancellationRuleRequisitionId,
                DestinationId = info.DestinationId,
            };

            copyDTO = copy;
            // Tab copies already carry their tests, email and fax, so those values are taken as
            // they are.
            if (info is OrderAdditionalCopyDTO)
            {
                copyDTO.Tests = info.Tests;
                copyDTO.Email = info.Email;
                copyDTO.Fax = info.Fax;
            }
            else
            {
                using (var testSelectedService = provider.Create<TestSelectedService>())
                {
                    List<TestSelectedDTO> testSelectedList = new List<TestSelectedDTO>();
                    IQueryable<TestSelectedDTO> testSelectedDTOs = testSelectedService.GetByAdditionalCopyId(copyDTO.Id);
                    // A null or empty query result leaves Tests as an empty list, never null.
                    if (testSelectedDTOs != null && testSelectedDTOs.Any())
                    {
                        testSelectedList.AddRange(testSelectedDTOs.ToList());
                    }
                    copyDTO.Tests = testSelectedList;
                }

                // For stored copies, only the contact that matches the destination type is copied.
                // Any other destination type leaves both Email and Fax unset.
                switch (info.DestinationType)
                {
                    case DestinationType.Email:
                        copyDTO.Email = info.Email;
                        break;
                    case DestinationType.Fax:
                        copyDTO.Fax = info.Fax;
                        break;
                }
            }

            return copyDTO;
        }
        /// <summary>
        /// The tab list is used only when UseBilling is set and BillingInformations is not null;
        /// otherwise the stored order links are read. Each link keeps its Active flag and
        /// BillingInformationId but is re-pointed at the requisition.
        /// </summary>
        private List<M2MBillingInformationRequisitionDTO> GetM2MReqBillingInfosFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var billingInfoDTOForRequisition = new List<M2MBillingInformationRequisitionDTO>();
            if (parameter.UseBilling && parameter.BillingInformations != null)
            {               
                billingInfoDTOForRequisition.AddRange(parameter.BillingInformations.Select(cda => new M2MBillingInformationRequisitionDTO()
                {
                    RequisitionId = parameter.CancellationRuleRequisitionId,
                    Active = cda.Active,
                    BillingInformationId = cda.BillingInformationId,
                }).ToList());            
            }
            else
            {
                using (var service = provider.Create<PatientBillingInformationService>())
                {
                    IList<M2MBillingInformationOrderDTO> orderInfos = service.GetByOrderDto(parameter.Id);
                    billingInfoDTOForRequisition.AddRange(orderInfos.Select(cda => new M2MBillingInformationRequisitionDTO()
                    {
                        RequisitionId = parameter.CancellationRuleRequisitionId,
                        Active = cda.Active,
                        BillingInformationId = cda.BillingInformationId,
                    }).ToList());  
                    
                }
            }

            return billingInfoDTOForRequisition;
        }
        /// <summary>
        /// Uses the parameter's diagnoses whenever UseBilling is set, even if that list is null or
        /// empty, which then gives an empty list rather than a database read.
        /// </summary>
        private List<int> GetReqDiagnosisListFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var diagnosisListDTOForRequisition = new List<int>();
            if (parameter.UseBilling)
            {
                IList<int>? orderDiagnosisListDTO = parameter.Diagnosis;
                if (orderDiagnosisListDTO != null && orderDiagnosisListDTO.Any())
                {
                    diagnosisListDTOForRequisition.AddRange(orderDiagnosisListDTO);
                }
            }
            else
            {
            using (var diagnosisService = provider.Create<DiagnosisService>()) //It needs Diagnosis but it does not use Billing.
            {
                IList<int>? orderDiagnosisListDTO = diagnosisService.GetByOrder(parameter.Id);
                    if (orderDiagnosisListDTO.Any())
                    {
                        diagnosisListDTOForRequisition.AddRange(orderDiagnosisListDTO);
                    }
                }
            }
            return diagnosisListDTOForRequisition;
        }
        /// <summary>
        /// Gives document ids from DocumentsInfo when UseDocuments is set; otherwise it gives the
        /// ids of the order's documents read from storage. A null or empty list in the parameter
        /// gives an empty result.
        /// </summary>
        private IList<int> GetReqDocumentListFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var documentListDTOForRequisition = new List<int>();
            if (parameter.UseDocuments)
            {
                IList<int> orderDocumentListDTO = parameter.DocumentsInfo;
                if (orderDocumentListDTO != null && orderDocumentListDTO.Any())
                {
                    documentListDTOForRequisition.AddRange(orderDocumentListDTO);
                }
            }
            else
            {
                using (var service = provider.Create<DocumentService>())
                {
                    var orderDocumentListDTO = service.GetByOrderIdDocumentsForOrderRequisition(parameter.Id).Select(x => x.Id).ToList();
                    if (orderDocumentListDTO.Any())
                    {
                        documentListDTOForRequisition.AddRange(orderDocumentListDTO);
                    }
                }
            }
            return documentListDTOForRequisition;
        }
        /// <summary>
        /// Gives case ids from CasesInfo when UseCases is set; otherwise it gives the ids of the
        /// order's stored cases. A null or empty list in the parameter gives an empty result.
        /// </summary>
        private IList<int> GetReqCasesListFromCancellationRule(IProviderService provider, OrderCreationParameter parameter)
        {
            var casesListDTOForRequisition = new List<int>();
            if (parameter.UseCases)
            {
                IList<int> orderCasesListDTO = parameter.CasesInfo;
                if (orderCasesListDTO != null && orderCasesListDTO.Any())
                {
                    casesListDTOForRequisition.AddRange(orderCasesListDTO);
                }
            }
            else
            {
                using (var service = provider.Create<OrderService>())
                {
                    var orderCasesListDTO = service.GetCasesByOrder(parameter.Id).Select(x => x.Id).ToList();
                    if (orderCasesListDTO.Any())
                    {
                        casesListDTOForRequisition.AddRange(orderCasesListDTO);
                    }
                }
            }
            return casesListDTOForRequisition;
        }
        /// <summary>
        /// Without a Hangfire connection string the method returns with no requisition and no
        /// error, even though the order itself was saved.
        /// </summary>
        private void CreateReqFromCancellationRule(IProviderService provider, OrderCreationParameter parameter, bool fromSignOrder)
        {
            if (string.IsNullOrEmpty(parameter.HangfireConnectionString))
                return;

            // Every Use flag is set to true and IsUpdate to false, so the requisition job receives
            // each tab fully built by the helpers above, which run now in this job.
            RequisitionCreationParameter requisitionCreationParameter = new RequisitionCreationParameter
            {
                HostType = parameter.HostType,
                Id = parameter.CancellationRuleRequisitionId,
                LISConnectionString = parameter.LISConnectionString,
                HangfireConnectionString = parameter.HangfireConnectionString,
                RequisitionMainTab = parameter.TabMainInfoRequisition,
                Identifier = string.Format("{0}_{1}", RequisitionCreationJob.IdentifierFormat, parameter.CancellationRuleRequisitionId),
                IsUpdate = false,
                UseComments = true,
                CommentsInfoTab = GetReqCommentsFromCancellationRule(provider, parameter),
                UseBilling = true,
                BillingInfoTab = GetReqBillingInfoFromCancellationRule(provider, parameter),
                Diagnosis = GetReqDiagnosisListFromCancellationRule(provider, parameter),
                BillingInformations = GetM2MReqBillingInfosFromCancellationRule(provider, parameter),
                UseAdditionalOptions = true,
                AdditionalOptionsInfoTab = GetReqAdditionalOptionsInfoFromCancellationRule(provider, parameter),
                UseAdditionalCopies = true,
                AdditionalCopiesInfoTab = GetReqAdditionalCopiesInfoFromCancellationRule(provider, parameter),
                UseDocuments = true,
                DocumentsInfoTab = GetReqDocumentListFromCancellationRule(provider, parameter),
                UseCases = true,
                CasesInfo = GetReqCasesListFromCancellationRule(provider, parameter)
            };

            HangfireScheduleClient hangfireClient = new HangfireScheduleClient(parameter.HangfireConnectionString);
            RequisitionCreationJob job = new RequisitionCreationJob();
            // Hangfire serializes the call with its argument, so the requisition parameter must be
            // serializable. The job is keyed by the order job's Identifier, not by the requisition
            // identifier built above.
            hangfireClient.Enqueue(parameter.Identifier, () => job.Execute(requisitionCreationParameter));
        }
    }
}
