/*
 * Supplies the dates grid's cell tooltips and the form's closing and disposal behaviour. Tooltip
 * text comes from the hovered row's display text, closing depends on ConfirmClearRows, and owned
 * components are released on dispose.
 */
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingDatesForm : ScannerForm
    {
        private void ShowCellToolTip(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Acts only when no other source has supplied tooltip info and the pointer is over the
            // dates grid.
            if (e.Info == null && e.SelectedControl == datesGrid)
            {
                var view = datesGrid.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
                var info = view.CalcHitInfo(e.ControlMousePosition);

                if (info.InRowCell)
                {
                    if (info.Column.FieldName == ResourceStrings.GetString2(325408))
                    {
                        string evalue = view.GetRowCellDisplayText(info.RowHandle, ResourceStrings.GetString2(325408));
                        // Joining the row handle and column makes the id unique per cell, so the
                        // tooltip changes when the pointer moves to another cell.
                        string id = info.RowHandle.ToString() + ":" + info.Column.ToString();
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(id, evalue);
                    }
                }
                if (info.InRowCell)
                {
                    // Columns from absolute index 3 up to, but not including, SelectColumnIndex
                    // show the row's text with the column caption appended. This replaces the
                    // tooltip set above when both tests match.
                    if ((info.Column.AbsoluteIndex >= 3) && (info.Column.AbsoluteIndex < SelectColumnIndex))
                    {
                        string evalue = view.GetRowCellDisplayText(info.RowHandle, ResourceStrings.GetString2(325408)) + ":" + info.Column.Caption;
                        string id = info.RowHandle.ToString() + ":" + info.Column.ToString();
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(id, evalue);
                    }
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // This runs after the base call, so it overrides any Cancel value set there. Closing
            // goes ahead only when ConfirmClearRows returns true.
            e.Cancel = !ConfirmClearRows();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
