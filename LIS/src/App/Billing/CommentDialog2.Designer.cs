namespace App.Billing
{
    partial class CommentDialog2
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentDialog2));
            this.expressCommentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.simpleButton_Accept = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(465, 4);
            // 
            // expressCommentPanel
            // 
            this.expressCommentPanel.CommentsText = "";
            this.expressCommentPanel.FormattedText = "";
            this.expressCommentPanel.IgnoredOnSearch = false;
            this.expressCommentPanel.Location = new System.Drawing.Point(0, 12);
            this.expressCommentPanel.Name = "expressCommentPanel";
            this.expressCommentPanel.PlaneText = "";
            this.expressCommentPanel.ShowCommentButton = true;
            this.expressCommentPanel.Size = new System.Drawing.Size(464, 177);
            this.expressCommentPanel.TabIndex = 1;
            // 
            // simpleButton_Accept
            // 
            this.simpleButton_Accept.Text = "&Aceptar";
            this.simpleButton_Accept.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.simpleButton_Accept.Location = new System.Drawing.Point(278, 195);
            this.simpleButton_Accept.Name = "simpleButton_Accept";
            this.simpleButton_Accept.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Accept.TabIndex = 2;
            this.simpleButton_Cancel.Text = "&Cancelar";
            this.simpleButton_Cancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.simpleButton_Cancel.Location = new System.Drawing.Point(359, 195);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Cancel.TabIndex = 3;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Location = new System.Drawing.Point(403, 90);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(0, 13);
            this.labelControlMessage.TabIndex = 4;
            // 
            // CommentDialog2
            // 
            this.AcceptButton = this.simpleButton_Accept;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 234);
            this.Controls.Add(this.labelControlMessage);
            this.Controls.Add(this.simpleButton_Cancel);
            this.Controls.Add(this.simpleButton_Accept);
            this.Controls.Add(this.expressCommentPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ExpressCommentMedicationForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(499, 296);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(499, 296);
            this.Name = "ExpressCommentMedicationForm";
            this.Resizable = false;
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Nuevo Reporte";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.expressCommentPanel, 0);
            this.Controls.SetChildIndex(this.simpleButton_Accept, 0);
            this.Controls.SetChildIndex(this.simpleButton_Cancel, 0);
            this.Controls.SetChildIndex(this.labelControlMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private LIS.Express.Controls.ExpressCommentPanel expressCommentPanel;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Accept;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Cancel;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
    }
}
