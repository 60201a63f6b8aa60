/*
 * Dialog that records who collected a set of requisitions or orders, given as integer ids. The
 * constructor stores the ids and a mode flag, and the employee selector loads asynchronously when
 * the form loads. Continue reads the selected employee, shows a locked splash, and sends the ids
 * with the collector to the requisition or order service on a worker thread, then sets Updated and
 * closes. Cancel closes without contacting the server, so callers check Updated after the dialog
 * closes to learn whether anything was saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal class CollectedByDialog : ScannerForm
    {
        /// <summary>
        /// Ids to update, copied to a list once at construction so later changes to the caller's
        /// sequence do not change what is sent; set to null in Dispose.
        /// </summary>
        private List<int> ids;

        /// <summary>
        /// True sends the update through the requisition service and false through the order
        /// service; it also picks the caption.
        /// </summary>
        private bool forRequisitions;

        private bool updated;

        public CollectedByDialog(IEnumerable<int> ids, bool forRequisitions = true)
        {
            InitializeComponent();
            this.ids = Enumerable.ToList(ids);
            this.forRequisitions = forRequisitions;
            // Gives Continue the initial focus.
            continueButton.Select();
            // Set after InitializeComponent so it replaces the designer's fixed caption; for
            // example, false shows Review.
            Text = (forRequisitions ? "Collect" : "Review");
        }

        public bool Updated
        {
            get
            {
                return updated;
            }
            set
            {
                updated = value;
            }
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Awaited so the form can show while the employee list is still loading.
            await employeeSelector.LoadAsync();
        }

        private async void continueButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Updating...", "Submitting to the server...", false, false, ParentFormState.Locked);
            EmployeeRecord selection = employeeSelector.GetSelection();
            // An employee id of zero means no lab employee was chosen, so it is sent as null and
            // NonLabEmployeeName alone names the collector; for example, id 0 with a typed name
            // sends null plus that name.
            var collector = new
            {
                CollectorId = ((selection.EmployeeId != 0) ? selection.EmployeeId : null),
                NonLabEmployeeName = selection.NonLabEmployeeName
            };
            try
            {
                if (forRequisitions)
                {
                    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService>();
                    // Runs the blocking service call on a pool thread so the UI stays responsive;
                    // the using block disposes the service only after the await completes.
                    await Task.Run(delegate
                    {
                        requisitionService.UpdateCollectedBy(ids, collector.CollectorId, collector.NonLabEmployeeName);
                    });
                }
                else
                {
                    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>();
                    await Task.Run(delegate
                    {
                        orderService.UpdateCollectedBy(ids, collector.CollectorId, collector.NonLabEmployeeName);
                    });
                }
            }
            finally
            {
                // Closing in finally removes the splash and unlocks the parent even when the
                // update throws.
                SplashHelper.CloseSplash(true);
            }

            // If the update throws, this point is never reached, so Updated stays false.
            // Set before Close so the caller reads true once the dialog is gone; cancelling leaves
            // it false.
            Updated = true;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            ids = null;
            base.Dispose(disposing);
        }

        private IContainer components;

        private PanelControl panelControl;

        private SimpleButton cancelButton;

        private SimpleButton continueButton;

        private EmployeeSelectorControl employeeSelector;

        /// <summary>
        /// Designer layout: Continue has TabIndex 0, and both buttons share the row below the
        /// selector.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl = new PanelControl();
            employeeSelector = new EmployeeSelectorControl();
            cancelButton = new SimpleButton();
            continueButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).BeginInit();
            panelControl.SuspendLayout();
            SuspendLayout();
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(271, 4);
            panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl.Controls.Add(employeeSelector);
            panelControl.Controls.Add(cancelButton);
            panelControl.Controls.Add(continueButton);
            panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl.Location = new System.Drawing.Point(0, 4);
            panelControl.Name = "panelControl1";
            panelControl.Size = new System.Drawing.Size(271, 151);
            panelControl.TabIndex = 1;
            employeeSelector.Location = new System.Drawing.Point(0, 8);
            employeeSelector.Name = "employeeLookupBar1";
            employeeSelector.Size = new System.Drawing.Size(270, 101);
            employeeSelector.TabIndex = 6;
            cancelButton.Location = new System.Drawing.Point(173, 115);
            cancelButton.Name = "PART1EndKey";
            cancelButton.Size = new System.Drawing.Size(97, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancel";
            cancelButton.Click += cancelButton_Click;
            continueButton.Location = new System.Drawing.Point(70, 115);
            continueButton.Name = "PART1HomeKey";
            continueButton.Size = new System.Drawing.Size(97, 23);
            continueButton.TabIndex = 0;
            continueButton.Text = "Continue";
            continueButton.Click += continueButton_Click;
            base.Appearance.BackColor = System.Drawing.Color.White;
            base.Appearance.ForeColor = System.Drawing.Color.Black;
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            base.Appearance.Options.UseForeColor = true;
            base.Appearance.Options.UseTextOptions = true;
            base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(271, 155);
            base.Controls.Add(panelControl);
            base.MaximumSize = new System.Drawing.Size(424, 274);
            base.Name = "CollectDialog";
            Text = "Collect";

            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(panelControl, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).EndInit();
            panelControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
