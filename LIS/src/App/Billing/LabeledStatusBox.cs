/*
 * A caption control made of a filling caption label with a small red badge label docked to its
 * right edge, used as a display-only status heading. Each public property and method forwards to
 * one of the two inner labels, so all visible state lives in those labels. InitializeComponent
 * must run first, as the constructor does, before any of them is touched.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls;

namespace App.Billing
{
    internal class LabeledStatusBox : ExpressControlBase
    {
        public LabeledStatusBox()
        {
            InitializeComponent();
            // The control only displays text, so tabbing skips it.
            TabStop = false;
        }

        [Browsable(true)]
        public string LabelText
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value; }
        }

        [Browsable(true)]
        public bool LabelUseMnemonic
        {
            // InitializeComponent sets this to false, so an ampersand in LabelText shows literally
            // unless a caller turns it on.
            get { return captionLabel.UseMnemonic; }
            set { captionLabel.UseMnemonic = value; }
        }

        [Browsable(true)]
        public bool BadgeVisible
        {
            get { return badgeLabel.Visible; }
            // Only the label is hidden; badgePanel stays visible and keeps its strip on the right.
            set { badgeLabel.Visible = value; }
        }

        [Browsable(true)]
        public string LabelToolTip
        {
            get { return captionLabel.ToolTip; }
            set { captionLabel.ToolTip = value; }
        }

        [Browsable(true)]
        public bool ShowLabelToolTips
        {
            get { return captionLabel.ShowToolTips; }
            set { captionLabel.ShowToolTips = value; }
        }

        [Browsable(true)]
        public Color LabelColor
        {
            set { captionLabel.Appearance.ForeColor = value; }
        }

        [Browsable(true)]
        public bool LabelBold
        {
            set
            {
                // The new style replaces the old one entirely, so turning bold off also drops
                // italic or underline.
                captionLabel.Font = new Font(captionLabel.Font, value ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        public void FitWidth()
        {
            // Sums the labels' current widths; a hidden badge label keeps its width, so it is
            // counted either way.
            Width = captionLabel.Width + badgeLabel.Width;
        }

        public void SetToolTip(string toolTip)
        {
            captionLabel.ToolTip = toolTip;
        }

        public void ClearToolTip()
        {
            captionLabel.ToolTip = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because badgePanel is added to topPanel after bottomPanel, it is docked first and takes
        /// its 12-pixel right strip; bottomPanel then fills the remaining 19 of the 31 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            topPanel = new PanelControl();
            bottomPanel = new PanelControl();
            captionLabel = new LabelControlEx();
            badgePanel = new PanelControl();
            badgeLabel = new LabelControlEx();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((ISupportInitialize)badgePanel).BeginInit();
            badgePanel.SuspendLayout();
            SuspendLayout();
            //
            // topPanel
            //
            topPanel.Appearance.BackColor = Color.Transparent;
            topPanel.Appearance.Options.UseBackColor = true;
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(bottomPanel);
            topPanel.Controls.Add(badgePanel);
            topPanel.Dock = DockStyle.Fill;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = ResourceStrings.GetString2(105724);
            topPanel.Size = new Size(31, 26);
            topPanel.TabIndex = 0;
            //
            // bottomPanel
            //
            bottomPanel.BorderStyle = BorderStyles.NoBorder;
            bottomPanel.Controls.Add(captionLabel);
            bottomPanel.Dock = DockStyle.Fill;
            bottomPanel.Location = new Point(0, 0);
            bottomPanel.Name = ResourceStrings.GetString2(176901);
            bottomPanel.Size = new Size(19, 26);
            bottomPanel.TabIndex = 1;
            //
            // captionLabel
            //
            captionLabel.Appearance.FontSizeDelta = 1;
            captionLabel.Appearance.Options.UseFont = true;
            captionLabel.Dock = DockStyle.Fill;
            captionLabel.Location = new Point(0, 0);
            captionLabel.Name = ResourceStrings.GetString2(365538);
            captionLabel.Size = new Size(0, 14);
            captionLabel.TabIndex = 0;
            captionLabel.UseMnemonic = false;
            //
            // badgePanel
            //
            badgePanel.Appearance.BackColor = Color.Transparent;
            badgePanel.Appearance.Options.UseBackColor = true;
            badgePanel.BorderStyle = BorderStyles.NoBorder;
            badgePanel.Controls.Add(badgeLabel);
            badgePanel.Dock = DockStyle.Right;
            badgePanel.Location = new Point(19, 0);
            badgePanel.Name = ResourceStrings.GetString2(169448);
            badgePanel.Size = new Size(12, 26);
            badgePanel.TabIndex = 0;
            //
            // badgeLabel
            //
            badgeLabel.Appearance.FontSizeDelta = 1;
            badgeLabel.Appearance.ForeColor = Color.Red;
            badgeLabel.Appearance.Options.UseFont = true;
            badgeLabel.Appearance.Options.UseForeColor = true;
            badgeLabel.Appearance.Options.UseTextOptions = true;
            badgeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            badgeLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            badgeLabel.Dock = DockStyle.Fill;
            badgeLabel.Location = new Point(0, 0);
            badgeLabel.Name = ResourceStrings.GetString2(365563);
            badgeLabel.Size = new Size(7, 14);
            badgeLabel.TabIndex = 0;
            badgeLabel.Text = ResourceStrings.GetString2(281682);
            //
            // LabeledStatusBox
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(topPanel);
            Name = ResourceStrings.GetString2(365576);
            Size = new Size(31, 26);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            ((ISupportInitialize)badgePanel).EndInit();
            badgePanel.ResumeLayout(false);
            badgePanel.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;

        private PanelControl topPanel;

        private PanelControl bottomPanel;

        private LabelControlEx captionLabel;

        private PanelControl badgePanel;

        private LabelControlEx badgeLabel;
    }
}
