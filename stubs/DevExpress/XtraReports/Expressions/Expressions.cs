// Stand-in for DevExpress.XtraReports.Expressions (DevExpress not served): 003 names this namespace in usings
// only; the expression bindings themselves are DevExpress.XtraReports.UI.ExpressionBinding, evaluated by the
// report's renderer. This holds the names of the events an expression binding can be tied to.
namespace DevExpress.XtraReports.Expressions
{
    internal static class ExpressionEvents
    {
        public const string BeforePrint = "BeforePrint";
        public const string PrintOnPage = "PrintOnPage";
    }
}
