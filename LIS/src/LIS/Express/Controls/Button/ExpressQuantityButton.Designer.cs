using App.Billing;

namespace LIS.Express.Controls.Button;

partial class ExpressQuantityButton
{
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton simpleButton;
    private DevExpress.Utils.VisualEffects.AdornerUIManager adornerUIManager1;
    private DevExpress.Utils.VisualEffects.Badge badge;
    private DevExpress.Utils.ToolTipController toolTipController;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        simpleButton = new DevExpress.XtraEditors.SimpleButton();
        adornerUIManager1 = new DevExpress.Utils.VisualEffects.AdornerUIManager(components);
        badge = new DevExpress.Utils.VisualEffects.Badge();
        toolTipController = new DevExpress.Utils.ToolTipController(components);
        ((System.ComponentModel.ISupportInitialize)adornerUIManager1).BeginInit();
        SuspendLayout();
        // 
        // simpleButton
        // 
        simpleButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                              | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        simpleButton.Location = new System.Drawing.Point(0, 2);
        simpleButton.Name = ResourceStrings.GetString2(372044);
        simpleButton.Size = new System.Drawing.Size(89, 23);
        simpleButton.TabIndex = 0;
        simpleButton.Text = ResourceStrings.GetString2(372059);
        simpleButton.Click += ExpressClickButton_Click;
        simpleButton.MouseHover += ExpressClickButton_MouseHover;
        // 
        // adornerUIManager1
        // 
        adornerUIManager1.Elements.Add(badge);
        adornerUIManager1.Owner = this;
        // 
        // badge
        // 
        badge.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
        badge.Properties.Image = LIS.Properties.Resources.new_exclamation_icon;
        badge.Properties.Location = System.Drawing.ContentAlignment.MiddleRight;
        badge.Properties.StretchImage = DevExpress.Utils.DefaultBoolean.True;
        badge.Properties.TrimByParent = DevExpress.Utils.DefaultBoolean.False;
        badge.TargetElement = simpleButton;
        // 
        // toolTipController
        // 
        toolTipController.InitialDelay = 1000;
        // 
        // ExpressQuantityButton
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(simpleButton);
        Name = ResourceStrings.GetString2(372082);
        Size = new System.Drawing.Size(104, 28);
        ((System.ComponentModel.ISupportInitialize)adornerUIManager1).EndInit();
        ResumeLayout(false);
    }
}
