// Stand-in for DevExpress.Printing.ExportHelpers (DevExpress not served): the cells and the context through which
// a customize-sheet-header handler adds rows above an exported grid.
using System.Collections.Generic;
using DevExpress.Export.Xl;

namespace DevExpress.Printing.ExportHelpers
{
    public class CellObject
    {
        public object Value { get; set; }
        public XlFormattingObject Formatting { get; set; }
    }

    public interface IExportContext
    {
        void AddRow(params CellObject[] cells);
    }

    public interface ISheetHeaderFooterExportContext : IExportContext
    {
    }

    /// <summary>Gathers the rows that handlers add, for the exporter to write first.</summary>
    public class SheetHeaderExportContext : ISheetHeaderFooterExportContext
    {
        public List<CellObject[]> Rows { get; } = new List<CellObject[]>();
        public void AddRow(params CellObject[] cells) => Rows.Add(cells ?? new CellObject[0]);
    }
}
