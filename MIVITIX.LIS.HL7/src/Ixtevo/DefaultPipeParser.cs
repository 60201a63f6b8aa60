/*
 * Pipe parser that always instantiates messages with isExplicit set to true, whatever the caller
 * passed.
 */
using NHapi.Base.Model;
using NHapi.Base.Parser;

namespace MIVITIX.LIS.HL7.Ixtevo
{
    public class DefaultPipeParser : PipeParser
    {
        public DefaultPipeParser() : base()
        {
        }

        protected override IMessage InstantiateMessage(string theName, string theVersion, bool isExplicit)
        {
            return base.InstantiateMessage(theName, theVersion, true);
        }
    }
}
