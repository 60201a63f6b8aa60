#pragma warning disable 1591

using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing {
    
    
    internal class ReportTabsControl : LIS.Express.Controls.ExpressControlBase {
        /// <summary>
        /// The list of reports.
        /// </summary>
        private System.ComponentModel.BindingList<PathologyReportItem> reports;
        
        /// <summary>
        /// A context for the addendums.
        /// </summary>
        private OrderReport currentOrder;
        
        /// <summary>
        /// The particular status that the case is on according to its report status.
        /// </summary>
        private Priority status;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private DevExpress.XtraEditors.PanelControl panelSave;
        
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        
        private DevExpress.XtraTab.XtraTabControl tabReports;
        
        /// <summary>
        /// Raised when a report has been created.
        /// </summary>
        public event System.EventHandler<ValueChangedEventArgs> ReportAdded;

        /// <summary>
        /// The particular status that the case is on according to its report status.
        /// </summary>
        public Priority Status {
            get {
                return status;
            }
            set {
                status = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportTabsControl"/> control.<br />
        /// </summary>
        public ReportTabsControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the status and adds the tab used to create new reports.
        /// </summary>
        public void AddSummaryTab() {
            Status = Priority.Low;
            PathologyReportTab page = new PathologyReportTab {
                TabKind = PermissionFlags.Delete,
            };
            page.Appearance.Header.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25f, System.Drawing.FontStyle.Bold);
            page.Appearance.Header.Options.UseFont = true;
            tabReports.TabPages.Add(page);
        }

        /// <summary>
        /// Renders the binding list on the view.
        /// </summary>
        public void BindReports(System.ComponentModel.BindingList<PathologyReportItem> reportList) {
            reports = reportList;
            reports.ListChanged += new System.ComponentModel.ListChangedEventHandler(Reports_ListChanged);
        }

        /// <summary>
        /// Controls which tabs can display placeholders to add a new report.
        /// </summary>
        private void RemovePlaceholderTabs() {
            using (System.Collections.Generic.List<DevExpress.XtraTab.XtraTabPage>.Enumerator enumerator = tabReports.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().ToList().GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    PathologyReportTab page = (PathologyReportTab)enumerator.Current;
                    if (!PermissionFlags.Manage.HasFlag(page.TabKind)) {
                        page.Dispose();
                        tabReports.TabPages.Remove(page);
                    }
                }
            }
            UpdateHeaderButtons();
        }

        /// <summary>
        /// Handles when a report has been generated.
        /// </summary>
        private void AddReportTab(PathologyReportItem report) {
            int lastTabIndex = tabReports.TabPages.Count - 1;
            PathologyReportTab page = new PathologyReportTab {
                Text = report.ReportName,
                Report = report,
            };
            page.ApplyReportStatus(report.Status);
            tabReports.TabPages.Insert(lastTabIndex, page);
            tabReports.SelectedTabPage = page;
        }

        /// <summary>
        /// Updates the current tab.
        /// </summary>
        /// <param name="selectedPage">A selected tab.</param>
        private void UpdateHeaderButtons(PathologyReportTab selectedPage = null) {
            PathologyReportTab page = selectedPage ?? (PathologyReportTab)tabReports.SelectedTabPage;
            bool isDeleted = page.IsDeleted;
            bool headerButtonsAllowed = (Status == Priority.Normal && page.TabKind == PermissionFlags.Read) || (Status == Priority.High && PermissionFlags.Modify.HasFlag(page.TabKind));
            tabReports.CustomHeaderButtons[0].Visible = headerButtonsAllowed && !isDeleted;
            tabReports.CustomHeaderButtons[1].Visible = headerButtonsAllowed && !isDeleted;
            tabReports.CustomHeaderButtons[2].Visible = headerButtonsAllowed && !isDeleted;
            tabReports.CustomHeaderButtons[3].Visible = headerButtonsAllowed && isDeleted;
            panelSave.Visible = Status == Priority.High;
        }

        /// <summary>
        /// Controls the placement of the add report tab.
        /// </summary>
        private void UpdateAddTabKind() {
            int lastTabIndex = tabReports.TabPages.Count() - 1;
            ((PathologyReportTab)tabReports.TabPages[lastTabIndex]).TabKind = ((Status == Priority.High) ? PermissionFlags.Delete : PermissionFlags.Read);
        }

        /// <summary>
        /// Handles the logic to control the report status on the controls on the form.<br />
        /// </summary>
        private void Reports_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset) {
                Status = Priority.Low;
                RemovePlaceholderTabs();
                UpdateAddTabKind();
            } else if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded) {
                AddReportTab(reports[e.NewIndex]);
            }
        }

        /// <summary>
        /// Handles the event where new report was added.
        /// </summary>
        private async void Tabs_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button != System.Windows.Forms.MouseButtons.Left || Status == Priority.Low || !(sender is DevExpress.XtraTab.XtraTabControl tabControl)) {
                return;
            }
            DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = tabControl.CalcHitInfo(e.Location);
            if (hitInfo.HitTest != DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader || !(hitInfo.Page is PathologyReportTab page) || !PermissionFlags.Manage.HasFlag(page.TabKind)) {
                return;
            }
            int count = tabControl.TabPages.Count();
            var report = new PathologyReportItem {
                Status = (page.TabKind == PermissionFlags.Delete) ? MIVITIX.Core.Shared.Enums.PathologyReportStatus.Final : MIVITIX.Core.Shared.Enums.PathologyReportStatus.Draft,
                ReportName = string.Format(ResourceStrings.GetString2(6470), page.KindLabel, count),
                Sort = count,
                Key = Guid.NewGuid().ToString(),
            };
            SplashHelper.ShowSplashForm(((ContainerControl)this).ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (var dlg = await PathologyReportForm.CreateAsync(report, currentOrder)) {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dlg, ((ContainerControl)this).ParentForm) != System.Windows.Forms.DialogResult.OK) {
                    return;
                }
                report.ResultComment = dlg.ReportHtml;
                report.ReportName = dlg.ReportName;
                reports.Add(report);
                ReportAdded?.Invoke(sender, new ValueChangedEventArgs(report));
            }
        }

        /// <summary>
        /// Runs some actions when the tab gets changed.
        /// </summary>
        private void Tabs_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
            UpdateHeaderButtons((PathologyReportTab)e.Page);
        }

        /// <summary>
        /// Controls the functions for the buttons on the tab.
        /// </summary>
        private async void Tabs_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e) {
            PathologyReportTab page = (PathologyReportTab)e.ActivePage;
            switch (e.Button.Kind) {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph: {
                    SplashHelper.ShowSplashForm(((ContainerControl)this).ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                    using (var dlg = await PathologyReportForm.CreateAsync(page.Report, currentOrder)) {
                        SplashHelper.CloseSplash(true);
                        if (WinFormsHelpers.ShowDialogTracked(dlg, ((ContainerControl)this).ParentForm) == System.Windows.Forms.DialogResult.OK) {
                            page.Report.ResultComment = dlg.ReportHtml;
                            page.Report.ReportName = dlg.ReportName;
                        }
                    }
                    break;
                }
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Right: {
                    if (MessageDialogs.ShowMessage(string.Format(ReportStrings.NotificationDeletingReport, ResourceStrings.GetString2(108106) + ((Control)page).Text + ResourceStrings.GetString2(108106)), ReviewStage.Rejected, System.Windows.Forms.MessageBoxButtons.YesNo, "", ControlExtensions.FindParentForm(this)) == System.Windows.Forms.DialogResult.Yes) {
                        page.IsDeleted = true;
                    }
                    UpdateHeaderButtons();
                    break;
                }
                case DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown: {
                    page.IsDeleted = false;
                    UpdateHeaderButtons();
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the click event of the save button.
        /// </summary>
        private async void SaveButton_Click(object sender, System.EventArgs e) {
            int count = tabReports.TabPages.Count();
            var report = new PathologyReportItem {
                Status = MIVITIX.Core.Shared.Enums.PathologyReportStatus.Addendum,
            };
            report.ReportName = string.Format(ResourceStrings.GetString2(413793), count);
            report.Sort = count;
            report.Key = Guid.NewGuid().ToString();
            SplashHelper.ShowSplashForm(((ContainerControl)this).ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (var dlg = await PathologyReportForm.CreateAsync(report, currentOrder)) {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dlg, ((ContainerControl)this).ParentForm) != System.Windows.Forms.DialogResult.OK) {
                    return;
                }
                report.ResultComment = dlg.ReportHtml;
                report.ReportName = dlg.ReportName;
                reports.Add(report);
                ReportAdded?.Invoke(sender, new ValueChangedEventArgs(report));
            }
        }

        /// <summary>
        /// Assigns the addendum context.
        /// </summary>
        internal void LoadCase(OrderReport order) {
            currentOrder = order;
            Status = currentOrder.IsAddendum ? Priority.High : Priority.Normal;
            UpdateHeaderButtons();
            UpdateAddTabKind();
        }

        /// <summary>
        /// Assigns the case id to the addendum context.
        /// </summary>
        internal void SetCaseId(string caseId) {
            if (currentOrder != null) {
                currentOrder.CaseId = caseId;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject editAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions plusImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject plusAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions deleteImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportTabsControl));
            DevExpress.Utils.SerializableAppearanceObject deleteAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions undoImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject undoAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            panelSave = new DevExpress.XtraEditors.PanelControl();
            buttonSave = new DevExpress.XtraEditors.SimpleButton();
            tabReports = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)panelSave).BeginInit();
            panelSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabReports).BeginInit();
            SuspendLayout();
            // 
            // panelSave
            // 
            panelSave.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelSave.Controls.Add(buttonSave);
            panelSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelSave.Location = new System.Drawing.Point(0, 519);
            panelSave.Name = ResourceStrings.GetString2(381009);
            panelSave.Size = new System.Drawing.Size(721, 30);
            panelSave.TabIndex = 0;
            panelSave.Visible = false;
            // 
            // buttonSave
            // 
            buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonSave.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25f, System.Drawing.FontStyle.Bold);
            buttonSave.Appearance.Options.UseFont = true;
            buttonSave.Location = new System.Drawing.Point(641, 5);
            buttonSave.Name = ResourceStrings.GetString2(381036);
            buttonSave.Size = new System.Drawing.Size(75, 23);
            buttonSave.TabIndex = 0;
            buttonSave.Text = ResourceStrings.GetString2(381059);
            buttonSave.Click += new System.EventHandler(SaveButton_Click);
            // 
            // tabReports
            // 
            editImageOptions.Image = LIS.Properties.Resources.edit_oclimg16;
            deleteImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString2(381078));
            undoImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            tabReports.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, editImageOptions, editAppearance, "", null, null),
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, plusImageOptions, plusAppearance, "", null, null),
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, false, deleteImageOptions, deleteAppearance, "", null, null),
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown, "", -1, true, true, undoImageOptions, undoAppearance, "", null, null)});
            tabReports.Dock = System.Windows.Forms.DockStyle.Fill;
            tabReports.Location = new System.Drawing.Point(0, 0);
            tabReports.Name = ResourceStrings.GetString2(381141);
            tabReports.Size = new System.Drawing.Size(721, 519);
            tabReports.TabIndex = 1;
            tabReports.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(Tabs_SelectedPageChanging);
            tabReports.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(Tabs_CustomHeaderButtonClick);
            tabReports.MouseUp += new System.Windows.Forms.MouseEventHandler(Tabs_MouseUp);
            // 
            // ReportTabsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabReports);
            Controls.Add(panelSave);
            Name = ResourceStrings.GetString2(381174);
            Size = new System.Drawing.Size(721, 549);
            ((System.ComponentModel.ISupportInitialize)panelSave).EndInit();
            panelSave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabReports).EndInit();
            ResumeLayout(false);
        }
    }
}

#pragma warning restore 1591
