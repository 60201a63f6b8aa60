/*
 * Plain data holders for a grid layout: a GridDefinition holds a list of GridColumn2 entries, each
 * carrying a name and a group index.
 */
using System.Collections.Generic;

namespace App.Billing
{
    internal class GridDefinition
    {
        /// <summary>
        /// Stays null until assigned through Columns, because the constructor creates no list.
        /// </summary>
        private IList<GridColumn2> columns;

        public GridDefinition()
        {

        }

        public IList<GridColumn2> Columns { get => columns; set => columns = value; }
    }

    internal class GridColumn2
    {
        private string name;
        private int groupIndex;

        public GridColumn2()
        {

        }

        public string Name { get => name; set => name = value; }
        public int GroupIndex { get => groupIndex; set => groupIndex = value; }
    }
}
