// Stand-in for DevExpress.XtraGrid.Registrator (DevExpress not served): a registrator names a kind of view and
// makes one; a grid creates its views through the registrators it holds.
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Registrator
{
    public class BaseInfoRegistrator
    {
        public virtual string ViewName => "BaseView";
        public virtual BaseView CreateView(GridControl grid) => new GridView(grid);
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";
        public override BaseView CreateView(GridControl grid) => new GridView(grid);
    }

    public class InfoCollection : List<BaseInfoRegistrator> { }
}
