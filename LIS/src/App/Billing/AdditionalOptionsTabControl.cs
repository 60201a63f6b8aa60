/*
 * Places one child options control inside a docked tab page and exposes it to the billing screen.
 * The constructor builds the layout and relays two of the child's test events outward as
 * SelectedTestsChanged and TestIdsChanged. Callers then load data with LoadAsync, set the filter
 * and claim mode, and move form state in and out with BuildViewModel and ApplyViewModel. The child
 * holds all form data; this control keeps only a loaded flag and the last filter value.
 */
using LIS.Express.Controls;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App.Billing
{
        internal class AdditionalOptionsTabControl : ExpressControlBase
        {
                /// <summary>
                /// Determines is control has already initialized
                /// </summary>
                private bool _isLoaded;

                /// <summary>
                /// Last value given to SetSubTabIndex; it is also passed to the child as its
                /// medications filter.
                /// </summary>
                private int selectedTransactionId;

                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.IContainer components;

                private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
                private DevExpress.XtraTab.XtraTabPage tabAdditionalOptions;
                private SubTabAdditionalOptionsControl subTabCharges;
                private DevExpress.XtraEditors.PanelControl topPanel;
                private DevExpress.XtraEditors.PanelControl panelHold;

                public AdditionalOptionsTabControl(Form parentForm)
                {
                        // InitializeComponent creates subTabCharges, so it must run before the
                        // handlers are attached and the parent form is passed on, or those calls
                        // would hit a null field.
                        InitializeComponent();

                        subTabCharges.ConfirmatoryTestsSelected += OnSelectedTestsChanged;
                        subTabCharges.ConfirmatoryTestsCleared += OnTestIdsChanged;
                        subTabCharges.SetParentForm(parentForm);
                }

                public async Task LoadAsync()
                {
                        // The loaded flag is set only after the child's load completes; if
                        // LoadAllAsync throws, the exception propagates and IsLoaded keeps
                        // returning false.
                        await subTabCharges.LoadAllAsync();

                        /// Indicate state of control loaded
                        _isLoaded = true;
                }

                public bool IsLoaded() => _isLoaded;

                public void SetSubTabIndex(int value)
                {
                        // The value becomes the medications filter: SetSubTabIndex(7) stores 7 and
                        // then calls SetMedicationsFilter(7).
                        selectedTransactionId = value;

                        subTabCharges.SetMedicationsFilter(selectedTransactionId);
                }

                public void SetAdditionalOptionsEnabled(bool value) => subTabCharges.SetClaimMode(value);

                public void SelectOptionsTab()
                {
                        xtraTabControl1.SelectedTabPage = tabAdditionalOptions;
                }

                /// <summary>
                /// Gets current filled control data
                /// </summary>
                /// <returns></returns>
                public TabAdditionalOptionsVM BuildViewModel()
                {
                        return new TabAdditionalOptionsVM()
                        {
                                SubTabAdditionalOptions = subTabCharges.BuildViewModel(),
                        };
                }

                public AdditionalOptionsTabControl ApplyViewModel(TabAdditionalOptionsVM additionalOptionsVM)
                {
                        // Reads SubTabAdditionalOptions from the argument, so a null argument
                        // throws NullReferenceException; returning this lets a caller chain more
                        // calls on the same control.
                        subTabCharges.BindViewModel(additionalOptionsVM.SubTabAdditionalOptions);
                        return this;
                }

                public void ResetOptions()
                {
                        // The form is cleared first, and then its tab page is made the selected
                        // page again.
                        subTabCharges.ClearForm();

                        SelectOptionsTab();
                }

                public event Action<List<AnswerGridControlViewModel>> AnswerGridRowsChanged;

                public event Action<IEnumerable<int>, int> SelectedTestsChanged;

                public event Action<IEnumerable<int>> TestIdsChanged;

                private void OnAnswerGridRowsChanged(List<AnswerGridControlViewModel> updatedAnswers)
                {
                        AnswerGridRowsChanged?.Invoke(updatedAnswers);
                }

                private void OnTestIdsChanged(IEnumerable<int> changedTestIds)
                {
                        TestIdsChanged?.Invoke(changedTestIds);
                }

                private void OnSelectedTestsChanged(IEnumerable<int> testIds, int value)
                {
                        // Both the test ids and the integer are passed to SelectedTestsChanged
                        // subscribers unchanged; with no subscribers the call does nothing.
                        SelectedTestsChanged?.Invoke(testIds, value);
                }

                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
                /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
                protected override void Dispose(bool disposing)
                {
                        if (disposing)
                        {
                                components?.Dispose();
                        }

                        // These lines run whether or not disposing is true, so subTabCharges no
                        // longer holds delegates that point at this control.
                        subTabCharges.ConfirmatoryTestsSelected -= OnSelectedTestsChanged;
                        subTabCharges.ConfirmatoryTestsCleared -= OnTestIdsChanged;

                        base.Dispose(disposing);
                }

                #region Component Designer generated code

                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
                        this.tabAdditionalOptions = new DevExpress.XtraTab.XtraTabPage();
                        this.subTabCharges = new SubTabAdditionalOptionsControl();
                        this.topPanel = new DevExpress.XtraEditors.PanelControl();
                        this.panelHold = new DevExpress.XtraEditors.PanelControl();
                        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
                        this.xtraTabControl1.SuspendLayout();
                        this.tabAdditionalOptions.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.panelHold)).BeginInit();
                        this.panelHold.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // xtraTabControl1
                        // 
                        this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
                        this.xtraTabControl1.Name = "xtraTabControl1";
                        this.xtraTabControl1.SelectedTabPage = this.tabAdditionalOptions;
                        this.xtraTabControl1.Size = new System.Drawing.Size(1005, 421);
                        this.xtraTabControl1.TabIndex = 0;
                        this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAdditionalOptions});
                        // 
                        // tabAdditionalOptions
                        // 
                        this.tabAdditionalOptions.Controls.Add(this.subTabCharges);
                        this.tabAdditionalOptions.Name = "tabAdditionalOptions";
                        this.tabAdditionalOptions.Size = new System.Drawing.Size(1003, 396);
                        this.tabAdditionalOptions.Text = "subTabCharges";
                        // 
                        // subTabCharges
                        // 
                        this.subTabCharges.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.subTabCharges.Location = new System.Drawing.Point(0, 0);
                        this.subTabCharges.Name = "subTabCharges";
                        this.subTabCharges.Size = new System.Drawing.Size(1003, 396);
                        this.subTabCharges.TabIndex = 0;
                        // 
                        // topPanel
                        // 
                        this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                        this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
                        this.topPanel.Location = new System.Drawing.Point(0, 0);
                        this.topPanel.Name = "panel1";
                        this.topPanel.Size = new System.Drawing.Size(1005, 5);
                        this.topPanel.TabIndex = 1;
                        // 
                        // panelHold
                        // 
                        this.panelHold.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                        this.panelHold.Controls.Add(this.xtraTabControl1);
                        this.panelHold.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.panelHold.Location = new System.Drawing.Point(0, 5);
                        this.panelHold.Name = "panelHold";
                        this.panelHold.Size = new System.Drawing.Size(1005, 421);
                        this.panelHold.TabIndex = 2;
                        // 
                        // AdditionalOptionsTabControl
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.Controls.Add(this.panelHold);
                        this.Controls.Add(this.topPanel);
                        this.Name = "AutoSaveTabControl";
                        this.Size = new System.Drawing.Size(1005, 426);
                        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
                        this.xtraTabControl1.ResumeLayout(false);
                        this.tabAdditionalOptions.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.panelHold)).EndInit();
                        this.panelHold.ResumeLayout(false);
                        this.ResumeLayout(false);
                }

                #endregion
        }
}
