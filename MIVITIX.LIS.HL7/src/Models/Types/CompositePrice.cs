using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CP (Composite Price)
    /// </summary>
    public class CompositePrice
    {
        //  Price > MonetaryAmount
        private MonetaryAmount _price;
        //  Price Type > CodeIdentifier
        private CodeIdentifier _priceType;
        //  From Value > NumericValue
        private NumericValue _fromValue;
        //  To Value > NumericValue
        private NumericValue _toValue;
        //  Range Units > CodedElement
        private CodedElement _rangeUnits;
        //  Range Type > CodeIdentifier
        private CodeIdentifier _rangeType;
        
        /// <summary>
        /// All six components start null, so a range with no bounds is shown by FromValue and
        /// ToValue staying null.
        /// </summary>
        public CompositePrice()
        {
        }
        
        #region Properties
        
        /// <summary>
        /// Price
        /// </summary>
        [HL7Property]
        public MonetaryAmount Price
        {
            get { return _price; }
            set { _price = value; }
        }
        
        /// <summary>
        /// Price Type
        /// </summary>
        [HL7Property]
        public CodeIdentifier PriceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        
        /// <summary>
        /// From Value
        /// </summary>
        [HL7Property]
        public NumericValue FromValue
        {
            get { return _fromValue; }
            set { _fromValue = value; }
        }
        
        /// <summary>
        /// To Value
        /// </summary>
        [HL7Property]
        public NumericValue ToValue
        {
            get { return _toValue; }
            set { _toValue = value; }
        }
        
        /// <summary>
        /// Range Units
        /// </summary>
        [HL7Property]
        public CodedElement RangeUnits
        {
            get { return _rangeUnits; }
            set { _rangeUnits = value; }
        }
        
        /// <summary>
        /// Range Type
        /// </summary>
        [HL7Property]
        public CodeIdentifier RangeType
        {
            get { return _rangeType; }
            set { _rangeType = value; }
        }
        
        #endregion
    }
}
