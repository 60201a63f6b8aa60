using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// A window that lists rows of T in a read-only grid, with Refresh and Close buttons and room
    /// for one action button. LoadRowsAsync reads the rows; the grid is filled on Load and on
    /// Refresh.
    /// </summary>
    internal abstract class ListViewForm<T> : ScannerForm where T : class
    {
        protected DevExpress.XtraGrid.GridControl rowsGrid;
        protected DevExpress.XtraGrid.Views.Grid.GridView rowsView;
        protected DevExpress.XtraEditors.SimpleButton actionButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        protected ListViewForm(string title)
        {
            InitializeComponent();
            Text = title;
            Load += async (sender, e) => await ReloadAsync();
        }

        protected abstract Task<List<T>> LoadRowsAsync();

        protected async Task ReloadAsync()
        {
            rowsGrid.DataSource = await LoadRowsAsync();
        }

        /// <summary>The row under the grid's focus, or null.</summary>
        protected T FocusedRow => rowsView.GetFocusedRow() as T;

        protected void AddColumn(string field, string caption, string numericFormat = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn column = rowsView.Columns.AddVisible(field, caption);
            if (numericFormat != null)
            {
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                column.DisplayFormat.FormatString = numericFormat;
            }
        }

        private async void refresh_Click(object sender, EventArgs e)
        {
            await ReloadAsync();
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.rowsGrid = new DevExpress.XtraGrid.GridControl();
            this.rowsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rowsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowsView)).BeginInit();
            this.SuspendLayout();
            // 
            // rowsGrid
            // 
            this.rowsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rowsGrid.Location = new System.Drawing.Point(12, 12);
            this.rowsGrid.MainView = this.rowsView;
            this.rowsGrid.Name = "rowsGrid";
            this.rowsGrid.Size = new System.Drawing.Size(776, 390);
            this.rowsGrid.TabIndex = 0;
            this.rowsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.rowsView});
            // 
            // rowsView
            // 
            this.rowsView.GridControl = this.rowsGrid;
            this.rowsView.Name = "rowsView";
            this.rowsView.OptionsBehavior.Editable = false;
            // 
            // actionButton
            // 
            this.actionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.actionButton.Location = new System.Drawing.Point(12, 414);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(75, 23);
            this.actionButton.TabIndex = 1;
            this.actionButton.Visible = false;
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.refreshButton.Location = new System.Drawing.Point(632, 414);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 2;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refresh_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(713, 414);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.close_Click);
            // 
            // ListViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(800, 449);
            this.Controls.Add(this.rowsGrid);
            this.Controls.Add(this.actionButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.closeButton);
            this.Name = "ListViewForm";
            ((System.ComponentModel.ISupportInitialize)(this.rowsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowsView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
