/*
 * Fills a fax report's billing subreport from the view models in its object data source,
 * flattening every model's bills into one list. The handler takes a cancel argument, so it runs
 * from a report event; nothing in this file wires it up.
 */
#pragma warning disable

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    #region Using Directives

    using System.Linq;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.BarCode;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraCharts;
    using DevExpress.DataAccess.ObjectBinding;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;

    #endregion

    public partial class ReferenceLabFax : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;

        public ReferenceLabFax()
        {
            InitializeComponent();
        }

        void BindBillingSubreport(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Needs exactly one ObjectDataSource in the component storage: more than one makes
            // SingleOrDefault throw, and none leaves null for Cast.
            var model = this.ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault().Cast<ReferenceLabViewModel>().ToList();
            // Bills are concatenated in model order, so models with 2 and 3 bills give 5 subreport
            // rows.
            var collectionPanels = model.SelectMany(s => s.bills);
                          
            this.billingSubreport.ReportSource.DataSource = collectionPanels;
        }        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
