using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails
    {
        private sealed partial class DelegateCache
        {
            /// <summary>The Delete button of a culture-quantity lookup in the grid clears the cell's value.</summary>
            internal void OnEditorButtonClearPressed(object sender, ButtonPressedEventArgs e)
            {
                if (e.Button.Kind == ButtonPredefines.Delete && sender is BaseEdit editor)
                    editor.EditValue = null;
            }

            /// <summary>A click in a result cell's text editor selects its whole text, ready to be typed over.</summary>
            internal void SelectAllOnTextEditEnter(object sender, System.EventArgs e)
            {
                if (sender is TextEdit editor)
                    editor.SelectAll();
            }

            /// <summary>The lookup's clear button is the Delete button it gets when built.</summary>
            internal bool IsClearButton(EditorButton button) => button.Kind == ButtonPredefines.Delete;
        }
    }
}
