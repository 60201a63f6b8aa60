/*
 * Defines a DevExpress text editor and its repository item, both of which keep the Enter key for
 * themselves instead of letting the surrounding grid or form act on it. Both classes' static
 * constructors call Register, so the editor name, editor class, repository item, painter and view
 * info are entered in DevExpress's global editor registry whichever class is used first.
 * EditorTypeName links each side to that registry entry.
 */
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace LIS.Express.Core.ExpressGridEditEntity.Repositories
{
    /// <summary>
    /// The attribute names the static method that the designer calls to register this repository
    /// item.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemAcceptsEnterTextEdit : RepositoryItemTextEdit
    {
        internal const string EditorName = "ExpressAcceptsEnterTextEdit";

        static RepositoryItemAcceptsEnterTextEdit()
        {
            Register();
        }

        public RepositoryItemAcceptsEnterTextEdit()
        {
        }

        public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(ExpressAcceptsEnterTextEdit),
                typeof(RepositoryItemAcceptsEnterTextEdit),
                typeof(TextEditViewInfo), new TextEditPainter(), true, null,
                typeof(TextEditAccessible)));
        }

        public override string EditorTypeName => EditorName;

        public override bool IsNeededKey(Keys keyData)
        {
            // Returning true claims the key for the editor rather than handing it to the enclosing
            // grid or form.
            if (keyData == Keys.Enter || keyData == Keys.Return)
            {
                return true;
            }
            return base.IsNeededKey(keyData);
        }
    }

    public class ExpressAcceptsEnterTextEdit : DevExpress.XtraEditors.TextEdit
    {
        static ExpressAcceptsEnterTextEdit()
        {
            RepositoryItemAcceptsEnterTextEdit.Register();
        }

        public ExpressAcceptsEnterTextEdit()
        {
        }

        public override string EditorTypeName => RepositoryItemAcceptsEnterTextEdit.EditorName;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemAcceptsEnterTextEdit Properties => base.Properties as RepositoryItemAcceptsEnterTextEdit;

        public override bool IsNeededKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                return true;
            }
            return base.IsNeededKey(e);
        }
    }
}
