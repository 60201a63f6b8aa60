/*
 * Renders a CallRule's normal result expression and value as "expression : value".
 */
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class CallRuleExtension
    {
        public static string GetResultFormula(this CallRule call)
        {
            return string.Format("{0} : {1}", call.NormalResultExpression, call.NormalResultValue);
        }
    }
}
