/*
 * Lays out the result entry form with DevExpress controls, adding a group of editors and labels
 * and a comment panel to the inherited action panel. The group's button click calls
 * HandleCommentsChanged, and comment panel validation calls ApplyPanelCommentsToResults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        private DevExpress.XtraEditors.LabelControl AgeLabel;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.LabelControl GenderLabel;
        private DevExpress.XtraEditors.LabelControl MobileLabel;
        private DevExpress.XtraEditors.LabelControl PhoneLabel;
        private DevExpress.XtraEditors.ComboBoxEdit c041de73400e4c0a41a2c36dfe0469f38;
        private DevExpress.XtraEditors.TextEdit c2f7053b0fe53da682b308b14577bca46;
        private DevExpress.XtraEditors.SimpleButton c85ff5ea80db01c2c2312eb4ddd96ea30;
        private DevExpress.XtraEditors.TextEdit c877aa48e23450249750e77927389c3a3;
        private DevExpress.XtraEditors.GroupControl ca0867d92139ecfd6510f52514ee7e4a0;
        private DevExpress.XtraEditors.MemoEdit cd4034b00f8e59c17648eef9b6ab0b6a5;
        private FilterHelpIcon cfb0b236daeba820d45b9f12735cc087f;
        /// <summary>
        /// Each SetChildIndex(…, 0) moves its control to the front, so AgeLabel, set last, ends up
        /// topmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultEntryForm));
            this.ca0867d92139ecfd6510f52514ee7e4a0 = new DevExpress.XtraEditors.GroupControl();
            this.GenderLabel = new DevExpress.XtraEditors.LabelControl();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.c041de73400e4c0a41a2c36dfe0469f38 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.c85ff5ea80db01c2c2312eb4ddd96ea30 = new DevExpress.XtraEditors.SimpleButton();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.cd4034b00f8e59c17648eef9b6ab0b6a5 = new DevExpress.XtraEditors.MemoEdit();
            this.c2f7053b0fe53da682b308b14577bca46 = new DevExpress.XtraEditors.TextEdit();
            this.c877aa48e23450249750e77927389c3a3 = new DevExpress.XtraEditors.TextEdit();
            this.cfb0b236daeba820d45b9f12735cc087f = new FilterHelpIcon();
            this.AgeLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).BeginInit();
            this.HeaderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).BeginInit();
            this.ActionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ca0867d92139ecfd6510f52514ee7e4a0)).BeginInit();
            this.ca0867d92139ecfd6510f52514ee7e4a0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c041de73400e4c0a41a2c36dfe0469f38.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cd4034b00f8e59c17648eef9b6ab0b6a5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c2f7053b0fe53da682b308b14577bca46.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c877aa48e23450249750e77927389c3a3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ActionPanel
            // 
            this.ActionPanel.Controls.Add(this.AgeLabel);
            this.ActionPanel.Controls.Add(this.commentPanel);
            this.ActionPanel.Controls.Add(this.cfb0b236daeba820d45b9f12735cc087f);
            this.ActionPanel.Controls.Add(this.ca0867d92139ecfd6510f52514ee7e4a0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.ca0867d92139ecfd6510f52514ee7e4a0, 0);
            this.ActionPanel.Controls.SetChildIndex(this.cfb0b236daeba820d45b9f12735cc087f, 0);
            this.ActionPanel.Controls.SetChildIndex(this.commentPanel, 0);
            this.ActionPanel.Controls.SetChildIndex(this.AgeLabel, 0);
            // 
            // PrintButton
            // 
            this.PrintButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.PrintButton.Appearance.Options.UseFont = true;
            this.PrintButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(213446))));
            // 
            // OrderData
            // 
            this.OrderData.AutoFit = true;
            // 
            // ResultData
            // 
            this.ResultData.AutoFit = true;
            // 
            // MinusOrderButton
            // 
            this.MinusOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.MinusOrderButton.Appearance.Options.UseFont = true;
            this.MinusOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(190827))));
            // 
            // EditOrderButton
            // 
            this.EditOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.EditOrderButton.Appearance.Options.UseFont = true;
            this.EditOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(193570))));
            // 
            // FooterPanel
            // 
            this.FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.FooterPanel.Appearance.Options.UseBackColor = true;
            // 
            // ca0867d92139ecfd6510f52514ee7e4a0
            // 
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.GenderLabel);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.PhoneLabel);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.c041de73400e4c0a41a2c36dfe0469f38);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.c85ff5ea80db01c2c2312eb4ddd96ea30);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.MobileLabel);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.FirstCaption);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.cd4034b00f8e59c17648eef9b6ab0b6a5);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.c2f7053b0fe53da682b308b14577bca46);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Controls.Add(this.c877aa48e23450249750e77927389c3a3);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Location = new System.Drawing.Point(0, 32);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Name = ResourceStrings.GetString2(215929);
            this.ca0867d92139ecfd6510f52514ee7e4a0.Size = new System.Drawing.Size(591, 122);
            this.ca0867d92139ecfd6510f52514ee7e4a0.TabIndex = 74;
            this.ca0867d92139ecfd6510f52514ee7e4a0.Text = ResourceStrings.GetString2(215970);
            // 
            // GenderLabel
            // 
            this.GenderLabel.Location = new System.Drawing.Point(12, 76);
            this.GenderLabel.Name = ResourceStrings.GetString2(187967);
            this.GenderLabel.Size = new System.Drawing.Size(26, 13);
            this.GenderLabel.TabIndex = 8;
            this.GenderLabel.Text = ResourceStrings.GetString2(103802);
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Location = new System.Drawing.Point(12, 51);
            this.PhoneLabel.Name = ResourceStrings.GetString2(161377);
            this.PhoneLabel.Size = new System.Drawing.Size(27, 13);
            this.PhoneLabel.TabIndex = 7;
            this.PhoneLabel.Text = ResourceStrings.GetString2(116329);
            // 
            // c041de73400e4c0a41a2c36dfe0469f38
            // 
            this.c041de73400e4c0a41a2c36dfe0469f38.Location = new System.Drawing.Point(61, 48);
            this.c041de73400e4c0a41a2c36dfe0469f38.Name = ResourceStrings.GetString2(216005);
            this.c041de73400e4c0a41a2c36dfe0469f38.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.c041de73400e4c0a41a2c36dfe0469f38.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.c041de73400e4c0a41a2c36dfe0469f38.Size = new System.Drawing.Size(329, 20);
            this.c041de73400e4c0a41a2c36dfe0469f38.TabIndex = 6;
            // 
            // c85ff5ea80db01c2c2312eb4ddd96ea30
            // 
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.Location = new System.Drawing.Point(490, 20);
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.Name = ResourceStrings.GetString2(216034);
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.Size = new System.Drawing.Size(96, 23);
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.TabIndex = 5;
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.Text = ResourceStrings.GetString2(216065);
            this.c85ff5ea80db01c2c2312eb4ddd96ea30.Click += new System.EventHandler((s, e) => this.HandleCommentsChanged());
            // 
            // MobileLabel
            // 
            this.MobileLabel.Location = new System.Drawing.Point(222, 25);
            this.MobileLabel.Name = ResourceStrings.GetString2(159249);
            this.MobileLabel.Size = new System.Drawing.Size(22, 13);
            this.MobileLabel.TabIndex = 4;
            this.MobileLabel.Text = ResourceStrings.GetString2(218210);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(12, 25);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(38, 13);
            this.FirstCaption.TabIndex = 3;
            this.FirstCaption.Text = ResourceStrings.GetString2(216090);
            // 
            // cd4034b00f8e59c17648eef9b6ab0b6a5
            // 
            this.cd4034b00f8e59c17648eef9b6ab0b6a5.Location = new System.Drawing.Point(61, 74);
            this.cd4034b00f8e59c17648eef9b6ab0b6a5.Name = ResourceStrings.GetString2(218221);
            this.cd4034b00f8e59c17648eef9b6ab0b6a5.Size = new System.Drawing.Size(525, 37);
            this.cd4034b00f8e59c17648eef9b6ab0b6a5.TabIndex = 2;
            // 
            // c2f7053b0fe53da682b308b14577bca46
            // 
            this.c2f7053b0fe53da682b308b14577bca46.Location = new System.Drawing.Point(250, 22);
            this.c2f7053b0fe53da682b308b14577bca46.Name = ResourceStrings.GetString2(218246);
            this.c2f7053b0fe53da682b308b14577bca46.Properties.Mask.EditMask = ResourceStrings.GetString2(218168);
            this.c2f7053b0fe53da682b308b14577bca46.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.c2f7053b0fe53da682b308b14577bca46.Size = new System.Drawing.Size(140, 20);
            this.c2f7053b0fe53da682b308b14577bca46.TabIndex = 1;
            // 
            // c877aa48e23450249750e77927389c3a3
            // 
            this.c877aa48e23450249750e77927389c3a3.Location = new System.Drawing.Point(61, 22);
            this.c877aa48e23450249750e77927389c3a3.Name = ResourceStrings.GetString2(216105);
            this.c877aa48e23450249750e77927389c3a3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.c877aa48e23450249750e77927389c3a3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.c877aa48e23450249750e77927389c3a3.Size = new System.Drawing.Size(140, 20);
            this.c877aa48e23450249750e77927389c3a3.TabIndex = 0;
            // 
            // cfb0b236daeba820d45b9f12735cc087f
            // 
            this.cfb0b236daeba820d45b9f12735cc087f.Location = new System.Drawing.Point(597, 40);
            this.cfb0b236daeba820d45b9f12735cc087f.Name = ResourceStrings.GetString2(216134);
            this.cfb0b236daeba820d45b9f12735cc087f.Size = new System.Drawing.Size(20, 17);
            this.cfb0b236daeba820d45b9f12735cc087f.TabIndex = 13;
            // 
            // AgeLabel
            // 
            this.AgeLabel.Appearance.FontSizeDelta = 1;
            this.AgeLabel.Appearance.Options.UseFont = true;
            this.AgeLabel.Location = new System.Drawing.Point(631, 12);
            this.AgeLabel.Name = ResourceStrings.GetString2(193332);
            this.AgeLabel.Size = new System.Drawing.Size(53, 14);
            this.AgeLabel.TabIndex = 76;
            this.AgeLabel.Text = ResourceStrings.GetString2(13781);
            // 
            // commentPanel
            // 
            this.commentPanel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(202076), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.commentPanel.Appearance.Options.UseFont = true;
            this.commentPanel.CommentsText = "";
            this.commentPanel.Enabled = false;
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(631, 32);
            this.commentPanel.Name = ResourceStrings.GetString2(214954);
            this.commentPanel.PlaneText = ResourceStrings.GetString2(105620);
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(647, 122);
            this.commentPanel.TabIndex = 75;
            this.commentPanel.Validated += new System.EventHandler(this.ApplyPanelCommentsToResults);
            // 
            // ResultEntryForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1278, 726);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(218271))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(218342);
            this.Text = ResourceStrings.GetString2(217920);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).EndInit();
            this.HeaderPanel2.ResumeLayout(false);
            this.HeaderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).EndInit();
            this.ActionPanel.ResumeLayout(false);
            this.ActionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ca0867d92139ecfd6510f52514ee7e4a0)).EndInit();
            this.ca0867d92139ecfd6510f52514ee7e4a0.ResumeLayout(false);
            this.ca0867d92139ecfd6510f52514ee7e4a0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c041de73400e4c0a41a2c36dfe0469f38.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cd4034b00f8e59c17648eef9b6ab0b6a5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c2f7053b0fe53da682b308b14577bca46.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c877aa48e23450249750e77927389c3a3.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private bool ValidateLoadResults(Task<IEnumerable<int>> material)
        {
            // Result is read only after RanToCompletion, so an unfinished task does not block and
            // a faulted or canceled one does not throw. Both return false.
            if (material.Status == TaskStatus.RanToCompletion)
                return TryBuildResults(material.Result.ToList());
            return false;
        }
    }
}
