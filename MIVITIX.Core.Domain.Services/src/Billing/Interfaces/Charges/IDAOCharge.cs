/*
 * Serves as the main access point for the Charge entity and extends IDAO<Charge> and IDisposable.
 * It combines reads by id, order or date range with batch updates of modifiers, permitted
 * diagnoses, status and ordering physician. It also covers deletions and waivers by order, and a
 * set of MarkOrderRecalculateBy members that each take one source id. Reads return ChargeDTO-based
 * projections, and the IQueryable results stay composable until they are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOCharge : IDAO<Charge>, IDisposable
    {
        /// <summary>
        /// maxDate defaults to null, so a caller may pass only minDate. The other charge contracts
        /// declare the same parameter without a default.
        /// </summary>
        IEnumerable<ChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate = null);

        IQueryable<ChargeDTO> GetAllCharges();

        IEnumerable<ChargeDTO> GetChargeById(IEnumerable<int> ids);

        IQueryable<ChargeDTO> GetActiveCharges();

        IEnumerable<ChargeDTO> GetChargesByOrderId(int orderId);

        IEnumerable<ChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);

        IEnumerable<ChargeOrderDTO> GetChargeOrderByOrderId(int orderId);

        /// <summary>
        /// An IList&lt;int&gt; together with a clientId selects this overload, which returns
        /// ChargeDescriptionDTO instead of ChargeDTO.
        /// </summary>
        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderId, int clientId);

        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);

        void UpdateModifiers(IEnumerable<ChargeDTO> charges);

        void UpdatePermittedDiagnosis(IEnumerable<ChargeDTO> charges);

        /// <summary>
        /// Both order deletes here return a bool, whereas the DeletePendingCharges members of the
        /// other charge contracts return nothing.
        /// </summary>
        bool DeletePendingChargesByOrder(int orderId);

        bool DeleteWaivedChargesByOrder(int orderId);

        void InsertCharges(List<ChargeDTO> toInsert);

        void WaiveOrderCharges(IEnumerable<int> orderIds);

        void RestoreWaivedOrderCharges(IEnumerable<int> orderIds);

        void UpdateStatus(IEnumerable<ChargeDTO> charges);

        /// <summary>
        /// This overload takes bare ids and one BillingChargeStatus for all of them, while the
        /// overload above takes ChargeDTO objects.
        /// </summary>
        void UpdateStatus(IEnumerable<int> ids, BillingChargeStatus status);

        /// <summary>
        /// Both members return IQueryable&lt;int&gt;, so no ids are fetched until the query is
        /// enumerated. FilterOrderByBillingRule takes its order ids as a HashSet&lt;int&gt;.
        /// </summary>
        IQueryable<int> GetOrderWithPendingBilling();

        IQueryable<int> FilterOrderByBillingRule(HashSet<int> orderIds, int billingRuleId);

        void UpdateOrderingPhysician(IEnumerable<int> chargeIds, int physicianId);

        void CancelExportedCharges(List<int> orderIds);

        /// <summary>
        /// Every MarkOrderRecalculateBy member returns void and takes one id.
        /// MarkOrderRecalculateByAntibioticGroup takes its id as object, under the name
        /// sensitivityId.
        /// </summary>
        void MarkOrderRecalculateByCptCode(int cptCodeId);

        void MarkOrderRecalculateByPriceRule(int priceRuleId);

        void MarkOrderRecalculateByModifierRule(int modifierRuleId);

        void MarkOrderRecalculateByPermittedDiagnosisRule(int permittedDiagnosisRuleId);

        void MarkOrderRecalculateByPanelBillingRule(int panelBillingRuleId);

        void MarkOrderRecalculateByBillingRule(int billingRuleId);

        void MarkOrderRecalculateByTest(int testId);

        void MarkOrderRecalculateByProcedure(int procedureId);

        void MarkOrderRecalculateByOrganism(int organismId);

        void MarkOrderRecalculateBySensitivity(int sensitivityId);

        void MarkOrderRecalculateByAntibioticGroup(object sensitivityId);

        void MarkOrderRecalculateByAdditionalFee(int additionalFeeId);

        void MarkOrderRecalculateByTravelFee(int travelFeeId);

        void MarkOrderRecalculateByPatient(int patientId);

        /// <summary>
        /// Returns a List, so the result is already held in memory when the call returns.
        /// </summary>
        List<ChargeEdiDTO> GetChargeEdiDtoByByChargeIds(IEnumerable<int> chargeIds);

        /// <summary>
        /// Takes two export mode enums, whereas the additional fee and organism variants take only
        /// HL7ExportType.
        /// </summary>
        IEnumerable<ChargeDTO> GetChargesToDftRejectionReport(IEnumerable<int> orderIdsParam, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode);

        void CreateChargesBySp(List<int> orderIds);

        void DeleteChargesForPatientResponsability(IEnumerable<int> chargeIds);
    }
}
