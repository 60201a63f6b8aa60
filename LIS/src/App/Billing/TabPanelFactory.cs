/*
 * Builds the content controls for the billing and order tabs. Each static method creates one
 * control, docks it to fill a given tab page and returns it. Every method runs the same sequence:
 * open the tab control's initialization bracket, construct a new control, set dock, origin, a name
 * looked up by resource id, a starting size and tab index, add it to the page, then close the
 * bracket. The panel argument is replaced before it is read, so callers must keep the returned
 * instance.
 */
using System.Windows.Forms;
using LIS.Express.Forms.Orders.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments;
using LIS.Express.Controls.ExpressAdditionalCopies;

namespace App.Billing {
    internal static class TabPanelFactory {
        /// <summary>
        /// Size 988 by 412 is only a starting value, because DockStyle.Fill lets the page's client
        /// area set the final bounds; changing Size alone has no visible effect once the control is
        /// docked.
        /// </summary>
        public static OrderCommentsControl AddFullTabPanel(XtraTabControl tabControl,XtraTabPage tabPage,OrderCommentsControl panel) {tabControl.BeginInit();panel = new OrderCommentsControl();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259598));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// The editSource value goes straight to the OrderBillingPanel constructor and is
        /// OrderEditSource.Default when omitted. The starting height here is 300 rather than 412,
        /// though docking still decides the final size.
        /// </summary>
        public static OrderBillingPanel AddOrderEditTabPanel(XtraTabControl tabControl,XtraTabPage tabPage,OrderBillingPanel panel,OrderEditSource editSource = OrderEditSource.Default) {tabControl.BeginInit();panel = new OrderBillingPanel(editSource);panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259629));panel.Size = new System.Drawing.Size((988),(300));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// Starts at 986 by 387. Neither tabControl nor tabPage is checked, so a null one throws
        /// NullReferenceException at BeginInit or at Controls.Add.
        /// </summary>
        public static OrderFeesControl AddWideTabPanel(XtraTabControl tabControl,XtraTabPage tabPage,OrderFeesControl panel) {tabControl.BeginInit();panel = new OrderFeesControl();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259660));panel.Size = new System.Drawing.Size((986),(387));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// Same build-and-dock sequence as AddWideTabPanel; only the control type and the resource
        /// id differ.
        /// </summary>
        public static MedicalNecessityTab AddWideTabEditor(XtraTabControl tabControl,XtraTabPage tabPage,MedicalNecessityTab panel) {tabControl.BeginInit();panel = new MedicalNecessityTab();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259699));panel.Size = new System.Drawing.Size((986),(387));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// The control is added to tabPage before EndInit, so the tab control completes its
        /// initialization with the new page content already in place.
        /// </summary>
        public static ChargePreviewControl AddWideTabViewer(XtraTabControl tabControl,XtraTabPage tabPage,ChargePreviewControl panel) {tabControl.BeginInit();panel = new ChargePreviewControl();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259744));panel.Size = new System.Drawing.Size((986),(387));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// ownerForm is passed only to the AdditionalOptionsTabControl constructor; the factory
        /// neither uses nor stores it.
        /// </summary>
        public static AdditionalOptionsTabControl AddFormTabPanel(XtraTabControl tabControl,XtraTabPage tabPage,AdditionalOptionsTabControl panel,Form ownerForm) {tabControl.BeginInit();panel = new AdditionalOptionsTabControl(ownerForm);panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259789));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// The incoming panel reference is neither disposed nor removed, and calling this twice on
        /// one page adds a second control.
        /// </summary>
        public static AdditionalCopiesControl AddFullTabEditor(XtraTabControl tabControl,XtraTabPage tabPage,AdditionalCopiesControl panel) {tabControl.BeginInit();panel = new AdditionalCopiesControl();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259840));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// TabIndex 0 orders the control only among its siblings on the same tab page.
        /// </summary>
        public static LIS.Express.Controls.Order.ExpressOrderRequisitionTabPatientHistory AddPatientHistoryTab(XtraTabControl tabControl,XtraTabPage tabPage,LIS.Express.Controls.Order.ExpressOrderRequisitionTabPatientHistory panel) {tabControl.BeginInit();panel = new LIS.Express.Controls.Order.ExpressOrderRequisitionTabPatientHistory();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259840));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
        /// <summary>
        /// The string returned by ResourceStrings.GetString2 becomes the control's Name, which is
        /// the key for looking it up in the page's Controls collection.
        /// </summary>
        public static LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments AddRequisitionDocumentsTab(XtraTabControl tabControl,XtraTabPage tabPage,LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments panel) {tabControl.BeginInit();panel = new LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259889));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
		/// <summary>
		/// Builds the control at 988 by 412 and docks it; the caller must assign the result to its
		/// own field.
		/// </summary>
		public static CaseOrderRequisitionControl AddFullTabViewer(XtraTabControl tabControl,XtraTabPage tabPage,CaseOrderRequisitionControl panel) {tabControl.BeginInit();panel = new CaseOrderRequisitionControl();panel.Dock = DockStyle.Fill;panel.Location = new System.Drawing.Point((0),(0));panel.Name = ResourceStrings.GetString2((259924));panel.Size = new System.Drawing.Size((988),(412));panel.TabIndex = (0);tabPage.Controls.Add(panel);tabControl.EndInit();return panel;
        }
    }
}
