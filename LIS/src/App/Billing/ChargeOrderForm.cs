/*
 * Shows one order's charges in an editable grid and lets the user move selected charges between
 * Active, CanceledWithoutCharge and Cancelled, or flag the whole order as nonbillable. CreateAsync
 * builds the form, polls the order until its requisition status is no longer the enum's zero
 * value, and only then loads charges into listAllCharges, which is the grid's bound list. Menu
 * clicks and the checkbox call BulkSetStatus, which writes through billing services, updates the
 * in-memory rows and may recompute the order's patient responsibility flag. A checksum of the
 * checkbox state and the visible rows' ids and statuses, taken at creation, backs
 * HasUnsavedChanges. Service calls run on the thread pool, and list and control updates run after
 * each await.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Charge Order Form
    /// </summary>
    internal class ChargeOrderForm : ScannerForm
    {
        /// <summary>
        /// Set only by CreateAsync through the object initializer, before any service call reads
        /// it.
        /// </summary>
        private int orderId;
        /// <summary>
        /// Contains all Charges of the order, one item per charge
        /// Is the list data source for the grid
        /// </summary>
        private List<ChargeOrderDTO> listAllCharges;
        /// <summary>
        /// Charge order grid control
        /// </summary>
        private GridEditor<ChargeOrderDTO> gridChargeOrder;

        /// <summary>
        /// These names are shared by the bar item definitions in InitiaLizeGridValues and the
        /// SetColumnsVisibility calls in GridChargeOrder_OnRowSelected, so renaming one side breaks
        /// the show and hide logic.
        /// </summary>
        private const string barSubItemMoreOptions = "barSubItemMoreOptions";
        private const string barItemNoCharge = "barItemNoCharge";
        private const string barItemCancelNoCharge = "barItemCancelNoCharge";
        private const string barItemCancelExportedCharge = "barItemCancelExportedCharge";

        /// <summary>
        /// Empty until CreateAsync stores the first checksum.
        /// </summary>
        private string checkSumInitial = string.Empty;

        private bool nonBillable = false;
        /// <summary>
        /// The setter also enables or disables the checkbox, so assigning the result of
        /// WaitForRequisition locks the checkbox whenever charges could not be loaded.
        /// </summary>
        private bool NonBillable
        {
            get => nonBillable;
            set
            {
                nonBillable = value;
                nonBillableCheckEdit.Enabled = value;
            }
        }

        /// <summary>
        /// Indicates whether the charges changed since the form was created
        /// </summary>
        public bool HasUnsavedChanges
        {
            get
            {
                // Recomputes the checksum from the current checkbox state and the rows returned by
                // GetVisibleRows and compares it with the baseline, so any change to those ids or
                // statuses, or to which rows are returned, makes this true.
                return !checkSumInitial.Equals(SaveChargeOrderCheckSum());
            }
        }

        /// <summary>
        /// Holds designer components and is released in Dispose.
        /// </summary>
        private IContainer components = null;
        private PanelControl panelMain;
        private PanelControl panelGrid;
        private ExpressGridEditEntity expressGridEditEntity;
        private PanelControl topPanel;
        private CheckEdit nonBillableCheckEdit;

        #region Constructors

        /// <summary>
        ///  Constructors for Charge Order Form  
        /// </summary>
        private ChargeOrderForm()
        {
            // The constructor is private, so instances are only created through CreateAsync, which
            // also runs the asynchronous loading.
            InitializeComponent();
            this.listAllCharges = new List<ChargeOrderDTO>();
            this.nonBillableCheckEdit.ToolTip = LocalizedStrings.NonbillableCheckBox;
        }

        /// <summary>
        ///  Method to create the charge order form
        /// </summary>
        public static async Task<ChargeOrderForm> CreateAsync(int orderId, bool showStatusCanceled = true)
        {
            // orderId is assigned here, before the requisition wait and the loads that read it.
            ChargeOrderForm chargeOrderForm = new ChargeOrderForm
            {
                orderId = orderId
            };
            // Must run before SaveChargeOrderCheckSum, because it creates gridChargeOrder, which
            // the checksum reads.
            chargeOrderForm.AttachEvents();

            // Can take up to ten polls with 5 second pauses; if it returns false the grid stays
            // empty.
            bool requisitionReady = await chargeOrderForm.WaitForRequisition(orderId);
            if (requisitionReady)
            {
                await chargeOrderForm.LoadData(showStatusCanceled);
                // The checkbox is set before its handler is attached, so loading the saved flag
                // does not call UpdateNonBillable or change any charge status.
                chargeOrderForm.nonBillableCheckEdit.Checked = await chargeOrderForm.GetStatusNonBillableOrder(orderId);
                chargeOrderForm.nonBillableCheckEdit.CheckedChanged += chargeOrderForm.CheckEdit_CheckedChanged;
                chargeOrderForm.ResetGrid();
            }

            // The baseline is taken even when the requisition never became ready, and then it
            // covers an unchecked box and no rows.
            chargeOrderForm.SaveChargeOrderInitialCheckSum();
            // Enables the checkbox only when the charges were loaded.
            chargeOrderForm.NonBillable = requisitionReady;

            return chargeOrderForm;
        }

        #endregion Constructors

        private void SaveChargeOrderInitialCheckSum()
        {
            checkSumInitial = SaveChargeOrderCheckSum();
        }

        /// <summary>
        /// Method that waits until the requisition of the order has been processed, up to ten attempts
        /// </summary>
        private async Task<bool> WaitForRequisition(int orderId)
        {
            bool requisitionReady = false;
            int attempts = 0;
            // Trace: each pass increments attempts and queries once, then waits 5 seconds on
            // failure. After the tenth failed query and its wait, the check at the top breaks out,
            // so the worst case is 10 queries and about 50 seconds.
            while (!requisitionReady)
            {
                if (attempts == 10)
                {
                    break;
                }

                attempts++;
                OrderRequisitionStatus status = await GetOrderStatusJob(orderId);
                // Any status other than the enum's default (zero) value counts as ready.
                requisitionReady = status != default(OrderRequisitionStatus);
                if (!requisitionReady)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(5000));
                }
            }

            return requisitionReady;
        }

        #region AttachEvents

        /// <summary>
        /// Method to Attach Events
        /// </summary>
        private void AttachEvents()
        {
            // Hooked before the grid is built, so the menu visibility logic is active from the
            // first selection.
            expressGridEditEntity.RowSelected += GridChargeOrder_OnRowSelected;
            // The callback sets up columns, bar items and the data source. The returned builder is
            // kept for reading selected and visible rows.
            gridChargeOrder = expressGridEditEntity.CreateGridBuilder<ChargeOrderDTO>(InitiaLizeGridValues);
            expressGridEditEntity.ShowFooter = true;
            expressGridEditEntity.ShowRadioButtonFilters = false;
        }

        #endregion AttachEvents

        /// <summary>
        ///  Method to reload the charges when the grid data changes
        /// </summary>
        private async void ReloadCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413028), false, false, ParentFormState.Locked);
            // LoadData only appends, so the list is cleared first to avoid duplicate rows. The
            // same list instance stays bound to the grid.
            listAllCharges.Clear();
            // Polls again and disables the checkbox if the requisition is not ready, leaving the
            // grid empty.
            NonBillable = await WaitForRequisition(orderId);
            if (NonBillable)
            {
                await LoadData(showStatusCanceled: true);
                bool nonBillableOrder = await GetStatusNonBillableOrder(orderId);
                // The handler is detached while the stored flag is applied, so reloading does not
                // write the flag back or bulk-change statuses, then reattached.
                nonBillableCheckEdit.CheckedChanged -= CheckEdit_CheckedChanged;
                nonBillableCheckEdit.Checked = nonBillableOrder;
                nonBillableCheckEdit.CheckedChanged += CheckEdit_CheckedChanged;
                ResetGrid();
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        ///  Method to load data
        /// </summary>
        private async Task LoadData(bool showStatusCanceled = true)
        {
            // The service is created, queried and disposed on a thread pool thread. Only the
            // finished list comes back to the caller.
            List<ChargeOrderDTO> charges = await Task.Run(() =>
            {
                using (IChargeServices chargeOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeServices>())
                {
                    return chargeOrderServices.GetChargesByOrder(orderId, showStatusCanceled).ToList();
                }
            });

            // Appends to the bound list after the await, on the caller's context, without clearing
            // it first. Callers must start from an empty list.
            listAllCharges.AddRange(charges);
        }

        private void ResetGrid()
        {
            // Called after each load and status change, so the grid ends with no row selected.
            expressGridEditEntity.SaveLayout(false);
            expressGridEditEntity.UnSelectAllRow();
        }

        #region Events
        /// <summary>
        /// Method to show the options that apply to the selected rows
        /// </summary>
        private void GridChargeOrder_OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // selectedRows is the list returned by gridChargeOrder.GetRows.
            List<ChargeOrderDTO> selectedRows = gridChargeOrder.GetRows().ToList();
            // All returns true for an empty list, which is why each visibility test below also
            // requires Any.
            bool allSelectedCharges = selectedRows.All(charge => charge.Status == BillingChargeStatus.Active);
            bool allSelectedCanceledWithoutCharge = selectedRows.All(charge => charge.Status == BillingChargeStatus.CanceledWithoutCharge);
            bool allSelectedCanceledCharges = selectedRows.All(charge => charge.Status == BillingChargeStatus.Cancelled);
            // Each item is shown only when the order is not flagged nonbillable, at least one row
            // is selected, and every selected row has that item's status. Example: selecting one
            // Active and one Cancelled charge hides all three items.
            gridChargeOrder.SetColumnsVisibility((!nonBillableCheckEdit.Checked && selectedRows.Any()) & allSelectedCharges, new string[] { barItemNoCharge });
            gridChargeOrder.SetColumnsVisibility((!nonBillableCheckEdit.Checked && selectedRows.Any()) & allSelectedCanceledWithoutCharge, new string[] { barItemCancelNoCharge });
            gridChargeOrder.SetColumnsVisibility((!nonBillableCheckEdit.Checked && selectedRows.Any()) & allSelectedCanceledCharges, new string[] { barItemCancelExportedCharge });
        }

        /// <summary>
        /// Method to set the selected active charges as no charge
        /// </summary>
        private async void barItemCancelCharge_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<ChargeOrderDTO> selectedRows = gridChargeOrder.GetRows().ToList();
            if (selectedRows.Any())
            {
                await BulkSetStatus(selectedRows.Where(charge => charge.Status == BillingChargeStatus.Active).Select(charge => charge.Id).ToList(), BillingChargeStatus.CanceledWithoutCharge);
            }
        }

        /// <summary>
        /// Method to set the selected no charge charges back to active
        /// </summary>
        private async void barItemCancelExportedCharge_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<ChargeOrderDTO> selectedRows = gridChargeOrder.GetRows().ToList();
            if (selectedRows.Any())
            {
                await BulkSetStatus(selectedRows.Where(charge => charge.Status == BillingChargeStatus.CanceledWithoutCharge).Select(charge => charge.Id).ToList(), BillingChargeStatus.Active);
            }
        }

        /// <summary>
        /// Method to set the selected cancelled charges back to active
        /// </summary>
        private async void barItemShowCancellationReasons_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<ChargeOrderDTO> selectedRows = gridChargeOrder.GetRows().ToList();
            if (selectedRows.Any())
            {
                await BulkSetStatus(selectedRows.Where(charge => charge.Status == BillingChargeStatus.Cancelled).Select(charge => charge.Id).ToList(), BillingChargeStatus.Active);
            }
        }

        /// <summary>
        /// Method to update the nonbillable status of the order and the status of the visible charges
        /// </summary>
        private async void CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The order flag is saved first, then the charges follow it. Checking moves visible
            // Active charges to CanceledWithoutCharge, and unchecking moves visible
            // CanceledWithoutCharge charges back to Active.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await UpdateNonBillable(nonBillableCheckEdit.Checked);
            if (nonBillableCheckEdit.Checked)
            {
                await SetNoChargeToVisibleCharges();
            }
            else
            {
                await RemoveNoChargeFromVisibleCharges();
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Method to set the visible active charges as no charge
        /// </summary>
        private async Task SetNoChargeToVisibleCharges()
        {
            // Only rows returned by GetVisibleRows are changed, so rows that the grid does not
            // return keep their status.
            List<ChargeOrderDTO> visibleRows = gridChargeOrder.GetVisibleRows().ToList();
            if (visibleRows.Any())
            {
                await BulkSetStatus(visibleRows.Where(charge => charge.Status == BillingChargeStatus.Active).Select(charge => charge.Id).ToList(), BillingChargeStatus.CanceledWithoutCharge);
            }
        }

        /// <summary>
        /// Method to set the visible no charge charges back to active
        /// </summary>
        private async Task RemoveNoChargeFromVisibleCharges()
        {
            // Mirror of SetNoChargeToVisibleCharges for the uncheck direction.
            List<ChargeOrderDTO> visibleRows = gridChargeOrder.GetVisibleRows().ToList();
            if (visibleRows.Any())
            {
                await BulkSetStatus(visibleRows.Where(charge => charge.Status == BillingChargeStatus.CanceledWithoutCharge).Select(charge => charge.Id).ToList(), BillingChargeStatus.Active);
            }
        }

        /// <summary>
        /// Method to update the patient responsibility of the order
        /// </summary>
        private async Task UpdatePatienteResponsabilityCheck(bool check)
        {
            // Writes the order's patient responsibility flag. Called only from BulkSetStatus when
            // manual charges were in the changed set.
            await Task.Run(() =>
            {
                using (IOrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    orderServices.UpdateStatusPatientResponsabilityOrder(orderId, check);
                }
            });
        }

        /// <summary>
        /// Method to update a nonbillable check
        /// </summary>
        private async Task UpdateNonBillable(bool check)
        {
            // Persists the nonbillable flag for this form's order. It does not touch the checkbox
            // or the grid.
            await Task.Run(() =>
            {
                using (IOrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    orderServices.UpdateStatusNonBillableOrder(orderId, check);
                }
            });
        }

        /// <summary>
        /// Method that get statue nonbillable from all order
        /// </summary>
        private async Task<bool> GetStatusNonBillableOrder(int orderId)
        {
            // This local hides the field of the same name. The worker lambda assigns it, and it is
            // read only after the await finishes.
            bool nonBillable = false;
            await Task.Run(() =>
            {
                using (IOrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    nonBillable = orderServices.GetStatusNonBillableOrder(orderId);
                }
            });

            return nonBillable;
        }

        /// <summary>
        /// Method that get statue requisition status job from order
        /// </summary>
        private Task<OrderRequisitionStatus> GetOrderStatusJob(int orderId)
        {
            // Returns the Task.Run task directly, so WaitForRequisition awaits the query itself.
            return Task.Run(() =>
            {
                using (IOrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return orderServices.GetOrderStatusJob(orderId);
                }
            });
        }

        #endregion Events

        /// <summary>
        /// Method to set the status of the given charges
        /// </summary>
        private async Task BulkSetStatus(List<int> idSelectedOrder, BillingChargeStatus status)
        {
            // hasManualCharges is computed before any status changes. It is true if any targeted
            // id belongs to a charge whose BillMode is Manual.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
            bool hasManualCharges = listAllCharges.Any(charge => idSelectedOrder.Contains(charge.Id) && charge.BillMode == BillingChargeBillMode.Manual);

            await Task.Run(() =>
            {
                using (IBillingOrderServices billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    // The ids are sent together with a one-element array holding this order's id.
                    billingOrderServices.SetChargeStatus(idSelectedOrder, status, new int[] { orderId });
                }
            });

            foreach (int idSelected in idSelectedOrder)
            {
                // Mirrors the saved status in the bound list without reloading. Single requires
                // each id to appear exactly once in listAllCharges, which holds because the ids
                // were taken from its rows.
                listAllCharges.Single(charge => charge.Id == idSelected).Status = status;
            }

            if (hasManualCharges)
            {
                // Trace: with two Manual charges where one is set to CanceledWithoutCharge and the
                // other stays Active, the result is true. Once both are inactive it is false.
                // Non-manual charges never affect it.
                bool patientResponsibility = listAllCharges.Where(charge => charge.BillMode == BillingChargeBillMode.Manual).Any(charge => charge.Status == BillingChargeStatus.Active);
                await UpdatePatienteResponsabilityCheck(patientResponsibility);
            }

            SplashHelper.CloseSplash(true);
            // Clears the selection after the bulk change.
            ResetGrid();
        }

        /// <summary>
        /// Method to calculate the checksum of the nonbillable check and the visible charges
        /// </summary>
        private string SaveChargeOrderCheckSum()
        {
            // The source string combines the checkbox state with each visible row's id and status,
            // and the result is hashed through Checksum.GetCheckSum.
            string checkSumSource = string.Format(ResourceStrings.GetString2(356740), nonBillableCheckEdit.Checked);
            List<ChargeOrderDTO> visibleRows = gridChargeOrder.GetVisibleRows().ToList();
            // Aggregate without a seed throws on an empty sequence, so the row part is added only
            // when rows exist.
            if (visibleRows.Any())
            {
                checkSumSource += visibleRows
                    .Select(charge => string.Format(ResourceStrings.GetString2(376760), charge.Id, charge.Status))
                    .Aggregate((current, next) => current + ResourceStrings.GetString2(6235) + next);
            }

            return Checksum.GetCheckSum(checkSumSource);
        }

        /// <summary>
        /// Disposes designer components and then hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Layout: topPanel is docked at the top and holds the checkbox at its right edge, and
        /// panelGrid fills the rest with expressGridEditEntity. All of it sits inside panelMain
        /// under the header panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChargeOrderForm));
            this.panelMain = new PanelControl();
            this.panelGrid = new PanelControl();
            this.expressGridEditEntity = new ExpressGridEditEntity();
            this.topPanel = new PanelControl();
            this.nonBillableCheckEdit = new CheckEdit();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.panelMain).BeginInit();
            this.panelMain.SuspendLayout();
            ((ISupportInitialize)this.panelGrid).BeginInit();
            this.panelGrid.SuspendLayout();
            ((ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)this.nonBillableCheckEdit.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1133, 4);
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.panelGrid);
            this.panelMain.Controls.Add(this.topPanel);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 4);
            this.panelMain.Name = ResourceStrings.GetString2(14564);
            this.panelMain.Size = new Size(1133, 507);
            this.panelMain.TabIndex = 2;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.expressGridEditEntity);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Location = new Point(0, 41);
            this.panelGrid.Name = ResourceStrings.GetString2(166330);
            this.panelGrid.Size = new Size(1133, 466);
            this.panelGrid.TabIndex = 3;
            // 
            // expressGridEditEntity
            // 
            this.expressGridEditEntity.CurrentReportType = default(ReportTypeEnum);
            this.expressGridEditEntity.DataSource = null;
            this.expressGridEditEntity.Dock = DockStyle.Fill;
            this.expressGridEditEntity.Location = new Point(0, 0);
            this.expressGridEditEntity.Name = ResourceStrings.GetString2(8803);
            this.expressGridEditEntity.Padding = new Padding(0, 0, 8, 0);
            this.expressGridEditEntity.ReadOnly = false;
            this.expressGridEditEntity.ShowRadioButtonFilters = true;
            this.expressGridEditEntity.Size = new Size(1133, 466);
            this.expressGridEditEntity.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.nonBillableCheckEdit);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 0);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1133, 41);
            this.topPanel.TabIndex = 4;
            // 
            // nonBillableCheckEdit
            // 
            this.nonBillableCheckEdit.Location = new Point(1011, 8);
            this.nonBillableCheckEdit.Name = ResourceStrings.GetString2(356773);
            this.nonBillableCheckEdit.Properties.Caption = ResourceStrings.GetString2(356816);
            this.nonBillableCheckEdit.Properties.ContentAlignment = HorzAlignment.Far;
            this.nonBillableCheckEdit.Properties.GlyphAlignment = HorzAlignment.Far;
            this.nonBillableCheckEdit.Size = new Size(110, 19);
            this.nonBillableCheckEdit.TabIndex = 0;
            // 
            // ChargeOrderForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1133, 511);
            this.Controls.Add(this.panelMain);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(356853));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(356910);
            this.Text = ResourceStrings.GetString2(356933);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.panelMain).EndInit();
            this.panelMain.ResumeLayout(false);
            ((ISupportInitialize)this.panelGrid).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)this.nonBillableCheckEdit.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Data Grid Settings

        /// <summary>
        /// Binds listAllCharges itself as the grid's list source. Later loads change this instance
        /// rather than replacing it. It also adds a submenu of three status actions and registers
        /// ReloadCharges to run when the grid reports data changes.
        /// </summary>
        private void InitiaLizeGridValues(IGridView<ChargeOrderDTO> gridCharges)
        {
            gridCharges.SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SetDataSourceWithType(GridDataSourceType.List, listAllCharges)
                .ConfigureGrid(AddColumnsAndGroupSummaries)
                .AddBarItem(new LISBarItem
                {
                    Name = barSubItemMoreOptions,
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Each entry's Name must match a constant passed to
                            // SetColumnsVisibility. The click handlers are linked by the
                            // ClickEvent property, not by their method names.
                            Name = barItemNoCharge,
                            Caption = ResourceStrings.GetString2(340146),
                            Image = Resources.no_charge,
                            ClickEvent = barItemCancelCharge_ItemClick
                        },
                        new LISBarItem
                        {
                            Name = barItemCancelNoCharge,
                            Caption = ResourceStrings.GetString2(340493),
                            Image = Resources.Cancel_No_charge,
                            ClickEvent = barItemCancelExportedCharge_ItemClick
                        },
                        new LISBarItem
                        {
                            Name = barItemCancelExportedCharge,
                            Caption = barItemCancelExportedCharge,
                            Image = Resources.Cancellation_reasons_16,
                            ClickEvent = barItemShowCancellationReasons_ItemClick
                        }
                    }
                })
                .OnDataChanged(ReloadCharges);
        }

        /// <summary>
        /// Fourteen columns, one per ChargeOrderDTO property. Status gets no configurator. Amount
        /// is summed in the footer that AttachEvents turns on.
        /// </summary>
        private void AddColumnsAndGroupSummaries(GridColumnBuilder5<ChargeOrderDTO> columns)
        {
            columns.AddTextColumn(chargeOrderDTO => chargeOrderDTO.Id, SetCustomerOrderId, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Type, SetCustomerOrderType, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Description, SetCustomerOrderDescription, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.BillMode, SetCustomerOrderBillMode, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.CptCode, SetCustomerOrderCptCode, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Diagnosis1, SetCustomerOrderDiagnosis1, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Diagnosis2, SetCustomerOrderDiagnosis2, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Diagnosis3, SetCustomerOrderDiagnosis3, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Diagnosis4, SetCustomerOrderDiagnosis4, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Modifier, SetCustomerOrderModifier, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(chargeOrderDTO => chargeOrderDTO.PriceFormatted, SetCustomerOrderPriceFormatted, null, null, null)
                .AddMaskedTextColumn(chargeOrderDTO => chargeOrderDTO.NumberOfUnits, SetCustomerOrderNumberOfUnits, null, null, null)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Amount, SetCustomerOrderAmount, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(chargeOrderDTO => chargeOrderDTO.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary(chargeOrderDTO => chargeOrderDTO.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null);
        }

        /// <summary>
        /// The Id column is hidden and cannot be focused. The row still carries the Id that
        /// BulkSetStatus and the checksum use.
        /// </summary>
        private void SetCustomerOrderId(GridColumnBuilder2<ChargeOrderDTO, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(82514)).WithAllowFocus(false).WithVisible(false);
        }

        /// <summary>
        /// Amount is right-aligned with a numeric format string, has a width of 100, and cannot be
        /// focused. Its column is also the one summed in the footer.
        /// </summary>
        private void SetCustomerOrderAmount(GridColumnBuilder2<ChargeOrderDTO, float> column)
        {
            column.WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957)).WithWidth(100);
        }

        /// <summary>
        /// Only the caption is set here. The masked column type comes from AddMaskedTextColumn.
        /// </summary>
        private void SetCustomerOrderNumberOfUnits(GridColumnBuilder2<ChargeOrderDTO, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(408687));
        }

        /// <summary>
        /// Binds to the PriceFormatted value, with a caption set from a resource string.
        /// </summary>
        private void SetCustomerOrderPriceFormatted(GridColumnBuilder2<ChargeOrderDTO, decimal> column)
        {
            column.WithCaption(ResourceStrings.GetString2(283215));
        }

        /// <summary>
        /// The caption is the property name itself.
        /// </summary>
        private void SetCustomerOrderModifier(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            column.WithCaption(nameof(ChargeOrderDTO.Modifier));
        }

        /// <summary>
        /// All four diagnosis columns use the same caption resource.
        /// </summary>
        private void SetCustomerOrderDiagnosis1(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(411316));
        }

        private void SetCustomerOrderDiagnosis2(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(411316));
        }

        private void SetCustomerOrderDiagnosis3(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(411316));
        }

        private void SetCustomerOrderDiagnosis4(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(411316));
        }

        private void SetCustomerOrderCptCode(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            // The CPT code column cannot be focused.
            column.WithCaption(ResourceStrings.GetString2(322866)).WithAllowFocus(false);
        }

        private void SetCustomerOrderBillMode(GridColumnBuilder2<ChargeOrderDTO, BillingChargeBillMode> column)
        {
            // The caption is the property name. The column cannot be focused.
            column.WithCaption(nameof(ChargeOrderDTO.BillMode)).WithAllowFocus(false);
        }

        private void SetCustomerOrderDescription(GridColumnBuilder2<ChargeOrderDTO, string> column)
        {
            // Fixed width of 150. Not focusable.
            column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithAllowFocus(false).WithWidth(150);
        }

        private void SetCustomerOrderType(GridColumnBuilder2<ChargeOrderDTO, BillingCharge> column)
        {
            // Shows the BillingCharge Type value. Not focusable.
            column.WithCaption(ResourceStrings.GetString2(173193)).WithAllowFocus(false);
        }

        #endregion Data Grid Settings
    }
}
