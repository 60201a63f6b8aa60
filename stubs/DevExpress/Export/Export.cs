// Stand-in for DevExpress.Export (DevExpress not served): the event arguments and settings of a grid's or pivot
// grid's XLSX export (XlsxExportOptionsEx): cell customisation, the sheet header context, and how unbound
// columns are written.
using System;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;

namespace DevExpress.Export
{
    public enum UnboundExpressionExportMode { AsValue, AsFormula }
    public enum SheetAreaType { Header, DataArea, GroupHeader, GroupFooter, TotalFooter, AutoFilter }

    public class ContextEventArgs : EventArgs
    {
        public ContextEventArgs(ISheetHeaderFooterExportContext exportContext) { ExportContext = exportContext; }
        public ISheetHeaderFooterExportContext ExportContext { get; }
    }
    public delegate void CustomizeSheetHeaderEventHandler(ContextEventArgs e);

    public class CustomizeCellEventArgs : EventArgs
    {
        public SheetAreaType AreaType { get; set; }
        public string ColumnFieldName { get; set; }
        public object Value { get; set; }
        public int RowHandle { get; set; }
        public int DocumentRow { get; set; }
        public XlFormattingObject Formatting { get; set; } = new XlFormattingObject();
        public bool Handled { get; set; }
    }
    public delegate void CustomizeCellEventHandler(CustomizeCellEventArgs e);
}
