/*
 * Models the RQ1 segment as a Segment subclass of HL7Property-tagged properties. The empty
 * constructor leaves every property null, and several attributes give a MemberName spelled
 * differently from the property, such as ManufacturerSCatalog.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class RQ1 : Segment
    {


        public RQ1()
        {
                     
        }


        [HL7Property]
        public StringData AnticipatedPrice { get; set; }

        [HL7Property(MemberName = "ManufacturedID")]
        public CodedElement ManufacturedId { get; set; }

        [HL7Property(MemberName = "ManufacturerSCatalog")]
        public StringData ManufacturerCatalog { get; set; }

        [HL7Property(MemberName = "VendorID")]
        public CodedElement VendorId { get; set; }

        [HL7Property]
        public StringData VendorCatalog { get; set; }

        /// <summary>
        /// Taxable and SubstituteAllowed are code identifiers, not booleans.
        /// </summary>
        [HL7Property]
        public CodeIdentifier Taxable { get; set; }
        [HL7Property]
        public CodeIdentifier SubstituteAllowed { get; set; }

        

    }
}
