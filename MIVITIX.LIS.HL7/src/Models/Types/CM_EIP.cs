using MIVITIX.LIS.HL7.Attributes;


namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Parent order reference pairing a placer and a filler order number.
    /// </summary>
    public class CM_EIP : AbstractType
    {
        private EI _parentPlacerOrder;
        private EI _parentFillerOrder;

        /// <summary>
        ///     CM_EIP HL7 assigned composite.
        /// </summary>
        public CM_EIP()
        {
            // Both order numbers are created up front so callers can set their parts without a
            // null check.
            ParentPlacerOrder = new EI();
            // Replacing either property with null later is still allowed by the setter.
            ParentFillerOrder = new EI();
        }

        /// <summary>
        ///     CM_EIP.1 Parent Placer Order Number (EI) 0163
        /// </summary>
        [HL7Property(MemberName="ParentSPlacerOrderNumber")]
        public EI ParentPlacerOrder { get { return _parentPlacerOrder; } set { _parentPlacerOrder = value; } }

        /// <summary>
        ///     CM_EIP.2 Parent Filler Order Number (EI) 0163
        /// </summary>
        [HL7Property(MemberName="ParentSFillerOrderNumber")]
        public EI ParentFillerOrder { get { return _parentFillerOrder; } set { _parentFillerOrder = value; } }
    }
}
