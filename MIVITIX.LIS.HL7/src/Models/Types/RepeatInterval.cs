/*
 * Combines a user-defined repeat pattern code with an explicit time interval. Unlike the other
 * composites here, it does not derive from AbstractType, so code that takes an AbstractType cannot
 * receive it. Both components start as null.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CM_RI (Repeat Interval)
    /// </summary>
    public class RepeatInterval
    {
        private UserDefinedCode _repeatPattern;
        /// <summary>
        /// The explicit interval is held as StringData, and its format is neither parsed nor
        /// checked here.
        /// </summary>
        private StringData _explicitTimeInterval;

        public RepeatInterval()
        {
        }


        #region Properties

        /// <summary>
        /// Repeat Pattern
        /// </summary>
        [HL7Property()]
        public UserDefinedCode RepeatPattern
        {
            get { return _repeatPattern; }
            set { _repeatPattern = value; }
        }

        /// <summary>
        /// Explicit Time Interval
        /// </summary>
        [HL7Property()]
        public StringData ExplicitTimeInterval
        {
            get { return _explicitTimeInterval; }
            set { _explicitTimeInterval = value; }
        }

        #endregion
    }
}
