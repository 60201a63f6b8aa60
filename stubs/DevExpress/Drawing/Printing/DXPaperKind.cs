// Stand-in for DevExpress.Drawing.Printing (DevExpress not served): the paper kinds a report's page can take.
namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { Custom = 0, Letter = 1, Legal = 5, A4 = 9 }
}
