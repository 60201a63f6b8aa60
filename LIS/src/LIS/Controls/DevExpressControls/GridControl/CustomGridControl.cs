/*
 * Grid control whose default view is the custom view registered under the resource-table name.
 * RegisterAvailableViewsCore adds that registrator alongside the built-in ones, so CreateView can
 * resolve the name to a CustomGridView.
 */
using App.Billing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using System.Windows.Forms;

namespace LIS.Controls.DevExpressControls.GridControl
{
    public class CustomGridControl : DevExpress.XtraGrid.GridControl
    {
        protected override BaseView CreateDefaultView()
        {
            return CreateView(ResourceStrings.GetString2(362264));
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Calling the base first keeps the stock views available next to the custom one.
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new GridViewRegistrator());
        }
        private DevExpress.XtraGrid.Views.Grid.GridView gridView; 
        private void InitializeComponent()
        {
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // gridView1
            this.gridView.GridControl = this;
            this.gridView.Name = "gridView1";
            this.MainView = this.gridView;
            this.ViewCollection.AddRange(new BaseView[] { this.gridView });
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
