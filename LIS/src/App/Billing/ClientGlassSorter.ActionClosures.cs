using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ClientGlassSorter
    {
        /// <summary>
        /// Reads and stores the additional fees of the selected requisitions.
        /// </summary>
        private sealed class AdditionalFeeHandler
        {
            public List<int> RequisitionIds;
            public List<int> FeeIds;
            public RequisitionServices RequisitionService;

            internal List<int> LoadAdditionalFeeIds() => RequisitionService.GetAdditionalFeeIdsByRequisitionIds(RequisitionIds).ToList();

            internal void SaveAdditionalFees() => RequisitionService.UpdateRequisitionAdditionalFees(RequisitionIds, FeeIds);
        }

        /// <summary>
        /// Adds the chosen travel fee to every selected requisition.
        /// </summary>
        private sealed class TravelFeeAdder
        {
            public List<int> RequisitionIds;
            public TravelFeeService TravelFeeService;
            public M2MBillingTravelFeeRequisitionDTO TravelFeeRequest;

            internal void AddTravelFees() => TravelFeeService.AddTravelFeeMultipleRequisitions(RequisitionIds, new List<M2MBillingTravelFeeRequisitionDTO> { TravelFeeRequest });
        }

        /// <summary>
        /// Blocks the patients of the selected requisitions with the entered comment.
        /// </summary>
        private sealed class PatientBlocker
        {
            public List<int> PatientIds;
            public string CommentText;
            public PatientService PatientService;

            internal void BlockPatientsWithComment()
            {
                PatientService.BlockPatients(PatientIds, new PatientInternalCommentDTO
                {
                    Origin = LocationType.Requisition,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = CommentText
                });
            }
        }

        /// <summary>
        /// Reads the export data of the selected requisitions with the chosen settings.
        /// </summary>
        private sealed class ExcelExportQuery
        {
            public List<int> RequisitionIds;
            public ExportSettingsDTO ExportSettings;
            public ExcelExportService ExportService;

            internal IEnumerable<ExcelExportDataDTO> GetExportData() => ExportService.GetRequisitionExportData(RequisitionIds, ExportSettings).ToList();
        }
    }
}
