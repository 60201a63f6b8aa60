// Stand-in for DevExpress.XtraGrid.Views.Layout (DevExpress not served): a card view keeps its card template and
// options; its grid shows its columns and rows as a table.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class LayoutViewOptionsView : ColumnViewOptionsView
    {
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowHeaderPanel { get; set; } = true;
        public LayoutViewMode ViewMode { get; set; }
    }

    public class LayoutViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ShowGroupCardCaptions { get; set; } = true;
        public bool ShowGroupCardIndents { get; set; } = true;
        public bool ShowGroupCards { get; set; } = true;
        public bool ShowGroupFields { get; set; } = true;
        public bool ShowGroupHiddenItems { get; set; } = true;
        public bool ShowGroupLayout { get; set; } = true;
        public bool ShowGroupLayoutTreeView { get; set; } = true;
        public bool ShowGroupView { get; set; } = true;
        public bool ShowResetShrinkButtons { get; set; } = true;
        public bool ShowSaveLoadLayoutButtons { get; set; } = true;
    }

    public class LayoutViewOptionsItemText { public int TextToControlDistance { get; set; } }
    public class LayoutViewFieldImageOptions { public ContentAlignment Alignment { get; set; } }

    /// <summary>A field of the card template (a layout item).</summary>
    public class LayoutViewField : DevExpress.XtraLayout.LayoutControlItem
    {
        public int EditorPreferredWidth { get; set; }
        public LayoutViewFieldImageOptions ImageOptions { get; } = new LayoutViewFieldImageOptions();
        public bool StartNewLine { get; set; }
    }

    /// <summary>The card template: a layout group of the fields.</summary>
    public class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
    {
        public DevExpress.Utils.GroupElementLocation HeaderButtonsLocation { get; set; }
        public LayoutViewOptionsItemText OptionsItemText { get; } = new LayoutViewOptionsItemText();
    }

    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) : base(grid) { }
        protected override ColumnViewOptionsView CreateOptionsView() => new LayoutViewOptionsView();
        public new LayoutViewOptionsView OptionsView => (LayoutViewOptionsView)base.OptionsView;
        public LayoutViewOptionsCustomization OptionsCustomization { get; } = new LayoutViewOptionsCustomization();
        public Size CardMinSize { get; set; }
        public LayoutViewCard TemplateCard { get; set; }
    }
}
