namespace App.Billing
{
    partial class ResultReleaseForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultReleaseForm));
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.BottomPanel).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.AutoRefreshCheck.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((ScannerForm)this).HeaderPanel).BeginInit();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.Location = new System.Drawing.Point(0, 589);
            // 
            // SearchButton
            // 
            this.SearchButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.SearchButton.Appearance.Options.UseFont = true;
            this.SearchButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("LISExpressAccept.Image")));
            this.OrderList.IsInitialized = true;
            this.ErrorProvider.IsInitialized = true;
            this.ErrorProvider.Size = new System.Drawing.Size(1272, 277);
            ((ScannerForm)this).HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ((ScannerForm)this).HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // Appearance Settings
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // ResultReleaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1278, 621);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ResultRR_BaseExpress.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "ResultRR_BaseExpress";
            this.Text = "Review / Release";
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.BottomPanel).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.AutoRefreshCheck.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)((ScannerForm)this).HeaderPanel).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
