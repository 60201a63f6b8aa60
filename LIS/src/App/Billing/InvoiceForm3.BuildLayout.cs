/*
 * Builds the invoice form's control tree in code by creating each panel, button, label, progress
 * bar and grid, setting it up, and then nesting it in its parent. Layout and initialization of the
 * panels are paused while properties are set, then resumed in the same order, so docking is worked
 * out once all sizes are known. The whole page sits in filterPanel, which stacks topPanel,
 * headerPanel, bottomPanel and footerPanel from top to bottom using docking. The two buttons in
 * topPanel pass their clicks to ValidateInvoice and RefreshInvoices.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// Must run once, before the form is shown, because every field used later is created here.
        /// RequiredErrorProvider, RecommendedErrorProvider and HeaderPanel are not created in this
        /// method, so they must already be non-null or the BeginInit casts below will throw.
        /// </summary>
        private void BuildLayout()
        {
            components = new System.ComponentModel.Container();
            // The resource manager is keyed to InvoiceForm3, and here it only supplies the image
            // for actionButton.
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
            // Each SuspendLayout is paired with a ResumeLayout near the end, so docking runs once
            // on final sizes rather than once per property change.
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).BeginInit();
            summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)headerPanel).BeginInit();
            headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
            filterPanel.SuspendLayout();
            // The form itself is suspended last, so its own layout resumes only after every child
            // panel has resumed.
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            // DevExpress appearance values take effect only when their matching Use flag is set,
            // so setting BackColor alone would not change the colour.
            HeaderPanel.Appearance.Options.UseBackColor = true;
            // A 4-pixel strip; filterPanel's design position of (0, 4) and height of 618 (622 − 4)
            // leave room for it.
            HeaderPanel.Size = new Size(1305, 4);
            // 
            // continueButton
            // 
            continueButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            continueButton.Appearance.Font = new Font("Tahoma", 9.25f);
            // UseFont is what makes the 9.25 pt Tahoma apply instead of the inherited font; the
            // same pairing appears on every label below.
            continueButton.Appearance.Options.UseFont = true;
            // The button starts disabled, so ValidateInvoice cannot be reached by a click until
            // something enables it.
            continueButton.Enabled = false;
            continueButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            // With a width of 134, the right edge sits at 1302, 3 pixels inside topPanel's 1305
            // width, and the Top|Right anchor keeps that gap when the panel resizes.
            continueButton.Location = new Point(1168, 7);
            continueButton.Name = "btnSaveStatus";
            continueButton.Size = new Size(134, 23);
            continueButton.TabIndex = 4;
            continueButton.Text = "Save Status";
            // The lambda ignores sender and e, so ValidateInvoice runs with no information about
            // the click.
            continueButton.Click += (sender, e) => ValidateInvoice();
            // 
            // chargeEditGrid
            // 
            chargeEditGrid.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            // The grid starts empty and read-only; it shows rows only once a data source is
            // assigned.
            chargeEditGrid.DataSource = null;
            chargeEditGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeEditGrid.Location = new Point(0, 0);
            chargeEditGrid.Name = "expGridSearch";
            chargeEditGrid.ReadOnly = true;
            chargeEditGrid.ShowBottomBorder = true;
            chargeEditGrid.ShowRadioButtonFilters = true;
            chargeEditGrid.Size = new Size(1305, 290);
            chargeEditGrid.TabIndex = 0;
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // In a panel, controls without Dock keep their absolute Location, so the order in
            // which they are added only affects z-order, not position.
            topPanel.Controls.Add(continueButton);
            topPanel.Controls.Add(actionButton);
            // topPanel is added last to filterPanel, so it is docked first and takes the top 38
            // pixels.
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = "pnlHeader";
            topPanel.Size = new Size(1305, 38);
            topPanel.TabIndex = 4;
            // 
            // actionButton
            // 
            actionButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            actionButton.Appearance.Font = new Font("Tahoma", 9.25f);
            actionButton.Appearance.Options.UseFont = true;
            // Unlike continueButton's image, which is taken from the project resources, this image
            // is loaded from the form's resource file by its key.
            actionButton.ImageOptions.Image = (Image)resources.GetObject("btnDisregard.ImageOptions.Image");
            // Its right edge is at 1028 + 134 = 1162, which leaves 6 pixels before continueButton
            // at 1168.
            actionButton.Location = new Point(1028, 7);
            actionButton.Name = "btnDisregard";
            actionButton.Size = new Size(134, 23);
            actionButton.TabIndex = 2;
            actionButton.Text = "Disregard";
            // Every click reloads through RefreshInvoices; nothing from the event is passed along.
            actionButton.Click += (sender, e) => RefreshInvoices();
            // 
            // chargeEditEntity
            // 
            chargeEditEntity.CurrentReportType = ReportTypeEnum.EmbeddedListing;
            chargeEditEntity.DataSource = null;
            chargeEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeEditEntity.Location = new Point(0, 0);
            chargeEditEntity.Name = "expGridFilterLookup";
            chargeEditEntity.ReadOnly = true;
            chargeEditEntity.ShowBottomBorder = true;
            chargeEditEntity.ShowRadioButtonFilters = true;
            chargeEditEntity.Size = new Size(1305, 247);
            chargeEditEntity.TabIndex = 0;
            // 
            // bottomPanel
            // 
            bottomPanel.Appearance.BackColor = Color.White;
            bottomPanel.Appearance.Options.UseBackColor = true;
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The three right-docked panels are laid out from the last added to the first:
            // buttonPanel goes at x = 1305 − 79 = 1226, gridPanel at 1226 − 18 = 1208, and
            // summaryPanel at 1208 − 94 = 1114, which matches the Locations below.
            bottomPanel.Controls.Add(progressBar);
            bottomPanel.Controls.Add(progressLabel);
            bottomPanel.Controls.Add(summaryPanel);
            bottomPanel.Controls.Add(gridPanel);
            bottomPanel.Controls.Add(buttonPanel);
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            // y = 285 is 38 (topPanel) + 247 (headerPanel), the point where the earlier top-docked
            // panels end.
            bottomPanel.Location = new Point(0, 285);
            bottomPanel.Name = "pnlFilter";
            bottomPanel.Size = new Size(1305, 43);
            bottomPanel.TabIndex = 6;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(422, 12);
            progressBar.Name = "pbLoading";
            progressBar.Properties.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            progressBar.Properties.ShowTitle = true;
            progressBar.Size = new Size(515, 16);
            progressBar.TabIndex = 6;
            // The bar and progressLabel are not docked and start hidden, so they take up no room
            // in the strip until they are shown.
            progressBar.Visible = false;
            // 
            // progressLabel
            // 
            progressLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            progressLabel.Appearance.Options.UseFont = true;
            progressLabel.Location = new Point(250, 13);
            progressLabel.Name = "lblPreLoading";
            progressLabel.Size = new Size(76, 13);
            progressLabel.TabIndex = 5;
            progressLabel.Text = "Loading...";
            progressLabel.Visible = false;
            // 
            // summaryPanel
            // 
            summaryPanel.AutoSize = true;
            summaryPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            summaryPanel.Controls.Add(totalLabel);
            summaryPanel.Dock = System.Windows.Forms.DockStyle.Right;
            summaryPanel.Location = new Point(1114, 0);
            summaryPanel.Name = "pnlSearch";
            summaryPanel.Size = new Size(94, 43);
            summaryPanel.TabIndex = 9;
            // 
            // totalLabel
            // 
            totalLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            totalLabel.Appearance.Options.UseFont = true;
            totalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            totalLabel.Location = new Point(0, 0);
            totalLabel.Name = "lblSearch";
            // The 6-pixel top padding lowers the label text inside the 43-pixel-high strip.
            totalLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            totalLabel.Size = new Size(94, 19);
            totalLabel.TabIndex = 0;
            totalLabel.Text = "     Search By:  ";
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // An empty, fixed 18-pixel panel that separates summaryPanel from buttonPanel.
            gridPanel.Dock = System.Windows.Forms.DockStyle.Right;
            gridPanel.Location = new Point(1208, 0);
            gridPanel.Name = "pnlFill";
            gridPanel.Size = new Size(18, 43);
            gridPanel.TabIndex = 8;
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(infoLabel);
            // Being added last to bottomPanel, it is docked first and holds the rightmost
            // position.
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            buttonPanel.Location = new Point(1226, 0);
            buttonPanel.Name = "pnlRight";
            buttonPanel.Size = new Size(79, 43);
            buttonPanel.TabIndex = 7;
            // 
            // infoLabel
            // 
            infoLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            infoLabel.Appearance.Options.UseFont = true;
            infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            infoLabel.Location = new Point(0, 0);
            infoLabel.Name = "lblSpLook";
            infoLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            infoLabel.Size = new Size(79, 19);
            infoLabel.TabIndex = 1;
            infoLabel.Text = "     Filter By:  ";
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(chargeEditEntity);
            // Docked second after topPanel, so it starts at y = 38 and keeps its fixed 247-pixel
            // height.
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new Point(0, 38);
            headerPanel.Name = "pnlClient";
            headerPanel.Size = new Size(1305, 247);
            headerPanel.TabIndex = 7;
            // 
            // footerPanel
            // 
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(chargeEditGrid);
            // Fill gives this panel whatever height is left after the three top-docked panels: 618
            // − 328 = 290 at design size, and more when the form grows taller.
            footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            footerPanel.Location = new Point(0, 328);
            footerPanel.Name = "pnlControls";
            footerPanel.Size = new Size(1305, 290);
            footerPanel.TabIndex = 8;
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The order of adding is the reverse of the visual stacking: the panel added last
            // (topPanel) is docked first, so the rows read topPanel, headerPanel, bottomPanel,
            // then footerPanel filling the rest.
            filterPanel.Controls.Add(footerPanel);
            filterPanel.Controls.Add(bottomPanel);
            filterPanel.Controls.Add(headerPanel);
            filterPanel.Controls.Add(topPanel);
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
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            // Far alignment sets default text to the right for controls that inherit this
            // appearance.
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // With Font scaling, controls are resized by the ratio of the actual font to this 6×13
            // base, so the pixel sizes above hold only at that base.
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(1305, 622);
            this.Controls.Add(filterPanel);
            // Equal minimum and maximum widths of 1339 fix the form's width; only its height can
            // change, from 684 up to 3000.
            this.MaximumSize = new Size(1339, 3000);
            this.MinimumSize = new Size(1339, 684);
            this.Name = "WorklistUploadStatusForm";
            this.Text = "Worklist Upload Status";
            // Each call moves a control to index 0, so filterPanel ends up in front of HeaderPanel
            // and is docked after it, letting its Fill take the space HeaderPanel leaves.
            this.Controls.SetChildIndex(HeaderPanel, 0);
            this.Controls.SetChildIndex(filterPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            // Passing false resumes layout without forcing an immediate pass; the pending layout
            // runs when the form's layout resumes.
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            // PerformLayout is forced on the panels that hold AutoSize children, so their sizes
            // are worked out before the outer panels dock around them.
            bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).EndInit();
            summaryPanel.ResumeLayout(false);
            summaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)headerPanel).EndInit();
            headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            filterPanel.ResumeLayout(false);
            // The form resumes last and without an immediate pass, so a single layout at display
            // time settles the full docked tree.
            ResumeLayout(false);

        }
    }
}
