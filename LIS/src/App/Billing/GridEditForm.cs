using System;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Base of the search screens that list rows in one ExpressGridEditEntity grid above a Search
    /// and a Reset button (billing order actions, toxicology order filters). Configure binds the
    /// grid to a row type; GridFilter applies the screen's filters on Search.
    /// </summary>
    internal class GridEditForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        internal ExpressGridEditEntity gridEditor;
        protected PanelControl buttonPanel;
        protected PanelControl criteriaPanel;
        protected SimpleButton searchButton;
        protected SimpleButton resetButton;

        public event ActionCompletedHandler SearchRequested;

        public event ActionCompletedHandler ResetRequested;

        public GridEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the grid to rows of TDto, configured by the given view configurator, and returns
        /// the filter that feeds it.
        /// </summary>
        protected IDtoProvider<TDto> Configure<TDto>(Action<IGridView<TDto>> configure) where TDto : LISDTO
        {
            GridFilter<TDto> filter = new GridFilter<TDto>(this, searchButton, resetButton).AddQueryConfigurator(configure);
            filter.Reset();
            return filter;
        }

        private void search_Click(object sender, EventArgs e)
        {
            SearchRequested?.Invoke(this, EventArgs.Empty);
        }

        private void reset_Click(object sender, EventArgs e)
        {
            ResetRequested?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridEditor = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.criteriaPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.criteriaPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // gridEditor
            // 
            this.gridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditor.Name = "gridEditor";
            this.gridEditor.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.searchButton);
            this.buttonPanel.Controls.Add(this.resetButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(800, 36);
            this.buttonPanel.TabIndex = 1;
            // 
            // criteriaPanel: the screens' filter editors go here, in ScannerForm's HeaderPanel
            // above the grid
            // 
            this.HeaderPanel.Controls.Add(this.criteriaPanel);
            this.criteriaPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.criteriaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.criteriaPanel.Name = "criteriaPanel";
            this.criteriaPanel.TabIndex = 0;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(12, 6);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "Search";
            this.searchButton.Click += new System.EventHandler(this.search_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(93, 6);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 1;
            this.resetButton.Text = "Reset";
            this.resetButton.Click += new System.EventHandler(this.reset_Click);
            // 
            // GridEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.gridEditor);
            this.Controls.Add(this.buttonPanel);
            this.Name = "GridEditForm";
            ((System.ComponentModel.ISupportInitialize)(this.criteriaPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
