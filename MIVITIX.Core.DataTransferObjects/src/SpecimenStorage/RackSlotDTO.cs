/*
 * Describes one rack position, found by RackId, RowIndex and ColIndex, with the specimen type, the
 * filling date and copied order, patient and client details. Callers set the coordinate strings;
 * they are not derived here from the indexes. SampleDate is computed on each read: a null
 * OrderCollectionDate falls back to OrderDate, and if both are null the result is null.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.SpecimenStorage
{
    public class RackSlotDTO : LISDTO
    {
        public int RackId { get; set; }

        public int RowIndex { get; set; }

        public int ColIndex { get; set; }

        public BodyFluidType SpecimenType { get; set; }

        public DateTime? FillingDate { get; set; }

        public int? OrderId { get; set; }

        public string OrderCode { get; set; }
        
        public DateTime? OrderDate { get; set; }

        public DateTime? OrderCollectionDate { get; set; }

        public string PatientFistName { get; set; }

        public string PatientLastName { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ColCoordenate { get; set; }

        public string RowCoordenate { get; set; }

        public string Coordinates { get; set; }

        /// <summary>
        /// «Collection Date» or if no available then «Entry Date».
        /// </summary>
        public DateTime? SampleDate => OrderCollectionDate ?? OrderDate;
    }
}
