/*
 * Builds the rows for a spreadsheet export of either orders or requisitions. Base rows come from
 * the export DAO, and each row is then filled in per id according to the export settings. Billing
 * information, travel fees and additional fees are loaded once for all ids and filtered in memory.
 * Diagnoses are queried separately for each id. All DAOs are created in the constructor from the
 * same connection string and configuration and live as long as the service.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.ExcelExport;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.ExcelExport;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport
{
    /// <summary>
    /// Create one instance per export and dispose it afterwards, because it holds open data-access
    /// objects.
    /// </summary>
    public class ExcelExportService: global::System.IDisposable
    {
        private readonly IDAOExcelExport _dao;
        private readonly IDAOPatientBillingInformation _daoBInformation;
        private readonly IDAODiagnosis _daoDiagnosis;
        private readonly IDAOTravelFee _daoTravelFees;
        private readonly IDAOAditionalFee _daoAdditionalFees;

        /// <summary>
        /// Every DAO receives the same connectionString and configuration, so all queries of one
        /// export run against the same database.
        /// </summary>
        public ExcelExportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOExcelExport(connectionString, configuration);
            _daoBInformation = new DAOPatientBillingInformation(connectionString, configuration);
            _daoDiagnosis = new DAODiagnosis(connectionString, configuration);
            _daoTravelFees = new DAOTravelFee(connectionString, configuration);
            _daoAdditionalFees = new DAOAditionalFee(connectionString, configuration);
        }

        /// <summary>
        /// The null-conditional calls let Dispose run even if the constructor stopped partway
        /// through.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
            _daoBInformation?.Dispose();
            _daoDiagnosis?.Dispose();
        }

        /// <summary>
        /// The settings only add detail to rows that the base query already returned; with every
        /// flag off, the base rows come back unchanged.
        /// </summary>
        public IEnumerable<ExcelExportDataDTO> GetOrderExportData(IEnumerable<int> orderIds, ExportSettingsDTO setting)
        {
            // The base rows are materialised into a list so that the assignments in the loop
            // change the same objects that are returned.
            var orders = _dao.GetOrderBaseData(orderIds).ToList();
            // Only billing entries at position 0 are kept, so secondary billing positions never
            // reach the export.
            var allBillingInformation = _daoBInformation.GetBillingInfoEntityByOrder(orderIds).Where(x => x.Position == 0).ToList();
            var allTravelFees = _daoTravelFees.GetTravelFeeEntitiesByOrderIds(orderIds).ToList();
            var allAdditionalFees = _daoAdditionalFees.GetAdditionalFeeEntitiesByOrderIds(orderIds).ToList();
            // The loop runs over the requested ids, not over the loaded rows. Each id must have a
            // base row, or First throws InvalidOperationException. A duplicate id just repeats the
            // same assignments.
            foreach (var order in orderIds)
            {
                // If any one of these three flags is set, the whole billing DTO is filled. Each
                // column is decided later from the individual flags.
                if (setting.ExportBillType || setting.ExportPayer || setting.ExportPolicyNumber)
                {
                    var billingInformation = allBillingInformation.Where(x => x.OrderId == order).ToList();
                    if (billingInformation != null && billingInformation.Any())
                    {
                        // If order 7 has two position-0 entries, only the first one's bill type,
                        // payer and insurance id are exported. Orders with none keep their
                        // BillingInformation as it was.
                        orders.First(x => x.Id == order).BillingInformation = billingInformation.Select(x => new ExcelBillingDTO
                        {
                            BillingBillType = x.Billing?.BillType?.Name,
                            BillingPayerName = x.Billing?.Payer?.Name,
                            Position = x.Position,
                            BillingInsuranceId = x.Billing?.InsuranceId
                        }
                    ).FirstOrDefault();
                    }
                }

                if (setting.ExportDiagnoses)
                {
                    // This makes one diagnosis query per order, unlike the bulk-loaded fees. The
                    // result replaces any diagnoses already on the row.
                    orders.First(x => x.Id == order).Diagnosis = _daoDiagnosis.GetDiagnosisEntityByOrder(order).Select(d =>
                        new ExcelDiagnosisDTO
                        {
                            Code = d.Code,
                            Name = d.Name,
                            ShortName = d.ShortName
                        }).ToList();
                }
                
                if (setting.ExportTravelFees)
                {
                    var travelfees = allTravelFees.Where(x => x.OrderId == order).ToList();
                    // An order with no travel fees gets an empty list, not null.
                    orders.First(x => x.Id == order).TravelFees = travelfees.Select(d =>
                        new ExcelTravelFeeDTO
                        {
                            Code = d.TravelFee.Code,
                            Name = d.TravelFee.Name
                        }).ToList()
                        ;}
                if (setting.ExportAdditionalFees)
                {
                    var aditionalFees = allAdditionalFees.Where(x => x.OrderId == order).ToList();
                    // As with travel fees, an order without additional fees receives an empty
                    // list.
                    orders.First(x => x.Id == order).AdditionalFees = aditionalFees.Select(d =>
                        new ExcelAdditionalFeeDTO()
                        {
                            Code = d.AditionalFee.Code,
                            Name = d.AditionalFee.Name
                        }).ToList();
                }
            }
            // Rows are returned in the order the base query produced them, which may differ from
            // the order of orderIds.
            return orders;
        }

        /// <summary>
        /// Works the same way as GetOrderExportData, but every lookup is keyed by RequisitionId
        /// instead of OrderId.
        /// </summary>
        public IEnumerable<ExcelExportDataDTO> GetRequisitionExportData(IEnumerable<int> requisitionIds, ExportSettingsDTO setting)
        {
            var requisitions = _dao.GetRequisitionBaseData(requisitionIds).ToList();
            var allBillingInformation = _daoBInformation.GetBillingInfoEntityByRequisition(requisitionIds).Where(x => x.Position == 0).ToList();
            var allTravelFees = _daoTravelFees.GetTravelFeeEntitiesByRequisitionids(requisitionIds).ToList();
            var allAdditionalFees = _daoAdditionalFees.GetAdditionalFeeEntitiesByRequisitionIds(requisitionIds).ToList();
            foreach (var req in requisitionIds)
            {
                if (setting.ExportBillType || setting.ExportPayer || setting.ExportPolicyNumber)
                {
                    var billingInformation = allBillingInformation.Where(x => x.RequisitionId == req).ToList();
                    if (billingInformation != null && billingInformation.Any())
                    {
                        requisitions.First(x => x.Id == req).BillingInformation = billingInformation.Select(x => new ExcelBillingDTO
                        {
                            BillingBillType = x.Billing?.BillType?.Name,
                            BillingPayerName = x.Billing?.Payer?.Name,
                            Position = x.Position,
                            BillingInsuranceId = x.Billing?.InsuranceId
                        }
                    ).FirstOrDefault();
                    }
                }

                if (setting.ExportDiagnoses)
                {
                    // Diagnoses are fetched once for each requisition.
                    requisitions.First(x => x.Id == req).Diagnosis = _daoDiagnosis.GetDiagnosisEntityByRequisition(req).Select(d =>
                        new ExcelDiagnosisDTO
                        {
                            Code = d.Code,
                            Name = d.Name,
                            ShortName = d.ShortName
                        }).ToList();
                }
                
                if (setting.ExportTravelFees)
                {
                    var travelfees = allTravelFees.Where(x => x.RequisitionId == req).ToList();
                    requisitions.First(x => x.Id == req).TravelFees = travelfees.Select(d =>
                        new ExcelTravelFeeDTO
                        {
                            Code = d.TravelFee.Code,
                            Name = d.TravelFee.Name
                        }).ToList()
                        ;}
                if (setting.ExportAdditionalFees)
                {
                    var aditionalFees = allAdditionalFees.Where(x => x.RequisitionId == req).ToList();
                    requisitions.First(x => x.Id == req).AdditionalFees = aditionalFees.Select(d =>
                        new ExcelAdditionalFeeDTO()
                        {
                            Code = d.AditionalFee.Code,
                            Name = d.AditionalFee.Name
                        }).ToList();
                }
            }

            // The returned rows are the same objects filled in during the loop above.
            return requisitions;
        }
    }
}
