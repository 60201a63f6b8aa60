/*
 * Displays one page of a multi-page image in a scrollable panel, with previous and next buttons
 * and a page counter in a tool strip below it. LoadFromStream replaces the held image, resets to
 * page 1 and calls ShowCurrentPage, which selects the matching frame, copies it into the picture
 * box and centres it. The Prev and Next handlers only move CurrentPageIndex within 1..PageCount
 * and refresh the counter, so a caller has to call ShowCurrentPage to see the new page.
 * UpdatePaperLocation recentres the picture after each page shown and after each resize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Shows one page of a multi-page image at a time. Page numbers are 1-based: page 1 is frame 0
    /// of the image.
    /// </summary>
    internal class PagedImageViewer : UserControl
    {
        /// <summary>
        /// Full multi-frame image kept for frame selection; the picture box only ever receives a
        /// Bitmap copy of one frame, never this object itself.
        /// </summary>
        private System.Drawing.Image paperImage;

        /// <summary>
        /// Backs CurrentPageIndex; it is 1-based, so the Prev and Next handlers keep it between 1
        /// and PageCount.
        /// </summary>
        private int currentPageIndex;

        /// <summary>
        /// Upper bound for the Next button; it is set from outside, because nothing here reads the
        /// page count from the image.
        /// </summary>
        private int pageCount;

        private string paginationText;

        public PagedImageViewer()
        {
            // Creates the child controls, so it must run before anything touches paginationLabel
            // or the picture box.
            InitializeComponent();

            // Both start at 1, so the counter reads page 1 of 1 before any image is loaded.
            PageCount = CurrentPageIndex = 1;
        }

        public int CurrentPageIndex
        {
            get { return currentPageIndex; }
            private set { currentPageIndex = value; }
        }

        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        /// <summary>
        /// Caption placed before the page numbers in the counter; a change appears only at the next
        /// UpdatePagination or ShowCurrentPage call.
        /// </summary>
        public string PaginationText
        {
            get { return paginationText; }
            set { paginationText = value; }
        }

        public void LoadFromStream(System.IO.Stream stream)
        {
            // Detach the old image from the picture box before disposing it, so the box never
            // keeps a reference to a disposed image.
            paperImagePicture.Image = null;

            if (paperImage != null)
            {
                paperImage.Dispose();
                paperImage = null;
            }

            // GDI+ may keep reading from the stream after FromStream returns, so the stream has to
            // stay open while this image is in use.
            paperImage = System.Drawing.Image.FromStream(stream);
            // A new image always opens on its first page, whatever page the previous image was
            // showing.
            CurrentPageIndex = 1;

            ShowCurrentPage();
        }

        private void UpdatePagination()
        {
            // Format arguments are {0} caption, {1} current page, {2} page count.
            paginationLabel.Text = string.Format(ResourceStrings.GetString2(386760), PaginationText, CurrentPageIndex, PageCount);
        }

        /// <summary>
        /// Needs an image already loaded through LoadFromStream, because paperImage is null until
        /// then. CurrentPageIndex must also lie within the image's frames for the frame selection
        /// to succeed.
        /// </summary>
        public void ShowCurrentPage()
        {
            int CountPage = paperImage.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            // Writes the same counter text as UpdatePagination, so the label matches the page that
            // is about to be drawn.
            paginationLabel.Text = string.Format(ResourceStrings.GetString2(386760), PaginationText, CurrentPageIndex, PageCount);

            // The frame index is zero-based, so page 1 selects frame 0. The page shown follows
            // CurrentPageIndex, not the image's frame count.
            paperImage.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, CurrentPageIndex - 1);
            // The new Bitmap copies only the active frame, so the picture box holds a single-page
            // image.
            paperImagePicture.Image = new System.Drawing.Bitmap(paperImage);
            UpdatePaperLocation();
        }

        /// <summary>
        /// Moves the index and the counter only. The page image is redrawn only by ShowCurrentPage.
        /// </summary>
        private void OnPrevClick(object sender, EventArgs e)
        {
            // only change when it's possible
            if (CurrentPageIndex <= 1)
            {
                return;
            }

            // change index
            CurrentPageIndex--;

            // update pagination label
            UpdatePagination();
        }

        /// <summary>
        /// Mirrors OnPrevClick: with PageCount 3 and index 3 the click returns early, while at
        /// index 2 it moves to 3 and refreshes the counter.
        /// </summary>
        private void OnNextClick(object sender, EventArgs e)
        {
            // only change when it's possible
            if (CurrentPageIndex >= PageCount)
            {
                return;
            }

            // change index
            CurrentPageIndex++;

            // update pagination label
            UpdatePagination();
        }

        /// <summary>
        /// Centres the picture when it fits the panel. For example, panel 600 and picture 400 gives
        /// x = (600 - 400) / 2 = 100. When the picture is larger, it is pinned at 0 so AutoScroll
        /// scrolls from the top-left corner.
        /// </summary>
        private void UpdatePaperLocation()
        {
            // horizontal location
            int horizontalOffset;
            if (paperImagePicture.Width > viewerPanel.ClientRectangle.Width)
            {
                horizontalOffset = 0; // default for a scrollbar
            }
            else
            {
                // Integer division rounds down, so an odd gap such as 601 - 400 = 201 gives 100,
                // leaving the extra pixel on the right.
                horizontalOffset = (viewerPanel.ClientRectangle.Width - paperImagePicture.Width) / 2;
            }

            // vertical location
            int verticalOffset;
            if (paperImagePicture.Height > viewerPanel.ClientRectangle.Height)
            {
                verticalOffset = 0; // default for a scrollbar
            }
            else
            {
                // Same rule vertically: a panel height of 300 and a picture height of 250 gives
                // (300 - 250) / 2 = 25.
                verticalOffset = (viewerPanel.ClientRectangle.Height - paperImagePicture.Height) / 2;
            }

            // set new location
            paperImagePicture.Location = new System.Drawing.Point(horizontalOffset, verticalOffset);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Re-centre the picture after every resize of the control.
            UpdatePaperLocation();
        }

        /// <summary>
        /// Releases the designer components container only when disposing is true; base.Dispose
        /// then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.containerPanel = new System.Windows.Forms.ToolStripContainer();
            this.DrawerStrip = new System.Windows.Forms.ToolStrip();
            this.paginationPrevButton = new System.Windows.Forms.ToolStripButton();
            this.paginationLabel = new System.Windows.Forms.ToolStripLabel();
            this.paginationNextButton = new System.Windows.Forms.ToolStripButton();
            this.viewerPanel = new System.Windows.Forms.Panel();
            this.paperImagePicture = new System.Windows.Forms.PictureBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.containerPanel.BottomToolStripPanel.SuspendLayout();
            this.containerPanel.ContentPanel.SuspendLayout();
            this.containerPanel.SuspendLayout();
            this.DrawerStrip.SuspendLayout();
            this.viewerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperImagePicture)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            // 
            // containerPanel.BottomToolStripPanel
            // 
            this.containerPanel.BottomToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.containerPanel.BottomToolStripPanel.Controls.Add(this.DrawerStrip);
            // 
            // containerPanel.ContentPanel
            // 
            this.containerPanel.ContentPanel.Controls.Add(this.viewerPanel);
            this.containerPanel.ContentPanel.Size = new System.Drawing.Size(600, 300);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(600, 350);
            this.containerPanel.TabIndex = 2;
            this.containerPanel.Text = "toolStripContainer2";
            // 
            // DrawerStrip
            // 
            this.DrawerStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.DrawerStrip.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.DrawerStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.DrawerStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paginationPrevButton,
            this.paginationLabel,
            this.paginationNextButton});
            this.DrawerStrip.Location = new System.Drawing.Point(3, 0);
            this.DrawerStrip.Name = "DrawerStrip";
            this.DrawerStrip.Size = new System.Drawing.Size(80, 25);
            this.DrawerStrip.TabIndex = 4;
            this.DrawerStrip.Text = "toolStrip1";
            // 
            // paginationPrevButton
            // 
            this.paginationPrevButton.AutoSize = false;
            this.paginationPrevButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.paginationPrevButton.Image = global::App.Billing.ButtonResources.Left;
            this.paginationPrevButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.paginationPrevButton.Name = "paginationPrevButton";
            this.paginationPrevButton.Size = new System.Drawing.Size(23, 22);
            this.paginationPrevButton.Text = "当前页";
            this.paginationPrevButton.Click += new System.EventHandler(this.OnPrevClick);
            // 
            // paginationLabel
            // 
            this.paginationLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.paginationLabel.Name = "paginationLabel";
            this.paginationLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // paginationNextButton
            // 
            this.paginationNextButton.AutoSize = false;
            this.paginationNextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.paginationNextButton.Image = global::App.Billing.ButtonResources.Right;
            this.paginationNextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.paginationNextButton.Name = "paginationNextButton";
            this.paginationNextButton.Size = new System.Drawing.Size(23, 22);
            this.paginationNextButton.Text = "全部";
            this.paginationNextButton.Click += new System.EventHandler(this.OnNextClick);
            // 
            // viewerPanel
            // 
            this.viewerPanel.AutoScroll = true;
            this.viewerPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.viewerPanel.Controls.Add(this.paperImagePicture);
            this.viewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerPanel.Location = new System.Drawing.Point(0, 0);
            this.viewerPanel.Name = "viewerPanel";
            this.viewerPanel.Size = new System.Drawing.Size(600, 300);
            this.viewerPanel.TabIndex = 0;
            // 
            // paperImagePicture
            // 
            this.paperImagePicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paperImagePicture.Location = new System.Drawing.Point(0, 0);
            this.paperImagePicture.Name = "paperImagePicture";
            this.paperImagePicture.Size = new System.Drawing.Size(600, 300);
            this.paperImagePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.paperImagePicture.TabIndex = 0;
            this.paperImagePicture.TabStop = false;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.containerPanel);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(600, 350);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(600, 375);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // PaperPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "PaperPreviewControl";
            this.Size = new System.Drawing.Size(600, 375);
            this.containerPanel.BottomToolStripPanel.ResumeLayout(false);
            this.containerPanel.BottomToolStripPanel.PerformLayout();
            this.containerPanel.ContentPanel.ResumeLayout(false);
            this.containerPanel.ResumeLayout(false);
            this.containerPanel.PerformLayout();
            this.DrawerStrip.ResumeLayout(false);
            this.DrawerStrip.PerformLayout();
            this.viewerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paperImagePicture)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer containerPanel;
        private System.Windows.Forms.Panel viewerPanel;
        /// <summary>
        /// Holds the single-frame Bitmap built by ShowCurrentPage; its width and height drive the
        /// centring in UpdatePaperLocation.
        /// </summary>
        private System.Windows.Forms.PictureBox paperImagePicture;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip DrawerStrip;
        private System.Windows.Forms.ToolStripButton paginationPrevButton;
        private System.Windows.Forms.ToolStripLabel paginationLabel;
        private System.Windows.Forms.ToolStripButton paginationNextButton;
    }
}
