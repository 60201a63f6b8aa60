/*
 * A DevExpress user control that shows an order's comments in a rich editor, with a narrow column
 * of buttons on its right. Callers read and write the editor's content as HTML through
 * CommentsText or FormattedText, or as plain text through PlaneText. The pop-out button edits a
 * copy of the HTML in a dialog and writes the result back. The comment button loads a stored
 * comment chosen in a picker and replaces the content with it. The designer part builds the
 * layout: the editor panel fills the control, and the buttons sit at the bottom of a 31-pixel
 * column docked to the right.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using LIS.Properties;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls
{
   /// <summary>
   /// Control that shows the comments of an order.
   /// </summary>
   public partial class ExpressCommentPanel : XtraUserControl, ISearchModeToggle
   {
      /// <summary>
      /// Stores if the comment panel should not be included on the searches for the order.
      /// </summary>
      bool invisibleOnSearch = false;

      public ExpressCommentPanel()
      {
         InitializeComponent();
         // InitializeComponent sets ToolbarsVisible to true, so this must run after it for the
         // embedded editor to start without toolbars.
         richComments.ToolbarsVisible = false;
      }

      /// <summary>
      /// Formatted content of the comments
      /// </summary>
      public string CommentsText
      {
         get => richComments.HtmlContent;
         // The setter converts the value to HTML first, while FormattedText only turns null into
         // an empty string. Both getters return the same HtmlContent.
         set => richComments.HtmlContent = WinFormsHelpers.NormalizeToHtml(value);
      }

      /// <summary>
      /// Gives callers the inner editor itself. DisableImages and EnableImages change options on
      /// this same instance.
      /// </summary>
      public RichEditControl RichControl => richComments.richEditControl;

       /// <summary>
      /// Show the rich text editor form with the current text.
      /// </summary>
      void onBtnPopOutClick(object sender, EventArgs e)
      {
         // The dialog uses a second editor seeded with the current HTML, so the panel itself is
         // untouched until the copy-back below.
         CommentEditor control = new CommentEditor { BackColor = SystemColors.Info , Dock = DockStyle.Fill, HtmlContent = FormattedText };

         var form = new ScannerForm
         {
            Width = 500,
            Height = 500,
            Text = Resources.CommentsText,
            StartPosition = FormStartPosition.CenterScreen
         };

         form.Controls.Add(control);

         form.HookInputControls(form);

         DialogResult result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

            // Writes the dialog editor's HTML back through FormattedText once the dialog returns;
            // a null value is stored as an empty string.
            FormattedText = control.HtmlContent;
      }

      void onBtnCommentClick(object sender, EventArgs e)
      {
         var form = new CommentEditForm();
         DialogResult result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

         // With no selection the method returns before any unit of work is created, and the
         // content stays as it was.
         if (!form.SelectedId.HasValue)
         {
            return;
         }

         // The unit of work is opened for this single lookup and disposed when the using block
         // ends.
         using (IUnitOfWork uw = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
         {
            Comment comment = uw.GetRepository<Comment>().GetById(form.SelectedId.Value);

            // A missing or inactive comment leaves the editor unchanged. An active one replaces
            // the whole content, not appends to it, and is assigned without normalization.
            if (comment != null && comment.Active)
            {
               richComments.HtmlContent = comment.DescriptionFormated;
            }
         }
      }

      /// <summary>
      /// Gets or sets the comments as plain text.
      /// </summary>
      public string PlaneText
      {
         get => richComments.DocumentText;
         set => richComments.DocumentText = value ?? string.Empty;
      }

      /// <summary>
      /// Gets or sets the comments as formated text.
      /// </summary>
      public string FormattedText
      {
         get => richComments.HtmlContent;
         set => richComments.HtmlContent = value ?? string.Empty;
      }

      /// <summary>
      /// Determines if the control should be excluded when searching.
      /// </summary>
      public bool IgnoredOnSearch
      {
         get => invisibleOnSearch;
         set => invisibleOnSearch = value;
      }

      public void Clear()
      {
         // Resets the plain text first, then sets the HTML to the normalized form of an empty
         // string.
         richComments.DocumentText = string.Empty;
         richComments.HtmlContent = WinFormsHelpers.NormalizeToHtml(string.Empty);
      }

      public void ToSearchMode()
      {
         // Both search-mode methods set Enabled to true, so the editor stays editable in and out
         // of search mode.
         richComments.Enabled = true;
      }

      public void CancelSearchMode()
      {
         richComments.Enabled = true;
      }

      /// <summary>
      /// Disable the images of Rtf to allow a multiline single text.
      /// </summary>
      public void DisableImages()
      {
         richComments.richEditControl.Options.DocumentCapabilities.InlinePictures = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
      }

      /// <summary>
      /// Allow the inclusion of images on the rtf.
      /// </summary>
      public void EnableImages()
      {
         richComments.richEditControl.Options.DocumentCapabilities.InlinePictures = DevExpress.XtraRichEdit.DocumentCapability.Enabled;
      }

      /// <summary>
      /// Define if the quick comment button will be visible. This is a browsable property where its visibility is
      /// set trough the designer a the time of development.
      /// </summary>
      [Browsable(true)]
      public bool ShowCommentButton
      {
         // Only the comment button is toggled; the pop-out button stays visible.
         get => ActionButton.Visible;
         set => ActionButton.Visible = value;
      }
   }

   partial class ExpressCommentPanel
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Component Designer generated code

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // The components container is disposed only on an explicit dispose and only if it was
         // created.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         panelControlButtonsContainer = new PanelControl();
         panelControlVertical = new PanelControl();
         btnPopOut = new SimpleButton();
         ActionButton = new SimpleButton();
         panelControlFormat = new PanelControl();
         richComments = new CommentEditor();

         ((ISupportInitialize)panelControlButtonsContainer).BeginInit();
         panelControlButtonsContainer.SuspendLayout();

         ((ISupportInitialize)panelControlVertical).BeginInit();
         panelControlVertical.SuspendLayout();

         ((ISupportInitialize)panelControlFormat).BeginInit();
         panelControlFormat.SuspendLayout();

         SuspendLayout();

         // panelControlButtonsContainer
         panelControlButtonsContainer.Appearance.BackColor = SystemColors.ControlLightLight;

         panelControlButtonsContainer.Appearance.Options.UseBackColor = true;
         panelControlButtonsContainer.BorderStyle = BorderStyles.NoBorder;
         panelControlButtonsContainer.Controls.Add(panelControlVertical);
         panelControlButtonsContainer.Dock = DockStyle.Right;
         panelControlButtonsContainer.Location = new Point(555, 0);
         panelControlButtonsContainer.Name = "panelControlButtonsContainer";
         panelControlButtonsContainer.Size = new Size(31, 285);
         panelControlButtonsContainer.TabIndex = 1;

         // panelControlVertical
         panelControlVertical.BorderStyle = BorderStyles.NoBorder;
         panelControlVertical.Controls.Add(btnPopOut);
         panelControlVertical.Controls.Add(ActionButton);
         panelControlVertical.Dock = DockStyle.Bottom;
         panelControlVertical.Location = new Point(0, 134);
         panelControlVertical.Name = "panelControlVertical";
         panelControlVertical.Size = new Size(31, 151);
         panelControlVertical.TabIndex = 0;

         // btnPopOut
         btnPopOut.ImageOptions.Image = Resources.PopOut2_img16;
         btnPopOut.Location = new Point(1, 123);
         btnPopOut.Name = "btnPopOut";
         btnPopOut.Size = new Size(27, 23);
         btnPopOut.TabIndex = 1;
         btnPopOut.ToolTip = "Pop out";
         btnPopOut.Click += onBtnPopOutClick;

         // btnComment
         ActionButton.ImageOptions.Image = Resources.Comments2_img16;
         ActionButton.Location = new Point(1, 100);
         ActionButton.Name = "btnComment";
         ActionButton.Size = new Size(27, 23);
         ActionButton.TabIndex = 0;
         ActionButton.ToolTip = Resources.Comment;
         ActionButton.Click += onBtnCommentClick;

         // panelControlFormat
         panelControlFormat.Appearance.BackColor = SystemColors.ControlLightLight;
         panelControlFormat.Appearance.Options.UseBackColor = true;
         panelControlFormat.BorderStyle = BorderStyles.Simple;
         panelControlFormat.Controls.Add(richComments);
         panelControlFormat.Dock = DockStyle.Fill;
         panelControlFormat.Location = new Point(0, 0);
         panelControlFormat.Name = "panelControlFormat";
         panelControlFormat.Padding = new Padding(1);
         panelControlFormat.Size = new Size(555, 285);
         panelControlFormat.TabIndex = 0;

         // richComments
         richComments.ToolbarsVisible = true;
         richComments.BackColor = SystemColors.Info;
         richComments.Dock = DockStyle.Fill;
         richComments.HtmlContent = "";
         richComments.Location = new Point(3, 3);
         richComments.Name = "richComments";
         richComments.QuickCustomizationAllowed = true;
         richComments.Size = new Size(549, 279);
         richComments.TabIndex = 0;

         // ExpressCommentPanel
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(panelControlFormat);
         Controls.Add(panelControlButtonsContainer);
         Name = "ExpressCommentPanel";
         Size = new Size(586, 285);

         ((ISupportInitialize)panelControlButtonsContainer).EndInit();
         panelControlButtonsContainer.ResumeLayout(false);

         ((ISupportInitialize)panelControlVertical).EndInit();
         panelControlVertical.ResumeLayout(false);

         ((ISupportInitialize)panelControlFormat).EndInit();
         panelControlFormat.ResumeLayout(false);

         ResumeLayout(false);
      }

      #endregion

      private PanelControl panelControlButtonsContainer;
      private PanelControl panelControlFormat;
      private CommentEditor richComments;
      private SimpleButton btnPopOut;
      /// <summary>
      /// The designer names this button "btnComment". Its click opens the comment picker, and
      /// ShowCommentButton drives its visibility.
      /// </summary>
      private SimpleButton ActionButton;
      private PanelControl panelControlVertical;
   }
}
