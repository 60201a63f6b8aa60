using DevExpress.Accessibility;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace LIS.Express.Controls.AdvancedTextEdit
{
    /// <summary>
    /// The settings of AdvancedTextEdit. AdvancedTextEdit's static constructor registers it, so every
    /// AdvancedTextEdit creates this object as its Properties (the editor casts base.Properties to it).
    /// </summary>
    [UserRepositoryItem("RegisterAlphaBlendTextEdit")]
    public class RepositoryItemAdvancedTextEdit : RepositoryItemTextEdit
    {
        internal const string EditorName = "AdvancedTextEdit";

        static RepositoryItemAdvancedTextEdit()
        {
            RegisterAlphaBlendTextEdit();
        }

        public static void RegisterAlphaBlendTextEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(AdvancedTextEdit),
                typeof(RepositoryItemAdvancedTextEdit),
                typeof(TextEditViewInfo), new TextEditPainter(), true, null,
                typeof(TextEditAccessible)));
        }

        public override string EditorTypeName => EditorName;
    }
}
