/*
 * Builds a microbiology result entry screen on top of the base form's header, grid and action
 * panels. InitializeComponent adds a small panel with the comment button to the header, where
 * hovering shows a hint. It also docks a result details control along the bottom of the action
 * panel. HasCompletedResults passes finished result ids on to TryBuildResults.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;

    using LIS.Express.Forms.Results.Microbiology;

    /// <summary>
    /// Microbiology results form with order and result grids and a result details panel
    /// </summary>
    [Area(typeof(ResourceEntry63))]
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private CommentButton commentSection;
        private DevExpress.XtraEditors.PanelControl detailsPanel;
        private MicrobiologyResultDetails resultDetails;
        private System.ComponentModel.BindingList<MicrobiologyResultEntity> orderItems;
        private System.ComponentModel.BindingList<MicrobiologyResultModel> microbiologyResults;
        private LIS.Express.Forms.Results.LoadDataManager<System.Collections.Generic.IEnumerable<MicrobiologyTestDetails>> commentLoader;
        /// <summary>
        /// With the Active flag set, the print button is hidden, as on the other result screens.
        /// </summary>
        public MicrobiologyResultsGrid(SelectionOptions options = SelectionOptions.None)
        {
            InitializeComponent();
            // HasFlag tests only the Active bit, so combined options that include it also hide the
            // button.
            if (options.HasFlag(SelectionOptions.Active))
                PrintButton.Visible = false;
        }

        /// <summary>
        /// Initializes the form layout
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MicrobiologyResultsGrid));
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultDetails = new MicrobiologyResultDetails();
            this.commentSection = new CommentButton();
            this.detailsPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel2).BeginInit();
            this.HeaderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.GridPanel).BeginInit();
            this.GridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ActionPanel).BeginInit();
            this.ActionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.IncludeOrdersCheck.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.IncludeResultsCheck.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.detailsPanel).BeginInit();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();

            // HeaderPanel2
            this.HeaderPanel2.Controls.Add(this.detailsPanel);
            this.HeaderPanel2.Controls.SetChildIndex(this.PrintButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.MinusOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.EditOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.detailsPanel, 0);

            // GridPanel
            this.GridPanel.Size = new System.Drawing.Size(1278, 253);

            // ActionPanel
            this.ActionPanel.Controls.Add(this.bottomPanel);
            this.ActionPanel.Location = new System.Drawing.Point(0, 559);
            this.ActionPanel.Size = new System.Drawing.Size(1278, 239);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.bottomPanel, 0);

            // PrintButton
            this.PrintButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.PrintButton.Appearance.Options.UseFont = true;
            this.PrintButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString2(213446));

            // OrderData
            this.OrderData.MultiSelect = true;

            // ResultData
            this.ResultData.MultiSelect = true;
            this.ResultData.Size = new System.Drawing.Size(1272, 247);

            // MinusOrderButton
            this.MinusOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.MinusOrderButton.Appearance.Options.UseFont = true;
            this.MinusOrderButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString2(190827));

            // EditOrderButton
            this.EditOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.EditOrderButton.Appearance.Options.UseFont = true;
            this.EditOrderButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString2(193570));

            // HeaderPanel
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;

            // bottomPanel
            this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.resultDetails);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 32);
            this.bottomPanel.Name = ResourceStrings.GetString2(248844);
            this.bottomPanel.Size = new System.Drawing.Size(1278, 207);
            this.bottomPanel.TabIndex = 74;

            // resultDetails
            this.resultDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultDetails.Location = new System.Drawing.Point(0, 0);
            this.resultDetails.Name = ResourceStrings.GetString2(248905);
            this.resultDetails.Size = new System.Drawing.Size(1278, 207);
            this.resultDetails.TabIndex = 0;
            this.resultDetails.Load += new System.EventHandler(this.HandleNoOp);

            // commentSection
            this.commentSection.ButtonText = ResourceStrings.GetString2(17804);
            this.commentSection.Location = new System.Drawing.Point(0, 0);
            this.commentSection.Name = ResourceStrings.GetString2(148343);
            this.commentSection.Size = new System.Drawing.Size(120, 23);
            this.commentSection.TabIndex = 88;
            this.commentSection.UseAsyncLoad = false;

            // detailsPanel
            this.detailsPanel.BorderStyle = BorderStyles.NoBorder;
            this.detailsPanel.Controls.Add(this.commentSection);
            this.detailsPanel.Location = new System.Drawing.Point(734, 6);
            this.detailsPanel.Name = ResourceStrings.GetString2(150365);
            this.detailsPanel.Size = new System.Drawing.Size(127, 24);
            this.detailsPanel.TabIndex = 89;
            this.detailsPanel.MouseLeave += new System.EventHandler(this.HideCommentsHint);
            this.detailsPanel.MouseHover += new System.EventHandler(this.ShowCommentsHint);

            // MicrobiologyResultsGrid
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1278, 798);
            this.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(250795));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(250874);
            this.Text = ResourceStrings.GetString2(248781);
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel2).EndInit();
            this.HeaderPanel2.ResumeLayout(false);
            this.HeaderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.GridPanel).EndInit();
            this.GridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ActionPanel).EndInit();
            this.ActionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.IncludeOrdersCheck.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.IncludeResultsCheck.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.detailsPanel).EndInit();
            this.detailsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the results when the lookup of result ids has completed
        /// </summary>
        /// <param name="resultsTask">Task loading the result ids</param>
        /// <returns>True when the task completed and the results were built</returns>
        private bool HasCompletedResults(Task<IEnumerable<int>> resultsTask)
        {
            if (resultsTask.IsCompleted)
            {
                // The task has finished, so Result returns without blocking; the ids are copied to
                // a list once, and TryBuildResults decides the return value.
                return this.TryBuildResults(resultsTask.Result.ToList());
            }

            // While the lookup is still running, nothing is built and the caller gets false.
            return false;
        }
    }
}
