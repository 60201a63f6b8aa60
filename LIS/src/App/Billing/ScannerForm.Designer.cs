namespace App.Billing
{
  partial class ScannerForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    protected System.Windows.Forms.ErrorProvider RequiredErrorProvider;
    protected System.Windows.Forms.ErrorProvider RecommendedErrorProvider;
    public DevExpress.Utils.ToolTipController ToolTips;
    public DevExpress.XtraEditors.PanelControl HeaderPanel;
    public DevExpress.XtraEditors.PanelControl ContentPanel;
    public DevExpress.XtraEditors.PanelControl FooterPanel;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerForm));
      this.RequiredErrorProvider = new System.Windows.Forms.ErrorProvider();
      this.RecommendedErrorProvider = new System.Windows.Forms.ErrorProvider();
      this.ToolTips = new DevExpress.Utils.ToolTipController();
      this.HeaderPanel = new DevExpress.XtraEditors.PanelControl();
      this.ContentPanel = new DevExpress.XtraEditors.PanelControl();
      this.FooterPanel = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
      this.SuspendLayout();
      // 
      // RequiredErrorProvider
      // 
      this.RequiredErrorProvider.ContainerControl = this;
      this.RequiredErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
      // 
      // RecommendedErrorProvider
      // 
      this.RecommendedErrorProvider.ContainerControl = this;
      this.RecommendedErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("c40ecd5996d315356b326fe36c09014d5.Icon")));
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.HeaderPanel.Appearance.Options.UseBackColor = true;
      this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
      this.HeaderPanel.Margin = new System.Windows.Forms.Padding(5);
      this.HeaderPanel.Name = "panelControl1";
      this.HeaderPanel.Size = new System.Drawing.Size(272, 4);
      this.HeaderPanel.TabIndex = 0;
      // 
      // ScannerForm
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
      this.CaptionX = 20;
      this.CaptionY = 7;
      this.ClientSize = new System.Drawing.Size(272, 223);
      // 
      // ContentPanel and FooterPanel: the body and the 4 px strip under it that the forms' designers fill and colour
      // 
      this.ContentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.FooterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.FooterPanel.Size = new System.Drawing.Size(272, 4);
      this.Controls.Add(this.ContentPanel);
      this.Controls.Add(this.FooterPanel);
      this.Controls.Add(this.HeaderPanel);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.InactiveGlowColor = System.Drawing.Color.Black;
      this.Margin = new System.Windows.Forms.Padding(5);
      this.Name = "ClassicExpressForm";
      this.ShowIcon = false;
      this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ClassicExpressForm";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Form_HelpButtonClicked);
      this.Shown += new System.EventHandler(this.Form_Shown);
      this.TextChanged += new System.EventHandler(this.Form_TextChanged);
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    bool IScheduler.IsRunning()
    {
      return this.Focus();
    }

    void IScheduler.Pause()
    {
      this.BringToFront();
    }
  }
}
