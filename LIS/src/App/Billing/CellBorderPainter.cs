/*
 * Draws a two-pixel frame around a grid cell during custom cell drawing, using the given brush or
 * black when none is passed.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
  internal static class CellBorderPainter
  {
    public static void DrawBorder(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, System.Drawing.Brush brush = null)
    {
      Brush b = brush ?? Brushes.Black;
      // Each strip starts one pixel outside the cell and is two pixels thick, so it straddles the
      // edge; for X=10 the left strip covers columns 9 and 10.
      e.Graphics.FillRectangle(b, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, e.Bounds.Width + 2, 2)); //top
      e.Graphics.FillRectangle(b, new Rectangle(e.Bounds.Right - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2)); //right
      e.Graphics.FillRectangle(b, new Rectangle(e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Width + 2, 2)); //bottom
      e.Graphics.FillRectangle(b, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2)); //left
    }
  }
}
