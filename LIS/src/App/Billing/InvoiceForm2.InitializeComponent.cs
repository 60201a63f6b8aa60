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
            ((System.Windows.Forms.Control)toolbarPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            ((System.Windows.Forms.Control)footerPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).BeginInit();
            ((System.Windows.Forms.Control)summaryPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).BeginInit();
            ((System.Windows.Forms.Control)actionPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)invoicesPanel).BeginInit();
            ((System.Windows.Forms.Control)invoicesPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chargesPanel).BeginInit();
            ((System.Windows.Forms.Control)chargesPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
            ((System.Windows.Forms.Control)filterPanel).SuspendLayout();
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
            ((System.Windows.Forms.Control)HeaderPanel).Size = new Size(1305, 4);
            // 
            // reloadButton
            // 
            ((System.Windows.Forms.Control)reloadButton).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // All buttons and labels on this screen take their font family from the session's
            // default font name, so changing that setting restyles them together.
            reloadButton.Appearance.Font = new Font("Tahoma", 9.25f);
            // Needed for the font above to override the skin font.
            reloadButton.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)reloadButton).Enabled = false;
            ((DevExpress.Utils.ImageOptions)reloadButton.ImageOptions).Image = LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)reloadButton).Location = new Point(1168, 7);
            ((System.Windows.Forms.Control)reloadButton).Name = "btnSaveStatus";
            ((System.Windows.Forms.Control)reloadButton).Size = new Size(134, 23);
            ((System.Windows.Forms.Control)reloadButton).TabIndex = 4;
            ((System.Windows.Forms.Control)reloadButton).Text = "Save Status";
            ((BaseButton)reloadButton).Click += new EventHandler(CreateInvoicesButton_Click);
            // 
            // chargeEditEntity
            // 
            chargeEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // The grid starts with no data and shows nothing until a source is bound at run time.
            chargeEditEntity.DataSource = null;
            ((System.Windows.Forms.Control)chargeEditEntity).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)chargeEditEntity).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)chargeEditEntity).Name = "expGridSearch";
            // Rows cannot be edited through this grid.
            chargeEditEntity.ReadOnly = true;
            chargeEditEntity.ShowBottomBorder = true;
            // Radio-button filters appear above the rows, which is part of why this grid's docked
            // area is 290 pixels high.
            chargeEditEntity.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)chargeEditEntity).Size = new Size(1305, 290);
            ((System.Windows.Forms.Control)chargeEditEntity).TabIndex = 0;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)toolbarPanel).Controls.Add(reloadButton);
            ((System.Windows.Forms.Control)toolbarPanel).Controls.Add(hideButton);
            ((System.Windows.Forms.Control)toolbarPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)toolbarPanel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)toolbarPanel).Name = "pnlHeader";
            ((System.Windows.Forms.Control)toolbarPanel).Size = new Size(1305, 38);
            ((System.Windows.Forms.Control)toolbarPanel).TabIndex = 4;
            // 
            // hideButton
            // 
            ((System.Windows.Forms.Control)hideButton).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // Same font and size as the other button, so both buttons render with matching height
            // and text.
            hideButton.Appearance.Font = new Font("Tahoma", 9.25f);
            hideButton.Appearance.Options.UseFont = true;
            ((DevExpress.Utils.ImageOptions)hideButton.ImageOptions).Image = (Image)resources.GetObject("btnDisregard.ImageOptions.Image");
            ((System.Windows.Forms.Control)hideButton).Location = new Point(1028, 7);
            ((System.Windows.Forms.Control)hideButton).Name = "btnDisregard";
            ((System.Windows.Forms.Control)hideButton).Size = new Size(134, 23);
            ((System.Windows.Forms.Control)hideButton).TabIndex = 2;
            ((System.Windows.Forms.Control)hideButton).Text = "Disregard";
            ((BaseButton)hideButton).Click += (sender, e) => RefreshCharges(false, false);
            // 
            // invoiceEditEntity
            // 
            invoiceEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // This grid also starts unbound and shows no rows until data is assigned.
            invoiceEditEntity.DataSource = null;
            ((System.Windows.Forms.Control)invoiceEditEntity).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)invoiceEditEntity).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)invoiceEditEntity).Name = "expGridFilterLookup";
            // This grid is display-only.
            invoiceEditEntity.ReadOnly = true;
            invoiceEditEntity.ShowBottomBorder = true;
            // Filter radio buttons are shown here too.
            invoiceEditEntity.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)invoiceEditEntity).Size = new Size(1305, 247);
            ((System.Windows.Forms.Control)invoiceEditEntity).TabIndex = 0;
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
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(progressBar);
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(loadingLabel);
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(summaryPanel);
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(gridPanel);
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(actionPanel);
            ((System.Windows.Forms.Control)footerPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)footerPanel).Location = new Point(0, 285);
            ((System.Windows.Forms.Control)footerPanel).Name = "pnlFilter";
            ((System.Windows.Forms.Control)footerPanel).Size = new Size(1305, 43);
            ((System.Windows.Forms.Control)footerPanel).TabIndex = 6;
            // 
            // progressBar
            // 
            ((System.Windows.Forms.Control)progressBar).Location = new Point(422, 12);
            ((System.Windows.Forms.Control)progressBar).Name = "pbLoading";
            // The progress bar shows its title in bold at 8.25 pt, matching the loading label
            // beside it. Both start hidden and must be made visible while work runs.
            progressBar.Properties.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            ((DevExpress.XtraEditors.Repository.RepositoryItemBaseProgressBar)progressBar.Properties).ShowTitle = true;
            ((System.Windows.Forms.Control)progressBar).Size = new Size(515, 16);
            ((System.Windows.Forms.Control)progressBar).TabIndex = 6;
            ((System.Windows.Forms.Control)progressBar).Visible = false;
            // 
            // loadingLabel
            // 
            loadingLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold loading font is ignored.
            loadingLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)loadingLabel).Location = new Point(250, 13);
            ((System.Windows.Forms.Control)loadingLabel).Name = "lblPreLoading";
            ((System.Windows.Forms.Control)loadingLabel).Size = new Size(76, 13);
            ((System.Windows.Forms.Control)loadingLabel).TabIndex = 5;
            ((System.Windows.Forms.Control)loadingLabel).Text = "Loading...";
            ((System.Windows.Forms.Control)loadingLabel).Visible = false;
            // 
            // summaryPanel
            // 
            ((System.Windows.Forms.Control)summaryPanel).AutoSize = true;
            // With AutoSize and GrowAndShrink, this panel's width follows its filled label's text.
            // Editing the caption text shifts where the panels to its left begin.
            summaryPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label, not a frame around it.
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)summaryPanel).Controls.Add(messageLabel);
            ((System.Windows.Forms.Control)summaryPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)summaryPanel).Location = new Point(1114, 0);
            ((System.Windows.Forms.Control)summaryPanel).Name = "pnlSearch";
            ((System.Windows.Forms.Control)summaryPanel).Size = new Size(94, 43);
            ((System.Windows.Forms.Control)summaryPanel).TabIndex = 9;
            // 
            // messageLabel
            // 
            messageLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            messageLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)messageLabel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)messageLabel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)messageLabel).Name = "lblSearch";
            ((System.Windows.Forms.Control)messageLabel).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)messageLabel).Size = new Size(94, 19);
            ((System.Windows.Forms.Control)messageLabel).TabIndex = 0;
            ((System.Windows.Forms.Control)messageLabel).Text = "     Search By:  ";
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)gridPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)gridPanel).Location = new Point(1208, 0);
            ((System.Windows.Forms.Control)gridPanel).Name = "pnlFill";
            ((System.Windows.Forms.Control)gridPanel).Size = new Size(18, 43);
            ((System.Windows.Forms.Control)gridPanel).TabIndex = 8;
            // 
            // actionPanel
            // 
            ((System.Windows.Forms.Control)actionPanel).AutoSize = true;
            // The panel sizes itself to the "Filter By" caption, so the 79-pixel width is only the
            // starting value.
            actionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label.
            actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)actionPanel).Controls.Add(statusLabel);
            ((System.Windows.Forms.Control)actionPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)actionPanel).Location = new Point(1226, 0);
            ((System.Windows.Forms.Control)actionPanel).Name = "pnlRight";
            ((System.Windows.Forms.Control)actionPanel).Size = new Size(79, 43);
            ((System.Windows.Forms.Control)actionPanel).TabIndex = 7;
            // 
            // statusLabel
            // 
            statusLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            statusLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)statusLabel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)statusLabel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)statusLabel).Name = "lblSpLook";
            ((System.Windows.Forms.Control)statusLabel).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)statusLabel).Size = new Size(79, 19);
            ((System.Windows.Forms.Control)statusLabel).TabIndex = 1;
            ((System.Windows.Forms.Control)statusLabel).Text = "     Filter By:  ";
            // 
            // invoicesPanel
            // 
            invoicesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)invoicesPanel).Controls.Add(invoiceEditEntity);
            ((System.Windows.Forms.Control)invoicesPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)invoicesPanel).Location = new Point(0, 38);
            ((System.Windows.Forms.Control)invoicesPanel).Name = "pnlClient";
            ((System.Windows.Forms.Control)invoicesPanel).Size = new Size(1305, 247);
            ((System.Windows.Forms.Control)invoicesPanel).TabIndex = 7;
            // 
            // chargesPanel
            // 
            chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)chargesPanel).Controls.Add(chargeEditEntity);
            ((System.Windows.Forms.Control)chargesPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)chargesPanel).Location = new Point(0, 328);
            ((System.Windows.Forms.Control)chargesPanel).Name = "pnlControls";
            ((System.Windows.Forms.Control)chargesPanel).Size = new Size(1305, 290);
            ((System.Windows.Forms.Control)chargesPanel).TabIndex = 8;
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(chargesPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(footerPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(invoicesPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(toolbarPanel);
            ((System.Windows.Forms.Control)filterPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)filterPanel).Location = new Point(0, 4);
            ((System.Windows.Forms.Control)filterPanel).Name = "pnlPage";
            ((System.Windows.Forms.Control)filterPanel).Size = new Size(1305, 618);
            ((System.Windows.Forms.Control)filterPanel).TabIndex = 8;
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
            ((System.Windows.Forms.Control)this).Controls.Add(filterPanel);
            ((System.Windows.Forms.Control)this).MaximumSize = new Size(1339, 3000);
            ((System.Windows.Forms.Control)this).MinimumSize = new Size(1339, 684);
            ((System.Windows.Forms.Control)this).Name = "WorklistUploadStatusForm";
            ((System.Windows.Forms.Control)this).Text = "Worklist Upload Status";
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(HeaderPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(filterPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            ((System.Windows.Forms.Control)toolbarPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            ((System.Windows.Forms.Control)footerPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)footerPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).EndInit();
            ((System.Windows.Forms.Control)summaryPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)summaryPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).EndInit();
            ((System.Windows.Forms.Control)actionPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)actionPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)invoicesPanel).EndInit();
            ((System.Windows.Forms.Control)invoicesPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chargesPanel).EndInit();
            ((System.Windows.Forms.Control)chargesPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            ((System.Windows.Forms.Control)filterPanel).ResumeLayout(false);
            // Passing false resumes layout without forcing an immediate pass. The panels that
            // auto-size already called PerformLayout above, so their widths are settled before the
            // form first lays out.
            ResumeLayout(false);

        }
    }
}
