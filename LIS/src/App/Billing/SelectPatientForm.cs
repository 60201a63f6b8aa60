/*
 * A standing-orders dialog with three tabs: the standing order editor, then requisition history
 * and order history for the selected patient. Async factories build the form and then await the
 * editor's initialization, with or without a patient id, before handing the form back. The
 * editor's patient-changed event sets currentPatientId, resets both history views, turns their
 * tabs on or off and retitles the window. History tabs load only when selected, and closing the
 * form switches back to the first tab.
 */
using LIS.Express.Controls.StandingOrders;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry19))]
    internal class SelectPatientForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Null means no patient is chosen. Only OnPatientChanged sets it, and OnTabPageChanged
        /// checks it before loading any history.
        /// </summary>
        private int? currentPatientId;
        const string SelectPatientTitle = "Standing Orders  -  Select Patient";
        const string PatientTitlePrefix = "Standing Orders for Patient ";
        bool updated;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage standingOrderTab;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage standingOrdersTab;
        private LIS.Express.Controls.StandingOrders.StandingOrderControl standingOrderControl1;
        private DevExpress.XtraTab.XtraTabPage expressTabPatientRequisitionTab;
        private LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientRequisitionHistory expressTabPatientRequisitionHistory;
        private DevExpress.XtraTab.XtraTabPage expressTabPatientOrdersTab;
        private LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientOrderHistory expressTabPatientOrderHistory;

        public SelectPatientForm()
        {
            InitializeComponent();
            FormHelpSection = ErrorCode.Code5;
            standingOrderControl1.PatientChangedEvent += OnPatientChanged;
            standingOrderControl1.RequisitionsModified += OnRequisitionsModified;

            // Indexes 1 and 2 follow the AddRange order in InitializeComponent, which puts
            // requisition history at 1 and order history at 2. Both stay disabled until a positive
            // patient id arrives.
            tabControl.TabPages[1].PageEnabled = tabControl.TabPages[2].PageEnabled = false;
            // Both history views start with patient id 0, the same value OnPatientChanged treats
            // as no patient.
            expressTabPatientRequisitionHistory.InitializeTab(0, null);
            expressTabPatientOrderHistory.InitializeForPatient(0, null);
        }

        private async Task<SelectPatientForm> InitializeInstanceAsync()
        {
            await standingOrderControl1.InitializeAsync();

            return this;
        }

        private async Task<SelectPatientForm> InitializeInstanceAsync(int patientId)
        {
            await standingOrderControl1.InitializeAsync(patientId);
            return this;
        }

        /// <summary>
        /// A constructor cannot await, so the factory builds the form and returns it only after the
        /// standing order control has finished loading.
        /// </summary>
        public static Task<SelectPatientForm> CreateAsync()
        {
            var form = new SelectPatientForm();

            return form.InitializeInstanceAsync();
        }

        public static Task<SelectPatientForm> CreateForPatientAsync(int patientId)
        {
            var form = new SelectPatientForm();
            return form.InitializeInstanceAsync(patientId);
        }

        /// <summary>
        /// Reloads the editor for a patient on this existing instance instead of building a new
        /// form.
        /// </summary>
        public async Task InitializeOrdersAsync(int patientId)
        {
            await this.standingOrderControl1.InitializeAsync(patientId);
        }

        void OnPatientChanged(object sender, int e)
        {
            // Non-positive ids such as 0 or -1 become null, which disables the history tabs and
            // restores the selection title. For example, e = 42 gives the title "Standing Orders
            // for Patient 42".
            currentPatientId = e > 0 ? e : null;

            // Clears both history views so they stop showing the previous patient. The next tab
            // selection reloads them through OnTabPageChanged.
            expressTabPatientRequisitionHistory.ResetPatient();
            expressTabPatientOrderHistory.ResetPatient();

            expressTabPatientRequisitionHistory.Enabled = expressTabPatientOrderHistory.Enabled = currentPatientId.HasValue;
            tabControl.TabPages[1].PageEnabled = tabControl.TabPages[2].PageEnabled = currentPatientId.HasValue;
            Text = currentPatientId.HasValue ? @"Standing Orders for Patient " + e : @"Standing Orders  -  Select Patient";

        }

        void OnRequisitionsModified(object sender, EventArgs e)
        {
            // Only requisition history is reset here, because only requisitions changed. Order
            // history keeps its state.
            expressTabPatientRequisitionHistory.ResetPatient();
        }

        private void OnTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // With no patient there is nothing to load, so switching tabs does no work.
            if (!currentPatientId.HasValue)
                return;
            switch (tabControl.SelectedTabPageIndex)
            {
                case 1:
                    // On the first visit the view is initialized with the patient and the method
                    // returns. Later visits push the current patient in instead, and tab 0 needs
                    // no handling.
                    if (!expressTabPatientRequisitionHistory.IsTabInitialized)
                    {
                        expressTabPatientRequisitionHistory.InitializeTab(currentPatientId.Value, null);
                        return;
                    }

                    expressTabPatientRequisitionHistory.ApplyPatientContext(currentPatientId.Value, null);
                    break;
                case 2:
                    if (!expressTabPatientOrderHistory.IsTabInitialized)
                    {
                        expressTabPatientOrderHistory.InitializeForPatient(currentPatientId.Value, null);
                        return;
                    }

                    expressTabPatientOrderHistory.SetPatient(currentPatientId.Value, null);
                    break;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The first tab is selected even if a handler cancelled the close, because e.Cancel is
            // not checked.
            base.OnClosing(e);
            if (tabControl != null)
            {
                if (standingOrdersTab != null)
                {
                    tabControl.SelectedTabPageIndex = 0;
                }
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it or observe its exceptions. Null or empty input
        /// does nothing. Only the first id is looked up, on the thread pool, and the result's
        /// PatientId opens a new form with this form as owner. The provider is disposed after
        /// ShowDialogTracked returns.
        /// </summary>
        public async void ShowSelected(ICollection<int> patientIds, Control owner)
        {
            if (patientIds != null && patientIds.Any())
            {
                using (var provider = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.StandingOrderService>())
                {
                    var orderDTO = await Task<StandingOrderDTO>.Run(() => provider.GetById(patientIds.First()));
                    var standingOrders = await SelectPatientForm.CreateForPatientAsync(orderDTO.PatientId);

                    WinFormsHelpers.ShowDialogTracked(standingOrders, this);
                }
            }
        }

        /// <summary>Property whether current screen was modified.</summary>
        public bool Updated { get { return updated; } set { updated = value; } }

        /// <summary>Dispose method of a class.</summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tab page order set here fixes the indexes 1 and 2 used elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.standingOrderTab = new DevExpress.XtraTab.XtraTabPage();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.standingOrdersTab = new DevExpress.XtraTab.XtraTabPage();
            this.standingOrderControl1 = new LIS.Express.Controls.StandingOrders.StandingOrderControl();
            this.expressTabPatientRequisitionTab = new DevExpress.XtraTab.XtraTabPage();
            this.expressTabPatientRequisitionHistory = new LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientRequisitionHistory();
            this.expressTabPatientOrdersTab = new DevExpress.XtraTab.XtraTabPage();
            this.expressTabPatientOrderHistory = new LIS.Express.Controls.Order.TabPatientHistoryTabs.ExpressTabPatientOrderHistory();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.standingOrdersTab.SuspendLayout();
            this.expressTabPatientRequisitionTab.SuspendLayout();
            this.expressTabPatientOrdersTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(1063, 4);
            // 
            // panelControl1
            // 
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(798, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(115, 158);
            this.panelControl1.TabIndex = 26;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(57, 110);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.standingOrderTab;
            this.xtraTabControl1.Size = new System.Drawing.Size(678, 321);
            this.xtraTabControl1.TabIndex = 27;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.standingOrderTab});
            // 
            // standingOrderTab
            // 
            this.standingOrderTab.Name = "standingOrderTab";
            this.standingOrderTab.Size = new System.Drawing.Size(676, 296);
            this.standingOrderTab.Text = "standingOrderTab";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(20, 64);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.standingOrdersTab;
            this.tabControl.Size = new System.Drawing.Size(1063, 718);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.standingOrdersTab,
            this.expressTabPatientRequisitionTab,
            this.expressTabPatientOrdersTab});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            // 
            // standingOrdersTab
            // 
            this.standingOrdersTab.Controls.Add(this.standingOrderControl1);
            this.standingOrdersTab.Name = "standingOrdersTab";
            this.standingOrdersTab.Size = new System.Drawing.Size(1061, 693);
            this.standingOrdersTab.Text = "standingOrdersTab";
            // 
            // standingOrderControl1
            // 
            this.standingOrderControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standingOrderControl1.Location = new System.Drawing.Point(0, 0);
            this.standingOrderControl1.Name = "standingOrderControl1";
            this.standingOrderControl1.Size = new System.Drawing.Size(1061, 693);
            this.standingOrderControl1.TabIndex = 0;
            // 
            // expressTabPatientRequisitionTab
            // 
            this.expressTabPatientRequisitionTab.Controls.Add(this.expressTabPatientRequisitionHistory);
            this.expressTabPatientRequisitionTab.Name = "expressTabPatientRequisitionTab";
            this.expressTabPatientRequisitionTab.Size = new System.Drawing.Size(1061, 693);
            this.expressTabPatientRequisitionTab.Text = "expressTabPatientRequisitionTab";
            // 
            // expressTabPatientRequisitionHistory
            // 
            this.expressTabPatientRequisitionHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressTabPatientRequisitionHistory.Location = new System.Drawing.Point(0, 0);
            this.expressTabPatientRequisitionHistory.Name = "expressTabPatientRequisitionHistory";
            this.expressTabPatientRequisitionHistory.Size = new System.Drawing.Size(1061, 693);
            this.expressTabPatientRequisitionHistory.TabIndex = 0;
            // 
            // expressTabPatientOrdersTab
            // 
            this.expressTabPatientOrdersTab.Controls.Add(this.expressTabPatientOrderHistory);
            this.expressTabPatientOrdersTab.Name = "expressTabPatientOrdersTab";
            this.expressTabPatientOrdersTab.Size = new System.Drawing.Size(1061, 693);
            this.expressTabPatientOrdersTab.Text = "expressTabPatientOrdersTab";
            // 
            // expressTabPatientOrderHistory
            // 
            this.expressTabPatientOrderHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressTabPatientOrderHistory.Location = new System.Drawing.Point(0, 0);
            this.expressTabPatientOrderHistory.Name = "expressTabPatientOrderHistory";
            this.expressTabPatientOrderHistory.Size = new System.Drawing.Size(1061, 693);
            this.expressTabPatientOrderHistory.TabIndex = 0;
            // 
            // StandingOrdersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1103, 802);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1026, 802);
            this.Name = "StandingOrdersView";
            this.Text = "Standing Orders  -  Select Patient";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.standingOrdersTab.ResumeLayout(false);
            this.expressTabPatientRequisitionTab.ResumeLayout(false);
            this.expressTabPatientOrdersTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
