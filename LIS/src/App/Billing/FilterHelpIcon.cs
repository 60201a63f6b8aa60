/*
 * Shows a small help image that displays a tooltip on mouse hover. Its text comes from one of two
 * write-only properties, and both feed one shared HoverTooltip instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal class FilterHelpIcon : UserControl
    {
        private readonly HoverTooltip _ToolTipHelp = new HoverTooltip();

        public FilterHelpIcon()
        {
            // Must run before the image assignment below, because it creates the PictureBox that
            // receives the image.
            InitializeComponent();

            ToolTipHelpImage.Image = LIS.Properties.Resources.ToolTipHelp_img16;
        }

        public string FilterField
        {
            set 
            {
                // Inserts the value into the resource format string. This and TooltipText write
                // the same entry, so whichever is set last is shown.
                _ToolTipHelp.SetTooltip(ToolTipHelpImage,
                                  string.Format(LIS.Properties.Resources.FilterFieldMessage, value));
            }
        }

        public string TooltipText
        {
            set
            {
                _ToolTipHelp.SetTooltip(ToolTipHelpImage, value);
            }
        }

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

        private void InitializeComponent()
        {
            this.ToolTipHelpImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ToolTipHelpImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolTipHelpImage
            // 
            this.ToolTipHelpImage.Location = new System.Drawing.Point(0, 3);
            this.ToolTipHelpImage.Name = "ToolTipHelpImage";
            this.ToolTipHelpImage.Size = new System.Drawing.Size(17, 19);
            this.ToolTipHelpImage.TabIndex = 0;
            this.ToolTipHelpImage.TabStop = false;
            // 
            // ToolTipHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ToolTipHelpImage);
            this.Name = "ToolTipHelp";
            this.Size = new System.Drawing.Size(20, 26);
            ((System.ComponentModel.ISupportInitialize)(this.ToolTipHelpImage)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox ToolTipHelpImage;
    }
}
