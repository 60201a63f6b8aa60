/*
 * Pairs a numeric quantity with its coded units as one composite value. The constructor creates
 * neither component, so both are null until assigned, and either one can be set without the other.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CQ (Composite Quantity with Units)
    /// </summary>
    public class CompositeQuantity : AbstractType
    {
        private NumericValue _quantity;
        private CodedElement _units;

        public CompositeQuantity()
        {
        }


        #region Properties

        /// <summary>
        /// Quantity
        /// </summary>
        [HL7Property()]
        public NumericValue Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// Units
        /// </summary>
        [HL7Property()]
        public CodedElement Units
        {
            get { return _units; }
            set { _units = value; }
        }

        #endregion
    }
}
