/*
 * Builds a tab control with three history controls and forwards each patient call to all three,
 * using different method names per tab for load, filter and reset. A single flag records that a
 * load was requested; the two query methods both return it, and reset does not clear it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using LIS.Express.Controls.Order.TabPatientHistoryTabs;

namespace LIS.Express.Controls.Order
{
    /// <summary>
    /// Hosts the patient history in three tabs and forwards patient filter, reset and load calls to
    /// each tab's control.
    /// </summary>
    public class ExpressOrderRequisitionTabPatientHistory : ExpressControlBase
    {
        /// <summary>
        /// Starts false and is set only by LoadPatientHistory; nothing in this class sets it back
        /// to false.
        /// </summary>
        bool _requisitionsLoaded = false;
        private System.ComponentModel.IContainer components;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPageRequisitions;
        private ExpressTabPatientOrderHistory expressTabPatientOrderHistory1;
        private XtraTabPage xtraTabPage2;
        private ExpressTabPatientRequisitionHistory expressTabPatientRequisitionHistory1;
        private ExpressTabPatientStandingOrderHistory expressTabPatientStandingOrderHistory1;

        public ExpressOrderRequisitionTabPatientHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same flag as HasLoadedHistory; both report whether LoadPatientHistory has been called.
        /// </summary>
        internal bool IsHistoryLoaded()
        {
            return _requisitionsLoaded;
        }

        /// <summary>
        /// Unlike LoadPatientHistory, this leaves the loaded flag unchanged, so calling it first
        /// still reports history as not loaded.
        /// </summary>
        internal void FilterByPatient(int patientId)
        {
            // The order and requisition tabs take a second argument, passed as null here and in
            // LoadPatientHistory.
            expressTabPatientOrderHistory1.SetPatient(patientId, null);
            expressTabPatientRequisitionHistory1.ApplyPatientContext(patientId, null);
            expressTabPatientStandingOrderHistory1.FilterByPatient(patientId);
        }

        /// <summary>
        /// Clears the patient on every tab but leaves the loaded flag set.
        /// </summary>
        internal void ResetHistory()
        {
            expressTabPatientOrderHistory1.ResetPatient();
            expressTabPatientRequisitionHistory1.ResetPatient();
            expressTabPatientStandingOrderHistory1.ResetPatientSelection();
        }

        internal bool HasLoadedHistory() => _requisitionsLoaded;

        internal void LoadPatientHistory(int patientId)
        {
            // Set before the tabs load, so the flag stays true even if a tab throws during
            // loading.
            _requisitionsLoaded = true;
            expressTabPatientOrderHistory1.InitializeForPatient(patientId, null);
            expressTabPatientRequisitionHistory1.InitializeTab(patientId, null);
            expressTabPatientStandingOrderHistory1.ApplyPatientFilter(patientId);
        }

        /// <summary>
        /// Disposes only the designer container; the tab pages and history controls are children of
        /// this control and are disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The first page, captioned "Orders", starts selected; the third page is captioned
        /// "Addendums" but holds the standing-order control.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageRequisitions = new DevExpress.XtraTab.XtraTabPage();
            this.expressTabPatientRequisitionHistory1 = new LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientRequisitionHistory();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.expressTabPatientOrderHistory1 = new LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientOrderHistory();
            this.expressTabPatientStandingOrderHistory1 = new LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientStandingOrderHistory();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPageRequisitions.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(801, 427);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPageRequisitions,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.expressTabPatientOrderHistory1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(799, 397);
            this.xtraTabPage1.Text = "Orders";
            // 
            // xtraTabPageRequisitions
            // 
            this.xtraTabPageRequisitions.Controls.Add(this.expressTabPatientRequisitionHistory1);
            this.xtraTabPageRequisitions.Name = "xtraTabPageRequisitions";
            this.xtraTabPageRequisitions.Size = new System.Drawing.Size(799, 397);
            this.xtraTabPageRequisitions.Text = "Requisitions";
            // 
            // expressTabPatientRequisitionHistory1
            // 
            this.expressTabPatientRequisitionHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressTabPatientRequisitionHistory1.Location = new System.Drawing.Point(0, 0);
            this.expressTabPatientRequisitionHistory1.Name = "expressTabPatientRequisitionHistory1";
            this.expressTabPatientRequisitionHistory1.Size = new System.Drawing.Size(799, 397);
            this.expressTabPatientRequisitionHistory1.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.expressTabPatientStandingOrderHistory1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(799, 397);
            this.xtraTabPage2.Text = "Addendums";
            // 
            // expressTabPatientOrderHistory1
            // 
            this.expressTabPatientOrderHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressTabPatientOrderHistory1.Location = new System.Drawing.Point(0, 0);
            this.expressTabPatientOrderHistory1.Name = "expressTabPatientOrderHistory1";
            this.expressTabPatientOrderHistory1.Size = new System.Drawing.Size(799, 397);
            this.expressTabPatientOrderHistory1.TabIndex = 0;
            // 
            // expressTabPatientStandingOrderHistory1
            // 
            this.expressTabPatientStandingOrderHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressTabPatientStandingOrderHistory1.Location = new System.Drawing.Point(0, 0);
            this.expressTabPatientStandingOrderHistory1.Name = "expressTabPatientStandingOrderHistory1";
            this.expressTabPatientStandingOrderHistory1.Size = new System.Drawing.Size(799, 397);
            this.expressTabPatientStandingOrderHistory1.TabIndex = 0;
            // 
            // ExpressOrderRequisitionTabPatientHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ExpressOrderRequisitionTabPatientHistory";
            this.Size = new System.Drawing.Size(801, 427);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPageRequisitions.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
