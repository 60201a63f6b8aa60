// Stand-in for DevExpress.XtraGrid.Editors (DevExpress not served): the content of a search lookup's drop-down: an
// action group (lcgAction: the find box, then an action button that asks the lookup to add a new value) above the
// grid of the lookup's view; typing in the find box filters the grid.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace DevExpress.XtraGrid.Editors
{
    public class SearchEditLookUpPopup : UserControl
    {
        public SearchEditLookUpPopup(GridControl grid, bool showFind)
        {
            Grid = grid;
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false, Visible = showFind };
            FindBox = new TextBox { Width = 200 };
            ActionButton = new SimpleButton { AutoSize = true };
            bar.Controls.Add(FindBox);
            bar.Controls.Add(ActionButton);
            Controls.Add(bar);
            lcgAction.Items.Add(new LayoutControlItem { Name = "layoutItemFind", Control = FindBox });
            lcgAction.Items.Add(new LayoutControlItem { Name = "layoutItemAction", Control = ActionButton });
            FindBox.TextChanged += (s, e) => (grid.MainView as Views.Base.ColumnView)?.ApplyFindFilter(FindBox.Text);
        }

        public GridControl Grid { get; }
        public TextBox FindBox { get; }
        public SimpleButton ActionButton { get; }

        /// <summary>The group of the find box and the action button, in that order.</summary>
        public LayoutControlGroup lcgAction { get; } = new LayoutControlGroup { Name = "lcgAction" };
    }
}
