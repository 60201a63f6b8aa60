/*
 * A user control that stacks two comment areas separated by a draggable splitter: an upper
 * rich-text comment editor read and written as HTML, and a lower plain memo shown under a caption
 * label. Getters turn empty text into an empty string. Content changes and key presses from both
 * editors are relayed to the TextChangedEvent and KeyUpEvent delegates with the original sender,
 * so a subscriber can tell which editor fired.
 */
namespace LIS.Express.Controls.Comments
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CommentTabPageMultiple : XtraUserControl
    {
        public CommentTabPageMultiple()
        {
            this.InitializeComponent();
            // Handlers attach to controls that InitializeComponent creates, so this call must
            // follow it.
            this.RegisterEvents();
        }

        public void SetUpperComment(string comment)
        {
            this.leftTopBlockMultiOpinion.HtmlContent = comment;
        }

        public void SetBottomComment(string comment)
        {
            this.memTitle.Text = comment;
        }

        public string GetBottomComment()
        {
            if (string.IsNullOrEmpty(this.memTitle.Text))
            {
                return string.Empty;
            }

            return this.memTitle.Text;
        }

        /// <summary>
        /// Emptiness is judged on the plain DocumentText, but the HTML is returned, so markup
        /// without visible text yields an empty string.
        /// </summary>
        public string GetUpperComment()
        {
            if (string.IsNullOrEmpty(this.leftTopBlockMultiOpinion.DocumentText))
            {
                return string.Empty;
            }

            return this.leftTopBlockMultiOpinion.HtmlContent;
        }

        public RichEditControl GetCommentRichEditControl()
        {
            return this.leftTopBlockMultiOpinion.richEditControl;
        }

        public Control GetCommentControl()
        {
            return this.memTitle;
        }

        /// <summary>
        /// The upper editor counts first; only if its text is blank after trimming does the memo
        /// decide. For example, an upper text of "  " with a memo of "x" gives true, while both
        /// blank gives false.
        /// </summary>
        public bool HasComments
        {
            get
            {
                if (string.IsNullOrEmpty(this.leftTopBlockMultiOpinion.DocumentText.Trim()))
                {
                    return !string.IsNullOrEmpty(this.memTitle.Text.Trim());
                }

                return true;
            }
        }

        public void SetCaptionPlainTextHeader(string caption)
        {
            this.lblCaption.Text = caption;
        }

        private void RegisterEvents()
        {
            this.leftTopBlockMultiOpinion.ContentChanged += this.MemTitleTextChanged;
            // The upper editor's key-down is relayed through the same path as the memo's key-up,
            // so KeyUpEvent subscribers get both.
            this.leftTopBlockMultiOpinion.EditorKeyDown += this.OnMemTitleKeyUp;

            this.memTitle.TextChanged += this.MemTitleTextChanged;
            this.memTitle.KeyUp += this.OnMemTitleKeyUp;
        }

        /// <summary>
        /// This is a plain field rather than an event, so assigning it with = replaces every
        /// earlier subscriber.
        /// </summary>
        public System.Action<object, System.EventArgs> TextChangedEvent;

        private void RaiseOnTitleChangedEvent(object sender, System.EventArgs e)
        {
            this.TextChangedEvent?.Invoke(sender, e);
        }

        public System.Action<object, System.Windows.Forms.KeyEventArgs> KeyUpEvent;

        private void RaiseOnTitleKeyUpEvent(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyUpEvent?.Invoke(sender, e);
        }

        private void OnMemTitleKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.RaiseOnTitleKeyUpEvent(sender, e);
        }

        private void MemTitleTextChanged(object sender, System.EventArgs e)
        {
            this.RaiseOnTitleChangedEvent(sender, e);
        }

      
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.leftTopBlockMultiOpinion = new App.Billing.CommentEditor();
            this.layoutControlMulti = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.memTitle = new DevExpress.XtraEditors.MemoEdit();
            this.lblCaptPanel = new DevExpress.XtraEditors.PanelControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ucRichTextBox1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMulti)).BeginInit();
            this.layoutControlMulti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPanel)).BeginInit();
            this.lblCaptPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRichTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // leftTopBlockMultiOpinion
            // 
            this.leftTopBlockMultiOpinion.ToolbarsVisible = false;
            this.leftTopBlockMultiOpinion.HtmlContent = "";
            this.leftTopBlockMultiOpinion.Location = new System.Drawing.Point(2, 2);
            this.leftTopBlockMultiOpinion.Name = "leftTopBlockMultiOpinion";
            this.leftTopBlockMultiOpinion.QuickCustomizationAllowed = false;
            this.leftTopBlockMultiOpinion.Size = new System.Drawing.Size(572, 289);
            this.leftTopBlockMultiOpinion.TabIndex = 0;
            // 
            // layoutControlMulti
            // 
            this.layoutControlMulti.BackColor = System.Drawing.Color.White;
            this.layoutControlMulti.Controls.Add(this.panelControl1);
            this.layoutControlMulti.Controls.Add(this.leftTopBlockMultiOpinion);
            this.layoutControlMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMulti.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMulti.Name = "layoutControl1";
            this.layoutControlMulti.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(829, 40, 650, 400);
            this.layoutControlMulti.Root = this.Root;
            this.layoutControlMulti.Size = new System.Drawing.Size(576, 527);
            this.layoutControlMulti.TabIndex = 1;
            this.layoutControlMulti.Text = "layoutControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.memTitle);
            this.panelControl1.Controls.Add(this.lblCaptPanel);
            this.panelControl1.Location = new System.Drawing.Point(2, 307);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(572, 218);
            this.panelControl1.TabIndex = 4;
            // 
            // memTitle
            // 
            this.memTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memTitle.Location = new System.Drawing.Point(0, 20);
            this.memTitle.Name = "memTitle";
            this.memTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.memTitle.Properties.Appearance.Options.UseFont = true;
            this.memTitle.Size = new System.Drawing.Size(572, 198);
            this.memTitle.TabIndex = 1;
            // 
            // lblCaptPanel
            // 
            this.lblCaptPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.lblCaptPanel.Appearance.Options.UseBackColor = true;
            this.lblCaptPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblCaptPanel.Controls.Add(this.lblCaption);
            this.lblCaptPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaptPanel.Location = new System.Drawing.Point(0, 0);
            this.lblCaptPanel.Name = "lblCaptPanel";
            this.lblCaptPanel.Size = new System.Drawing.Size(572, 20);
            this.lblCaptPanel.TabIndex = 0;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ucRichTextBox1,
            this.splitterItem1,
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(576, 527);
            this.Root.TextVisible = false;
            // 
            // ucRichTextBox1
            // 
            this.ucRichTextBox1.Control = this.leftTopBlockMultiOpinion;
            this.ucRichTextBox1.Location = new System.Drawing.Point(0, 0);
            this.ucRichTextBox1.Name = "ucRichTextBox1";
            this.ucRichTextBox1.Size = new System.Drawing.Size(576, 293);
            this.ucRichTextBox1.TextSize = new System.Drawing.Size(0, 0);
            this.ucRichTextBox1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(0, 293);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(576, 12);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 305);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(576, 222);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(5, 2);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(0, 13);
            this.lblCaption.TabIndex = 0;
            // 
            // CommentTabPageMultiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMulti);
            this.Name = "CommentTabPageMultiple";
            this.Size = new System.Drawing.Size(576, 527);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMulti)).EndInit();
            this.layoutControlMulti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPanel)).EndInit();
            this.lblCaptPanel.ResumeLayout(false);
            this.lblCaptPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRichTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private App.Billing.CommentEditor leftTopBlockMultiOpinion;
        private DevExpress.XtraLayout.LayoutControl layoutControlMulti;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem ucRichTextBox1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private MemoEdit memTitle;
        private PanelControl lblCaptPanel;
        private DevExpress.XtraEditors.LabelControl lblCaption;
    }
}
