namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    partial class SubRequiredInfoColumn
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            ViewModelBindingSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            requiredIndex = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)ViewModelBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 0F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel1 });
            Detail.HeightF = 23.95833F;
            Detail.Name = "Detail";
            // 
            // ViewModelBindingSource
            // 
            ViewModelBindingSource.DataSource = typeof(ViewModels.MissingInformation.MissingInformationRequiredFieldViewModel);
            ViewModelBindingSource.Name = "ViewModelBindingSource";
            // 
            // requiredIndex
            // 
            requiredIndex.Name = "requiredIndex";
            requiredIndex.Type = typeof(int);
            requiredIndex.ValueInfo = "1";
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "IIF(?requiredIndex = 1,[Required], IIF(?requiredIndex = 2,[Required2] , IIF(?requiredIndex =" + " 3, [Required3], IIF(?requiredIndex = 4, [Required4])))") });
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(256F, 23F);
            xrLabel1.Text = "xrLabel1";
            // 
            // SubRequiredInfoColumn
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { ViewModelBindingSource });
            DataSource = ViewModelBindingSource;
            FilterString = "[MissingInformationId] = ?MissingInformationId";
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(100F, 494F, 0F, 0F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { requiredIndex });
            Version = "20.1";
            ((System.ComponentModel.ISupportInitialize)ViewModelBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource ViewModelBindingSource;
        private DevExpress.XtraReports.Parameters.Parameter requiredIndex;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
    }
}
