/*
 * Paints a set of DataGridView rows with one color as the color-applying step of ColorBlinker,
 * storing the rows in the base Target.
 */
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
namespace App.Billing
{
	  internal class RowHighlighter  : ColorBlinker
    {
        public RowHighlighter()
        {
        }

        public IEnumerable<DataGridViewRow> Rows
        {
            get
            {
                // Yields null when Target holds anything other than a row sequence.
                return base.Target as IEnumerable<DataGridViewRow>;
            }
            set
            {
                base.Target = value;
            }
        }

        protected override void ApplyColor(System.Drawing.Color color)
        {
            // Null rows are skipped, and only cells with a non-null Style are painted.
            foreach (var row in Rows.Where(candidate => candidate != null))
            {
                foreach (var item in row.Cells)
                {
                    var cell = item as DataGridViewCell;
                    if (cell?.Style != null)
                        cell.Style.BackColor = color;
                }
            }
        }
    }
    /// <summary>
    /// Subclasses supply the bound target object and their own Refresh and Commit behavior.
    /// </summary>
    abstract class TargetBoundComponent : System.ComponentModel.Component    {        public abstract object Target { get; set; }                public abstract void Refresh();        public abstract void Commit();
    }
}
