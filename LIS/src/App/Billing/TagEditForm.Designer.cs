using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;

namespace App.Billing
{
    partial class TagEditForm
    {
        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit cn_code;
        private AdvancedTextEdit NameEdit;
        private LabelControl FirstCaption;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;

        private DevExpress.XtraEditors.MemoEdit memoDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ctrlTagService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeControls()
        {
            var projection = MIVITIX.Core.Domain.Services.Tags.DAOTag.Projection();
            var source = ctrlTagService.GetAllEntities();

            this.LoadGrid<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tag, MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>(
                (query) => query,
                (editor) => editor
                    .AddHeaderControls(new System.Windows.Forms.Control[] { NameEdit })
                    .OnDtoLoaded(LoadMainEntityObject)
                    .AddRowAction(SaveMainEntityObject)
                    .AddEventHandler(OnCreatedMainEntityObject, true)
                    .OnResultLoaded(BindErrors)
                    .BindControl((entity) => entity.Code, NameEdit, "", false, "", false, false)
                    .BindValue((entity) => entity.Code, NameEdit, (control) => control.Text)
                    .BindValue((entity) => entity.Name, cn_code, (control) => control.Text)
                    .OnQueryBuilt((grid) => grid
                        .BindRows(source, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(
                            (entity) => entity.Code,
                            (column) => column.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.Name,
                            null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.StatusFormatted,
                            (column) => column.WithCaption(ResourceStrings.GetString2(13842)),
                            null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            FirstToggle = new LabeledStatusBox();
            SecondToggle = new LabeledStatusBox();
            FirstCaption = new LabelControl();
            NameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            cn_code = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            memoDescription = new MemoEdit();

            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cn_code.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(memoDescription);
            topPanel.Controls.Add(cn_code);
            topPanel.Controls.Add(NameEdit);
            topPanel.Controls.Add(FirstCaption);
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Size = new System.Drawing.Size(816, 275);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            topPanel.Controls.SetChildIndex(FirstCaption, 0);
            topPanel.Controls.SetChildIndex(NameEdit, 0);
            topPanel.Controls.SetChildIndex(cn_code, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(memoDescription, 0);

            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;

            gridPanel.Location = new System.Drawing.Point(0, 279);
            gridPanel.Size = new System.Drawing.Size(816, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(737, 0);
            rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 104);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(816, 352);
            reportGrid.ShowFooter = true;
            // 
            // FooterPanel
            // 
            FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            FooterPanel.Appearance.Options.UseBackColor = true;
            FooterPanel.Size = new System.Drawing.Size(816, 4);
            // 
            // FirstToggle
            // 
            FirstToggle.Appearance.FontSizeDelta = 1;
            FirstToggle.Appearance.Options.UseFont = true;
            FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            FirstToggle.Location = new System.Drawing.Point(15, 15);
            FirstToggle.Name = "lbl_cdt_Name";
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new System.Drawing.Size(52, 26);
            FirstToggle.TabIndex = 25;
            FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            SecondToggle.Appearance.FontSizeDelta = 1;
            SecondToggle.Appearance.Options.UseFont = true;
            SecondToggle.LabelText = ResourceStrings.GetString2(160931);
            SecondToggle.Location = new System.Drawing.Point(15, 44);
            SecondToggle.Name = "lbl_txt_description";
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new System.Drawing.Size(53, 26);
            SecondToggle.TabIndex = 26;
            SecondToggle.TabStop = false;
            // 
            // FirstCaption
            // 
            FirstCaption.Appearance.FontSizeDelta = 1;
            FirstCaption.Appearance.Options.UseFont = true;
            FirstCaption.Location = new System.Drawing.Point(15, 73);
            FirstCaption.Name = ResourceStrings.GetString2(160096);
            FirstCaption.Size = new System.Drawing.Size(60, 14);
            FirstCaption.TabIndex = 27;
            FirstCaption.Text = ResourceStrings.GetString2(105570);
            // 
            // NameEdit
            // 
            NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            NameEdit.Location = new System.Drawing.Point(97, 11);
            NameEdit.Name = "cdt_Name";
            NameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            NameEdit.Size = new System.Drawing.Size(593, 20);
            NameEdit.TabIndex = 0;
            // 
            // cn_code
            // 
            cn_code.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            cn_code.Location = new System.Drawing.Point(97, 40);
            cn_code.Name = "cn_code";
            cn_code.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            cn_code.Size = new System.Drawing.Size(593, 20);
            cn_code.TabIndex = 1;
            // 
            // memoDescription
            // 
            memoDescription.Cursor = System.Windows.Forms.Cursors.Default;
            memoDescription.Location = new System.Drawing.Point(97, 69);
            memoDescription.Name = "memo_description";
            memoDescription.Size = new System.Drawing.Size(593, 81);
            memoDescription.TabIndex = 2;
            // 
            // TagEditForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(816, 635);
            MaximumSize = new System.Drawing.Size(850, 3000);
            MinimumSize = new System.Drawing.Size(850, 697);
            Name = "TagBasicForm";
            Text = "Listas";

            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cn_code.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoDescription.Properties).EndInit();
            ResumeLayout(false);
        }


        #endregion
    }
}
