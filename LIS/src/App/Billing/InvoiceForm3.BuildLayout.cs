using System;
using System.Drawing;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private void BuildLayout()
        {
            // Components registered in this container are disposed with the form.
            components = new System.ComponentModel.Container();
            // Resources are read from the form's own resource file. The second button's image is
            // loaded from it by key, so renaming that key breaks loading at run time.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceForm3));
            continueButton = new DevExpress.XtraEditors.SimpleButton();
            chargeEditGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            topPanel = new DevExpress.XtraEditors.PanelControl();
            actionButton = new DevExpress.XtraEditors.SimpleButton();
            chargeEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            progressLabel = new DevExpress.XtraEditors.LabelControl();
            summaryPanel = new DevExpress.XtraEditors.PanelControl();
            totalLabel = new DevExpress.XtraEditors.LabelControl();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            buttonPanel = new DevExpress.XtraEditors.PanelControl();
            infoLabel = new DevExpress.XtraEditors.LabelControl();
            headerPanel = new DevExpress.XtraEditors.PanelControl();
            footerPanel = new DevExpress.XtraEditors.PanelControl();
            filterPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            ((System.Windows.Forms.Control)topPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            ((System.Windows.Forms.Control)bottomPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).BeginInit();
            ((System.Windows.Forms.Control)summaryPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            ((System.Windows.Forms.Control)buttonPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)headerPanel).BeginInit();
            ((System.Windows.Forms.Control)headerPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            ((System.Windows.Forms.Control)footerPanel).SuspendLayout();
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
            // continueButton
            // 
            ((System.Windows.Forms.Control)continueButton).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // All buttons and labels on this screen take their font family from the session's
            // default font name, so changing that setting restyles them together.
            continueButton.Appearance.Font = new Font("Tahoma", 9.25f);
            // Needed for the font above to override the skin font.
            continueButton.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)continueButton).Enabled = false;
            ((DevExpress.Utils.ImageOptions)continueButton.ImageOptions).Image = LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)continueButton).Location = new Point(1168, 7);
            ((System.Windows.Forms.Control)continueButton).Name = "btnSaveStatus";
            ((System.Windows.Forms.Control)continueButton).Size = new Size(134, 23);
            ((System.Windows.Forms.Control)continueButton).TabIndex = 4;
            ((System.Windows.Forms.Control)continueButton).Text = "Save Status";
            ((BaseButton)continueButton).Click += (sender, e) => ValidateInvoice();
            // 
            // chargeEditGrid
            // 
            chargeEditGrid.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // The grid starts with no data and shows nothing until a source is bound at run time.
            chargeEditGrid.DataSource = null;
            ((System.Windows.Forms.Control)chargeEditGrid).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)chargeEditGrid).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)chargeEditGrid).Name = "expGridSearch";
            // Rows cannot be edited through this grid.
            chargeEditGrid.ReadOnly = true;
            chargeEditGrid.ShowBottomBorder = true;
            // Radio-button filters appear above the rows, which is part of why this grid's docked
            // area is 290 pixels high.
            chargeEditGrid.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)chargeEditGrid).Size = new Size(1305, 290);
            ((System.Windows.Forms.Control)chargeEditGrid).TabIndex = 0;
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)topPanel).Controls.Add(continueButton);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(actionButton);
            ((System.Windows.Forms.Control)topPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)topPanel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)topPanel).Name = "pnlHeader";
            ((System.Windows.Forms.Control)topPanel).Size = new Size(1305, 38);
            ((System.Windows.Forms.Control)topPanel).TabIndex = 4;
            // 
            // actionButton
            // 
            ((System.Windows.Forms.Control)actionButton).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // Same font and size as the other button, so both buttons render with matching height
            // and text.
            actionButton.Appearance.Font = new Font("Tahoma", 9.25f);
            actionButton.Appearance.Options.UseFont = true;
            ((DevExpress.Utils.ImageOptions)actionButton.ImageOptions).Image = (Image)resources.GetObject("btnDisregard.ImageOptions.Image");
            ((System.Windows.Forms.Control)actionButton).Location = new Point(1028, 7);
            ((System.Windows.Forms.Control)actionButton).Name = "btnDisregard";
            ((System.Windows.Forms.Control)actionButton).Size = new Size(134, 23);
            ((System.Windows.Forms.Control)actionButton).TabIndex = 2;
            ((System.Windows.Forms.Control)actionButton).Text = "Disregard";
            ((BaseButton)actionButton).Click += (sender, e) => RefreshInvoices();
            // 
            // chargeEditEntity
            // 
            chargeEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // This grid also starts unbound and shows no rows until data is assigned.
            chargeEditEntity.DataSource = null;
            ((System.Windows.Forms.Control)chargeEditEntity).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)chargeEditEntity).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)chargeEditEntity).Name = "expGridFilterLookup";
            // This grid is display-only.
            chargeEditEntity.ReadOnly = true;
            chargeEditEntity.ShowBottomBorder = true;
            // Filter radio buttons are shown here too.
            chargeEditEntity.ShowRadioButtonFilters = true;
            ((System.Windows.Forms.Control)chargeEditEntity).Size = new Size(1305, 247);
            ((System.Windows.Forms.Control)chargeEditEntity).TabIndex = 0;
            // 
            // bottomPanel
            // 
            bottomPanel.Appearance.BackColor = Color.White;
            // The three right-docked children are added summary, grid, button, so they dock from
            // the right edge in reverse. buttonPanel takes 1226–1305 (79 wide), gridPanel
            // 1208–1226 (18 wide) and summaryPanel 1114–1208 (94 wide). The progress label and bar
            // keep absolute positions further left, at x = 250 and x = 422.
            bottomPanel.Appearance.Options.UseBackColor = true;
            // With no border, the white back colour reads as part of the page, not as a framed
            // box.
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)bottomPanel).Controls.Add(progressBar);
            ((System.Windows.Forms.Control)bottomPanel).Controls.Add(progressLabel);
            ((System.Windows.Forms.Control)bottomPanel).Controls.Add(summaryPanel);
            ((System.Windows.Forms.Control)bottomPanel).Controls.Add(gridPanel);
            ((System.Windows.Forms.Control)bottomPanel).Controls.Add(buttonPanel);
            ((System.Windows.Forms.Control)bottomPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)bottomPanel).Location = new Point(0, 285);
            ((System.Windows.Forms.Control)bottomPanel).Name = "pnlFilter";
            ((System.Windows.Forms.Control)bottomPanel).Size = new Size(1305, 43);
            ((System.Windows.Forms.Control)bottomPanel).TabIndex = 6;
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
            // progressLabel
            // 
            progressLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold loading font is ignored.
            progressLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)progressLabel).Location = new Point(250, 13);
            ((System.Windows.Forms.Control)progressLabel).Name = "lblPreLoading";
            ((System.Windows.Forms.Control)progressLabel).Size = new Size(76, 13);
            ((System.Windows.Forms.Control)progressLabel).TabIndex = 5;
            ((System.Windows.Forms.Control)progressLabel).Text = "Loading...";
            ((System.Windows.Forms.Control)progressLabel).Visible = false;
            // 
            // summaryPanel
            // 
            ((System.Windows.Forms.Control)summaryPanel).AutoSize = true;
            // With AutoSize and GrowAndShrink, this panel's width follows its filled label's text.
            // Editing the caption text shifts where the panels to its left begin.
            summaryPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label, not a frame around it.
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)summaryPanel).Controls.Add(totalLabel);
            ((System.Windows.Forms.Control)summaryPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)summaryPanel).Location = new Point(1114, 0);
            ((System.Windows.Forms.Control)summaryPanel).Name = "pnlSearch";
            ((System.Windows.Forms.Control)summaryPanel).Size = new Size(94, 43);
            ((System.Windows.Forms.Control)summaryPanel).TabIndex = 9;
            // 
            // totalLabel
            // 
            totalLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            totalLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)totalLabel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)totalLabel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)totalLabel).Name = "lblSearch";
            ((System.Windows.Forms.Control)totalLabel).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)totalLabel).Size = new Size(94, 19);
            ((System.Windows.Forms.Control)totalLabel).TabIndex = 0;
            ((System.Windows.Forms.Control)totalLabel).Text = "     Search By:  ";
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
            // buttonPanel
            // 
            ((System.Windows.Forms.Control)buttonPanel).AutoSize = true;
            // The panel sizes itself to the "Filter By" caption, so the 79-pixel width is only the
            // starting value.
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // With no border, AutoSize measures only the label.
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)buttonPanel).Controls.Add(infoLabel);
            ((System.Windows.Forms.Control)buttonPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)buttonPanel).Location = new Point(1226, 0);
            ((System.Windows.Forms.Control)buttonPanel).Name = "pnlRight";
            ((System.Windows.Forms.Control)buttonPanel).Size = new Size(79, 43);
            ((System.Windows.Forms.Control)buttonPanel).TabIndex = 7;
            // 
            // infoLabel
            // 
            infoLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            // Without UseFont the bold caption font is ignored.
            infoLabel.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)infoLabel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)infoLabel).Location = new Point(0, 0);
            ((System.Windows.Forms.Control)infoLabel).Name = "lblSpLook";
            ((System.Windows.Forms.Control)infoLabel).Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ((System.Windows.Forms.Control)infoLabel).Size = new Size(79, 19);
            ((System.Windows.Forms.Control)infoLabel).TabIndex = 1;
            ((System.Windows.Forms.Control)infoLabel).Text = "     Filter By:  ";
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)headerPanel).Controls.Add(chargeEditEntity);
            ((System.Windows.Forms.Control)headerPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)headerPanel).Location = new Point(0, 38);
            ((System.Windows.Forms.Control)headerPanel).Name = "pnlClient";
            ((System.Windows.Forms.Control)headerPanel).Size = new Size(1305, 247);
            ((System.Windows.Forms.Control)headerPanel).TabIndex = 7;
            // 
            // footerPanel
            // 
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)footerPanel).Controls.Add(chargeEditGrid);
            ((System.Windows.Forms.Control)footerPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)footerPanel).Location = new Point(0, 328);
            ((System.Windows.Forms.Control)footerPanel).Name = "pnlControls";
            ((System.Windows.Forms.Control)footerPanel).Size = new Size(1305, 290);
            ((System.Windows.Forms.Control)footerPanel).TabIndex = 8;
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(footerPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(bottomPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(headerPanel);
            ((System.Windows.Forms.Control)filterPanel).Controls.Add(topPanel);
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
            // stack as follows: topPanel 0–38, headerPanel 38–285 (247 high), bottomPanel 285–328
            // (43 high). footerPanel fills the remaining 618 − 328 = 290. Changing the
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
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            ((System.Windows.Forms.Control)topPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            ((System.Windows.Forms.Control)bottomPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)bottomPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).EndInit();
            ((System.Windows.Forms.Control)summaryPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)summaryPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            ((System.Windows.Forms.Control)buttonPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)buttonPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)headerPanel).EndInit();
            ((System.Windows.Forms.Control)headerPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            ((System.Windows.Forms.Control)footerPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            ((System.Windows.Forms.Control)filterPanel).ResumeLayout(false);
            // Passing false resumes layout without forcing an immediate pass. The panels that
            // auto-size already called PerformLayout above, so their widths are settled before the
            // form first lays out.
            ResumeLayout(false);

        }
    }
}
