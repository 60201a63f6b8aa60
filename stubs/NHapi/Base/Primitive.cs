// Stand-in for NHapi (NHapi.Base.Model.Primitive): the first component of a time stamp, the time
// itself as HL7 text.
using System;

namespace NHapi.Base.Model.Primitive
{
    public class TSComponentOne : AbstractPrimitive
    {
        public TSComponentOne(IMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets the value to the time written in an HL7 date format such as "yyyyMMdd".
        /// </summary>
        public void Set(DateTime value, string format)
        {
            Value = value.ToString(format);
        }
    }
}
