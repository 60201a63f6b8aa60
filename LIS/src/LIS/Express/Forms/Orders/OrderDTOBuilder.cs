/*
 * Collects the state of an order form's tabs from public properties that the caller sets, and
 * turns it into an OrderCreationParameter and an OrderBillingParameter that
 * HangfireBackgroundService.EnqueueOrderJob queues together. Each tab's Inited flag picks the data
 * source. When the flag is set, that tab's view-model data is mapped into DTOs stamped with the
 * order Id. When it is clear and a requisition id is present, comments, billing fees, additional
 * options, additional copies and cases are copied from a requisition that is fetched once at the
 * start. TryBuildDtoAndUpdate is the entry point: it logs any exception and reports false, and any
 * cancellation-rule comment is appended last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderCommentsControl;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using LIS.Forms.LorreDorIntegr.ViewModel;
using LIS.Services.Hangfires;


namespace LIS.Express.Forms.Orders
{
    /// <summary>
    /// Holds only the properties below; every service it uses is created and disposed inside a
    /// single build call.
    /// </summary>
    public class OrderDTOBuilder
    {
        public OrderDTOBuilder()
        {

        }

        /// <summary>
        /// Copied as OrderId onto the child DTOs built here, except tab travel fees, which keep
        /// their own OrderId; per the comment in BuildDtoAndUpdate it is 0 when a new order is
        /// created.
        /// </summary>
        public int _Id { get; set; }
        /// <summary>
        /// When it has a value, the requisition is loaded once per build, and the
        /// copy-from-requisition branches become reachable for tabs whose flags are false.
        /// </summary>
        public int? _requisitionId { get; set; }
        /// <summary>
        /// Each Inited flag decides whether its tab's info property is read; a tab info property
        /// whose flag is false is never touched during the build, so it may stay null.
        /// </summary>
        public bool _tabCommentsInited { get; set; }
        public bool _tabBillingInited { get; set; }
        public bool _tabBillingFeesInited { get; set; }
        public bool _tabMedicalNecessityInited { get; set; }
        public bool _tabBillingInvoicePreviewInited { get; set; }
        public bool _tabAOInited { get; set; }
        public bool _tabACInited { get; set; }
        public bool _tabDocumentsInited { get; set; }
        public bool _tabCasesInited { get; set; }
        /// <summary>
        /// These three flags pass unchanged into OrderCreationParameter.
        /// </summary>
        public bool _createDocument { get; set; }
        public bool _allowWebAccessForAutomaticDocuments { get; set; }
        public bool _allowHl7OrderAutomaticDocuments { get; set; }

        /// <summary>
        /// Read on every build, as OrderMainTab and for HeaderBillingStatus, so it must be set
        /// before TryBuildDtoAndUpdate is called.
        /// </summary>
        public OrderMainTabDTO _tabMainInfo { get; set; }
        public TabCommentsInfo _tabCommentsInfo { get; set; }
        public TabBillingInfo _tabBillingInfo { get; set; }
        public TabBillingFeesInfo _tabBillingFeesInfo { get; set; }
        public TabMedicalNecessityInfo _tabMedicalNecessityInfo { get; set; }
        public TabInvoicePreviewInfo _tabBillingInvoicePreviewInfo { get; set; }
        public TabAdditionalOptionsVM _tabAdditionalOptionsInfo { get; set; }
        public List<AdditionalCopyVM> _tabAdditionalCopiesInfo { get; set; }
        public List<DocumentOrderRequisitionDTO> _tabDocumentsInfo { get; set; }
        public List<CaseOrderRequisitionDTO> _tabCasesInfo { get; set; }

        /// <summary>
        /// Gates both the copying of the three cancellation properties below and the appending of
        /// the rule's internal comment.
        /// </summary>
        public bool CancellationRule { get; set; }
        public int CancellationRuleRequisitionId { get; set; }
        public RequisitionMainTabDTO TabMainInfoRequisition { get; set; }
        public CancellationRuleDTO CancellationRuleDto { get; set; }

        
        /// <summary>
        /// Copies the four comment texts as they stand and rebuilds each internal comment with
        /// OrderId forced to _Id, keeping the comment's own Id and RowVersion.
        /// </summary>
        private OrderCommentsDTO GetOrderComments()
        {
            return new OrderCommentsDTO
            {
                AlertComments = _tabCommentsInfo.AlertComments,
                ReportComments = _tabCommentsInfo.ReportComments,
                RequisitionComments = _tabCommentsInfo.RequisitionComments,
                RefLabRequisitionComments = _tabCommentsInfo.RefLabRequisitionComments,
                OrderInternalComments =
                    _tabCommentsInfo.OrderInternalComments.Select(c => new OrderInternalCommentDTO
                    {
                        Active = c.Active,
                        Date = c.Date,
                        CreatedDate = c.CreatedDate,
                        EmployeeId = c.EmployeeId,
                        Id = c.Id,
                        LastModifiedDate = c.LastModifiedDate,
                        Origin = c.Origin,
                        OtherUser = c.OtherUser,
                        OrderId = _Id,
                        RowVersion = c.RowVersion,
                        Text = c.Text
                    }).ToList()
            };
        }

        /// <summary>
        /// Appends one internal comment to whatever CommentsInfo already holds; if no comments were
        /// assigned earlier in the build, it creates an empty set and also switches UseComments on
        /// so the comment is sent.
        /// </summary>
        private void AssignCancellationRuleComment(OrderCreationParameter orderCreationParameter, string rulesComment)
        {
            if (orderCreationParameter.CommentsInfo == null)
            {
                orderCreationParameter.UseComments = true;
                orderCreationParameter.CommentsInfo = new OrderCommentsDTO();
                orderCreationParameter.CommentsInfo.OrderInternalComments = new List<OrderInternalCommentDTO>();
            }

            // Reading the clock once makes Date, CreatedDate and LastModifiedDate identical on the
            // new comment.
            DateTime dateTime = DateTime.Now;
            orderCreationParameter.CommentsInfo.OrderInternalComments.Add(new OrderInternalCommentDTO
            {
                Active = true, 
                Date = dateTime, 
                CreatedDate = dateTime, 
                EmployeeId = orderCreationParameter.UserId,
                Id = 0, 
                LastModifiedDate = dateTime, 
                Origin = LocationType.OrderNew, 
                OrderId = _Id, 
                Text = rulesComment
            });
        }

        /// <summary>
        /// Carries only BillingType and PriorAuthorization; diagnoses, billing informations and
        /// per-test payers are filled separately by BuildDtoAndUpdate.
        /// </summary>
        private OrderBillingDTO GetOrderBilling()
        {
            return new OrderBillingDTO
            {
                BillingType = _tabBillingInfo.BillingType,
                PriorAuthorization = _tabBillingInfo.PriorAuthorization,
            };
        }

        /// <summary>
        /// Maps the additional-options sub tab field by field, then turns each selected medication
        /// into an active row tied to _Id.
        /// </summary>
        private OrderAdditionalOptionsTabDTO GetOrderAdditionalOptions()
        {
            OrderAdditionalOptionsTabDTO orderAdditionalOptions = new OrderAdditionalOptionsTabDTO();

            SubTabAdditionalOptionsVM additionalOptions = _tabAdditionalOptionsInfo.SubTabAdditionalOptions; //We get the data via _tabAdditionalOptionsInfo

            orderAdditionalOptions.AllMedicationsTestsChecked = additionalOptions.AllMedicationsTestsChecked;
            // Copies the life stages into a new list; a null source stays null instead of becoming
            // empty.
            orderAdditionalOptions.LifeStages = additionalOptions.LifeStages?.ToList();
            orderAdditionalOptions.EmployerId = additionalOptions.EmployerId;
            orderAdditionalOptions.AttorneyId = additionalOptions.AttorneyId;
            orderAdditionalOptions.RequisitionTypeId = additionalOptions.RequisitionTypeId;
            orderAdditionalOptions.RelatedEmployment = additionalOptions.RelatedEmployment;
            orderAdditionalOptions.RelatedAuto = additionalOptions.RelatedAuto;
            orderAdditionalOptions.AccidentDate = additionalOptions.AccidentDate;
            orderAdditionalOptions.NonLabEmployeeName = additionalOptions.NonLabEmployeeName;
            orderAdditionalOptions.EmployeeId = additionalOptions.EmployeeId;
            orderAdditionalOptions.AccidentStateId = additionalOptions.AccidentStateId;
            orderAdditionalOptions.ClaimCase = additionalOptions.ClaimCase;
            

            // Ensures there is a list to add to, whether or not the DTO's constructor creates one.
            if (orderAdditionalOptions.Medications == null)
            {
                orderAdditionalOptions.Medications = new List<OrderMedicationDTO>();
            }

            // The view model's Id becomes MedicationId, and every row is marked Active with
            // Confirm taken from the view model.
            foreach (SubTabAdditionalOptionsMedicationVM med in additionalOptions.Medications)
            {
                orderAdditionalOptions.Medications.Add(new OrderMedicationDTO
                {
                    Active = true,
                    Confirm = med.Confirm,
                    MedicationId = med.Id,
                    OrderId = _Id
                });
            }

            return orderAdditionalOptions;
        }

        /// <summary>
        /// Produces one active DTO per additional copy on the tab, mapping the view model's
        /// Comments to Body.
        /// </summary>
        private List<OrderAdditionalCopyDTO> GetOrderAdditionalCopies()
        {
            List<OrderAdditionalCopyDTO> listOrderAdditionalCopy = new List<OrderAdditionalCopyDTO>();
            foreach (AdditionalCopyVM additionalCopy in this._tabAdditionalCopiesInfo)
            {

                OrderAdditionalCopyDTO orderAdditionalCopy = new OrderAdditionalCopyDTO
                {
                    Id = additionalCopy.Id,
                    Active = true,
                    Attention = additionalCopy.Attention,
                    Body = additionalCopy.Comments,
                    SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests,
                    Status = additionalCopy.Status,
                    OrderId = _Id,
                    DestinationId = additionalCopy.DestinationId,
                    IncludeLabResultsDocuments = additionalCopy.IncludeLabResultsDocuments
                };
                // Tests stays unset when no tests were selected; otherwise each tree node becomes
                // a selected, active test whose tree Id fills both Id and TestId, keeping the
                // node's Level.
                if (additionalCopy.SelectedTests != null)
                {
                    orderAdditionalCopy.Tests = new List<TestSelectedDTO>();
                    foreach (LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo tree in additionalCopy.SelectedTests)
                    {
                        orderAdditionalCopy.Tests.Add(
                            new TestSelectedDTO()
                            {
                                Id = tree.Id,
                                Active = true,
                                IsSelected = true,
                                Level = tree.Level,
                                TestId = tree.Id
                            });
                    }
                }

                // if the destination is email or fax, we add the destination
                // if the destination is email(0) we set Email property on M2MOrderAdditionalCopyDTO
                if (additionalCopy.DestinationType == 0)
                {
                    orderAdditionalCopy.Email = additionalCopy.EmailFax;
                }
                // if the destination is fax(1) we set Fax property on M2MOrderAdditionalCopyDTO
                else if (additionalCopy.DestinationType == (DestinationType)1)
                {
                    orderAdditionalCopy.Fax = additionalCopy.EmailFax;
                }
                // A DestinationType other than 0 or 1 leaves both Email and Fax unset, but the
                // copy is still added to the list.
                listOrderAdditionalCopy.Add(orderAdditionalCopy);
            }

            return listOrderAdditionalCopy;
        }
        /// <summary>
        /// A null Billings list yields an empty result; each patient billing information becomes a
        /// link row that keeps its own Active value, so inactive entries are sent too.
        /// </summary>
        private List<M2MBillingInformationOrderDTO> GetOrderM2MBillingInformation()
        {
            List<M2MBillingInformationOrderDTO> orderM2MBillingInformation = new List<M2MBillingInformationOrderDTO>();
            if (this._tabBillingInfo.Billings != null)
            {
                foreach (PatientBillingInformationDTO patientBillingInformationDto in this._tabBillingInfo.Billings)
                {
                    M2MBillingInformationOrderDTO billingInformationOrderDto = new M2MBillingInformationOrderDTO()
                    {
                        OrderId = _Id,
                        BillingInformationId = patientBillingInformationDto.Id,
                        Active = patientBillingInformationDto.Active
                    };
                    orderM2MBillingInformation.Add(billingInformationOrderDto);
                }
            }

            return orderM2MBillingInformation;
        }
        /// <summary>
        /// A null AdditionalFees list yields an empty result; each fee becomes an active row whose
        /// view-model Id fills both Id and AdditionalFeeId.
        /// </summary>
        private List<M2MBillingAdditionalFeeOrderDTO> GetOrderAdditionalFees()
        {
            List<M2MBillingAdditionalFeeOrderDTO> additionalFees2 = new List<M2MBillingAdditionalFeeOrderDTO>();
            if (this._tabBillingFeesInfo.AdditionalFees != null)
            {
                foreach (AdditionalFeeVM additionalFeeRequisitionFeesControl in this._tabBillingFeesInfo.AdditionalFees)
                {
                    M2MBillingAdditionalFeeOrderDTO additionalFee2 = new M2MBillingAdditionalFeeOrderDTO()
                    {
                        Id = additionalFeeRequisitionFeesControl.Id,
                        AdditionalFeeId = additionalFeeRequisitionFeesControl.Id,
                        OrderId = _Id,
                        Active = true
                    };
                    additionalFees2.Add(additionalFee2);
                }
            }

            return additionalFees2;
        }
        /// <summary>
        /// A null TravelFees list yields an empty result; Id, TravelFeeId, OrderId and BillingUnits
        /// come straight from each view model, and Active is always true.
        /// </summary>
        private List<M2MBillingTravelFeeOrderDTO> GetOrderTravelFees()
        {
            List<M2MBillingTravelFeeOrderDTO> travelFees2 = new List<M2MBillingTravelFeeOrderDTO>();
            if (this._tabBillingFeesInfo.TravelFees != null)
            {
                foreach (TravelFeeVM travelFee in this._tabBillingFeesInfo.TravelFees)
                {
                    M2MBillingTravelFeeOrderDTO travelFeeDto = new M2MBillingTravelFeeOrderDTO()
                    {
                        Id = travelFee.Id,
                        TravelFeeId = travelFee.TravelFeeId,
                        OrderId = travelFee.OrderId,
                        BillingUnits = travelFee.BillingUnits,
                        Active = true
                    };
                    travelFees2.Add(travelFeeDto);
                }
            }

            return travelFees2;
        }

        /// <summary>
        /// Wraps the build so that any exception, whether from a service lookup, a connection
        /// lookup or unset tab data, is logged and returned as false; isUpdate is passed to both
        /// queued parameters.
        /// </summary>
        public bool TryBuildDtoAndUpdate(bool isUpdate)
        {
            try
            {
                return BuildDtoAndUpdate(isUpdate);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Steps run in a fixed order: load the requisition, build the base parameters, then handle
        /// each tab, and finally add the cancellation comment. The invoice-preview step relies on
        /// the billing step having already set Diagnosis, and the cancellation comment relies on
        /// the comments step having run.
        /// </summary>
        private bool BuildDtoAndUpdate(bool isUpdate)
        {
            // Stays null without a requisition id; every copy-from-requisition branch below checks
            // the same HasValue, so those branches only run after this lookup.
            RequisitionDTO requisitionInfoDto = null;

            // If we have a requisition ID, we retrieve the requisition DTO
            if (_requisitionId.HasValue)
            {
                // The requisition service comes from the configured provider and is disposed as
                // soon as the DTO is fetched.
                using (var instance = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<RequisitionService>())
                    requisitionInfoDto = instance.GetByIdDto(_requisitionId.Value);
            }

            // Create Order BG actor with id = _id (_id = 0 if order is being created _id !=0 if claim is being updated)
            OrderCreationParameter orderCreationParameter = new OrderCreationParameter()
            {
                Id = _Id,
                LISConnectionString = ProfileService.Instance.GetSqlConnection("LIS.Core.Domain.Data").ConnectionString,
                HangfireConnectionString = ProfileService.Instance.GetSqlConnection("Hangfire").ConnectionString,
                OrderMainTab = _tabMainInfo,
                IsUpdate = isUpdate,
                CreateDocument = _createDocument,
                AllowWebAccessForAutomaticDocuments = _allowWebAccessForAutomaticDocuments,
                AllowHl7OrderAutomaticDocuments = _allowHl7OrderAutomaticDocuments,
                UserId = UserAuthenticator.CurrentUserId,
                CancellationRule = CancellationRule,
            };

            // Without the rule flag, the rule DTO, requisition main tab and rule requisition id
            // keep their default values on the parameter.
            if (CancellationRule)
            {
                orderCreationParameter.CancellationRuleDto = CancellationRuleDto;
                orderCreationParameter.TabMainInfoRequisition = TabMainInfoRequisition;
                orderCreationParameter.CancellationRuleRequisitionId = CancellationRuleRequisitionId;
            }

            // Create Update Order Billing actor
            OrderBillingParameter orderBillingParameter = new OrderBillingParameter()
            {
                Id = _Id,
                LISConnectionString = ProfileService.Instance.GetSqlConnection("LIS.Core.Domain.Data").ConnectionString,
                HangfireConnectionString = ProfileService.Instance.GetSqlConnection("Hangfire").ConnectionString,
                HeaderBillingStatus = _tabMainInfo.BillingStatus,
                IsUpdate = isUpdate,
            };

            // HANDLE COMMENTS TAB
            if (_tabCommentsInited)
            {
                // Tab data takes priority; the requisition's comments are used only when the tab
                // was never initialized.
                orderCreationParameter.UseComments = true;
                orderCreationParameter.CommentsInfo = GetOrderComments(); // Retireve comments info from TabComments
            }
            // If CommentsTab is not initialized but a requisition was created => We must set comments info from requisition because user won't have data in tab comments
            else if (_requisitionId.HasValue)
            {
                // Copies the requisition's comments, so an order created from a requisition keeps
                // them even though the user never opened the tab.
                AssignCommentsFromRequisition(orderCreationParameter, requisitionInfoDto);
            }

            // HANDLE BILLING TAB
            if (_tabBillingInited)  
            {
                // The billing tab has no requisition fallback; Diagnosis is set here first so that
                // the invoice-preview step can merge into it.
                orderCreationParameter.UseBilling = true;
                orderCreationParameter.BillingInfoTab = GetOrderBilling();// Retireve billing info from TabBillingInfo
                // Copies the tab's diagnoses into a new list.
                orderCreationParameter.Diagnosis = _tabBillingInfo.Diagnoses.ToList();
                orderCreationParameter.BillingInformations = GetOrderM2MBillingInformation();
                // Per-test payer rows are built only when test info exists; otherwise
                // OrderTestBillingInfo is left unset.
                if (_tabBillingInfo.OrderRequisitionTestInfo != null)
                {
                    orderCreationParameter.OrderTestBillingInfo = _tabBillingInfo.OrderRequisitionTestInfo.Select(tinfo => new OrderTestBillingInfoDTO()
                    {
                        OrderId = _Id,
                        PayerId = tinfo.Payer,
                        TestId = tinfo.TestId
                    }).ToList();
                }
            }

            // HANDLE BILLING FEES TAB
            if (_tabBillingFeesInited)
            {
                // Additional and travel fees are always sent as a pair, each as an empty list when
                // the tab has none.
                orderCreationParameter.UseBillingFees = true;
                orderCreationParameter.AdditionalFees = GetOrderAdditionalFees();

                orderCreationParameter.TravelFees = GetOrderTravelFees();
            }
            // If API Billing tab is not initialized but a requisition was created => We must set Billing Fees info from requisition because user won't have data in Billing Fees tab
            else if (_requisitionId.HasValue)
            {
                // The fallback reads both fee kinds from their services by requisition id instead
                // of from the requisition DTO.
                AssignBillingFeesFromRequisition(orderCreationParameter, requisitionInfoDto);
            }

            // HANDLE INVOICE PREVIEW TAB
            if (_tabBillingInvoicePreviewInited)
            {
                // Invoice-preview data is split: the status goes on the creation parameter, and
                // the charges go on the billing parameter.
                orderCreationParameter.UseBillingInvoicePreview = true;

                orderCreationParameter.BillingSystemStatus = _tabBillingInvoicePreviewInfo.BillingSystemStatus;

                // The charges travel on orderBillingParameter, which is queued alongside the
                // creation parameter.
                orderBillingParameter.InvoicePreviewCharges =
                    InvoicePreviewUtils.BuildCharges(_tabBillingInvoicePreviewInfo.Charges);

                // If the billing tab set Diagnosis, Union adds the preview diagnoses and drops
                // duplicates under the element type's equality; for example, [A, B] and [B, C]
                // give [A, B, C]. If Diagnosis is null, the ?. yields null and ?? takes the
                // preview diagnoses alone, so BuildDiagnosis runs only once on either path.
                orderCreationParameter.Diagnosis =
                    orderCreationParameter.Diagnosis?.Union(
                        InvoicePreviewUtils.BuildDiagnosis(_tabBillingInvoicePreviewInfo.Charges))?.ToList() ??
                    InvoicePreviewUtils.BuildDiagnosis(_tabBillingInvoicePreviewInfo.Charges);
            }

            // HANDLE MEDICAL NECESSITY TAB
            if (_tabMedicalNecessityInited)
            {
                // Medical necessity notes have no requisition fallback, so UseMedicalNecessity
                // stays false when the tab was not opened.
                orderCreationParameter.UseMedicalNecessity = true;
                orderCreationParameter.MedicalNotes = _tabMedicalNecessityInfo.MedicalNecessityNotes;
            }

            // HANDLE ADDITIONAL OPTIONS TAB
            if (_tabAOInited)
            {
                // Tab data wins; the requisition's options are used only when the tab was never
                // initialized.
                orderCreationParameter.UseAdditionalOptions = true;
                orderCreationParameter.AdditionalOptionsInfo = GetOrderAdditionalOptions();
            }
            // If AO tab is not initialized but a requisition was created => We must set AO info from requisition because user won't have data in AO tab
            else if (_requisitionId.HasValue)
            {
                // Copies options, medications and life stages from the requisition; this path
                // queries a service for the life stages.
                AssignAditionalOptionsFromRequisition(orderCreationParameter, requisitionInfoDto);
            }

            // HANDLE ADDITIONAL COPIES TAB
            if (_tabACInited)
            {
                // Tab copies are rebuilt from view models, including their email or fax
                // destination.
                orderCreationParameter.UseAdditionalCopies = true;
                orderCreationParameter.AdditionalCopiesInfo = GetOrderAdditionalCopies();
            }
            // If AC tab is not initialized but a requisition was created => We must set AC info from requisition because user won't have data in AC tab 
            else if (_requisitionId.HasValue)
            {
                // Copies the requisition's additional copies so they carry over to the order.
                AssignAdditionalCopiesFromRequisition(orderCreationParameter, requisitionInfoDto);
            }

            // HANDLE ADDITIONAL DOCUMENTS TAB
            if (_tabDocumentsInited)
            {
                // Only document Ids are sent; there is no requisition fallback, so UseDocuments
                // stays false when the tab was not opened.
                orderCreationParameter.UseDocuments = true;
                orderCreationParameter.DocumentsInfo = _tabDocumentsInfo.Select(d => d.Id).ToList();
            }

            // HANDLE ADDITIONAL CASES TAB
            if (_tabCasesInited)
            {
                // Only case Ids are sent from the tab.
                orderCreationParameter.UseCases = true;
                orderCreationParameter.CasesInfo = _tabCasesInfo.Select(c => c.Id).ToList();
            }
            // If Cases tab is not initialized but a requisition was created => We must set Cases info from requisition because user won't have data in Cases tab
            else if (_requisitionId.HasValue)
            {
                // Uses the requisition's Cases in place of the tab.
                AssignCasesFromRequisition(orderCreationParameter, requisitionInfoDto);
            }

            // CancellationRule
            if (CancellationRule)
            {
                // Appended only when the rule is active and its InternalComments text is
                // non-empty; because this runs last, the comment is added after any tab or
                // requisition comments.
                if (!string.IsNullOrEmpty(CancellationRuleDto?.InternalComments))
                    AssignCancellationRuleComment(orderCreationParameter, CancellationRuleDto.InternalComments);
            }

            // Both parameters are queued in one call, and the enqueue result becomes the build's
            // result.
            return HangfireBackgroundService.EnqueueOrderJob(orderCreationParameter, orderBillingParameter); // Add orderActor and billOrder actor into the queue
        }

        /// <summary>
        ///  Se utiliza cuando no se inicializa el Tab de comments del formOrder, pero si viene un Requisition. Copia los datos del Requisition en el OrderCreationParameter.
        /// </summary>
        private void AssignCommentsFromRequisition(OrderCreationParameter orderCreationParameter, RequisitionDTO requisitionInfoDto)
        {
            // Maps OrderEntryAlert to AlertComments and ReportComment to ReportComments. Internal
            // comments are rebuilt without Id, RowVersion or timestamps other than Date, so those
            // keep their defaults, and a null source list becomes an empty list.
            orderCreationParameter.UseComments = true;
            orderCreationParameter.CommentsInfo = new OrderCommentsDTO
            {
                AlertComments = requisitionInfoDto.OrderEntryAlert,
                ReportComments = requisitionInfoDto.ReportComment,
                RequisitionComments = requisitionInfoDto.RequisitionComments,
                RefLabRequisitionComments = requisitionInfoDto.RequisitionComments,
                OrderInternalComments = requisitionInfoDto.InternalCommentsDto?.Select(c => new OrderInternalCommentDTO
                {
                    OrderId = _Id,
                    Text = c.Text,
                    Date = c.Date,
                    EmployeeId = c.EmployeeId,
                    OtherUser = c.OtherUser,
                    Origin = c.Origin,
                    Active = c.Active
                }).ToList() ?? new List<OrderInternalCommentDTO>(),
            };
        }

        /// <summary>
        ///  Se utiliza cuando no se inicializa el Tab de cases del formOrder, pero si viene un Requisition. Copia los datos del Requisition en el OrderCreationParameter.
        /// </summary>
        private void AssignCasesFromRequisition(OrderCreationParameter orderCreationParameter,
            RequisitionDTO requisitionInfoDto)
        {
            // Copies the requisition's Cases into a new list; UseCases is set even when that list
            // is empty.
            orderCreationParameter.UseCases = true;
            orderCreationParameter.CasesInfo = requisitionInfoDto.Cases.ToList();
        }

        /// <summary>
        ///  Se utiliza cuando no se inicializa el Tab de aditional copies del formOrder, pero si viene un Requisition. Copia los datos del Requisition en el OrderCreationParameter.
        /// </summary>
        private void AssignAdditionalCopiesFromRequisition(OrderCreationParameter orderCreationParameter,
            RequisitionDTO requisitionInfoDto)
        {
            // Each copy keeps its destination, email, fax and tests but not its Id, so Id stays at
            // its default while OrderId is set to _Id and every copy is marked Active.
            orderCreationParameter.UseAdditionalCopies = true;
            orderCreationParameter.AdditionalCopiesInfo = requisitionInfoDto.AdditionalCopiesDto.Select(ac => new OrderAdditionalCopyDTO
            {
                Active = true,
                Attention = ac.Attention,
                Body = ac.Body,
                SelectAutomaticallyAllTests = ac.SelectAutomaticallyAllTests,
                Status = ac.Status,
                OrderId = _Id,
                DestinationId = ac.DestinationId,
                Email = ac.Email,
                Fax = ac.Fax,
                Tests = ac.Tests,
            }).ToList();
        }

        /// <summary>
        ///  Se utiliza cuando no se inicializa el Tab de Billing del formOrder, pero si viene un Requisition. Copia los datos del Requisition en el OrderCreationParameter.
        /// </summary>
        private void AssignBillingFeesFromRequisition(OrderCreationParameter orderCreationParameter, RequisitionDTO requisitionInfoDto)
        {
            // Both fee services are created together and disposed when the using block ends; both
            // lookups use the requisition's Id. Unlike the tab path, Active comes from each source
            // row, and Code and Name are filled in.
            orderCreationParameter.UseBillingFees = true;
            using (var additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                var fees = additionalFeeService.GetByRequisition(requisitionInfoDto.Id).Select(afr => new M2MBillingAdditionalFeeOrderDTO
                {
                    Id = afr.Id,
                    AdditionalFeeId = afr.AdditionalFeeId,
                    OrderId = _Id,
                    Code = afr.Code,
                    Name = afr.Name,
                    Active = afr.Active
                }).ToList();

                var travelFees =
                    travelFeeService.GetRequisitionTravelFeeByRequisitionId(requisitionInfoDto.Id).Select(sf =>
                        new M2MBillingTravelFeeOrderDTO()
                        {
                            Id = sf.Id,
                            TravelFeeId = sf.TravelFeeId,
                            OrderId = _Id,
                            Name = sf.Name,
                            Code = sf.Code,
                            Type = sf.Type,
                            BillingUnits = sf.BillingUnits,
                            Active = sf.Active
                        }).ToList();

                orderCreationParameter.AdditionalFees = fees;
                orderCreationParameter.TravelFees = travelFees;
            }
        }

        /// <summary>
        /// Se utiliza cuando no se inicializa el Tab de Additional Options del formOrder, pero si viene un Requisition. Copia los datos del Requisition en el OrderCreationParameter.
        /// </summary>
        private void AssignAditionalOptionsFromRequisition(OrderCreationParameter orderCreationParameter, RequisitionDTO requisitionInfoDto)
        {
            // Several fields are renamed on the way: ConfirmatoryTests becomes
            // AllMedicationsTestsChecked, InjuryDate becomes AccidentDate, CollectedById becomes
            // EmployeeId, and ExternalCollectedBy becomes NonLabEmployeeName. AccidentStateId and
            // ClaimCase are not set on this path.
            orderCreationParameter.UseAdditionalOptions = true;

            OrderAdditionalOptionsTabDTO orderAditionalOptionsDto = new OrderAdditionalOptionsTabDTO
            {
                AllMedicationsTestsChecked = requisitionInfoDto.ConfirmatoryTests,

                LifeStages = requisitionInfoDto.LifeStages,
                EmployerId = requisitionInfoDto.EmployerId,
                AttorneyId = requisitionInfoDto.AttorneyId,
                RequisitionTypeId = requisitionInfoDto.RequisitionTypeId,
                RelatedEmployment = requisitionInfoDto.RelatedToEmployment,
                RelatedAuto = requisitionInfoDto.RelatedToAuto,
                AccidentDate = requisitionInfoDto.InjuryDate,
                EmployeeId = requisitionInfoDto.CollectedById,
                NonLabEmployeeName = requisitionInfoDto.ExternalCollectedBy,
                Medications = requisitionInfoDto.MedicationsDto.Select(req => new OrderMedicationDTO
                {
                    Active = true,
                    Confirm = req.Confirm,
                    MedicationId = req.MedicationId,
                    OrderId = _Id
                }).ToList()
            };

            // The service result replaces the LifeStages copied from the requisition DTO above, so
            // the order gets whatever the life-stage service returns for this requisition.
            using (var lifeStageService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LifeStageService>())
            {
                var lifeStages = lifeStageService.GetByRequisition(requisitionInfoDto.Id);
                orderAditionalOptionsDto.LifeStages = lifeStages;
            }

            // Assigned only after the life-stage lookup finishes, so the parameter never holds the
            // earlier LifeStages value.
            orderCreationParameter.AdditionalOptionsInfo = orderAditionalOptionsDto;
        }
    }
}
