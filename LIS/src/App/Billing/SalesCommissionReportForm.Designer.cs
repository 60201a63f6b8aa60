using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using System;

namespace App.Billing
{
    partial class SalesCommissionReportForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesCommissionReportForm));
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.fieldPeriodo = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldSucursal = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldFecha = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldFecha2 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldMetodo = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldLaboratorio = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldTipoCliente = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldVendedor = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldPais = new DevExpress.XtraPivotGrid.PivotGridField();
            this.linqServerModeSource1 = new DevExpress.Data.Linq.LinqServerModeSource();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.rangeDateControl = new DateRangeSelector();
            this.expressCustomLayoutComBox1 = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.layoutLabel = new DevExpress.XtraEditors.LabelControl();
            this.btnExportExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnDashBoard = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.fieldCantidad = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldCantidad1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldExamen = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldExamenes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldNumeroOrdenes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1098, 4);
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl1.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fieldPeriodo,
            this.fieldSucursal,
            this.fieldFecha,
            this.fieldFecha2,
            this.fieldMetodo,
            this.fieldLaboratorio,
            this.fieldTipoCliente,
            this.fieldVendedor,
            this.fieldPais,
            this.fieldExamen,
            this.fieldExamenes,
            this.fieldNumeroOrdenes,
            this.fieldEmpresa});
            this.pivotGridControl1.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl1.Name = "pivotGridControl1";
            this.pivotGridControl1.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGridControl1.OptionsBehavior.UseAsyncMode = true;
            this.pivotGridControl1.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGridControl1.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGridControl1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGridControl1.Size = new System.Drawing.Size(1098, 536);
            this.pivotGridControl1.TabIndex = 1;
            // 
            // fieldPeriodo
            // 
            this.fieldPeriodo.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldPeriodo.AreaIndex = 1;
            this.fieldPeriodo.Caption = "Periodo";
            this.fieldPeriodo.FieldName = "Periodo";
            this.fieldPeriodo.MinWidth = 100;
            this.fieldPeriodo.Name = "fieldPeriodo";
            // 
            // fieldSucursal
            // 
            this.fieldSucursal.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldSucursal.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldSucursal.AreaIndex = 0;
            this.fieldSucursal.Caption = "Sucursal";
            this.fieldSucursal.FieldName = "Codigo";
            this.fieldSucursal.Name = "fieldSucursal";
            this.fieldSucursal.Width = 233;
            // 
            // fieldFecha
            // 
            this.fieldFecha.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldFecha.AreaIndex = 0;
            this.fieldFecha.Caption = "Fecha";
            this.fieldFecha.FieldName = "Fecha";
            this.fieldFecha.MinWidth = 100;
            this.fieldFecha.Name = "fieldFecha";
            this.fieldFecha.Width = 250;
            // 
            // fieldFecha2
            // 
            this.fieldFecha2.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldFecha2.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fieldFecha2.AreaIndex = 0;
            this.fieldFecha2.Caption = "Fecha(2)";
            this.fieldFecha2.FieldName = "Fecha";
            this.fieldFecha2.Name = "fieldFecha2";
            this.fieldFecha2.Width = 201;
            // 
            // fieldMetodo
            // 
            this.fieldMetodo.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldMetodo.AreaIndex = 2;
            this.fieldMetodo.Caption = "Metodo";
            this.fieldMetodo.FieldName = "Metodo";
            this.fieldMetodo.Name = "fieldMetodo";
            this.fieldMetodo.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
            // 
            // fieldLaboratorio
            // 
            this.fieldLaboratorio.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldLaboratorio.AreaIndex = 3;
            this.fieldLaboratorio.Caption = "Laboratorio";
            this.fieldLaboratorio.FieldName = "Laboratorio";
            this.fieldLaboratorio.Name = "fieldLaboratorio";
            this.fieldLaboratorio.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
            // 
            // fieldTipoCliente
            // 
            this.fieldTipoCliente.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldTipoCliente.AreaIndex = 4;
            this.fieldTipoCliente.Caption = "TipoCliente";
            this.fieldTipoCliente.FieldName = "CategoriaCliente";
            this.fieldTipoCliente.Name = "fieldTipoCliente";
            // 
            // fieldVendedor
            // 
            this.fieldVendedor.AreaIndex = 5;
            this.fieldVendedor.Caption = "Vendedor";
            this.fieldVendedor.FieldName = "Vendedor";
            this.fieldVendedor.Name = "fieldVendedor";
            // 
            // fieldPais
            // 
            this.fieldPais.AreaIndex = 6;
            this.fieldPais.Caption = "Pais";
            this.fieldPais.FieldName = "PaisesId";
            this.fieldPais.Name = "fieldPais";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.rangeDateControl);
            this.topPanel.Controls.Add(this.expressCustomLayoutComBox1);
            this.topPanel.Controls.Add(this.layoutLabel);
            this.topPanel.Controls.Add(this.btnExportExcel);
            this.topPanel.Controls.Add(this.btnSearch);
            this.topPanel.Controls.Add(this.btnDashBoard);
            this.topPanel.Controls.Add(this.btnPrint);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "panelControl1";
            this.topPanel.Size = new System.Drawing.Size(1098, 106);
            this.topPanel.TabIndex = 2;
            // 
            // rangeDateControl
            // 
            this.rangeDateControl.LabelWidth = 90;
            this.rangeDateControl.EndDate = null;
            this.rangeDateControl.Location = new System.Drawing.Point(12, 27);
            this.rangeDateControl.Margin = new System.Windows.Forms.Padding(0);
            this.rangeDateControl.Name = "rangeDateControl";
            this.rangeDateControl.Size = new System.Drawing.Size(268, 50);
            this.rangeDateControl.StartDate = null;
            this.rangeDateControl.TabIndex = 0;
            // 
            // expressCustomLayoutComBox1
            // 
            this.expressCustomLayoutComBox1.Location = new System.Drawing.Point(373, 27);
            this.expressCustomLayoutComBox1.Name = "expressCustomLayoutComBox1";
            this.expressCustomLayoutComBox1.Size = new System.Drawing.Size(301, 22);
            this.expressCustomLayoutComBox1.TabIndex = 97;
            // 
            // layoutLabel
            // 
            this.layoutLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutLabel.Appearance.Options.UseFont = true;
            this.layoutLabel.Location = new System.Drawing.Point(300, 31);
            this.layoutLabel.Name = "layoutLabel";
            this.layoutLabel.Size = new System.Drawing.Size(61, 13);
            this.layoutLabel.TabIndex = 96;
            this.layoutLabel.Text = "Reportes";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.btnExportExcel.Location = new System.Drawing.Point(802, 56);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(134, 23);
            this.btnExportExcel.TabIndex = 91;
            this.btnExportExcel.Text = "Exportar a Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.btnSearch.Appearance.Options.UseFont = true;
            this.btnSearch.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.btnSearch.Location = new System.Drawing.Point(802, 27);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(134, 23);
            this.btnSearch.TabIndex = 90;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnDashBoard
            // 
            this.btnDashBoard.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
            this.btnDashBoard.Location = new System.Drawing.Point(942, 56);
            this.btnDashBoard.Name = "btnDashBoard";
            this.btnDashBoard.Size = new System.Drawing.Size(134, 23);
            this.btnDashBoard.TabIndex = 89;
            this.btnDashBoard.Text = "Ver Grafico";
            this.btnDashBoard.Click += new System.EventHandler(this.btnDashBoard_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.btnPrint.Location = new System.Drawing.Point(942, 27);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(134, 23);
            this.btnPrint.TabIndex = 88;
            this.btnPrint.Text = "Imprimir";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.pivotGridControl1);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 110);
            this.gridPanel.Name = "panelControl2";
            this.gridPanel.Size = new System.Drawing.Size(1098, 536);
            this.gridPanel.TabIndex = 3;
            // 
            // fieldCantidad
            // 
            this.fieldCantidad.AreaIndex = 5;
            this.fieldCantidad.Name = "fieldCantidad";
            // 
            // fieldCantidad1
            // 
            this.fieldCantidad1.AreaIndex = 5;
            this.fieldCantidad1.Name = "fieldCantidad1";
            // 
            // fieldExamen
            // 
            this.fieldExamen.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldExamen.AreaIndex = 7;
            this.fieldExamen.Caption = "Examen";
            this.fieldExamen.FieldName = "Examen";
            this.fieldExamen.Name = "fieldExamen";
            // 
            // fieldExamenes
            // 
            this.fieldExamenes.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldExamenes.AreaIndex = 8;
            this.fieldExamenes.Caption = "Examenes";
            this.fieldExamenes.FieldName = "Examenes";
            this.fieldExamenes.Name = "fieldExamenes";
            // 
            // fieldNumeroOrdenes
            // 
            this.fieldNumeroOrdenes.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldNumeroOrdenes.AreaIndex = 9;
            this.fieldNumeroOrdenes.Caption = "Numero de ordenes";
            this.fieldNumeroOrdenes.FieldName = "NumeroOrdenes";
            this.fieldNumeroOrdenes.Name = "fieldNumeroOrdenes";
            // 
            // fieldEmpresa
            // 
            this.fieldEmpresa.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldEmpresa.AreaIndex = 10;
            this.fieldEmpresa.Caption = "Empresa";
            this.fieldEmpresa.FieldName = "Empresa";
            this.fieldEmpresa.Name = "fieldEmpresa";
            // 
            // SalesCommissionReportForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 646);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("SalesCommissionForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "SalesCommissionForm";
            this.Text = "Comisiones por venta";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        private DevExpress.Data.Linq.LinqServerModeSource linqServerModeSource1;
        private PivotGridField fieldPeriodo;
        private PivotGridField fieldSucursal;
        private PivotGridField fieldFecha;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private PivotGridField fieldFecha2;
        private DateRangeSelector rangeDateControl;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private PivotGridField fieldMetodo;
        private PivotGridField fieldLaboratorio;
        private DevExpress.XtraEditors.SimpleButton btnDashBoard;
        private PivotGridField fieldTipoCliente;
        private PivotGridField fieldCantidad;
        private PivotGridField fieldCantidad1;
        private DevExpress.XtraEditors.SimpleButton btnExportExcel;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox expressCustomLayoutComBox1;
        private DevExpress.XtraEditors.LabelControl layoutLabel;
        private PivotGridField fieldVendedor;
        private PivotGridField fieldPais;
        private PivotGridField fieldExamen;
        private PivotGridField fieldExamenes;
        private PivotGridField fieldNumeroOrdenes;
        private PivotGridField fieldEmpresa;
    }
}
