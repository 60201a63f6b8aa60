/*
 * Models the RQD segment as a Segment subclass of HL7Property-tagged properties. The empty
 * constructor sets nothing, so every property starts null.
 */
using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    /// <summary>
    /// Requisition detail segment
    /// </summary>
    public class RQD : Segment
    {


        public RQD()
        {
           
        }

        /// <summary>
        /// Unlike the other properties, the line number is a plain string rather than a coded or
        /// numeric type.
        /// </summary>
        [HL7Property]
        public string RequisitionLineNumber { get; set; }

        [HL7Property(MemberName = "ItemCodeInternal")]
        public CodedElement InternalItemCode { get; set; }

        [HL7Property(MemberName = "ItemCodeExternal")]
        public CodedElement ExternalItemCode { get; set; }

        [HL7Property]
        public CodedElement HospitalItemCode { get; set; }

        [HL7Property]
        public NumericValue RequisitionQuantity { get; set; }

        [HL7Property]
        public CodedElement RequisitionUnitOfMeasure { get; set; }

        [HL7Property]
        public CodeIdentifier DepartmentCostCenter { get; set; }

        [HL7Property]
        public CodeIdentifier ItemNaturalAccountCode { get; set; }

        [HL7Property(MemberName = "DeliverToID")]
        public CodedElement DeliverToId { get; set; }

        /// <summary>
        /// Nullable, and unlike the PV1 date properties its attribute gives no Format.
        /// </summary>
        [HL7Property]
        public DateTime? DateNeeded { get; set; }

       
        


    }
}
