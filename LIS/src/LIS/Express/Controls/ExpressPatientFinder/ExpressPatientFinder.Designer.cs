namespace LIS.Express.Controls.ExpressPatientFinder {
    using DevExpress.XtraEditors;
    
    
    partial class ExpressPatientFinder {
        
        private System.ComponentModel.IContainer components = null;
        private SimpleButton searchButton;
        private LIS.Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory expressBackWithHistory;

        private void InitializeComponent() {
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.expressBackWithHistory = new LIS.Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory();
            this.SuspendLayout();
            this.searchButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.searchButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.searchButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.searchButton.Location = new System.Drawing.Point(85, 0);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(23, 26);
            this.searchButton.TabIndex = 5;
            this.expressBackWithHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressBackWithHistory.Enabled = false;
            this.expressBackWithHistory.Location = new System.Drawing.Point(0, 0);
            this.expressBackWithHistory.Name = "expressBackWithHistory";
            this.expressBackWithHistory.Size = new System.Drawing.Size(108, 26);
            this.expressBackWithHistory.TabIndex = 6;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.expressBackWithHistory);
            this.Name = "ExpressPatientFinder";
            this.Size = new System.Drawing.Size(108, 26);
            this.ResumeLayout(false);
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
