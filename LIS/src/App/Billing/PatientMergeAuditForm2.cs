/*
 * Shows a filterable grid of patient merge audit entries, with deletion date, birth date and name
 * filters, and bar items to view, edit or remove the selected entries. The constructor builds the
 * controls, and LoadEntities hands ConfigureFilters to the grid. ConfigureFilters binds the
 * filters and registers ConfigureColumns to run once the grid has loaded. ConfigureColumns adds
 * the columns and three named bar items. DefineGrid and OnSelectionChanged then switch those items
 * on or off by name. Each action handler shows a splash, runs its work and calls
 * grid.ShowReportPreview when data may have changed.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.Patients;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry67))]
    internal partial class PatientMergeAuditForm2 : BarItemsForm
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMergeAuditForm2"/> class.
        /// </summary>
        public PatientMergeAuditForm2()
        {
            // DateFrom and DateTo are only created inside InitializeComponent, so their captions
            // can be set only after this call.
            InitializeComponent();

            // The first selector's caption uses the same resource key as the DeletedDate column,
            // and the second uses the same key as the BirthDate column.
            DateFrom.Caption = ResourceStrings.GetString2(322675);
            DateTo.Caption = ResourceStrings.GetString2(106938);

            InitializeElements();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Sets up the filters, the grid columns and the bar items of the form.
        /// </summary>
        private void InitializeElements()
        {
            DefineGrid();
        }

        private void DefineGrid()
        {
            // ConfigureFilters is passed as a callback, and it in turn hooks ConfigureColumns
            // through AddGridLoaded, so columns and bar items exist only after the grid has
            // loaded.
            this.LoadEntities<PatientMergeAuditDTO, PatientMergeAuditDetails, PatientMergeAuditGrid>(ConfigureFilters, null, false, true);
            grid.SelectionChanged += OnSelectionChanged;
            grid.HideBarItems();
            // The remove bar item, under key 159656, is set to Never for anonymous users and
            // Always for everyone else, after HideBarItems has hidden the rest.
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Never : BarItemVisibility.Always, new string[] { ResourceStrings.GetString2(159656) });
            grid.EntityStatusSelection = EntityStatus.Both;
        }

        /// <summary>
        /// Event Method to open the details of the selected patient merge audit entry.
        /// </summary>
        /// <param name="sender">The form where the button was clicked</param>
        /// <param name="e">The button clicked</param>
        private async void OpenMergeAuditInfoPopup(object sender, ItemClickEventArgs e)
        {
            // With no selected row, the user gets an alert and no ids are read.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var selectedEntries = GetDistinctIds();

            if (!selectedEntries.Any())
            {
                return;
            }

            // Only the first selected id is opened, so selecting several rows still shows a single
            // entry's details.
            int selectedId = selectedEntries.First();
            // The splash locks the parent form while Create3 is awaited, and it is closed just
            // before the dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);

            using (var record = await PatientMergeAuditForm.Create3(selectedId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(record, this);
                // The grid is redrawn only when the dialog reports Updated.
                if (record.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Event Method to open the patients of the selected entries for editing.
        /// </summary>
        /// <param name="sender">The form where the button was clicked</param>
        /// <param name="e">The button clicked</param>
        private void OpenMergeEditPopup(object sender, ItemClickEventArgs e)
        {
            // ToList fixes the ids once, so the predicate passed to PatientForm checks patient.Id
            // against a stable list on every call.
            var selectedEntries = GetDistinctIds().ToList();

            if (!selectedEntries.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(322245), false, false, ParentFormState.Locked);

            // PatientForm gets a filter rather than ids: a patient is included when its Id appears
            // among the selected entries.
            using (var record = new PatientForm(patient => selectedEntries.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(record, this);
                if (record.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Event Method to delete the selected patient merge audit entries.
        /// </summary>
        /// <param name="sender">The form where the button was clicked</param>
        /// <param name="e">The button clicked</param>
        private async void OpenMergeAuditRemove(object sender, ItemClickEventArgs e)
        {
            var selectedEntries = GetDistinctIds();

            if (!selectedEntries.Any())
            {
                return;
            }

            // Removal goes ahead only on Yes, and an empty selection has already returned before
            // the user is asked.
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditAlertRemove, ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(392725), this) == DialogResult.No)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395366), false, false, ParentFormState.Locked);

            using (IPatientMergeAuditServices patientMergeAuditsServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientMergeAuditServices>())
            {
                // The delete runs on a thread-pool thread so the UI stays responsive. The await
                // then resumes here, so the splash closes and the grid refreshes only after the
                // delete has finished.
                await Task.Run(() => patientMergeAuditsServices.DeletePatientRelatedMergeAuditEntries(selectedEntries));
                SplashHelper.CloseSplash(true);
                // The service stays undisposed until after the refresh, because the using block
                // ends after this call.
                grid.ShowReportPreview();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every load clears both date ranges and both name fields, so earlier filter values do not
        /// carry over.
        /// </summary>
        protected override void HandleLoad(object sender, EventArgs e)
        {
            DateFrom.ResetDates();
            DateTo.ResetDates();
            patFirstName_AdvancedText.Clear();
            patLastName_AdvancedText.Clear();
        }

        /// <summary>
        /// Enables the edit and info buttons only when exactly one row is selected.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The selected rows.</param>
        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // The flag is true only for exactly one selected row; three rows, or none, give false.
            // The two keys are the names of the edit and info bar items added in ConfigureColumns.
            grid.ApplyColumnFilter(e.SelectedRows == 1, new string[] { ResourceStrings.GetString2(160530), ResourceStrings.GetString2(159720) });
            base.OnSelectionChanged(sender, e);
        }

        private void ConfigureFilters(EntityEditor2<PatientMergeAuditDTO, PatientMergeAuditDetails, PatientMergeAuditGrid> editor)
        {
            // Both date ranges convert editor values to UTC, and an empty editor becomes
            // DateTimeSqlRange.MinValue. A patient without a birth date is compared as
            // DateTimeSqlRange.MinValue in the second range. The name filters read the editors'
            // Text, which the designer sets to upper case.
            editor
                .BindRange(pe => pe.DeletedDate, DateFrom.StartEditor, DateFrom.EndEditor, selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                .BindRange(pe => pe.BirthDate ?? DateTimeSqlRange.MinValue, DateTo.StartEditor, DateTo.EndEditor, selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                .BindControl(pe => pe.LastName, patLastName_AdvancedText, edit => edit.Text, null)
                .BindControl(pe => pe.FirstName, patFirstName_AdvancedText, edit => edit.Text, null)
                .AddGridLoaded(ConfigureColumns);
        }

        private void ConfigureColumns(EntityGridController<PatientMergeAuditDTO, PatientMergeAuditGrid> controller)
        {
            // Sorting DeletedDate descending lists the most recent deletions first. The bar item
            // Name values are the keys that DefineGrid and OnSelectionChanged use to show, hide or
            // toggle them.
            controller
                .AddColumn(pe => pe.DeletedDate, column => column.WithCaption(ResourceStrings.GetString2(322675)).WithSortOrder(ColumnSortOrder.Descending), null, null, null, false, Priority2.None, null, false)
                .AddColumn(pe => pe.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(pe => pe.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(pe => pe.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(pe => pe.BirthDate, column => column.WithCaption(ResourceStrings.GetString2(106938)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(pe => pe.Client, column => column.WithCaption(ResourceStrings.GetString2(147337)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = OpenMergeEditPopup
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = LIS.Properties.Resources.info_icon_16,
                    ClickEvent = OpenMergeAuditInfoPopup
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = LIS.Properties.Resources.remove,
                    ClickEvent = OpenMergeAuditRemove
                });
        }

        #endregion
    }
}
