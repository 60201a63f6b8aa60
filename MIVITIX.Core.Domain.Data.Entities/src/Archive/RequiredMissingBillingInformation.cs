/*
 * One missing field, named by FieldName and FieldType, recorded for an order in a
 * missing-information transmission. Order, client and patient details are held as plain values
 * next to the required OrderId and TransmissionId keys.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RequiredMissingBillingInformation : LISEntity
    {
        public RequiredMissingBillingInformation() { }

        /// <summary>
        /// When only the field name is given, FieldType defaults to an empty string rather than
        /// null.
        /// </summary>
        public RequiredMissingBillingInformation(string fieldName, string fieldType = "")
        {
            this.FieldName = fieldName;
            this.FieldType = fieldType;
        }

        public string FieldName { get; set; }
        public string FieldType { get; set; }

        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public string ClientCode { get; set; }

        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string PatientCode { get; set; }

        public string PatientName { get; set; }
        public DateTime? PatientBirthdate { get; set; }
        public string PatientRoomBed { get; set; }
        public string PatientPhone { get; set; }
        public string PatientUnit { get; set; }

        /// <summary>
        /// Transmission is typed as MissingInformationTrasmissionsItems, which holds a
        /// RequiredInformations collection of this type.
        /// </summary>
        public int TransmissionId { get; set; }
        public virtual MissingInformationTrasmissionsItems Transmission { get; set; }

        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
