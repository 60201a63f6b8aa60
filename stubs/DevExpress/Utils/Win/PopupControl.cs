// Stand-in for DevExpress.Utils.Win (DevExpress not served): an editor with a drop-down window tells its Popup
// handlers which window that is.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}
