using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Enums;
using MIVITIX.LIS.HL7.Models.Types;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    /// <summary>
    /// Order segment model; each property is mapped through its HL7Property attribute, by property
    /// name unless MemberName names the NHapi member.
    /// </summary>
    public class ORC : Segment
    {
        /// <summary>
        /// Only some properties are initialised here; QuantityTiming, Parent, PlacerGroupNumber,
        /// EnteredBy, VerifiedBy and CallBackPhoneNumbers start as null, so callers must check them
        /// before use.
        /// </summary>
        public ORC()
        {
            FillerOrderNumber = new EI();
            PlacerOrderNumbers = new List<EI>();
            OrderingProviders = new List<ExtendedPersonName>();
        }

        [HL7Property()]
        public OrderControl? OrderControl { get; set; }

        [HL7Property()]
        public string OrderStatus { get; set; }

        /// <summary>
        /// The same format string is used for both date-time properties of this segment, so they
        /// are read and written alike.
        /// </summary>
        [HL7Property(Format = "yyyyMMddTHHmmsszzz")]
        public DateTime? OrderEffectiveDateTime { get; set; }

        [HL7Property()]
        public TimingQuantity QuantityTiming { get; set; }

        [HL7Property()]
        public CM_EIP Parent { get; set; }

        [HL7Property(Format = "yyyyMMddTHHmmsszzz")]
        public DateTime? DateTimeOfTransaction { get; set; }

        [HL7Property()]
        public EI FillerOrderNumber { get; set; }

        [HL7Property()]
        public EI PlacerGroupNumber { get; set; }

        /// <summary>
        /// The original order number will be in the first position of this property and 
        /// any additional placer order number will be in the subsequent positions
        /// </summary>
        [HL7Property(MemberName = "GetPlacerOrderNumber")]
        public IList<EI> PlacerOrderNumbers { get; set; }

        [HL7Property()]
        public ExtendedPersonName EnteredBy { get; set; }

        /// <summary>
        /// Staff person object that verifies the order information before the order is entered into the order processor.
        /// </summary>
        [HL7Property()]
        public ExtendedPersonName VerifiedBy { get; set; }

        [HL7Property()]
        public ResponseFlag? ResponseFlag { get; set; }

        /// <summary>
        /// MemberName points at a getter rather than a property because the field repeats; list
        /// order follows the repetitions.
        /// </summary>
        [HL7Property(MemberName = "GetOrderingProvider")]
        public IList<ExtendedPersonName> OrderingProviders{ get; set; }

        [HL7Property(MemberName = "GetCallBackPhoneNumber")]
        public IList<TelephoneNumber> CallBackPhoneNumbers{ get; set; }
    }
}
