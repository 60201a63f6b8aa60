/*
 * A Windows Forms screen for maintaining web supply categories in a grid, with a code field and a
 * name field above it. The constructor first builds the designer controls, then gets a category
 * service, then configures the grid from that service's entities. The grid then drives the
 * callbacks below: it fills the two edits from a loaded entity, copies them back into an entity on
 * a row action, clears them on an event, and validates them after a result loads. Dispose releases
 * the service along with the designer components.
 */
using System;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using MIVITIX.Core.BusinessLogic.Services.Inventory.WebSupplies;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Domain.Services.WebSupplies.WebSupplyCategories;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class WebSupplyCategoryForm : GridForm
    {
        #region Services
        /// <summary>
        /// Created in the constructor and used by InicializarGrid to load every category, so it
        /// must exist before the grid is built.
        /// </summary>
        private readonly WebSupplyCategoryService VariablesService;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit CategoryNameEdit;
        private AdvancedTextEdit NameEdit;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        #endregion
        
        #region Inicialize
        public WebSupplyCategoryForm()
        {
            // Must run before InicializarGrid, because the grid bindings reference NameEdit and
            // CategoryNameEdit and would otherwise receive nulls.
            InitializeComponent();
       
			#region Inicialize Services
            var servicesProvider = GlobalConfiguration.Current.Services;
            
			this.VariablesService = servicesProvider.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<WebSupplyCategoryService>();
			#endregion
            InicializarGrid();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.VariablesService.Dispose();

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Grid
        private void InicializarGrid()
        {
            var projection = DAOWebSupplyCategory.Projection();
            // Entities are fetched once here and bound as grid rows through the projection, in
            // feedback mode.
            var entities = this.VariablesService.GetAllEntities();

            // NameEdit is both a header control and the editor bound to Code, while
            // CategoryNameEdit is bound to Name.
            this.LoadGrid<WebSupplyCategory, WebSupplyCategoryDTO>(query => query, editor => editor
                .AddHeaderControls(new Control[] { this.NameEdit })
                .OnDtoLoaded(this.FillControls)
                .AddRowAction(this.FillEntity)
                .AddEventHandler(this.ClearControls, true)
                .OnResultLoaded(this.ValidateControls)
                .BindControl(x => x.Code, this.NameEdit, "", false, "", false, false)
                .BindValue(x => x.Code, this.NameEdit, c => c.Text)
                .BindValue(x => x.Name, this.CategoryNameEdit, c => c.Text)
                .OnQueryBuilt(grid => grid
                    .BindRows(entities, projection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(x => x.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }
        #endregion

        #region Events
        private void FillControls(WebSupplyCategory entity)
        {
            // NameEdit carries the entity's Code, not its Name.
            this.NameEdit.Text = entity.Code;
            this.CategoryNameEdit.Text = entity.Name;
        }

        private void FillEntity(WebSupplyCategory entity, bool isNew)
        {
            // isNew is ignored, so new and existing entities get the same field copy.
            entity.Code = this.NameEdit.Text;
            entity.Name = this.CategoryNameEdit.Text;
        }

        private void ClearControls(object sender, EventArgs e)
        {
            this.NameEdit.Clear();
            this.CategoryNameEdit.Clear();
        }

        private void ValidateControls(ValidationState state)
        {
            // Both checks run independently, so both fields can be flagged in one pass; a
            // whitespace-only value passes because only null or empty counts as missing.
            if (string.IsNullOrEmpty(this.NameEdit.Text))
            {
                SetFieldError(this.NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(this.CategoryNameEdit.Text))
            {
                SetFieldError(this.CategoryNameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Both text edits force upper case, so bound values are stored in upper case.
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstToggle = new LabeledStatusBox();
            this.SecondToggle = new LabeledStatusBox();
            this.NameEdit = new AdvancedTextEdit();
            this.CategoryNameEdit = new AdvancedTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryNameEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.CategoryNameEdit);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(816, 275);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SecondToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.CategoryNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(816, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(737, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(816, 352);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(816, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            this.FirstToggle.Location = new System.Drawing.Point(15, 15);
            this.FirstToggle.Name = ResourceStrings.GetString2(158997);
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(52, 26);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.Appearance.FontSizeDelta = 1;
            this.SecondToggle.Appearance.Options.UseFont = true;
            this.SecondToggle.LabelText = ResourceStrings.GetString2(160931);
            this.SecondToggle.Location = new System.Drawing.Point(15, 44);
            this.SecondToggle.Name = ResourceStrings.GetString2(158894);
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(53, 26);
            this.SecondToggle.TabIndex = 26;
            this.SecondToggle.TabStop = false;
            // 
            // NameEdit
            // 
            this.NameEdit.Format = TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(97, 11);
            this.NameEdit.Name = ResourceStrings.GetString2(183360);
            this.NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.NameEdit.SaveLiteral = true;
            this.NameEdit.Size = new System.Drawing.Size(593, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // CategoryNameEdit
            // 
            this.CategoryNameEdit.Format = TextFormat.Text;
            this.CategoryNameEdit.Location = new System.Drawing.Point(97, 40);
            this.CategoryNameEdit.Name = ResourceStrings.GetString2(163924);
            this.CategoryNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.CategoryNameEdit.SaveLiteral = true;
            this.CategoryNameEdit.Size = new System.Drawing.Size(593, 20);
            this.CategoryNameEdit.TabIndex = 1;
            // 
            // WebSupplyCategoryForm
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
            this.ClientSize = new System.Drawing.Size(816, 635);
            this.MaximumSize = new System.Drawing.Size(850, 3000);
            this.MinimumSize = new System.Drawing.Size(850, 697);
            this.Name = ResourceStrings.GetString2(208104);
            this.Text = ResourceStrings.GetString2(208147);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryNameEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
