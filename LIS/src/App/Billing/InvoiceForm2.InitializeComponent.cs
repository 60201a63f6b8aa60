using System;
using System.Drawing;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    // InvoiceForm2 had no designer piece: its layout is InvoiceForm3's (the same screen, BuildLayout in
    // InvoiceForm3.BuildLayout.cs), over InvoiceForm2's own controls: the reload/hide buttons of the top bar, the invoice and
    // charge grids, the summary labels and the loading indicator.
    internal partial class InvoiceForm2 : ScannerForm
    {
        private void InitializeComponent()
        {
            // Components registered in this container are disposed with the form.
            components = new System.ComponentModel.Container();
            // Resources are read from the form's own resource file. The second button's image is
            // loaded from it by key, so renaming that key breaks loading at run time.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceForm2));
            reloadButton = new DevExpress.XtraEditors.SimpleButton();
            chargeEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            hideButton = new DevExpress.XtraEditors.SimpleButton();
            invoiceEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            footerPanel = new DevExpress.XtraEditors.PanelControl();
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            loadingLabel = new DevExpress.XtraEditors.LabelControl();
            summaryPanel = new DevExpress.XtraEditors.PanelControl();
            messageLabel = new DevExpress.XtraEditors.LabelControl();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            actionPanel = new DevExpress.XtraEditors.PanelControl();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            invoicesPanel = new DevExpress.XtraEditors.PanelControl();
            chargesPanel = new DevExpress.XtraEditors.PanelControl();
            filterPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).BeginInit();
            summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).BeginInit();
            actionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)invoicesPanel).BeginInit();
            invoicesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chargesPanel).BeginInit();
            chargesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
            filterPanel.SuspendLayout();
            // Layout stays suspended until ResumeLayout(false) at the end of this method, so the
            // many Dock, Size and Location settings below cause no intermediate layout passes.
            // Every SuspendLayout here has a matching ResumeLayout, and every BeginInit has a
            // matching EndInit. Removing one side leaves that control frozen or half initialised.
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            // Without UseBackColor the gray assigned above is ignored and the skin colour shows
            // instead.
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(1305, 4);
            // 
            // reloadButton
            // 
            reloadButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // All buttons and labels on this screen take their font family from the session's
            // default font name, so changing that setting restyles them together.
            reloadButton.Appearance.Font = new Font("Tahoma", 9.25f);
            // Needed for the font above to override the skin font.
            reloadButton.Appearance.Options.UseFont = true;
            reloadButton.Enabled = false;
            reloadButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            reloadButton.Location = new Point(1168, 7);
            reloadButton.Name = "btnSaveStatus";
            reloadButton.Size = new Size(134, 23);
            reloadButton.TabIndex = 4;
            reloadButton.Text = "Save Status";
            reloadButton.Click += new EventHandler(CreateInvoicesButton_Click);
            // 
            // chargeEditEntity
            // 
            chargeEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // The grid starts with no data and shows nothing until a source is bound at run time.
            chargeEditEntity.DataSource = null;
            chargeEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeEditEntity.Location = new Point(0, 0);
            chargeEditEntity.Name = "expGridSearch";
            // Rows cannot be edited through this grid.
            chargeEditEntity.ReadOnly = true;
            chargeEditEntity.ShowBottomBorder = true;
            // Radio-button filters appear above the rows, which is part of why this grid's docked
            // area is 290 pixels high.
            chargeEditEntity.ShowRadioButtonFilters = true;
            chargeEditEntity.Size = new Size(1305, 290);
            chargeEditEntity.TabIndex = 0;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(reloadButton);
            toolbarPanel.Controls.Add(hideButton);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarPanel.Location = new Point(0, 0);
            toolbarPanel.Name = "pnlHeader";
            toolbarPanel.Size = new Size(1305, 38);
            toolbarPanel.TabIndex = 4;
            // 
            // hideButton
            // 
            hideButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // Same font and size as the other button, so both buttons render with matching height
            // and text.
            hideButton.Appearance.Font = new Font("Tahoma", 9.25f);
            hideButton.Appearance.Options.UseFont = true;
            hideButton.ImageOptions.Image = (Image)resources.GetObject("btnDisregard.ImageOptions.Image");
            hideButton.Location = new Point(1028, 7);
            hideButton.Name = "btnDisregard";
            hideButton.Size = new Size(134, 23);
            hideButton.TabIndex = 2;
            hideButton.Text = "Disregard";
            hideButton.Click += (sender, e) => RefreshCharges(false, false);
            // 
            // invoiceEditEntity
            // 
            invoiceEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // This grid also starts unbound and shows no rows until data is assigned.
            invoiceEditEntity.DataSource = null;
            invoiceEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            invoiceEditEntity.Location = new Point(0, 0);
            invoiceEditEntity.Name = "expGridFilterLookup";
            // This grid is display-only.
            invoiceEditEntity.ReadOnly = true;
            invoiceEditEntity.ShowBottomBorder = true;
            // Filter radio buttons are shown here too.
            invoiceEditEntity.ShowRadioButtonFilters = true;
            invoiceEditEntity.Size = new Size(1305, 247);
            invoiceEditEntity.TabIndex = 0;
            // 
            // footerPanel
            // 
            footerPanel.Appearance.BackColor = Color.White;
            // The three right-docked children are added summary, grid, button, so they dock from
            // the right edge in reverse. actionPanel takes 1226–1305 (79 wide), gridPanel
            // 1208–1226 (18 wide) and summaryPanel 1114–1208 (94 wide). The progress label and bar
            // keep absolute positions further left, at x = 250 and x = 422.
            footerPanel.Appearance.Options.UseBackColor = true;
            // With no border, the white back colour reads as part of the page, not as a framed
            // box.
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(progressBar);
            footerPanel.Controls.Add(loadingLabel);
            footerPanel.Controls.Add(summaryPanel);
            footerPanel.Controls.Add(gridPanel);
            footerPanel.Controls.Add(actionPanel);
            footerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            footerPanel.Location = new Point(0, 285);
            footerPanel.Name = "pnlFilter";
            footerPanel.Size = new Size(1305, 43);
            footerPanel.TabIndex = 6;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(422, 12);
            progressBar.Name = "pbLoading";
            // The progress bar shows its title in bold at 8.25 pt, matching the loading label
            // beside it. Both start hidden and must be made visible while work runs.
            progressBar.Properties.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            progressBar.Properties.ShowTitle = true;
            progressBar.Size = new Size(515, 16);
            progressBar.TabIndex = 6;
            progressBar.Visible = false;
            // 
            // loadingLabel
            // 
            loadingLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold loading font is ignored.
            loadingLabel.Appearance.Options.UseFont = true;
            loadingLabel.Location = new Point(250, 13);
            loadingLabel.Name = "lblPreLoading";
            loadingLabel.Size = new Size(76, 13);
            loadingLabel.TabIndex = 5;
            loadingLabel.Text = "Loading...";
            loadingLabel.Visible = false;
            // 
            // summaryPanel
            // 
            summaryPanel.AutoSize = true;
            // With AutoSize and GrowAndShrink, this panel's width follows its filled label's text.
            // Editing the caption text shifts where the panels to its left begin.
            summaryPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label, not a frame around it.
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            summaryPanel.Controls.Add(messageLabel);
            summaryPanel.Dock = System.Windows.Forms.DockStyle.Right;
            summaryPanel.Location = new Point(1114, 0);
            summaryPanel.Name = "pnlSearch";
            summaryPanel.Size = new Size(94, 43);
            summaryPanel.TabIndex = 9;
            // 
            // messageLabel
            // 
            messageLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            messageLabel.Appearance.Options.UseFont = true;
            messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            messageLabel.Location = new Point(0, 0);
            messageLabel.Name = "lblSearch";
            messageLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            messageLabel.Size = new Size(94, 19);
            messageLabel.TabIndex = 0;
            messageLabel.Text = "     Search By:  ";
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Dock = System.Windows.Forms.DockStyle.Right;
            gridPanel.Location = new Point(1208, 0);
            gridPanel.Name = "pnlFill";
            gridPanel.Size = new Size(18, 43);
            gridPanel.TabIndex = 8;
            // 
            // actionPanel
            // 
            actionPanel.AutoSize = true;
            // The panel sizes itself to the "Filter By" caption, so the 79-pixel width is only the
            // starting value.
            actionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label.
            actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            actionPanel.Controls.Add(statusLabel);
            actionPanel.Dock = System.Windows.Forms.DockStyle.Right;
            actionPanel.Location = new Point(1226, 0);
            actionPanel.Name = "pnlRight";
            actionPanel.Size = new Size(79, 43);
            actionPanel.TabIndex = 7;
            // 
            // statusLabel
            // 
            statusLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            statusLabel.Appearance.Options.UseFont = true;
            statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusLabel.Location = new Point(0, 0);
            statusLabel.Name = "lblSpLook";
            statusLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            statusLabel.Size = new Size(79, 19);
            statusLabel.TabIndex = 1;
            statusLabel.Text = "     Filter By:  ";
            // 
            // invoicesPanel
            // 
            invoicesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            invoicesPanel.Controls.Add(invoiceEditEntity);
            invoicesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            invoicesPanel.Location = new Point(0, 38);
            invoicesPanel.Name = "pnlClient";
            invoicesPanel.Size = new Size(1305, 247);
            invoicesPanel.TabIndex = 7;
            // 
            // chargesPanel
            // 
            chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            chargesPanel.Controls.Add(chargeEditEntity);
            chargesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            chargesPanel.Location = new Point(0, 328);
            chargesPanel.Name = "pnlControls";
            chargesPanel.Size = new Size(1305, 290);
            chargesPanel.TabIndex = 8;
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            filterPanel.Controls.Add(chargesPanel);
            filterPanel.Controls.Add(footerPanel);
            filterPanel.Controls.Add(invoicesPanel);
            filterPanel.Controls.Add(toolbarPanel);
            filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            filterPanel.Location = new Point(0, 4);
            filterPanel.Name = "pnlPage";
            filterPanel.Size = new Size(1305, 618);
            filterPanel.TabIndex = 8;
            // 
            // InvoiceForm3
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            // DevExpress applies an Appearance property only when its matching Use option is true.
            // These flags make the white back colour, the black fore colour, the font and the text
            // alignment take effect.
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            // Far alignment right-aligns the form's default text, and child appearances inherit it
            // unless they override it.
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // Scaling is relative to a 6 x 13 base font cell. On a machine whose system font
            // measures differently, sizes and positions set here are scaled proportionally. The
            // pixel figures in these comments hold only at that base.
            AutoScaleDimensions = new SizeF(6f, 13f);
            // AutoScaleMode.Font must be set after AutoScaleDimensions is assigned, or the wrong
            // factor is used.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The client area is 1305 x 622. HeaderPanel takes the top 4 pixels and filterPanel
            // fills the remaining 618 from y = 4. Inside filterPanel the docked children are added
            // footer, bottom, header, top. WinForms docks the last-added control first, so they
            // stack as follows: toolbarPanel 0–38, invoicesPanel 38–285 (247 high), footerPanel 285–328
            // (43 high). chargesPanel fills the remaining 618 − 328 = 290. Changing the
            // Controls.Add order reorders these bands.
            ClientSize = new Size(1305, 622);
            this.Controls.Add(filterPanel);
            this.MaximumSize = new Size(1339, 3000);
            this.MinimumSize = new Size(1339, 684);
            this.Name = "WorklistUploadStatusForm";
            this.Text = "Worklist Upload Status";
            this.Controls.SetChildIndex(HeaderPanel, 0);
            this.Controls.SetChildIndex(filterPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            footerPanel.ResumeLayout(false);
            footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).EndInit();
            summaryPanel.ResumeLayout(false);
            summaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).EndInit();
            actionPanel.ResumeLayout(false);
            actionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)invoicesPanel).EndInit();
            invoicesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chargesPanel).EndInit();
            chargesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            filterPanel.ResumeLayout(false);
            // Passing false resumes layout without forcing an immediate pass. The panels that
            // auto-size already called PerformLayout above, so their widths are settled before the
            // form first lays out.
            ResumeLayout(false);

        }
    }
}
