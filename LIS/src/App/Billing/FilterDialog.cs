/*
 * Shows a fixed-size dialog for picking clients, patients, tests and a date range, and turns those
 * choices into a ResultFilter. The constructor first builds the controls with their layout
 * settings, then binds each of the three RelationSelector grids to a loader and sets its sort and
 * display columns. Clicking OK copies each grid's CheckedIds and the two dates into Criteria and
 * closes the form with DialogResult.OK. Cancel closes the form without touching Criteria, so
 * callers should read Criteria only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal class FilterDialog : ScannerForm
    {
        /// <summary>
        /// Stays null on a new dialog until okButton_Click assigns it.
        /// </summary>
        internal ResultFilter Criteria;
        private IContainer components = null;
        protected RelationSelector clientsGrid;
        protected RelationSelector patientsGrid;
        protected RelationSelector testsGrid;
        private DateRangeSelector dateRange;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <summary>
        /// When formTitle is null or empty, the title set in InitializeComponent is kept.
        /// </summary>
        public FilterDialog(string formTitle = null)
        {
            InitializeComponent();
            // In the designer the grids keep their designer settings and no loaders are bound.
            if (DesignMode)
            {
                return;
            }
            if (!string.IsNullOrEmpty(formTitle))
            {
                Text = formTitle;
            }
            // Each Setup method changes only its own selector, and all of them run after
            // InitializeComponent, so their settings replace the designer values.
            SetupClientsGrid();
            SetupTestsGrid();
            SetupPatientsGrid();
        }

        private void SetupClientsGrid()
        {
            // The OrderBy and ThenOrderBy blocks list the same three columns, both sorted
            // Descending. InitializeData shows only Code and Name in the grid.
            clientsGrid.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), "Clients",
                    query => query
                        .OrderBy(columns => columns
                            .AddEditableColumn(p => p.Code)
                            .AddEditableColumn(p => p.Name)
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status")), ColumnSortOrder.Descending)
                        .ThenOrderBy(columns => columns
                            .AddEditableColumn(p => p.Code)
                            .AddEditableColumn(p => p.Name)
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status")), ColumnSortOrder.Descending))
                .InitializeData<ClientDTO, ClientGlassDTO>(grid => grid
                    .AddColumn(p => p.Code)
                    .AddColumn(p => p.Name));
            clientsGrid.ToggleCustomization();
            // Hides the check panel and warning that InitializeComponent turned on.
            clientsGrid.CheckPanelVisible = false;
            clientsGrid.WarningVisible = false;
        }

        private void SetupTestsGrid()
        {
            testsGrid.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), "Tests",
                    query => query
                        .OrderBy(columns => columns
                            .AddEditableColumn(p => p.Code)
                            .AddEditableColumn(p => p.Name)
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth()), ColumnSortOrder.Descending)
                        .ThenOrderBy(columns => columns
                            .AddEditableColumn(p => p.Code)
                            .AddEditableColumn(p => p.Name)
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status").FitToBestWidth()), ColumnSortOrder.Descending))
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(grid => grid
                    .AddColumn(p => p.Code)
                    .AddColumn(p => p.Name));
            testsGrid.ToggleCustomization();
            // Replaces the designer's Enabled = false. Without this line the tests grid would stay
            // disabled at run time.
            testsGrid.Enabled = true;
            testsGrid.WarningVisible = false;
            testsGrid.CheckPanelVisible = false;
        }

        private void SetupPatientsGrid()
        {
            // DateOfBirth uses the "d" (short date) format in the sort columns. The display grid
            // shows the combined Name instead of LastName and FirstName.
            patientsGrid.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), "Patients",
                    query => query
                        .OrderBy(columns => columns
                            .AddEditableColumn(p => p.Code, column => column.WithCaption("Code"))
                            .AddEditableColumn(p => p.LastName, column => column.WithCaption("Last Name"))
                            .AddEditableColumn(p => p.FirstName, column => column.WithCaption("First Name"))
                            .AddEditableColumn(p => p.DateOfBirth, column => column.WithCaption("Date of Birth").WithDisplayFormat("d"))
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status")), ColumnSortOrder.Descending)
                        .ThenOrderBy(columns => columns
                            .AddEditableColumn(p => p.Code, column => column.WithCaption("Code"))
                            .AddEditableColumn(p => p.LastName, column => column.WithCaption("Last Name"))
                            .AddEditableColumn(p => p.FirstName, column => column.WithCaption("First Name"))
                            .AddEditableColumn(p => p.DateOfBirth, column => column.WithCaption("Date of Birth").WithDisplayFormat("d"))
                            .AddEditableColumn(p => p.StatusFormatted, column => column.WithCaption("Status")), ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(grid => grid
                    .AddColumn(p => p.Code, column => column.WithCaption("Code"))
                    .AddColumn(p => p.Name, column => column.WithCaption("Name")));
            patientsGrid.ToggleCustomization();
            patientsGrid.CheckPanelVisible = false;
            patientsGrid.WarningVisible = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // StartDate and EndDate start as null in InitializeComponent, so they stay null if the
            // user never picks a date.
            Criteria = new ResultFilter()
            {
                TestIds = testsGrid.CheckedIds,
                ClientIds = clientsGrid.CheckedIds,
                PatientIds = patientsGrid.CheckedIds,
                StartDate = dateRange.StartDate,
                EndDate = dateRange.EndDate
            };

            // On a form shown with ShowDialog, setting DialogResult is enough to end the modal
            // loop. Close also covers a form shown modelessly.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to Cancel, so a modal caller gets
            // Cancel and Criteria is left unassigned.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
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
        /// The BeginInit and EndInit calls, together with SuspendLayout and ResumeLayout, wrap
        /// every property change. Setting MinimumSize equal to MaximumSize locks the window size.
        /// Each SetChildIndex(x, 0) call moves x to the front, so cancelButton, the last one moved,
        /// ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterDialog));
            clientsGrid = new RelationSelector();
            patientsGrid = new RelationSelector();
            testsGrid = new RelationSelector();
            dateRange = new DateRangeSelector();
            okButton = new DevExpress.XtraEditors.SimpleButton();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            SuspendLayout();
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(548, 4);
            // 
            // clientsGrid
            // 
            clientsGrid.CheckText = "Clients";
            clientsGrid.IsChecked = false;
            clientsGrid.IgnoredOnSearch = true;
            clientsGrid.Location = new System.Drawing.Point(4, 24);
            clientsGrid.Margin = new System.Windows.Forms.Padding(0);
            clientsGrid.Name = "clientsGrid";
            clientsGrid.CheckPanelVisible = true;
            clientsGrid.ShowLoadingForm = true;
            clientsGrid.WarningVisible = true;
            clientsGrid.Size = new System.Drawing.Size(262, 139);
            clientsGrid.TabIndex = 847;
            clientsGrid.UseSelectable = false;
            // 
            // patientsGrid
            // 
            patientsGrid.CheckText = "Patients";
            patientsGrid.IsChecked = false;
            patientsGrid.IgnoredOnSearch = true;
            patientsGrid.Location = new System.Drawing.Point(4, 176);
            patientsGrid.Margin = new System.Windows.Forms.Padding(0);
            patientsGrid.Name = "patientsGrid";
            patientsGrid.CheckPanelVisible = true;
            patientsGrid.ShowLoadingForm = true;
            patientsGrid.WarningVisible = true;
            patientsGrid.Size = new System.Drawing.Size(262, 139);
            patientsGrid.TabIndex = 848;
            patientsGrid.UseSelectable = false;
            // 
            // testsGrid
            // 
            testsGrid.CheckText = "Tests";
            testsGrid.IsChecked = false;
            testsGrid.Enabled = false;
            testsGrid.IgnoredOnSearch = true;
            testsGrid.Location = new System.Drawing.Point(283, 28);
            testsGrid.Margin = new System.Windows.Forms.Padding(0);
            testsGrid.Name = "testsGrid";
            testsGrid.CheckPanelVisible = true;
            testsGrid.ShowLoadingForm = true;
            testsGrid.WarningVisible = true;
            testsGrid.Size = new System.Drawing.Size(262, 139);
            testsGrid.TabIndex = 849;
            testsGrid.UseSelectable = false;
            // 
            // dateRange
            // 
            dateRange.LabelWidth = 65;
            dateRange.EndDate = null;
            dateRange.Location = new System.Drawing.Point(283, 219);
            dateRange.Margin = new System.Windows.Forms.Padding(0);
            dateRange.Name = "dateRange";
            dateRange.Size = new System.Drawing.Size(262, 74);
            dateRange.StartDate = null;
            dateRange.TabIndex = 850;
            // 
            // okButton
            // 
            okButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            okButton.Location = new System.Drawing.Point(378, 346);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 851;
            okButton.Text = "طباعة";
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.ImageOptions.Image = LIS.Properties.Resources.Cancel2;
            cancelButton.Location = new System.Drawing.Point(471, 346);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 852;
            cancelButton.Text = "إهمال";
            cancelButton.Click += cancelButton_Click;
            // 
            // BankingDailyPostingByDateForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(548, 374);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(dateRange);
            Controls.Add(testsGrid);
            Controls.Add(patientsGrid);
            Controls.Add(clientsGrid);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("BankingDailyPostingByDateForm.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(582, 436);
            MinimumSize = new System.Drawing.Size(582, 436);
            Name = "BankingDailyPostingByDateForm";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "طباعة حركة اليومية";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(clientsGrid, 0);
            Controls.SetChildIndex(patientsGrid, 0);
            Controls.SetChildIndex(testsGrid, 0);
            Controls.SetChildIndex(dateRange, 0);
            Controls.SetChildIndex(okButton, 0);
            Controls.SetChildIndex(cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ResumeLayout(false);
        }
    }
}
