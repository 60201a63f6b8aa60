namespace App.Billing
{
    partial class CommentButton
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
                this.components?.Dispose();
                this.form?.Dispose();
                this.form = null;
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
            this.components = new System.ComponentModel.Container();
            this.buttonComments = new DevExpress.XtraEditors.SimpleButton();
            this.adornerUiManager = new DevExpress.Utils.VisualEffects.AdornerUIManager(this.components);
            this.badgeNotification = new DevExpress.Utils.VisualEffects.Badge();
            this.guide1 = new DevExpress.Utils.VisualEffects.Guide();
            ((System.ComponentModel.ISupportInitialize)(this.adornerUiManager)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonComments
            // 
            this.buttonComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonComments.ImageOptions.SvgImage = global::LIS.Properties.Resources.comments_svg;
            this.buttonComments.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonComments.Location = new System.Drawing.Point(0, 0);
            this.buttonComments.Name = "buttonComments";
            this.buttonComments.Size = new System.Drawing.Size(89, 23);
            this.buttonComments.TabIndex = 0;
            this.buttonComments.Text = "Comments";
            this.buttonComments.Click += new System.EventHandler(this.OnBtnCommentsClick);
            this.buttonComments.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // adornerUiManager
            // 
            this.adornerUiManager.Elements.Add(this.badgeNotification);
            this.adornerUiManager.Owner = this;
            // 
            // badgeNotification
            // 
            this.badgeNotification.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.badgeNotification.Properties.Image = global::LIS.Properties.Resources.new_exclamation_icon;
            this.badgeNotification.Properties.Location = System.Drawing.ContentAlignment.MiddleRight;
            this.badgeNotification.Properties.PaintStyle = new System.Nullable<DevExpress.Utils.VisualEffects.BadgePaintStyle>(DevExpress.Utils.VisualEffects.BadgePaintStyle.Dot);
            this.badgeNotification.Properties.StretchImage = DevExpress.Utils.DefaultBoolean.False;
            this.badgeNotification.Properties.TrimByParent = DevExpress.Utils.DefaultBoolean.False;
            this.badgeNotification.TargetElement = this.buttonComments;
            // 
            // guide1
            // 
            this.guide1.Appearances.Normal.Image = global::LIS.Properties.Resources.new_exclamation_icon;
            this.guide1.Appearances.Normal.Options.UseImage = true;
            // 
            // CommentButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonComments);
            this.Name = "ButtonComments";
            this.Size = new System.Drawing.Size(104, 23);
            ((System.ComponentModel.ISupportInitialize)(this.adornerUiManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The comments button.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonComments;

        /// <summary>
        /// The adorner manager that hosts the badge.
        /// </summary>
        private DevExpress.Utils.VisualEffects.AdornerUIManager adornerUiManager;

        /// <summary>
        /// The notification badge.
        /// </summary>
        private DevExpress.Utils.VisualEffects.Badge badgeNotification;

        /// <summary>
        /// The guide element.
        /// </summary>
        private DevExpress.Utils.VisualEffects.Guide guide1;
    }
}
