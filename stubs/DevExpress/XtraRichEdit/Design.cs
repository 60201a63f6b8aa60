// Stand-in for DevExpress.XtraRichEdit.Design and .Forms.Design (DevExpress not served): the editor settings of the
// rich-edit bar items (font size, style, border line style and weight) with the control they act on; as combo boxes
// they list the values a RichTextBox can take.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraRichEdit.Design
{
    public class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox
    {
        public RepositoryItemRichEditFontSizeEdit() { Items.AddRange(new object[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }); }
        public RichEditControl Control { get; set; }
    }

    public class RepositoryItemRichEditStyleEdit : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Forms.Design
{
    public class RepositoryItemBorderLineStyle : RepositoryItemComboBox
    {
        public RepositoryItemBorderLineStyle() { Items.AddRange(new object[] { "None", "Single", "Double", "Dotted", "Dashed" }); }
        public RichEditControl Control { get; set; }
    }

    public class RepositoryItemBorderLineWeight : RepositoryItemComboBox
    {
        public RepositoryItemBorderLineWeight() { Items.AddRange(new object[] { 0.25f, 0.5f, 0.75f, 1f, 1.5f, 2.25f, 3f, 4.5f, 6f }); }
        public RichEditControl Control { get; set; }
    }
}
