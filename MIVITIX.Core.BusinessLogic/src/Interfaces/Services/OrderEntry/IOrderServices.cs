/*
 * Declares a second order contract, separate from IOrderService and not built on IService. It
 * reads per-order collections such as fees, collection sites, diagnoses, medications, specimens
 * and prefixes, and it applies targeted status, billing and flag updates. The order result queries
 * come in pairs, one taking ids and one taking an expression filter, each with a variant named for
 * a view. All of them return IQueryable, so callers can keep composing before execution.
 */
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IOrderServices : IDisposable
    {
        void AddOrUpdateInternalComments(IEnumerable<OrderInternalCommentDTO> internalComments);
        IEnumerable<AdditionalFeeOrderDTO> GetAdditionalFees(int orderId);
        IEnumerable<CollectionSiteDTO> GetCollectionSites(int orderId);
        IEnumerable<DiagnosisControlDTO> GetDiagnosis(int orderId);
        IEnumerable<LifeStageDTO> GetLifeStages(int orderId);
        IEnumerable<M2MOrderMedicationDTO> GetMedications(int orderId);

        OrderInterfaceDTO GetOrderInterfaceDtoByCode(string orderCode);
        IQueryable<OrderResultDTO> GetOrderResults(IEnumerable<int> ids);

        /// <summary>
        /// This filter is written against OrderResultDTO, so the predicate targets the DTO shape
        /// rather than an entity.
        /// </summary>
        IQueryable<OrderResultDTO> GetOrderResults(Expression<Func<OrderResultDTO, bool>> filter);

        IQueryable<OrderResultDTO> GetOrderResultsFromView(IEnumerable<int> ids);

        IQueryable<OrderResultDTO> GetOrderResultsFromView(Expression<Func<OrderResultDTO, bool>> filter);

        IEnumerable<OrderSpecimenDTO> GetSpeciments(int orderId);

        IEnumerable<PathologyPrefixDTO> GetOrderPrefix(int orderId);

        void SetPrintedLabel(int id);

        void SetPrintedLabel(string code);

        void UpdateBillingStatus(int orderId, BillingStatus billingStatus);

        /// <summary>
        /// Takes a list of order ids and a list of selected ids, so one selection applies to every
        /// listed order; UpdateOrderPrefix below has the same shape.
        /// </summary>
        void UpdateOrderAdditionalFees(IEnumerable<int> orderIds, IEnumerable<int> selectedIds);

        void UpdateOrderPrefix(IEnumerable<int> ids, IEnumerable<int> selectedIds);

        void UpdateOrderTestsByTestInterfaceDTO(IEnumerable<TestInterfaceDTO> orderTests);

        IList<OrderCanceledTestDTO> GetOrderCanceledTests(IEnumerable<int> orderIds);

        void UpdateStatusNonBillableOrder(int orderId, bool nonBillableOrder);

        void UpdateStatusPatientResponsabilityOrder(int orderId, bool statusPatientResp);

        bool GetStatusNonBillableOrder(int orderId);

        OrderRequisitionStatus GetOrderStatusJob(int orderId);

        OrderSignedDTO GetOrderSigned(int orderId);

        void SetOrderMedicalNotes(int orderId, string medicalNotes);

        string GetOrderMedicalNotes(int orderId);
    }
}
