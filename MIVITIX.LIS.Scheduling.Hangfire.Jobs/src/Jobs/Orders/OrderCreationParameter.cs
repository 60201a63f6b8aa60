using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Scheduling;
using System.Collections.Generic;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders
{
    /// <summary>
    /// Represents the parameter used for scheduling the new order creation job.
    /// </summary>
    public class OrderCreationParameter : IEntityJobParameter
    {
        #region IEntityJobParameter implementation

        /// <summary>
        /// Gets or sets the host type.
        /// Used for distinguishing the internal processes call.
        /// </summary>
        public HostType HostType { get; set; }

        /// <summary>
        /// Gets or sets the entity identifier.
        /// <para>
        /// Used the identifier to store the job id.
        /// </para>
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the identifier used for tracking the job instead of the entity identifier.
        /// <para>
        /// This identifier wont be used for correlation identifier, only for tracking the job in Hangfire.
        /// </para>
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the parent identifier.
        /// <para>
        /// Used to associate the job with the corresponding collection of jobs.
        /// </para>
        /// </summary>
        public string ParentIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the database connection string.
        /// </summary>
        public string LISConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the database connection string used for hangfire storage.
        /// </summary>
        public string HangfireConnectionString { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets the order main tab info.
        /// </summary>
        public OrderMainTabDTO OrderMainTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is an update instead of a new order.
        /// </summary>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// Gets or sets the logged user id.
        /// </summary>
        public int? UserId { get; set; }

        /// <summary>
        /// Gets or sets a value to create the automatic document.
        /// </summary>
        public bool CreateDocument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use web access.
        /// </summary>
        public bool AllowWebAccessForAutomaticDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow hl7 for order automatic documents.
        /// </summary>
        public bool AllowHl7OrderAutomaticDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use comments.
        /// </summary>
        public bool UseComments { get; set; }

        /// <summary>
        /// Gets or sets the comments info.
        /// </summary>
        public OrderCommentsDTO CommentsInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use Medical Necessity.
        /// </summary>
        public bool UseMedicalNecessity { get; set; }

        /// <summary>
        /// Gets or sets the medical notes info.
        /// </summary>
        public string MedicalNotes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create the billing.
        /// </summary>
        public bool UseBilling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create the billing fees.
        /// </summary>
        public bool UseBillingFees { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create the billing preview.
        /// </summary>
        public bool UseBillingInvoicePreview { get; set; }

        /// <summary>
        /// Gets or sets the billing info tab.
        /// </summary>
        public OrderBillingDTO BillingInfoTab { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis info.
        /// </summary>
        public IList<int> Diagnosis { get; set; }

        /// <summary>
        /// Gets or sets the billing info.
        /// </summary>
        public IList<M2MBillingInformationOrderDTO> BillingInformations { get; set; }

        /// <summary>
        /// Gets or sets the billing tests info.
        /// </summary>
        public IList<OrderTestBillingInfoDTO> OrderTestBillingInfo { get; set; }

        /// <summary>
        /// Gets or sets the additional fees info.
        /// </summary>
        public IList<M2MBillingAdditionalFeeOrderDTO> AdditionalFees { get; set; }

        /// <summary>
        /// Gets or sets the travel fees info.
        /// </summary>
        public List<M2MBillingTravelFeeOrderDTO> TravelFees { get; set; }

        /// <summary>
        /// Gets or sets the billing system status.
        /// </summary>
        public BillingSystemStatus BillingSystemStatus { get; set; }

        /// <summary>
        /// Gets or sets a value to use additional options.
        /// </summary>
        public bool UseAdditionalOptions { get; set; }

        /// <summary>
        /// Gets or sets the additional options tab info.
        /// </summary>
        public OrderAdditionalOptionsTabDTO AdditionalOptionsInfo { get; set; }

        /// <summary>
        /// Gets or sets a value to use additional copies.
        /// </summary>
        public bool UseAdditionalCopies { get; set; }

        /// <summary>
        /// Gets or sets the configuration for automatic sending to additional copies.
        /// </summary>
        public List<OrderAdditionalCopyDTO> AdditionalCopiesInfo { get; set; }

        /// <summary>
        /// Gets or sets a value to use documents.
        /// </summary>
        public bool UseDocuments { get; set; }

        /// <summary>
        /// Gets or sets the Documents info.
        /// </summary>
        public List<int> DocumentsInfo { get; set; }

        /// <summary>
        /// Gets or sets a value to use cases.
        /// </summary>
        public bool UseCases { get; set; }

        /// <summary>
        /// Gets or sets the Cases info.
        /// </summary>
        public List<int> CasesInfo { get; set; }

        /// <summary>
        /// Gets or sets a value for the execute cancellation rule for requisition.
        /// </summary>
        public bool CancellationRule { get; set; }

        /// <summary>
        /// Gets or sets the requisition id.
        /// </summary>
        public int CancellationRuleRequisitionId { get; set; }

        /// <summary>
        /// the requisition tab main info
        /// </summary>
        public RequisitionMainTabDTO TabMainInfoRequisition { get; set; }

        /// <summary>
        /// Gets or sets the cancellation rule dto.
        /// </summary>
        public CancellationRuleDTO CancellationRuleDto { get; set; }
    }
}
