// Stand-in for DevExpress.XtraBars.Controls (DevExpress not served): the base of the controls that hold bars
// (dock controls) and belong to a bar manager.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Controls
{
    public class CustomControl : Control
    {
        private BarManager manager;
        public virtual BarManager Manager { get => manager; set => manager = value; }
    }
}
