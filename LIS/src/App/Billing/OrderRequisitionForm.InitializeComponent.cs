/*
 * Builds nested docked panels holding two grids, labels and buttons, wiring button clicks, with
 * layout suspended until all properties are set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderRequisitionForm));
            this.orderGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.requisitionGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridEditor = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.summaryPanel = new DevExpress.XtraEditors.PanelControl();
            this.actionPanel = new DevExpress.XtraEditors.PanelControl();
            this.showNotAssociatedButton = new DevExpress.XtraEditors.SimpleButton();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.noResultsLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.orderGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.statusPanel = new DevExpress.XtraEditors.PanelControl();
            this.associateButton = new DevExpress.XtraEditors.SimpleButton();
            this.showAssociatedButton = new DevExpress.XtraEditors.SimpleButton();
            this.countLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderGridPanel)).BeginInit();
            this.orderGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requisitionGridPanel)).BeginInit();
            this.requisitionGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultPanel)).BeginInit();
            this.resultPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
            this.actionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1223, 4);
            // 
            // orderGridPanel
            // 
            this.orderGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.orderGridPanel.Controls.Add(this.requisitionGridPanel);
            this.orderGridPanel.Controls.Add(this.buttonPanel);
            this.orderGridPanel.Controls.Add(this.headerPanel);
            this.orderGridPanel.Controls.Add(this.filterPanel);
            this.orderGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGridPanel.Location = new System.Drawing.Point(0, 4);
            this.orderGridPanel.Name = "orderGridPanel";
            this.orderGridPanel.Size = new System.Drawing.Size(1223, 612);
            this.orderGridPanel.TabIndex = 2;
            // 
            // requisitionGridPanel
            // 
            this.requisitionGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.requisitionGridPanel.Controls.Add(this.resultPanel);
            this.requisitionGridPanel.Controls.Add(this.summaryPanel);
            this.requisitionGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requisitionGridPanel.Location = new System.Drawing.Point(0, 292);
            this.requisitionGridPanel.Margin = new System.Windows.Forms.Padding(0);
            this.requisitionGridPanel.Name = "requisitionGridPanel";
            this.requisitionGridPanel.Size = new System.Drawing.Size(1223, 320);
            this.requisitionGridPanel.TabIndex = 1;
            // 
            // resultPanel
            // 
            this.resultPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.resultPanel.Controls.Add(this.gridEditor);
            this.resultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultPanel.Location = new System.Drawing.Point(0, 0);
            this.resultPanel.Name = "resultPanel";
            this.resultPanel.Size = new System.Drawing.Size(1223, 286);
            this.resultPanel.TabIndex = 0;
            // 
            // gridEditor
            // 
            this.gridEditor.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Other;
            this.gridEditor.DataSource = null;
            this.gridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditor.Location = new System.Drawing.Point(0, 0);
            this.gridEditor.Name = "gridEditor";
            this.gridEditor.ReadOnly = false;
            this.gridEditor.ShowRadioButtonFilters = true;
            this.gridEditor.Size = new System.Drawing.Size(1223, 286);
            this.gridEditor.TabIndex = 0;
            // 
            // summaryPanel
            // 
            this.summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.summaryPanel.Controls.Add(this.actionPanel);
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.summaryPanel.Location = new System.Drawing.Point(0, 286);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(1223, 34);
            this.summaryPanel.TabIndex = 0;
            // 
            // actionPanel
            // 
            this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.actionPanel.Controls.Add(this.showNotAssociatedButton);
            this.actionPanel.Controls.Add(this.actionButton);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.actionPanel.Location = new System.Drawing.Point(817, 0);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(406, 34);
            this.actionPanel.TabIndex = 31;
            // 
            // showNotAssociatedButton
            // 
            this.showNotAssociatedButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.showNotAssociatedButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.showNotAssociatedButton.Location = new System.Drawing.Point(179, 6);
            this.showNotAssociatedButton.Name = "showNotAssociatedButton";
            this.showNotAssociatedButton.Size = new System.Drawing.Size(110, 23);
            this.showNotAssociatedButton.TabIndex = 5;
            this.showNotAssociatedButton.Text = "Confirmar";
            // 
            // actionButton
            // 
            this.actionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.actionButton.ImageOptions.Image = global::LIS.Properties.Resources.Cancel2;
            this.actionButton.Location = new System.Drawing.Point(295, 6);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(110, 23);
            this.actionButton.TabIndex = 4;
            this.actionButton.Text = "Cancelar";
            this.actionButton.Click += new System.EventHandler(this.HandleLoad);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.noResultsLabel);
            this.buttonPanel.Controls.Add(this.headerLabel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 264);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(1223, 28);
            this.buttonPanel.TabIndex = 1;
            // 
            // noResultsLabel
            // 
            this.noResultsLabel.Appearance.FontSizeDelta = 1;
            this.noResultsLabel.Appearance.Options.UseFont = true;
            this.noResultsLabel.Location = new System.Drawing.Point(40, 8);
            this.noResultsLabel.Name = "noResultsLabel";
            this.noResultsLabel.Size = new System.Drawing.Size(386, 14);
            this.noResultsLabel.TabIndex = 30;
            this.noResultsLabel.Text = "Utilize las banderas de configuración para definir los campos que serán requeridos" +
    ";";
            // 
            // headerLabel
            // 
            this.headerLabel.Appearance.FontSizeDelta = 1;
            this.headerLabel.Appearance.Options.UseFont = true;
            this.headerLabel.Location = new System.Drawing.Point(4, 8);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(30, 14);
            this.headerLabel.TabIndex = 29;
            this.headerLabel.Text = "Nota:";
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.footerPanel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 28);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1223, 236);
            this.headerPanel.TabIndex = 1;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.orderGrid);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(0, 0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(1223, 236);
            this.footerPanel.TabIndex = 1;
            // 
            // orderGrid
            // 
            this.orderGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Other;
            this.orderGrid.DataSource = null;
            this.orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGrid.Location = new System.Drawing.Point(0, 0);
            this.orderGrid.Name = "orderGrid";
            this.orderGrid.ReadOnly = false;
            this.orderGrid.ShowRadioButtonFilters = true;
            this.orderGrid.Size = new System.Drawing.Size(1223, 236);
            this.orderGrid.TabIndex = 0;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.statusPanel);
            this.filterPanel.Controls.Add(this.countLabel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(1223, 28);
            this.filterPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusPanel.Controls.Add(this.associateButton);
            this.statusPanel.Controls.Add(this.showAssociatedButton);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.statusPanel.Location = new System.Drawing.Point(817, 0);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(406, 28);
            this.statusPanel.TabIndex = 30;
            // 
            // associateButton
            // 
            this.associateButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.associateButton.Location = new System.Drawing.Point(117, 2);
            this.associateButton.Name = "associateButton";
            this.associateButton.Size = new System.Drawing.Size(141, 23);
            this.associateButton.TabIndex = 6;
            this.associateButton.Text = "Quitar asignación";
            this.associateButton.Click += new System.EventHandler(this.OnAddOrdersClick);
            // 
            // showAssociatedButton
            // 
            this.showAssociatedButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.showAssociatedButton.Location = new System.Drawing.Point(264, 2);
            this.showAssociatedButton.Name = "showAssociatedButton";
            this.showAssociatedButton.Size = new System.Drawing.Size(141, 23);
            this.showAssociatedButton.TabIndex = 5;
            this.showAssociatedButton.Text = "Limpiar seleccion";
            this.showAssociatedButton.Click += new System.EventHandler(this.OnAddClientOrdersClick);
            // 
            // countLabel
            // 
            this.countLabel.Appearance.FontSizeDelta = 1;
            this.countLabel.Appearance.Options.UseFont = true;
            this.countLabel.Location = new System.Drawing.Point(3, 7);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(36, 14);
            this.countLabel.TabIndex = 29;
            this.countLabel.Text = "Filtros:";
            // 
            // OrderRequisitionForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 616);
            this.Controls.Add(this.orderGridPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("cc531ca7daedbff55cc85d2b489778586.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "OrderRequisitionForm";
            this.Text = "Asignar etiquetas";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.orderGridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderGridPanel)).EndInit();
            this.orderGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.requisitionGridPanel)).EndInit();
            this.requisitionGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultPanel)).EndInit();
            this.resultPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
            this.actionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
