namespace LIS.Express.Controls
{
    partial class ExpressControlBase
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // ExpressControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = App.Billing.ResourceStrings.GetString2(366185);
            this.Size = new System.Drawing.Size(268, 160);
            this.ResumeLayout(false);
        }
    }
}
