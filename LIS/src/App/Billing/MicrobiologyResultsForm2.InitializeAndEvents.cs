/*
 * Handles the form's row selection, order filtering and test flagging, releases its grids on
 * disposal, and builds the layout. Selecting a row updates the test row count and then refreshes
 * the details view and comment editor. Filtering runs under a splash screen that locks the parent
 * form. The layout stacks the order grid, a details strip, the details grid and a filling
 * interface-details panel.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing {
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        private void OnRowSelected(object sender, RowselectedEventArgs e) {
            ApplyTestRowCount(e.RowCount);
            UpdateDetailsView();
            UpdateCommentEditor();
        }

        private void OnFilterOrdersClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            var filter = new ResultIdFilterClosure();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            filter.ResultIds = orderResults.GetRowIds().ToList();
            orderResults.FilterRows(filter.ContainsResultId);
            SplashHelper.CloseSplash(true);
        }

        private void OnFlagResultClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            var selectedTests = testResults.GetRows().ToList();

            // Flagging needs exactly one selected test; with none or several it does nothing.
            if (!selectedTests.Any() || selectedTests.Count > 1) { return; }
            var selctedTest = selectedTests.First();

            using (var flaobEntry = new ResultFlagPicker() { StartPosition = FormStartPosition.CenterScreen, Text = string.Format(LIS.Properties.Resources.FlagMessage, selctedTest.TestCode) })
            {
                if (WinFormsHelpers.ShowDialogTracked(flaobEntry, this) == DialogResult.OK)
                {
                    // The flag is only written back on OK, so a cancelled picker leaves MicroFlag
                    // as it was.
                    selctedTest.MicroFlag = flaobEntry.Flag.ValueToString(true);
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
                orderResults?.Dispose();
                testResults?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit or SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicrobiologyResultsForm2));
            panelOrderGrid = new PanelControl();
            panelComments = new PanelControl();
            CommentButton = new SimpleButton();
            gridPanel = new PanelControl();
            orderGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            panelDetails = new PanelControl();
            detailGridPanel = new PanelControl();
            detailsGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            detailsPanel = new PanelControl();
            interfaceDetails = new MicrobiologyInterfaceResultDetails();
            ClearButton = new SimpleButton();
            commentEditor = new CommentButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelOrderGrid).BeginInit();
            panelOrderGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelComments).BeginInit();
            panelComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)detailGridPanel).BeginInit();
            detailGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)detailsPanel).BeginInit();
            detailsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1181, 4);
            // 
            // panelOrderGrid
            // 
            panelOrderGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelOrderGrid.Controls.Add(panelComments);
            panelOrderGrid.Dock = System.Windows.Forms.DockStyle.Top;
            panelOrderGrid.Location = new System.Drawing.Point(0, 4);
            this.panelOrderGrid.Name = ResourceStrings.GetString2(158335);
            panelOrderGrid.Size = new System.Drawing.Size(1181, 30);
            panelOrderGrid.TabIndex = 1;
            // 
            // panelComments
            // 
            panelComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelComments.Controls.Add(CommentButton);
            panelComments.Controls.Add(commentEditor);
            panelComments.Controls.Add(ClearButton);
            panelComments.Dock = System.Windows.Forms.DockStyle.Right;
            panelComments.Location = new System.Drawing.Point(664, 0);
            panelComments.Name = ResourceStrings.GetString2(253235);
            panelComments.Size = new System.Drawing.Size(517, 30);
            panelComments.TabIndex = 0;
            // 
            // CommentButton
            // 
            CommentButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            CommentButton.Location = new System.Drawing.Point(304, 3);
            this.CommentButton.Name = ResourceStrings.GetString2(169358);
            CommentButton.Size = new System.Drawing.Size(100, 23);
            CommentButton.TabIndex = 5;
            CommentButton.Text = ResourceStrings.GetString2(61887);
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(orderGrid);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            gridPanel.Location = new System.Drawing.Point(0, 34);
            this.gridPanel.Name = ResourceStrings.GetString2(253266);
            gridPanel.Size = new System.Drawing.Size(1181, 208);
            gridPanel.TabIndex = 2;
            // 
            // orderGrid
            // 
            orderGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.reptBlank;
            orderGrid.DataSource = null;
            orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            orderGrid.Editable = false;
            orderGrid.Location = new System.Drawing.Point(0, 0);
            this.orderGrid.Name = ResourceStrings.GetString2(210625);
            orderGrid.ReadOnly = true;
            orderGrid.ShowBottomBorder = true;
            orderGrid.ShowRadioButtonFilters = false;
            orderGrid.Size = new System.Drawing.Size(1181, 208);
            orderGrid.TabIndex = 0;
            // 
            // panelDetails
            // 
            panelDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelDetails.Dock = System.Windows.Forms.DockStyle.Top;
            panelDetails.Location = new System.Drawing.Point(0, 242);
            this.panelDetails.Name = ResourceStrings.GetString2(253297);
            panelDetails.Size = new System.Drawing.Size(1181, 38);
            panelDetails.TabIndex = 3;
            // 
            // detailGridPanel
            // 
            detailGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailGridPanel.Controls.Add(detailsGrid);
            detailGridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            detailGridPanel.Location = new System.Drawing.Point(0, 280);
            this.detailGridPanel.Name = ResourceStrings.GetString2(253336);
            detailGridPanel.Size = new System.Drawing.Size(1181, 204);
            detailGridPanel.TabIndex = 4;
            // 
            // detailsGrid
            // 
            detailsGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.reptBlank;
            detailsGrid.DataSource = null;
            detailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            detailsGrid.Editable = false;
            detailsGrid.Location = new System.Drawing.Point(0, 0);
            this.detailsGrid.Name = ResourceStrings.GetString2(253365);
            detailsGrid.ReadOnly = true;
            detailsGrid.ShowBottomBorder = true;
            detailsGrid.ShowRadioButtonFilters = false;
            detailsGrid.Size = new System.Drawing.Size(1181, 204);
            detailsGrid.TabIndex = 0;
            // 
            // detailsPanel
            // 
            detailsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailsPanel.Controls.Add(interfaceDetails);
            detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            detailsPanel.Location = new System.Drawing.Point(0, 484);
            this.detailsPanel.Name = ResourceStrings.GetString2(253384);
            detailsPanel.Size = new System.Drawing.Size(1181, 274);
            detailsPanel.TabIndex = 5;
            // 
            // interfaceDetails
            // 
            interfaceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            interfaceDetails.Location = new System.Drawing.Point(0, 0);
            this.interfaceDetails.Name = ResourceStrings.GetString2(253421);
            interfaceDetails.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            interfaceDetails.Size = new System.Drawing.Size(1181, 274);
            interfaceDetails.TabIndex = 0;
            // 
            // ClearButton
            // 
            ClearButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            ClearButton.Location = new System.Drawing.Point(414, 3);
            this.ClearButton.Name = ResourceStrings.GetString2(106261);
            ClearButton.Size = new System.Drawing.Size(100, 23);
            ClearButton.TabIndex = 6;
            ClearButton.Text = ResourceStrings.GetString2(69289);
            // 
            // commentEditor
            // 
            this.commentEditor.ButtonText = ResourceStrings.GetString2(17804);
            this.commentEditor.Location = new System.Drawing.Point(189, 3);
            this.commentEditor.Name = ResourceStrings.GetString2(148343);
            this.commentEditor.Size = new System.Drawing.Size(116, 23);
            this.commentEditor.TabIndex = 7;
            // 
            // MicrobiologyResultsForm2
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
            ClientSize = new System.Drawing.Size(1181, 758);
            Controls.Add(detailsPanel);
            Controls.Add(detailGridPanel);
            Controls.Add(panelDetails);
            Controls.Add(gridPanel);
            Controls.Add(panelOrderGrid);
            IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(253450))));
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(253541);
            Text = ResourceStrings.GetString2(253598);
            Controls.SetChildIndex(this.HeaderPanel, 0);
            Controls.SetChildIndex(panelOrderGrid, 0);
            Controls.SetChildIndex(gridPanel, 0);
            Controls.SetChildIndex(panelDetails, 0);
            Controls.SetChildIndex(detailGridPanel, 0);
            Controls.SetChildIndex(detailsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelOrderGrid).EndInit();
            panelOrderGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelComments).EndInit();
            panelComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)detailGridPanel).EndInit();
            detailGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)detailsPanel).EndInit();
            detailsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
