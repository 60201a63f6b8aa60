/*
 * Wires the billing form's toolbar and control events and builds its layout: a comment button and
 * a print button on top, the requisition grid filling the middle, and a bill-to control with a
 * Create Invoice button below. Handlers read the grid's current rows through
 * requisitions.GetRows() to collect patient or requisition ids. Several handlers reset the
 * selection and then re-evaluate whether invoicing is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;

namespace App.Billing
{
    internal partial class OrderBillingForm : ScannerForm
    {
        private void ReloadRequisitions(object sender, BatchCompletedEventArgs e)
        {
            RemoveSelectedRequisitions();
            billToControl.Clear();
            commentButton.ClearComments();
            // Runs after the clears so the invoice button state is evaluated against the emptied
            // selection, bill-to and comments.
            UpdateCreateInvoiceState();
        }

        private void PrintSelected(object sender, ItemClickEventArgs e)
        {
            // The set collapses duplicates, so three requisitions for one patient yield a single
            // id for the patient filter.
            HashSet<int> patientIds = new HashSet<int>(requisitions.GetRows().Select(r => r.PatientId));
            using (PatientForm patientForm = new PatientForm(p => patientIds.Contains(p.Id)))
            {
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                // Runs only after the modal dialog has closed.
                ReloadRequisitions();
            }
        }

        private void RefreshRequisitions(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedRequisitions();
        }

        private void OnBillToChanged(object sender, EventArgs e)
        {
            UpdateCreateInvoiceState();
        }

        private void ProcessRequisitionIds(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> requisitionIds = requisitions.GetRows().Select(r => r.Id);
            Task<int> linkTask = CaseLinkHelpers.LinkRequisitionCasesAsync(this, requisitionIds.ToArray());
        }

        private void ShowOrderDocuments(object sender, ItemClickEventArgs e)
        {
            // The null third argument is passed as is.
            ExpressDocumentHelper.SelectOrdersDocuments(requisitions.GetRows().Select(r => r.Id), this, null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container-held components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderBillingForm));
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.commentButton = new CommentButton();
            this.cancelNoChargeButton = new DevExpress.XtraEditors.SimpleButton();
            this.middlePanel = new DevExpress.XtraEditors.PanelControl();
            this.requisitionGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.actionPanel = new DevExpress.XtraEditors.PanelControl();
            this.billToControl = new LIS.Express.Controls.BilltoControl.ExpressBillToControl();
            this.createInvoiceButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).BeginInit();
            this.middlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1214, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.commentButton);
            this.topPanel.Controls.Add(this.cancelNoChargeButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1214, 36);
            this.topPanel.TabIndex = 0;
            // 
            // commentButton
            // 
            this.commentButton.ButtonText = "Comments";
            this.commentButton.Enabled = false;
            this.commentButton.Location = new System.Drawing.Point(920, 6);
            this.commentButton.Name = "commentButton";
            this.commentButton.Size = new System.Drawing.Size(142, 23);
            this.commentButton.TabIndex = 0;
            this.commentButton.UseAsyncLoad = false;
            // 
            // cancelNoChargeButton
            // 
            this.cancelNoChargeButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cancelNoChargeButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.cancelNoChargeButton.Appearance.Options.UseFont = true;
            this.cancelNoChargeButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelNoChargeButton.ImageOptions.Image")));
            this.cancelNoChargeButton.Location = new System.Drawing.Point(1068, 7);
            this.cancelNoChargeButton.Name = "cancelNoChargeButton";
            this.cancelNoChargeButton.Size = new System.Drawing.Size(134, 23);
            this.cancelNoChargeButton.TabIndex = 1;
            this.cancelNoChargeButton.Text = "Print Selected Accounts";
            this.cancelNoChargeButton.Click += (sender, e) => this.RunMassiveBilling();
            // 
            // middlePanel
            // 
            this.middlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.middlePanel.Controls.Add(this.requisitionGrid);
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middlePanel.Location = new System.Drawing.Point(0, 40);
            this.middlePanel.Name = "middlePanel";
            this.middlePanel.Size = new System.Drawing.Size(1214, 409);
            this.middlePanel.TabIndex = 2;
            // 
            // requisitionGrid
            // 
            this.requisitionGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.BillingStatementsForPatients;
            this.requisitionGrid.DataSource = null;
            this.requisitionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requisitionGrid.Location = new System.Drawing.Point(0, 0);
            this.requisitionGrid.Name = "requisitionGrid";
            this.requisitionGrid.ReadOnly = false;
            this.requisitionGrid.ShowRadioButtonFilters = false;
            this.requisitionGrid.Size = new System.Drawing.Size(1214, 409);
            this.requisitionGrid.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.actionPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 449);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1214, 147);
            this.bottomPanel.TabIndex = 1;
            // 
            // actionPanel
            // 
            this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.actionPanel.Controls.Add(this.billToControl);
            this.actionPanel.Controls.Add(this.createInvoiceButton);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.actionPanel.Location = new System.Drawing.Point(2, 2);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(355, 143);
            this.actionPanel.TabIndex = 0;
            // 
            // billToControl
            // 
            this.billToControl.Location = new System.Drawing.Point(5, 6);
            this.billToControl.Name = "billToControl";
            this.billToControl.Size = new System.Drawing.Size(344, 98);
            this.billToControl.TabIndex = 0;
            this.billToControl.BillToChanged += new System.EventHandler(this.OnBillToChanged);
            // 
            // createInvoiceButton
            // 
            this.createInvoiceButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.createInvoiceButton.Appearance.Options.UseFont = true;
            this.createInvoiceButton.Enabled = false;
            this.createInvoiceButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.createInvoiceButton.Location = new System.Drawing.Point(205, 110);
            this.createInvoiceButton.Name = "createInvoiceButton";
            this.createInvoiceButton.Size = new System.Drawing.Size(130, 23);
            this.createInvoiceButton.TabIndex = 2;
            this.createInvoiceButton.Text = "Create Invoice";
            this.createInvoiceButton.Click += (sender, e) => this.ConfirmBilling();
            // 
            // OrderBillingForm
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
            this.ClientSize = new System.Drawing.Size(1214, 596);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "OrderBillingForm";
            this.Text = "Submitter Bill Check";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.middlePanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).EndInit();
            this.middlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
            this.actionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
