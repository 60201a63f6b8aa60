/*
 * Shows a dialog with a grid of QC controls. If a lot type is given, the list keeps only controls
 * linked to at least one QC lot of that type. Pressing Done closes the form with an OK result. The
 * constructor lays out the form, grants the command bar export permission and, outside design
 * mode, resolves the provider service and passes the lot type to SetupGridData. That method builds
 * the query, binds it through the grid's fluent setup, defines the visible columns with
 * enum-to-text formatters and adds the Done bar item, whose handler ends the dialog.
 */
namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.XtraBars;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.QC;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.Entities.QC;
    using MIVITIX.Core.DataTransferObjects.QC.QCControls;
    using MIVITIX.Core.Shared.Enums;
    using static MIVITIX.LIS.Environment.GlobalConfiguration;

    /// <summary>
    /// Looks up a <see cref="QCControl"/>.
    /// </summary>
    [Area(typeof(ResourceEntry38))]
    internal class QCControlSelectForm : GridForm
    {
        /// <summary>
        /// The done result button id.
        /// </summary>
        private const string PostfixDone = "_barButtonDone";

        /// <summary>
        /// The <see cref="IProviderService"/> service.
        /// </summary>
        private readonly IProviderService providerService;

        /// <summary>
        /// The container of components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="QCControlSelectForm"/> class.
        /// </summary>
        /// <param name="lotType">The QC lot type the controls are filtered by.</param>
        public QCControlSelectForm(QCLotType? lotType = null)
        {
            // Runs first so the inherited panels, command bar and grid are laid out before this
            // constructor sets their properties.
            this.InitializeComponent();

            // Set before the design-mode check, so the command bar gets the export permission in
            // the designer as well.
            this.commandBar.Permissions = CommentPermissions.Export;

            // In design mode the form stops after its layout, so providerService stays null and
            // the grid is never bound.
            if (this.DesignMode)
            {
                return;
            }

            // Must be assigned before SetupGridData, which uses it to create the control service.
            this.providerService = Current.Services.Get<IProviderService>();
            this.SetupGridData(lotType);
        }

        /// <summary>
        /// Setup options.
        /// </summary>
        /// <param name="lotType">The QC lot type the controls are filtered by.</param>
        private void SetupGridData(QCLotType? lotType)
        {
            var controlService = this.providerService.Create<QCControlService>();

            IQueryable<QCControl> controls;

            // A null lot type means no filter, so every entity the service returns is listed.
            if (!lotType.HasValue)
            {
                controls = controlService.GetAllEntities();
            }
            else
            {
                // Keeps a control when any of its lot links points to a lot of the requested type,
                // comparing both enums as int. Example: asking for type X keeps a control linked
                // to lots of types X and Y and drops one linked only to Y or to no lot at all.
                controls = controlService.GetAllEntities()
                    .Where(p => p.QCLots.Any<M2MQCControlQCLot>(m => (int)m.QCLot.QcLotType == (int)lotType.Value));
            }

            // Rows are bound inside OnQueryBuilt, with the service projection mapping QCControl
            // entities to QCControlDTO rows. Level and Type use GetLevelString and GetTypeString
            // as display formatters. The instrument, test and lot text columns have sorting turned
            // off. The Done item's name is the form Name followed by PostfixDone.
            this.LoadGrid<QCControl, QCControlDTO>(
                p => p,
                editor => editor
                    .SetShowStatus(false)
                    .OnQueryBuilt(grid => grid
                        .BindRows(controls, controlService.Projection(), GridDataSourceType.FeedBack)
                        .ConfigureColumn(
                            p => p.Code,
                            c => c.WithWidth(80),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.ShortName,
                            c => c.WithCaption("Short name").WithWidth(150),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.Level,
                            c => c.WithWidth(60),
                            null, this.GetLevelString, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.Type,
                            c => c.WithWidth(60).WithCaption(ResourceStrings.GetString2(173449)),
                            null, this.GetTypeString, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.InstrumentFormatted,
                            c => c.WithCaption(ResourceStrings.GetString2(17962)).FitToBestWidth().WithAllowSort(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.TestFormatted,
                            c => c.WithCaption(ResourceStrings.GetString2(18281)).FitToBestWidth().WithAllowSort(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.QCLotFormatted,
                            c => c.WithCaption(ResourceStrings.GetString2(265097)).FitToBestWidth().WithAllowSort(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            p => p.ActiveFormatted,
                            c => c.WithCaption(ResourceStrings.GetString2(13842))
                                .WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center)
                                .WithWidth(60),
                            null, null, null, false, Priority2.None, null, false)
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = this.Name + PostfixDone,
                            Caption = "Done",
                            ClickEvent = barButtonDone_ItemClick,
                            DefaultEnabled = true
                        })),
                null,
                true,
                true);

            this.reportGrid.ShowFooter = true;
        }

        /// <summary>
        /// Event is invoked on a click of the done button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void barButtonDone_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.reportGrid.ShowPanel();

            // Setting OK before Close lets the code that opened this dialog tell a Done press
            // apart from closing the window some other way.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Gets the level string.
        /// </summary>
        /// <param name="level"><see cref="QCLevel"/>.</param>
        /// <returns>A string.</returns>
        private string GetLevelString(QCLevel level)
        {
            // Both formatters pass true to EnumHelper, so Level and Type text is produced the same
            // way.
            return EnumHelper.ValueToString(level, true);
        }

        /// <summary>
        /// Gets the result type string.
        /// </summary>
        /// <param name="resultType"><see cref="QCResultType"/>.</param>
        /// <returns>A string.</returns>
        private string GetTypeString(QCResultType resultType)
        {
            return EnumHelper.ValueToString(resultType, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on a managed dispose and only when it was created; base
            // disposal runs in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QCControlSelectForm));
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
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.topPanel.Hide();
            this.topPanel.Size = new System.Drawing.Size(920, 400);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 4);
            this.gridPanel.Size = new System.Drawing.Size(920, 334);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(920, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 400);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(70, 247);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Visible = false;
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(920, 330);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Hide();
            this.HeaderPanel.Size = new System.Drawing.Size(920, 4);
            // 
            // QCControlSelectForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 338);
            this.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(267724));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(920, 3000);
            this.MinimumSize = new System.Drawing.Size(920, 400);
            this.Name = ResourceStrings.GetString2(267783);
            this.Text = ResourceStrings.GetString2(61887);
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
            this.ResumeLayout(false);
        }
    }
}
