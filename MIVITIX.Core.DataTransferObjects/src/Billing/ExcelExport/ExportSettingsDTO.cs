/*
 * Export column selection: one Boolean per exportable field, plus a test-mode filter and a
 * worksheet layout mode. A new instance has every flag false, so nothing is selected until the
 * caller sets flags. Each enum property starts at that enum's member with value 0.
 */
using MIVITIX.Core.Shared.Enums.ExcelExport;

namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExportSettingsDTO : LISDTO
    {
        #region Properties

        /// <summary>
        /// The flags are independent: nothing in this class requires at least one to be set or
        /// links one flag to another.
        /// </summary>
        public bool ExportOrderNumber { get; set; }
        public bool ExportCollectionDate { get; set; }
        public bool ExportTest { get; set; }
        public bool ExportTestCount { get; set; }
        public bool ExportPanelsCount { get; set; }
        public bool ExportSuperPanelsCount { get; set; }
        public bool ExportOrderingPhysicians { get; set; }
        public bool ExportPrimaryPhysician { get; set; }
        public bool ExportMedications { get; set; }
        public bool ExportPatientFirstname { get; set; }
        public bool ExportPatientLastname { get; set; }
        public bool ExportPatientGender { get; set; }
        public bool ExportPatientBirthdate { get; set; }
        public bool ExportPatientSsn { get; set; }
        public bool ExportPatientId { get; set; }
        public bool ExportPatientClient { get; set; }
        public bool ExportPatientClientCode { get; set; }
        public bool ExportPatientRoom { get; set; }
        public bool ExportPatientBed { get; set; }
        public bool ExportPatientUnit { get; set; }
        public bool ExportBillTo { get; set; }
        public bool ExportBillType { get; set; }
        public bool ExportPayer { get; set; }
        public bool ExportPolicyNumber { get; set; }
        public bool ExportDiagnoses { get; set; }
        public bool ExportAdditionalFees { get; set; }
        public bool ExportTravelFees { get; set; }
        /// <summary>
        /// When left unset, this filter and the worksheet mode below hold the enum's 0 value,
        /// whichever member that is.
        /// </summary>
        public TestMode FilterTestMode { get; set; }
        public WorksheetMode WorksheetMode { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// The constructor sets nothing, so every Boolean stays false, both enums stay at 0 and
        /// PricelistId stays 0.
        /// </summary>
        public ExportSettingsDTO()
        {
        }

        #endregion

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int PricelistId { get; set; }
    }
}
