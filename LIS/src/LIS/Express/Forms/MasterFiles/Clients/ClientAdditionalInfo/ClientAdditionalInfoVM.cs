/*
 * Holds a client's additional details as plain settable properties, with no logic or validation:
 * an alternate name and address, a facility type, an optional bill-to id, a per-diem rate and a
 * result flag.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo {
    public class ClientAdditionalInfoVM {

        public ClientAdditionalInfoVM() {
        }

        public string OtherName { get; set; }
        public string OtherAddress { get; set; }
        /// <summary>
        /// The location ids are nullable, so an alternate address can leave its zip code, country,
        /// state or city unset.
        /// </summary>
        public int? OtherZipCodeId { get; set; }
        public string OtherZipCodeExtra { get; set; }
        public int? OtherCountryId { get; set; }
        public int? OtherStateId { get; set; }
        public int? OtherCityId { get; set; }
        public ClientType FacilityType { get; set; }
        public int? BillToId { get; set; }
        /// <summary>
        /// Unlike the ids, the rate is not nullable and reads as zero when never set.
        /// </summary>
        public float PerDiemRate { get; set; }
        public bool MicroResultFlag { get; set; }
        public string NPI { get; set; }
    }
}
