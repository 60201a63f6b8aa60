/*
 * A user control that stacks two CommentEditor panes: a read-only upper one and an editable main
 * one, with a draggable splitter between them inside a layout control. Callers push HTML in
 * through the setters and read it back through the getters, which return an empty string when the
 * editor holds no plain text. Content changes and key presses in the main editor are re-raised
 * through the public TextChangedEvent and KeyUpEvent delegates.
 */
using System;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;

#pragma warning disable 612
#pragma warning disable 618

namespace LIS.Express.Controls.Comments
{

    public class CommentTabPageComposite : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Plain delegate fields rather than events, so any holder can assign or replace them; they
        /// are invoked with ?., so leaving them unset is harmless.
        /// </summary>
        public Action<object, EventArgs> TextChangedEvent;
        public Action<object, System.Windows.Forms.KeyEventArgs> KeyUpEvent;

        private System.ComponentModel.IContainer components;
        private CommentEditor richEditMainComments;
        private CommentEditor richEditUpperComments;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private LayoutControlItem layoutItemMainComments;
        private LayoutControlItem layoutItemUpperComments;
        private SplitterItem splitterItem;

        public CommentTabPageComposite()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because RegisterEvents dereferences the editors
            // that it creates.
            this.RegisterEvents();
        }

        public void SetUpperComment(string comment)
        {
            this.richEditUpperComments.HtmlContent = comment;
        }

        public void SetMainComment(string comment)
        {
            // Only the main comment passes through NormalizeToHtml; the upper comment is assigned
            // exactly as given.
            this.richEditMainComments.HtmlContent = WinFormsHelpers.NormalizeToHtml(comment);
        }

        public string GetMainComment()
        {
            // Tests the plain DocumentText rather than HtmlContent, so an editor holding only
            // formatting markup reports empty instead of returning an HTML shell.
            if (string.IsNullOrEmpty(this.richEditMainComments.DocumentText))
                return string.Empty;

            return this.richEditMainComments.HtmlContent;
        }

        public string GetUpperComment()
        {
            if (string.IsNullOrEmpty(this.richEditUpperComments.DocumentText))
                return string.Empty;

            return this.richEditUpperComments.HtmlContent;
        }

        public RichEditControl GetCommentRichEditControl()
        {
            return this.richEditMainComments.richEditControl;
        }

        public System.Windows.Forms.Control GetCommentControl()
        {
            return this.richEditMainComments;
        }
        
        private void RegisterEvents()
        {
            // The upper pane is locked and stripped of bars here, in addition to the designer
            // settings.
            this.richEditUpperComments.richEditControl.ReadOnly = true;
            this.richEditUpperComments.ToolbarsVisible = false;
            this.richEditUpperComments.QuickCustomizationAllowed = false;
            this.richEditUpperComments.HideAllBars();

            // Main-editor ContentChanged reaches TextChangedEvent, and its EditorKeyDown reaches
            // KeyUpEvent, each through two private forwarding hops.
            this.richEditMainComments.ContentChanged += new CommentEditor.ContentChangedEventHandler(this.EnableRichTextContextMenu);
            this.richEditMainComments.EditorKeyDown += new CommentEditor.KeyDownEventHandler(this.OnRichEditMainCommentsOnKeyUp);
        }
        
        private void OnTextChanged(object sender, EventArgs e)
        {
            this.TextChangedEvent?.Invoke(sender, e);
        }
        
        private void OnKeyUpOccured(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyUpEvent?.Invoke(sender, e);
        }

        private void OnRichEditMainCommentsOnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.OnKeyUpOccured(sender, e);
        }
        
        private void EnableRichTextContextMenu(object sender, EventArgs e)
        {
            this.OnTextChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout stacks the upper item at 0–96, the splitter at 96–108 and the main item at
        /// 108–336 within a 576×336 area.
        /// </summary>
        private void InitializeComponent()
        {
            this.richEditUpperComments = new CommentEditor();
            this.richEditMainComments = new CommentEditor();
            this.layoutControl = new LayoutControl();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.layoutItemMainComments = new LayoutControlItem();
            this.layoutItemUpperComments = new LayoutControlItem();
            this.splitterItem = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroupRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutItemMainComments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutItemUpperComments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.splitterItem).BeginInit();
            this.SuspendLayout();
            // 
            // richEditUpperComments
            // 
            this.richEditUpperComments.ToolbarsVisible = false;
            this.richEditUpperComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditUpperComments.HtmlContent = "";
            this.richEditUpperComments.Location = new System.Drawing.Point(2, 2);
            this.richEditUpperComments.Name = ResourceStrings.GetString2(384812);
            this.richEditUpperComments.QuickCustomizationAllowed = false;
            this.richEditUpperComments.Size = new System.Drawing.Size(572, 92);
            this.richEditUpperComments.TabIndex = 0;
            // 
            // richEditMainComments
            // 
            this.richEditMainComments.ToolbarsVisible = false;
            this.richEditMainComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditMainComments.HtmlContent = "";
            this.richEditMainComments.Location = new System.Drawing.Point(2, 110);
            this.richEditMainComments.Name = ResourceStrings.GetString2(384837);
            this.richEditMainComments.QuickCustomizationAllowed = false;
            this.richEditMainComments.Size = new System.Drawing.Size(572, 224);
            this.richEditMainComments.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl.Controls.Add(this.richEditMainComments);
            this.layoutControl.Controls.Add(this.richEditUpperComments);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163131);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(829, 40, 650, 400);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(576, 336);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemMainComments,
            this.layoutItemUpperComments,
            this.splitterItem});
            this.layoutControlGroupRoot.Name = ResourceStrings.GetString2(163160);
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(576, 336);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemMainComments
            // 
            this.layoutItemMainComments.Control = this.richEditMainComments;
            this.layoutItemMainComments.Location = new System.Drawing.Point(0, 108);
            this.layoutItemMainComments.Name = ResourceStrings.GetString2(258816);
            this.layoutItemMainComments.Size = new System.Drawing.Size(576, 228);
            this.layoutItemMainComments.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemMainComments.TextVisible = false;
            // 
            // layoutItemUpperComments
            // 
            this.layoutItemUpperComments.Control = this.richEditUpperComments;
            this.layoutItemUpperComments.Location = new System.Drawing.Point(0, 0);
            this.layoutItemUpperComments.Name = ResourceStrings.GetString2(258779);
            this.layoutItemUpperComments.Size = new System.Drawing.Size(576, 96);
            this.layoutItemUpperComments.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemUpperComments.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.Location = new System.Drawing.Point(0, 96);
            this.splitterItem.Name = ResourceStrings.GetString2(384866);
            this.splitterItem.Size = new System.Drawing.Size(576, 12);
            // 
            // CommentTabPageComposite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = ResourceStrings.GetString2(384883);
            this.Size = new System.Drawing.Size(576, 336);
            ((System.ComponentModel.ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroupRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutItemMainComments).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutItemUpperComments).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.splitterItem).EndInit();
            this.ResumeLayout(false);
        }

    }
}
