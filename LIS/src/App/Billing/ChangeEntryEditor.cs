/*
 * Shows change entries for a list of ids in a grid and lets the user open details, print, or
 * delete them. LoadEntriesAsync stores the ids, fetches the matching entries through
 * ChangeEntryServices on a thread-pool task and adds them to the grid presenter built in
 * InitializeGrid. Initiate, registered as the grid's data-changed callback, clears the grid and
 * refetches with the same stored ids. Row selection switches the bar items on and off, and a
 * successful delete sets Updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using FormState = global::DevExpress.XtraSplashScreen.ParentFormState;

namespace App.Billing
{
    internal partial class ChangeEntryEditor<T> : ScannerForm where T : ChangeEntryBaseDTO
    {
        #region Constants
        /// <summary>
        /// These names must match the ones used when the bar items are added in ConfigureGridView,
        /// because visibility and enabled state are looked up by name.
        /// </summary>
        private const string BarItemChanges = "barItemChanges";
        private const string BarItemRemove = "barItemRemove";
        #endregion

        #region Private Fields

        /// <summary>
        /// Kept so that Initiate can refetch the same set. LoadEntriesAsync turns a null input into
        /// an empty list, so later fetches are never given null.
        /// </summary>
        private List<int> _entryIds;
        #endregion

        #region construcotr
        public ChangeEntryEditor()
        {
            this.InitializeComponent();
            this.InitializeGrid();
        }
        #endregion
        #region Public Static

        /// <summary>
        /// The form is fully bound before it is returned, so the caller receives a populated grid.
        /// Passing null ids gives an empty list, and the fetch is asked for no entries.
        /// </summary>
        public static async Task<ChangeEntryEditor<T>> LoadEntriesAsync(IEnumerable<int> ids)
        {
            var auditDetailsForm = new ChangeEntryEditor<T>
            {
                _entryIds = ids?.ToList() ?? new List<int>(),
            };

            // Load data asynchronously
            var entries = await auditDetailsForm.FetchEntriesAsync(auditDetailsForm._entryIds);

            auditDetailsForm.BindEntries(entries);

            return auditDetailsForm;
        }

        #endregion

        #region Properties

        public bool Updated { get; private set; }

        #endregion

        #region Protected

        /// <summary>
        /// AddRange appends to the rows already in the grid, which is why Initiate clears the grid
        /// first. Unselecting afterwards means the bar items start from the no-selection state.
        /// </summary>
        protected void BindEntries(List<T> entries)
        {
            this._gridPresenter.AddRange(entries);
            this.expressGridEditEntity.UnSelectAllRow();
        }
        /// <summary>
        /// The service is created and disposed inside the task, and ToList materializes the results
        /// before disposal, so the returned list does not depend on the disposed service.
        /// </summary>
        protected Task<List<T>> FetchEntriesAsync(IEnumerable<int> ids)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ChangeEntryServices>())
                {
                    var entries = service.GetChangeEntryById<T>(ids).ToList();
                    return entries;
                }
            });
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// The presenter must exist before the visibility and print calls below, since they act on
        /// it and its grid.
        /// </summary>
        private void InitializeGrid()
        {
            this._gridPresenter = this.expressGridEditEntity.CreateGridBuilder<T>(this.ConfigureGridView);
            this.expressGridEditEntity.ShowRadioButtonFilters = false;
            this.expressGridEditEntity.RowSelected += this.ExpressGridEditEntity_RowSelectEvent;
            this._gridPresenter.SetBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { BarItemRemove });
            this.expressGridEditEntity.OnPrintClick(this.PrintClick);
        }
        /// <summary>
        /// Runs as an async void callback. The splash locks the form while the grid is emptied and
        /// refilled from _entryIds.
        /// </summary>
        private async void Initiate()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.SplashCaption, Resources.SplashLoadingDescription, false, false, FormState.Locked);
            this.expressGridEditEntity.Clear();
            var entries = await this.FetchEntriesAsync(this._entryIds);
            this.BindEntries(entries);
            SplashHelper.CloseSplash(true);
        }

        private void ExpressGridEditEntity_RowSelectEvent(object sender, RowselectedEventArgs e)
        {
            this._gridPresenter.SetBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { BarItemRemove });
            // Changes is enabled when any visible row has changes, whatever is selected; Remove is
            // enabled only when the event reports at least one selected row.
            this.expressGridEditEntity.SetBarItemEnabled(this._gridPresenter.GetVisibleRows().Any(x => x.HasChanges), new[] { BarItemChanges });
            this.expressGridEditEntity.SetBarItemEnabled(e.RowCount > 0, new[] { BarItemRemove });

        }
        private void PrintClick(Dictionary<string, object> details)
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.SplashCaption, null, false, false, FormState.Locked);
            // The report uses the rows currently visible, so grid filtering limits what is
            // printed. The splash is closed before the modal report is shown.
            var auditData = this._gridPresenter.GetVisibleRows().Cast<ChangeEntryBaseDTO>();
            using (var report = ReportFactory.Instance.CreateReport(auditData, ReportTypeEnum.AuditServices, ReportFormat.Print, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }
        /// <summary>
        /// A value that DateTime.TryParse accepts is converted to local time and written in the
        /// general "G" pattern. Any other text is reduced to plain text by
        /// HtmlHelper.ExtractPlainText.
        /// </summary>
        private string FormatValue(string value)
        {
            DateTime dt;
            // Check if the string can be parsed to a DateTime
            if (DateTime.TryParse(value, out dt))
            {
                // If successful, convert to local time
                DateTime localDateTime = dt.ToLocalTime();

                string localString = localDateTime.ToString("G");
                return localString;

            }
            else
            {
                return HtmlHelper.ExtractPlainText(value);
            }

        }
        private void AuditDetailsBarPrintClick(object sender, ItemClickEventArgs e)
        {
            // With nothing selected, the user gets an alert and no detail form opens.
            if (this._gridPresenter.GetSelectedCount() == 0)
            {
                var alertResult = MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            var changeIds = this._gridPresenter.GetRowIds().ToList();
            if (!changeIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, Resources.SplashCaption, Resources.SplashLoadingDescription, false, false, FormState.Locked);
            // Distinct drops repeated ids before they are handed to the detail form.
            using (var frmPrint = new ChangeDetailForm(changeIds.Distinct()))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(frmPrint, this);
            }
        }
        private async void BarItemRemoveClickAsync(object sender, ItemClickEventArgs e)
        {
            // An empty id list, or No in the confirmation, ends the handler without deleting
            // anything.
            var changeIds = this._gridPresenter.GetRowIds().ToList();
            if (!changeIds.Any())
            {
                return;
            }
            var result = MessageDialogs.ShowMessage(Resources.AuditAlertRemove, ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(392725), this);
            if (result == DialogResult.No)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, Resources.SplashCaption, Resources.SplashRemovingDescription, false, false, FormState.Locked);
            using (var changeEntryServices = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ChangeEntryServices>())
            {
                // The delete runs off the UI thread. The service stays alive until the await
                // finishes, because the using block ends only after it.
                await Task.Run(() => changeEntryServices.DeleteEntries(changeIds));
                SplashHelper.CloseSplash(true);

                // The grid is reloaded and Updated is set only after the delete task has
                // completed.
                this.expressGridEditEntity.ReloadData();
                this.Updated = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer-created components before the base form cleans up.
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
