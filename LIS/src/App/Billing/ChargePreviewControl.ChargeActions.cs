/*
 * Handles the toolbar actions on the charge grid and builds the control's layout. InitializeGrid
 * binds the grid to the charges list and adds a bar with seven child buttons, each wired to a
 * handler here or elsewhere in the class. Each handler works on the rows returned by
 * actionBar.GetRows(). The two status actions change those view models in place, then refresh the
 * grid and raise Refreshed. The three view actions need exactly one selected row and open a modal
 * dialog behind a splash form. Dispose empties the shared charges, diagnoses and modifiers lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Logging.NLog;
using ModifierDTO = MIVITIX.Core.DataTransferObjects.Billing.ModifierDTO;

namespace App.Billing
{
    internal partial class ChargePreviewControl : ExpressControlBase
    {

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer components are released only on an explicit dispose, not when
                // disposing is false.
                components?.Dispose();
            }

            // The lists are cleared whether or not disposing is true, and before the base dispose
            // runs. The null-conditional calls tolerate a list that is null.
            charges?.Clear();
            diagnoses?.Clear();
            modifiers?.Clear();

            base.Dispose(disposing);
        }

        #endregion

        private void MarkNoCharge(object? sender, ItemClickEventArgs e)
        {
            // Medical supply rows are skipped and keep their status. The new status is written
            // straight onto the bound view models, so it only shows in the grid after RefreshRows.
            foreach (var charge in actionBar.GetRows().Where(predicate: r => r.Type is not BillingCharge.MedicalSupply))
            {
                charge.Status = BillingChargeStatus.ToBeBilledWhenPaid;
            }

            chargeGrid.RefreshRows();

            // Raised after the grid refresh, so listeners see the rows with their new status.
            Refreshed?.Invoke(this, e: new EventArgs());
        }

        private void CancelNoCharge(object? sender, ItemClickEventArgs e)
        {
            // The query is deferred and runs in the foreach. Selected rows that fail ChargeHasId
            // keep their current status.
            var rows = actionBar.GetRows().Where(predicate: ChargeHasId);
            foreach (ChargeViewModel charge in rows)
            {
                charge.Status = BillingChargeStatus.Canceled;
            }

            chargeGrid.RefreshRows();

            Refreshed?.Invoke(this, e: new EventArgs());
        }

        private void EditPriceList(object? sender, ItemClickEventArgs e)
        {
            // Single() throws unless exactly one row is selected, so this action depends on a
            // single-row selection.
            ChargeViewModel charge = actionBar.GetRows().Single();

            SplashHelper.ShowSplashForm(ParentForm, true, true, ApplicationLabels.Opening,
                ApplicationLabels.Loading, false, true, ParentFormState.Unlocked);

            int serviceId;
            // Picks the id field that matches the charge type. For example, a Procedure charge
            // opens the price list view with its ProcedureId. Any type not listed throws here,
            // after the splash has been shown.
            switch (charge.Type)
            {
                case BillingCharge.Test:
                    serviceId = charge.TestId;
                    break;
                case BillingCharge.AdditionalFee:
                    serviceId = charge.AdditionalFeeId;
                    break;
                case BillingCharge.Procedure:
                    serviceId = charge.ProcedureId;
                    break;
                case BillingCharge.TravelFee:
                    serviceId = charge.TravelFeeId;
                    break;
                case BillingCharge.Organism:
                    serviceId = charge.OrganismId;
                    break;
                case BillingCharge.Sensitivity:
                    serviceId = charge.SensitivityId;
                    break;
                case BillingCharge.PriceListRule:
                    serviceId = charge.BillingRuleId;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            try
            {
                // The splash is closed inside the using block, just before the modal dialog opens,
                // so the splash does not stay up behind it.
                using (BillingGridFilters df = new(charge.Type, serviceId, default(BillingType)))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(df, ParentForm);
                }
            }
            catch (Exception ex)
            {
                // On an exception the splash is closed, the error is logged, and the method
                // returns without refreshing the grid.
                SplashHelper.CloseSplash(true);
                LISLogger.WriteErrorLog(ex, null);
                return;
            }

            // Reached only when the dialog closes without throwing.
            chargeGrid.RefreshRows();
        }

        private void EditCptCode(object? sender, ItemClickEventArgs e)
        {
            ChargeViewModel charge = actionBar.GetRows().Single();
            // A charge with no CPT code id does nothing, and no splash is shown.
            if (!charge.CptCodeId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ApplicationLabels.Opening,
                ApplicationLabels.Loading, false, true, ParentFormState.Unlocked);

            using (AgeSelectionForm df = new(charge.CptCodeId))
            {
                SplashHelper.CloseSplash(true);
                // The dialog result is discarded, and the grid is not refreshed afterwards.
                DialogResult _ = WinFormsHelpers.ShowDialogTracked(df, ParentForm);
            }
        }

        private void EditBillingRule(object? sender, ItemClickEventArgs e)
        {
            ChargeViewModel charge = actionBar.GetRows().Single();
            // A BillingRuleId of 0 means the charge has no rule, so nothing opens.
            if (charge.BillingRuleId is 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ApplicationLabels.Opening,
                ApplicationLabels.Loading, false, true, ParentFormState.Unlocked);

            using (BillingRuleEditForm df = new(charge.BillingRuleId))
            {
                SplashHelper.CloseSplash(true);
                DialogResult _ = WinFormsHelpers.ShowDialogTracked(df, ParentForm);
            }
        }

        #region UI

        /// <summary>
        /// Lays out a 31-pixel header panel docked at the top, holding a check box, above a panel
        /// that fills the rest with the editable grid. The control names differ from the field
        /// names. Because gridPanel is added last, WinForms docks it first, and gridPanel2 fills
        /// the remaining space. Cell editors are supplied per cell through PrepareDiagnosisEditor.
        /// </summary>
        private void InitializeComponent()
        {
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            billingStatusCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            gridPanel2 = new DevExpress.XtraEditors.PanelControl();
            chargeGrid = new ExpressGridEditEntity();
            statusItem = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)billingStatusCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel2).BeginInit();
            gridPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // pcbHeaderBar
            // 
            gridPanel.Controls.Add(billingStatusCheckEdit);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            gridPanel.Location = new System.Drawing.Point(0, 0);
            gridPanel.Name = "pcbHeaderBar";
            gridPanel.Size = new System.Drawing.Size(990, 31);
            gridPanel.TabIndex = 2;
            // 
            // lcbShowAll
            // 
            billingStatusCheckEdit.EditValue = true;
            billingStatusCheckEdit.Location = new System.Drawing.Point(910, 6);
            billingStatusCheckEdit.Name = "lcbShowAll";
            billingStatusCheckEdit.Properties.Caption = "شبيب";
            billingStatusCheckEdit.Size = new System.Drawing.Size(75, 19);
            billingStatusCheckEdit.TabIndex = 0;
            // 
            // ptbGrid
            // 
            gridPanel2.Controls.Add(chargeGrid);
            gridPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPanel2.Location = new System.Drawing.Point(0, 31);
            gridPanel2.Name = "ptbGrid";
            gridPanel2.Size = new System.Drawing.Size(990, 359);
            gridPanel2.TabIndex = 3;
            // 
            // gridEntity
            // 
            chargeGrid.CurrentReportType = ReportTypeEnum.Default;
            chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeGrid.Location = new System.Drawing.Point(2, 2);
            chargeGrid.Name = "gridEntity";
            chargeGrid.ReadOnly = false;
            chargeGrid.ShowFooter = true;
            chargeGrid.ShowRadioButtonFilters = false;
            chargeGrid.Size = new System.Drawing.Size(986, 355);
            chargeGrid.TabIndex = 1;
            chargeGrid.CustomRowCellEdit += PrepareDiagnosisEditor;
            // 
            // barStaticItem1
            // 
            statusItem.Caption = "barStaticItem1";
            statusItem.Id = 4;
            statusItem.Name = "barStaticItem1";
            // 
            // ExpressOrderRequisitionInvoicePreviewChargesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridPanel2);
            Controls.Add(gridPanel);
            Name = "ExpressOrderRequisitionInvoicePreviewChargesControl";
            Size = new System.Drawing.Size(990, 390);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)billingStatusCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel2).EndInit();
            gridPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Appends the active modifiers to the modifiers list without clearing it first. The
        /// service is disposed when the method returns.
        /// </summary>
        private void LoadModifiers()
        {
            using ModifierService modifierService = providerService.Create<ModifierService>();
            modifiers.AddRange(modifierService.GetActives()
                .Select(selector: r => new ModifierViewModel
                {
                    Id = r.Id,
                    Name = r.Name,
                    Code = r.Code
                }));
        }


        /// <summary>
        /// The grid's data source is the charges list itself, so handlers that change those view
        /// models need only RefreshRows to show the change. BuildChargeFilters is passed in to
        /// configure the grid's filters, and the group panel is switched on.
        /// </summary>
        private void InitializeGrid(IGridView<ChargeViewModel> viewModel)
        {
            IGridView<ChargeViewModel> gridView = viewModel
                .SetDataSourceWithType(GridDataSourceType.List, charges)
                .ConfigureGrid(BuildChargeFilters)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Each button's Name constant identifies it within the bar. Its
                            // ClickEvent is the handler that runs on click.
                            Name = WaiveChargeButtonName,
                            Caption = ApplicationLabels.MarkAsNoCharge,
                            Image = LIS.Properties.Resources.no_charge,
                            ClickEvent = MarkNoCharge
                        },

                        new LISBarItem
                        {
                            Name = CancelWaiveChargeButtonName,
                            Caption = ApplicationLabels.CancelMarkAsNoCharge,
                            Image = LIS.Properties.Resources.Cancel_No_charge,
                            ClickEvent = CancelNoCharge
                        },

                        new LISBarItem
                        {
                            Name = PriceListButtonName,
                            Caption = ApplicationLabels.ViewService,
                            Image = LIS.Properties.Resources.PriceLists,
                            ClickEvent = EditPriceList
                        },
                        new LISBarItem
                        {
                            Name = DxRuleButtonName,
                            Caption = ApplicationLabels.ViewCPTCode,
                            Image = LIS.Properties.Resources.DX_rule_copier_16,
                            ClickEvent = EditCptCode
                        },

                        new LISBarItem
                        {
                            Name = BillingRuleButtonName,
                            Caption = ApplicationLabels.ViewBillingRule,
                            Image = LIS.Properties.Resources.Billing_Rules_16,
                            ClickEvent = EditBillingRule
                        },

                        new LISBarItem
                        {
                            Name = DiagnosisButtonName,
                            Caption = ApplicationLabels.AddDiagnosis,
                            Image = LIS.Properties.Resources.Diagnosis_img32,
                            ClickEvent = OnApplyDiagnosisRulesClick
                        },

                        new LISBarItem
                        {
                            Name = ModifiersButtonName,
                            Caption = ApplicationLabels.AddModifiers,
                            Image = LIS.Properties.Resources.General_Settings,
                            ClickEvent = OnAssignModifiersClick
                        }
                    }
                });

            // ColorizeAmountCell is registered as the row style callback, so it applies to every
            // row the grid draws.
            gridView.SetRowStyle(ColorizeAmountCell);
        }
    }
}
