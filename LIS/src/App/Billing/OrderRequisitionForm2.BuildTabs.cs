/*
 * Builds the data behind the form's comments, documents, cases and additional-options tabs,
 * reading either the saved requisition or the order. The shared fields requisitionId, isDirty,
 * linkedRequisitionId, orderId, patientId and clientId decide which source each method reads. Each
 * method gets services from the global provider service, reads a DTO and maps it into a tab info
 * or view-model object. Whenever a method falls through to the order source, orderId must have a
 * value, or reading orderId.Value throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Express.Helpers;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        /// <summary>
        /// Picks one of three sources for the comments tab: merged client and patient defaults, the
        /// saved requisition's comments, or the order's comments. The requisition source wins
        /// whenever requisitionId is set, whatever isDirty says.
        /// </summary>
        private TabCommentsInfo BuildCommentsTab()
        {
            if (!isDirty)
            {
                // With no changes and no saved requisition, there are no stored requisition
                // comments yet, so the tab is seeded from the client's and patient's requisition
                // comments.
                if (!requisitionId.HasValue)
                {
                    #region ClientCommnet
                    // Both services are disposed by the using blocks once the two comment DTOs
                    // have been read.
                    using (var patintService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                        .Create<PatientServices>())
                    using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                        .Create<ClientServices>())
                    {
                        PatientCommentDTO patientComments = patintService.GetComments(patientId);
                        ClientCommentDTO clientComments = clientService.GetClientComments(clientId);
                        string resultComment = string.Empty;
                        // If both texts are non-empty, the client's HTML comes first and the
                        // patient's is joined after it. If only one is non-empty, it is used as
                        // is, and if neither is, the result stays an empty string.
                        if (!string.IsNullOrEmpty(clientComments.RequisitionsComment))
                        {
                            if (!string.IsNullOrEmpty(patientComments.RequisitionsComment))
                            {
                                resultComment = ExpressDocumentHelper.ConcatTwoHtmlDocument(clientComments.RequisitionsComment, patientComments.RequisitionsComment);
                            }
                            else
                            {
                                resultComment = clientComments.RequisitionsComment;
                            }
                        }
                        else if (!string.IsNullOrEmpty(patientComments.RequisitionsComment))
                        {
                            resultComment = patientComments.RequisitionsComment;
                        }
                        // Only RequisitionComments is filled in this case, so alert, report,
                        // reference-lab and internal comments keep whatever defaults
                        // TabCommentsInfo gives them.
                        return new TabCommentsInfo()
                        {
                            RequisitionComments = resultComment
                        };
                    }
                    #endregion
                }
            }

            // Also reached when isDirty is true, so a saved requisition's stored comments are
            // shown even for a changed form.
            if (requisitionId.HasValue)
            {
                using (var reqService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<RequisitionService>())
                {
                    RequisitionCommentsDTO dto =
                        reqService.GetCommentsDTO(requisitionId.Value);
                    // Internal comments are copied field by field into OrderInternalComment, so
                    // the tab gets its own list, not the DTO items. A field added to the comment
                    // type must be added to both DelegateCache mappings (ToOrderInternalComment and
                    // ToOrderInternalCommentWithOrder).
                    return new TabCommentsInfo()
                    {
                        AlertComments = dto.AlertComments,
                        ReportComments = dto.ReportComments,
                        RequisitionComments = dto.RequisitionComments,
                        RefLabRequisitionComments = dto.RefLabRequisitionComments,
                        OrderInternalComments =
                            dto.RequisitionInternalComments.Select(DelegateCache.Instance.ToOrderInternalComment).ToList()
                    };
                }
            }

            // Reached only when requisitionId is null and isDirty is true. Internal comments here
            // are mapped with the order-aware delegate rather than the requisition one.
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<OrderService>())
            {
                OrderCommentsDTO dto = orderService.GetCommentsDTO(orderId.Value);

                return new TabCommentsInfo()
                {
                    AlertComments = dto.AlertComments,
                    ReportComments = dto.ReportComments,
                    RequisitionComments = dto.RequisitionComments,
                    RefLabRequisitionComments = dto.RefLabRequisitionComments,
                    OrderInternalComments =
                        dto.OrderInternalComments.Select(DelegateCache.Instance.ToOrderInternalCommentWithOrder).ToList()
                };

            }
        }

        /// <summary>
        /// Collects the documents for the tab: those of a requisition first, then, for a dirty
        /// form, those of the order. The two sets are concatenated without removing duplicates.
        /// </summary>
        private List<DocumentOrderRequisitionDTO> GetRequisitionDocuments()
        {
            using (var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                   .Create<DocumentService>())
            {
                var docsList = new List<DocumentOrderRequisitionDTO>();
                // A saved requisition always takes precedence; the linked requisition is used only
                // for a dirty form. For example, with requisitionId null, isDirty true and
                // linkedRequisitionId 42, documents of requisition 42 are read; with isDirty
                // false, no requisition documents are read at all.
                int? targetRequisitionId = requisitionId ?? (isDirty ? linkedRequisitionId : null);
                if (targetRequisitionId != null)
                {
                    docsList.AddRange(documentService
                        .GetByRequisitionIdDocumentsForOrderRequisition(targetRequisitionId.Value).ToList());

                }
                // Only a dirty form adds the order's documents, and this needs orderId to have a
                // value.
                if (isDirty)
                {
                    docsList.AddRange(documentService.GetByOrderIdDocumentsForOrderRequisition(orderId.Value).ToList());
                }
                return docsList;
            }
        }

        /// <summary>
        /// Returns the cases of the saved requisition when there is one, otherwise the cases of the
        /// order, so orderId must be set when requisitionId is null. The services created here are
        /// not wrapped in using blocks.
        /// </summary>
        private List<CaseOrderRequisitionDTO> GetCaseRequisitions()
        {
            if (requisitionId.HasValue)
            {
                return GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<RequisitionService>().GetCasesByRequisition(requisitionId.Value).ToList();
            }

            return GlobalConfiguration.Current.Services.Get<IProviderService>()
                        .Create<OrderService>().GetCasesByOrder(orderId.Value).ToList();
        }

        /// <summary>
        /// Builds the additional-options tab from the saved requisition and requires requisitionId
        /// to have a value. Life stages come from a second service, and everything is placed in a
        /// single sub-tab view model.
        /// </summary>
        private TabAdditionalOptionsVM BuildRequisitionAdditionalOptionsTab()
        {
            using (var reqServices = GlobalConfiguration
                .Current.Services.Get<IProviderService>().Create<RequisitionService>())
            using (var lifeStageService = GlobalConfiguration.Current.Services.Get<IProviderService>()
            .Create<LifeStageService>())
            {
                var dto = reqServices.GetAdditionalOptionsTabDTO(requisitionId.Value);
                var resultTabAdditionalOptionsVM = new TabAdditionalOptionsVM();
                // Medications is a deferred LINQ Select, so the mapping runs each time the
                // sequence is enumerated, not here. The mapping delegate is stored in a static
                // DelegateCache field on first use and reused after that.
                var subTabAdditionalOptions = new SubTabAdditionalOptionsVM
                {
                    LifeStages = lifeStageService.GetByRequisition(requisitionId.Value),
                    AllMedicationsTestsChecked = dto.AllMedicationsTestsChecked,
                    RelatedAuto = dto.RelatedAuto,
                    RelatedEmployment = dto.RelatedEmployment,
                    Medications = dto.Medications
                        .Select(DelegateCache.ToRequisitionMedicationVM2 ?? (DelegateCache.ToRequisitionMedicationVM2 = DelegateCache.Instance.ToRequisitionMedicationVM))
                };
                // Each nullable value is copied only when present, so an absent value leaves the
                // view model's own default in place rather than zero or a minimum date.
                if (dto.RequisitionTypeId.HasValue)
                {
                    subTabAdditionalOptions.RequisitionTypeId = (int)dto.RequisitionTypeId;
                }
                if (dto.EmployerId.HasValue)
                {
                    subTabAdditionalOptions.EmployerId = (int)dto.EmployerId;
                }
                if (dto.AttorneyId.HasValue)
                {
                    subTabAdditionalOptions.AttorneyId = (int)dto.AttorneyId;
                }
                // An employee id takes precedence over a free-text name. For example, EmployeeId 5
                // with a name gives NonLabEmployee false and EmployeeId 5, and the name is not
                // copied. A name alone gives true with that name, and neither gives false.
                subTabAdditionalOptions.NonLabEmployee = false;
                if (dto.EmployeeId.HasValue)
                {
                    subTabAdditionalOptions.NonLabEmployee = false;
                    subTabAdditionalOptions.EmployeeId = (int)dto.EmployeeId;
                }
                else if (!string.IsNullOrEmpty(dto.NonLabEmployeeName))
                {
                    subTabAdditionalOptions.NonLabEmployee = true;
                    subTabAdditionalOptions.NonLabEmployeeName = dto.NonLabEmployeeName;
                }
                if (dto.AccidentDate.HasValue)
                {
                    subTabAdditionalOptions.AccidentDate = (DateTime)dto.AccidentDate;
                }
                if (dto.AccidentStateId.HasValue)
                {
                    subTabAdditionalOptions.AccidentStateId = (int)dto.AccidentStateId;
                }

                resultTabAdditionalOptionsVM.SubTabAdditionalOptions = subTabAdditionalOptions;
                return resultTabAdditionalOptionsVM;
            }
        }

        /// <summary>
        /// Order-based counterpart of the requisition tab builder, reading through orderId, which
        /// must have a value. The life-stage service is opened only after the order DTO has been
        /// read.
        /// </summary>
        private TabAdditionalOptionsVM BuildOrderAdditionalOptionsTab()
        {
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
            .Create<OrderService>())
            {
                var dto = orderService.GetAdditionalOptionsTabDTO(orderId.Value);
                var resultTabAdditionalOptionsVM = new TabAdditionalOptionsVM();
                using (var lifeStageService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<LifeStageService>())
                {
                    // Unlike the requisition version, this also copies ClaimCase, and life stages
                    // are looked up by order. Medications is again a deferred Select through a
                    // delegate cached in a static field.
                    var subTabAdditionalOptions = new SubTabAdditionalOptionsVM
                    {
                        LifeStages = lifeStageService.GetByOrder(orderId.Value),
                        AllMedicationsTestsChecked = dto.AllMedicationsTestsChecked,
                        RelatedAuto = dto.RelatedAuto,
                        RelatedEmployment = dto.RelatedEmployment,
                        ClaimCase = dto.ClaimCase,
                        Medications = dto.Medications
                            .Select(DelegateCache.ToOrderMedicationVM ?? (DelegateCache.ToOrderMedicationVM = DelegateCache.Instance.ToOrderMedicationVM2)),
                    };
                    // As in the requisition version, only values that are present are copied.
                    if (dto.RequisitionTypeId.HasValue)
                    {
                        subTabAdditionalOptions.RequisitionTypeId = (int)dto.RequisitionTypeId;
                    }
                    if (dto.EmployerId.HasValue)
                    {
                        subTabAdditionalOptions.EmployerId = (int)dto.EmployerId;
                    }
                    if (dto.AttorneyId.HasValue)
                    {
                        subTabAdditionalOptions.AttorneyId = (int)dto.AttorneyId;
                    }
                    // Same precedence as the requisition version: an employee id wins over a
                    // non-lab employee name, and NonLabEmployee becomes true only for a non-empty
                    // name with no id.
                    subTabAdditionalOptions.NonLabEmployee = false;
                    if (dto.EmployeeId.HasValue)
                    {
                        subTabAdditionalOptions.NonLabEmployee = false;
                        subTabAdditionalOptions.EmployeeId = (int)dto.EmployeeId;
                    }
                    else if (!string.IsNullOrEmpty(dto.NonLabEmployeeName))
                    {
                        subTabAdditionalOptions.NonLabEmployee = true;
                        subTabAdditionalOptions.NonLabEmployeeName = dto.NonLabEmployeeName;
                    }
                    if (dto.AccidentDate.HasValue)
                    {
                        subTabAdditionalOptions.AccidentDate = (DateTime)dto.AccidentDate;
                    }
                    if (dto.AccidentStateId.HasValue)
                    {
                        subTabAdditionalOptions.AccidentStateId = (int)dto.AccidentStateId;
                    }

                    resultTabAdditionalOptionsVM.SubTabAdditionalOptions = subTabAdditionalOptions;
                    return resultTabAdditionalOptionsVM;
                }
            }
        }
    }
}
