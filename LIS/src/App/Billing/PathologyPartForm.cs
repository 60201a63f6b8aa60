/*
 * Modal dialog that edits one pathology part: a code, a rich-text description and a tile grid of
 * images. It opens either with ids for a new part or with an existing part, whose fields SetData
 * copies into the controls. Add image reads a file, builds a thumbnail and appends it to _Images,
 * and a tile's context button removes its image after confirmation. Okay validates the code and
 * description, then writes the control values, the stored ids and the bound image list into Part
 * and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Tile;

using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace App.Billing
{
    /// <summary>
    /// Edit dialog for one pathology part. Part holds the result only after OK, and images are
    /// edited through the bound _Images list.
    /// </summary>
    internal class PathologyPartForm : ScannerForm
    {
        #region Fields
        /// <summary>
        /// No control edits these ids. They come from the constructor arguments or the loaded part
        /// and are written into Part unchanged on Okay.
        /// </summary>
        private int _M2MOrderTestId;
        private int _Sort;
        /// <summary>
        /// Readonly still allows both constructors to assign it. The grid is bound to whichever
        /// list is assigned last.
        /// </summary>
        private readonly BindingList<PathologyImagePartDTO> _Images;

        private IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl panelControl_Description;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl billToPanel;
        private DevExpress.XtraEditors.PanelControl panelControl_AddImage;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit NameEdit;
        private CommentEditor richTextBoxEditor_Description;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AddImage;
        private DevExpress.XtraGrid.GridControl gridControl_Images;
        private TileView tileView1;
        private TileViewColumn tileViewColumn_Image;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Cancel;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Okay;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Both public constructors chain here, so the designer controls exist before any of them
        /// is touched.
        /// </summary>
        private PathologyPartForm()
        {
            InitializeComponent();
            _Images = new BindingList<PathologyImagePartDTO>();
        }

        /// <summary>
        /// Part stays null here, and Okay creates the part.
        /// </summary>
        public PathologyPartForm(int M2MOrderTestId, int Sort) : this()
        {
            _M2MOrderTestId = M2MOrderTestId;
            _Sort = Sort;

            // Without this binding, added images would never show as tiles.
            this.gridControl_Images.DataSource = _Images;
        }

        public PathologyPartForm(PathologyPartDTO part) : this()
        {
            // part.Images must not be null, or the ToList call below throws.
            Part = part;
            // The list is copied, so removing tiles leaves the caller's Images untouched until
            // Okay. The image objects themselves are shared with the caller.
            _Images = new BindingList<PathologyImagePartDTO>(part.Images.ToList());

            // Existing images are reset to not-added, so only images picked in this dialog carry
            // ImageAdded = true. This write reaches the caller's objects before the user saves or
            // cancels.
            _Images.ToList().ForEach(x => x.ImageAdded = false);
            // The grid must be bound after _Images is replaced. The list created by this() is
            // discarded here.
            this.gridControl_Images.DataSource = _Images;

            // Runs after the list is bound. It also replaces the ids that this() left at zero.
            SetData(part);
        }
        #endregion Constructors

        #region Properties
        public PathologyPartDTO Part { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Checks both fields instead of stopping at the first, so both error icons can appear
        /// together. Returns false if either field is empty.
        /// </summary>
        private bool ValidateControls()
        {
            Boolean status = true;

            // MaxLength 10 and upper casing are enforced by the editor. Only an empty code is
            // rejected here.
            if (String.IsNullOrEmpty(this.NameEdit.Text))
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                status = false;
            }

            // The check uses the plain text, so a description holding only formatting counts as
            // empty. Whitespace-only text still passes, as with the code above.
            if (String.IsNullOrEmpty(this.richTextBoxEditor_Description.richEditControl.Text))
            {
                SetFieldError(richTextBoxEditor_Description, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                status = false;
            }
            return status;
        }


        /// <summary>
        /// The description is loaded as RTF and read back as RTF on Okay, so its formatting
        /// survives the round trip.
        /// </summary>
        private void SetData(PathologyPartDTO part)
        {
            this.NameEdit.Text = part.Code;
            this.richTextBoxEditor_Description.richEditControl.RtfText = part.Description;

            // The ids are kept from the loaded part so Okay writes them back unchanged.
            _Sort = part.Sort;
            _M2MOrderTestId = part.M2MOrderTestId;
        }
        #endregion Methods

        #region Events
        private void simpleButton_AddImage_Click(Object sender, EventArgs e)
        {
            string imagePath;

            // If the user cancels the picker, nothing is added.
            if (LIS.Utils.ImageUtils.TryGetImageForDevExpress(this, out imagePath) == false) return;

            // The same read result is stored as the full image and is also the source for the
            // thumbnail.
            var imageReadResult = LIS.Utils.ImageUtils.ReadImageFile(imagePath);
            // The full image is stored alongside a 150x150 thumbnail. Only the thumbnail needs to
            // fit the 154x140 tiles.
            var resizedImage = LIS.Utils.ImageUtils.ResizeImage(imageReadResult, 150, 150);

            PathologyImagePartDTO newPartImage = new PathologyImagePartDTO
            {
                Name = System.IO.Path.GetFileName(imagePath),
                Image = imageReadResult,
                Thumbnail = resizedImage,
                ImageAdded = true
            };

            // Adding to the BindingList notifies the bound grid, so the new tile appears without
            // rebinding.
            _Images.Add(newPartImage);
        }

        /// <summary>
        /// For an existing part, the object passed in is updated in place, so the caller's
        /// reference already holds the edits.
        /// </summary>
        private void simpleButton_Okay_Click(Object sender, EventArgs e)
        {
            if (ValidateControls() == false) return;

            // A part is created only when the form was opened with ids rather than an existing
            // part.
            if (this.Part == null)
            {
                this.Part = new PathologyPartDTO();
            }

            this.Part.Description = richTextBoxEditor_Description.richEditControl.RtfText;
            this.Part.Sort = _Sort;
            this.Part.M2MOrderTestId = _M2MOrderTestId;
            // The bound BindingList itself is handed over, not a copy.
            this.Part.Images = _Images;
            // The editor upper-cases the code and caps it at 10 characters.
            this.Part.Code = this.NameEdit.Text;

            // Setting DialogResult closes the modal dialog. A failed validation returns earlier,
            // so the form stays open with the field errors shown.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The tiles carry a single context button, so any context click is handled as a delete.
        /// </summary>
        private void tileView1_ContextButtonClick(Object sender, DevExpress.Utils.ContextItemClickEventArgs e)
        {
            var dataItem = e.DataItem as TileViewItem;

            if (dataItem == null)
            {
                return;
            }

            // Cancel leaves the image list unchanged.
            if (MessageDialogs.ShowMessage("", "", LIS.Properties.Resources.ConfirmDeleteMessage, "", ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) == DialogResult.Cancel) return;

            // GetRow maps the tile's row handle to its DTO, which is then removed from _Images by
            // reference.
            var row = tileView1.GetRow(dataItem.RowHandle) as PathologyImagePartDTO;

            _Images.Remove(row);
            // Moves focus off every tile, so no removed or neighbouring tile stays focused.
            this.tileView1.FocusedRowHandle = Int32.MinValue;
        }
        #endregion Events

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every docked panel takes its full designer height: 4 header + 75 top + 205 description +
        /// 44 add-image + 140 images + 51 buttons = 519, the client height. Equal minimum and
        /// maximum sizes fix the window at that size. The SetChildIndex calls leave the Fill
        /// description panel at index 0, so it docks last and takes the space left between the edge
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.ContextButton contextButton_Delete = new DevExpress.Utils.ContextButton();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PathologyPartForm));
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            TileViewItemElement tileViewItemElement1 = new TileViewItemElement();
            this.tileViewColumn_Image = new TileViewColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.SecondToggle = new LabeledStatusBox();
            this.FirstToggle = new LabeledStatusBox();
            this.NameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.panelControl_Description = new DevExpress.XtraEditors.PanelControl();
            this.richTextBoxEditor_Description = new CommentEditor();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Okay = new DevExpress.XtraEditors.SimpleButton();
            this.billToPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl_Images = new DevExpress.XtraGrid.GridControl();
            this.tileView1 = new TileView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl_AddImage = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_AddImage = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl_Description)).BeginInit();
            this.panelControl_Description.SuspendLayout();
            ((ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((ISupportInitialize)(this.billToPanel)).BeginInit();
            this.billToPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridControl_Images)).BeginInit();
            ((ISupportInitialize)(this.tileView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(this.panelControl_AddImage)).BeginInit();
            this.panelControl_AddImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(732, 4);
            // 
            // tileViewColumn_Image
            // 
            this.tileViewColumn_Image.Caption = "";
            this.tileViewColumn_Image.ColumnEdit = this.repositoryItemPictureEdit1;
            this.tileViewColumn_Image.FieldName = "";
            this.tileViewColumn_Image.Name = "";
            this.tileViewColumn_Image.Visible = true;
            this.tileViewColumn_Image.VisibleIndex = 0;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "";
            this.topPanel.Size = new System.Drawing.Size(732, 75);
            this.topPanel.TabIndex = 1;
            // 
            // SecondToggle
            // 
            this.SecondToggle.LabelText = "";
            this.SecondToggle.Location = new System.Drawing.Point(20, 46);
            this.SecondToggle.Name = "";
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(74, 23);
            this.SecondToggle.TabIndex = 6;
            this.SecondToggle.TabStop = false;
            this.SecondToggle.LabelUseMnemonic = false;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "";
            this.FirstToggle.Location = new System.Drawing.Point(20, 3);
            this.FirstToggle.Name = "";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(43, 16);
            this.FirstToggle.TabIndex = 5;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // NameEdit
            // 
            this.NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(20, 20);
            this.NameEdit.Name = "";
            this.NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.NameEdit.Properties.MaxLength = 10;
            this.NameEdit.SaveLiteral = true;
            this.NameEdit.Size = new System.Drawing.Size(144, 20);
            this.NameEdit.TabIndex = 2;
            // 
            // panelControl_Description
            // 
            this.panelControl_Description.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Description.Controls.Add(this.richTextBoxEditor_Description);
            this.panelControl_Description.Dock = DockStyle.Fill;
            this.panelControl_Description.Location = new System.Drawing.Point(0, 79);
            this.panelControl_Description.Name = "";
            this.panelControl_Description.Padding = new Padding(20, 0, 20, 0);
            this.panelControl_Description.Size = new System.Drawing.Size(732, 205);
            this.panelControl_Description.TabIndex = 2;
            // 
            // richTextBoxEditor_Description
            // 
            this.richTextBoxEditor_Description.ToolbarsVisible = true;
            this.richTextBoxEditor_Description.Dock = DockStyle.Fill;
            this.richTextBoxEditor_Description.HtmlContent = "";
            this.richTextBoxEditor_Description.Location = new System.Drawing.Point(20, 0);
            this.richTextBoxEditor_Description.Name = "";
            this.richTextBoxEditor_Description.QuickCustomizationAllowed = true;
            this.richTextBoxEditor_Description.Size = new System.Drawing.Size(692, 205);
            this.richTextBoxEditor_Description.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.simpleButton_Cancel);
            this.bottomPanel.Controls.Add(this.simpleButton_Okay);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 468);
            this.bottomPanel.Name = "";
            this.bottomPanel.Size = new System.Drawing.Size(732, 51);
            this.bottomPanel.TabIndex = 3;
            // 
            // simpleButton_Cancel
            // 
            this.simpleButton_Cancel.DialogResult = DialogResult.Cancel;
            this.simpleButton_Cancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.simpleButton_Cancel.Location = new System.Drawing.Point(622, 16);
            this.simpleButton_Cancel.Name = "";
            this.simpleButton_Cancel.Size = new System.Drawing.Size(93, 23);
            this.simpleButton_Cancel.TabIndex = 1;
            this.simpleButton_Cancel.Text = "";
            // 
            // simpleButton_Okay
            // 
            this.simpleButton_Okay.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.simpleButton_Okay.Location = new System.Drawing.Point(509, 16);
            this.simpleButton_Okay.Name = "";
            this.simpleButton_Okay.Size = new System.Drawing.Size(93, 23);
            this.simpleButton_Okay.TabIndex = 0;
            this.simpleButton_Okay.Text = "";
            this.simpleButton_Okay.Click += new EventHandler(this.simpleButton_Okay_Click);
            // 
            // billToPanel
            // 
            this.billToPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToPanel.Controls.Add(this.gridControl_Images);
            this.billToPanel.Dock = DockStyle.Bottom;
            this.billToPanel.Location = new System.Drawing.Point(0, 328);
            this.billToPanel.Name = "";
            this.billToPanel.Padding = new Padding(20, 0, 20, 0);
            this.billToPanel.Size = new System.Drawing.Size(732, 140);
            this.billToPanel.TabIndex = 4;
            // 
            // gridControl_Images
            // 
            this.gridControl_Images.Dock = DockStyle.Fill;
            this.gridControl_Images.Location = new System.Drawing.Point(20, 0);
            this.gridControl_Images.MainView = this.tileView1;
            this.gridControl_Images.Name = "";
            this.gridControl_Images.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControl_Images.Size = new System.Drawing.Size(692, 140);
            this.gridControl_Images.TabIndex = 7;
            this.gridControl_Images.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tileView1});
            // 
            // tileView1
            // 
            this.tileView1.Columns.AddRange(new GridColumn[] {
            this.tileViewColumn_Image});
            contextButton_Delete.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Center;
            contextButton_Delete.ImageOptionsCollection.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("")));
            contextButton_Delete.Name = "";
            this.tileView1.ContextButtons.Add(contextButton_Delete);
            this.tileView1.GridControl = this.gridControl_Images;
            this.tileView1.Name = "";
            this.tileView1.OptionsDragDrop.AllowDrag = true;
            this.tileView1.OptionsTiles.ItemSize = new System.Drawing.Size(154, 140);
            this.tileView1.OptionsTiles.LayoutMode = TileViewLayoutMode.Kanban;
            this.tileView1.OptionsTiles.RowCount = 0;
            this.tileView1.TileColumns.Add(tableColumnDefinition1);
            tableRowDefinition1.Length.Value = 99D;
            this.tileView1.TileRows.Add(tableRowDefinition1);
            tileViewItemElement1.Column = this.tileViewColumn_Image;
            tileViewItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileViewItemElement1.Text = "";
            tileViewItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tileView1.TileTemplate.Add(tileViewItemElement1);
            this.tileView1.ContextButtonClick += new DevExpress.Utils.ContextItemClickEventHandler(this.tileView1_ContextButtonClick);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "";
            // 
            // panelControl_AddImage
            // 
            this.panelControl_AddImage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_AddImage.Controls.Add(this.simpleButton_AddImage);
            this.panelControl_AddImage.Dock = DockStyle.Bottom;
            this.panelControl_AddImage.Location = new System.Drawing.Point(0, 284);
            this.panelControl_AddImage.Name = "";
            this.panelControl_AddImage.Size = new System.Drawing.Size(732, 44);
            this.panelControl_AddImage.TabIndex = 5;
            // 
            // simpleButton_AddImage
            // 
            this.simpleButton_AddImage.ImageOptions.Image = LIS.Properties.Resources.Add;
            this.simpleButton_AddImage.Location = new System.Drawing.Point(12, 11);
            this.simpleButton_AddImage.Name = "";
            this.simpleButton_AddImage.Size = new System.Drawing.Size(93, 23);
            this.simpleButton_AddImage.TabIndex = 0;
            this.simpleButton_AddImage.Text = "";
            this.simpleButton_AddImage.Click += new EventHandler(this.simpleButton_AddImage_Click);
            // 
            // PathologyPartForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 519);
            this.Controls.Add(this.panelControl_Description);
            this.Controls.Add(this.panelControl_AddImage);
            this.Controls.Add(this.billToPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(766, 581);
            this.MinimumSize = new System.Drawing.Size(766, 581);
            this.Name = "";
            this.Text = "";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.billToPanel, 0);
            this.Controls.SetChildIndex(this.panelControl_AddImage, 0);
            this.Controls.SetChildIndex(this.panelControl_Description, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl_Description)).EndInit();
            this.panelControl_Description.ResumeLayout(false);
            ((ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.billToPanel)).EndInit();
            this.billToPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl_Images)).EndInit();
            ((ISupportInitialize)(this.tileView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(this.panelControl_AddImage)).EndInit();
            this.panelControl_AddImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
