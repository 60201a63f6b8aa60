/*
 * Parses pipe-delimited HL7 text with NHapi, passing true for isExplicit to the base
 * InstantiateMessage whatever value the caller supplies.
 */
using NHapi.Model.V23.Message;
using NHapi.Base.Model;
using NHapi.Base.Parser;


namespace MIVITIX.LIS.HL7.Parsers
{
    public class DefaultPipeParser : PipeParser
    {
        public DefaultPipeParser()
        {
        }

        protected override IMessage InstantiateMessage(string theName, string theVersion, bool isExplicit)
        {
            return base.InstantiateMessage(theName, theVersion, true);
        }
    }
}
