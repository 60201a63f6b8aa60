// Stand-in for DevExpress.XtraEditors.TableLayout and the tile-item settings (DevExpress not served): the column and
// row sizes of a tile template, how tile elements align and scale, and how a view shows that it is loading. Tile
// views show their rows as a table, so these are kept as set.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.TableLayout
{
    public class TableDefinitionLength
    {
        public double Value { get; set; }
    }

    public class TableColumnDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    public class TableRowDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    public class TableDefinitionCollection<T> : List<T>
    {
        /// <summary>Adds the definition and returns its index.</summary>
        public new int Add(T definition) { base.Add(definition); return Count - 1; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum TileItemBorderVisibility { Auto, Always, Never }
    public enum WaitAnimationOptions { Default, Indicator, Panel }
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
    public enum TileItemImageScaleMode { Default, NoScale, Stretch, StretchHorizontal, StretchVertical, ZoomInside, ZoomOutside, Squeeze }
}
