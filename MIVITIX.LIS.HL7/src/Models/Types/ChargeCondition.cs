using System;
using MIVITIX.LIS.HL7.Attributes;


namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    ///     CM_CCD HL7 assigned composite datatype.
    /// </summary>
    public class ChargeCondition : AbstractType
    {
        /// <summary>
        /// Invocation event code; null means it was not given.
        /// </summary>
        private CodeIdentifier _whenToChargeCode;
        /// <summary>
        /// Nullable so a missing timestamp stays distinct from DateTime.MinValue.
        /// </summary>
        private DateTime? _dateTime;

        /// <summary>
        /// Both components start null.
        /// </summary>
        public ChargeCondition()
        {
        }

        /// <summary>
        ///     CM_CCD.1 Invocation Event (ID) 0101
        /// </summary>
        [HL7Property]
        public CodeIdentifier WhenToChargeCode { get { return _whenToChargeCode; } set { _whenToChargeCode = value; } }

        /// <summary>
        ///     CM_CCD.2 Date/Time (TS)
        /// </summary>
        [HL7Property]
        public DateTime? DateTime { get { return _dateTime; } set { _dateTime = value; } }
    }
}
